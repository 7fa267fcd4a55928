using System.Text;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// DLFieldRef collection for a content type
    /// Collection elements are XML elements contained in FieldRefs
    /// </summary>
    class FieldRefCollection : List<DLFieldRef>
    {
        #region XML Serialization

        /// <summary>
        /// Serialize Field Refs
        /// </summary>
        /// <returns></returns>
        public XmlString Serialize()
        {
            // Writes one FieldRefs element whose children come from each DLFieldRef in list order.
            // An empty list gives an empty FieldRefs element.
            StringBuilder sb = new StringBuilder();
            StringWriter stringWriter = new StringWriter(sb, CultureInfo.InvariantCulture);
            XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
            //write FieldRefs node
            xmlWriter.WriteStartElement("FieldRefs");
            //write field ref nodes
            foreach (DLFieldRef fieldRef in this)
            {
                fieldRef.Serialize(xmlWriter);
            }
            xmlWriter.WriteEndElement();
            // The writer is not flushed or closed before the builder is read, so this relies on
            // XmlTextWriter writing straight through to the StringWriter.
            return new XmlString(sb.ToString(), XmlStringType.Element);
        }
        #endregion
    }
}
