/*
 * Parses a properties XML string into DLFeatureProperty objects held in a dictionary keyed by each
 * Property element's Key, and can turn a collection back into XML. The constructor loads the XML
 * once. DeplPropertiesXml rebuilds the string from the current contents on every read. Items are
 * found by name through the string indexer or by position through the int indexer, which walks the
 * enumerator.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12
{
    public sealed class DLFeaturePropertyCollection : IEnumerable
    {
        #region IEnumerable members
        /// <summary>
        /// Enumerates the dictionary's values, so items come in whatever order the Dictionary
        /// yields rather than a sorted order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_dictProps.Values.GetEnumerator(); 
        }
        #endregion

        #region indexer
        public int Count
        {
            get { return m_dictProps.Count; }
        }

        public DLFeatureProperty this[ string propertyName ]
        {
            get
            {
                // An unknown name returns null instead of raising KeyNotFoundException. A null
                // name still throws ArgumentNullException from ContainsKey.
                if (!m_dictProps.ContainsKey(propertyName))
                    return null;
                return m_dictProps[ propertyName ];
            }
        }

        /// <summary>
        /// Calls MoveNext index + 1 times and returns Current. For example, index 2 advances three
        /// times and yields the third value. The cost grows with the index, and the result is typed
        /// as object.
        /// </summary>
        public object this[ int index ]
        {
            get
            {
                IEnumerator en = GetEnumerator();
                for (int i = 0; i <= index; i++)
                    en.MoveNext();
                return en.Current;
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// A null or empty string gives an empty collection. Malformed XML makes LoadXml throw, and
        /// no collection is created.
        /// </summary>
        internal DLFeaturePropertyCollection( string nativeProperties )
        {
            this.m_dictProps = new Dictionary<string,DLFeatureProperty>();
            BuildPropertyCollectionFromXml(nativeProperties);
        }
        #endregion
        
        #region internal members
        /// <summary>
        /// Serialized again on each read, so edits to any property's Value show up in the next
        /// call.
        /// </summary>
        internal string DeplPropertiesXml
        {
            get
            {
                return BuildPropertiesXmlFromCollection(this);
            }
        }

        #endregion

        #region private members
        private Dictionary<string,DLFeatureProperty> m_dictProps ;

        #endregion

        #region internal methods
        /// <summary>
        /// Returns null for a null collection and "&lt;Properties&gt;&lt;/Properties&gt;" for an
        /// empty one. Name and Value are HTML-encoded so quotes and angle brackets cannot break the
        /// attribute. A null Value is written as Value="", so after a round trip it comes back as
        /// an empty string rather than null.
        /// </summary>
        internal static string BuildPropertiesXmlFromCollection(DLFeaturePropertyCollection props)
        {
            string xml = null ;
            if (props != null)
            {
                xml = "<Properties>" ;
                foreach (DLFeatureProperty prop in props)
                {
                    xml += "<Property " ;
                    xml += "Key=\"";
                    xml += DLHttpUtility.HtmlEncode(prop.Name);
                    xml += "\" Value=\"";
                    if (prop.Value != null)
                    {
                        xml += DLHttpUtility.HtmlEncode(prop.Value);
                    }
                    xml += "\" />";
                }
                xml += "</Properties>" ;
            }
            return xml ;
        }
        #endregion

        #region private methods
        private void BuildPropertyCollectionFromXml(string sProperties)
        {
            if (!String.IsNullOrEmpty(sProperties))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(sProperties);
                // Only direct children of the root element are scanned, and the root's own name is
                // not checked.
                XmlNode node = xmlDoc.DocumentElement;
                BuildPropertyCollectionFromXmlNode(node);
            }
        }

        private void BuildPropertyCollectionFromXmlNode(XmlNode xnProperties)
        {
            // name() compares the qualified name, so a prefixed element such as x:Property does
            // not match, and Property elements nested deeper are skipped.
            string strFindProperty = "*[name()='Property']";
            XmlNodeList nodeList = xnProperties.SelectNodes(strFindProperty);
            foreach (XmlNode node in nodeList)
            {
                XmlAttributeCollection attColFeatureProp = node.Attributes;
                // A Property element without a Key attribute throws when attrKey.Value is read. A
                // missing Value attribute yields a null value.
                XmlAttribute attrKey = attColFeatureProp[ "Key" ];
                XmlAttribute attrValue = attColFeatureProp[ "Value" ];
                DLFeatureProperty curProp = new DLFeatureProperty( this, attrKey.Value, attrValue == null ? null : attrValue.Value );
                // Dictionary.Add throws ArgumentException on a repeated Key, which aborts the
                // whole parse. Keys are compared case-sensitively with the default string
                // comparer.
                m_dictProps.Add(curProp.Name, curProp);
            }
        }
        #endregion
    }
}
