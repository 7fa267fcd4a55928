/*
 * Holds two field collections used during export. GlobalFieldCollection loads Field elements from
 * schema XML files into a dictionary keyed by normalized, lower-cased ID, and its indexer
 * lower-cases the lookup key and returns null when nothing matches. FieldCollection is a list with
 * a case-insensitive linear lookup by ID, and it serializes its fields into one XML string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class GlobalFieldCollection : Dictionary<string, DLField>
    {
        public GlobalFieldCollection(Localization lr)
        {
            m_localization = lr;
        }

        public void Load(string fieldFilePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fieldFilePath);

            //remove the xmlns attribute of the document element
            XmlAttribute xmlnsAttr = doc.DocumentElement.Attributes["xmlns"];
            if (null != xmlnsAttr)
            {
                doc.DocumentElement.Attributes.Remove(xmlnsAttr);
            }

            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element &&
                    node.Name == "Field")
                {
                    // Each Field element must carry an ID attribute, because it is read without a
                    // null check.
                    string id = node.Attributes["ID"].Value;
                    id = Util.NormalFieldId(id);
                    id = id.ToLower();
                    // The first definition of an ID wins, so the order of schemas passed to
                    // LoadAll decides which definition is kept for a duplicate.
                    if (!this.ContainsKey(id))
                    {
                        DLField field = new DLField(node, m_localization);
                        this.Add(id, field);
                    }
                }
            }
        }

        public void LoadAll(IEnumerable<string> globalFieldSchemas)
        {
            foreach (string schema in globalFieldSchemas)
            {
                this.Load(schema);
            }
        }

        /// <summary>
        /// Only lower-cases the key and does not apply NormalFieldId, so a lookup ID matches only
        /// if it is already in normalized form.
        /// </summary>
        new public DLField this[string id]
        {
            get
            {
                DLField field = null;
                this.TryGetValue(id.ToLower(), out field);

                return field;
            }
        }

        public Localization m_localization;
    }

    class FieldCollection : List<DLField>
    {
        public string Serialize()
        {
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture);
            XmlTextWriter xmlWriter = new XmlTextWriter(sw);

            foreach (DLField field in this)
            {
                field.Serialize(xmlWriter);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the first field whose ID matches ignoring case, or null; the scan is linear in
        /// the list size.
        /// </summary>
        new public DLField this[string id]
        {
            get
            {
                foreach (DLField field in this)
                {
                    if (field.ID.Equals(id, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return field;
                    }
                }

                return null;
            }
        }
    }
}
