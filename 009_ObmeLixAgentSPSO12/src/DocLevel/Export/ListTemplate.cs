using System;
using System.Collections.Generic;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Fields of a list template, keyed by normalized lower-case ID, or by Name when a field has no
    /// ID.
    /// </summary>
    class ListTemplate
    {
        private Dictionary<string, DLField> m_fieldCollection = null;

        protected void LoadFromXmlNode(XmlNode fieldsNode, Localization lr, bool fromBaseType)
        {
            // Loading starts from a new collection, so calling this again replaces all earlier
            // fields.
            m_fieldCollection = new Dictionary<string, DLField>();

            if (fieldsNode != null)
            {
                foreach (XmlNode subNode in fieldsNode.ChildNodes)
                {
                    // The "Field" element name is compared case-insensitively; comments, text and
                    // other elements are ignored.
                    if (subNode.NodeType == System.Xml.XmlNodeType.Element && subNode.LocalName.Equals("Field", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (subNode.Attributes["ID"] != null)
                        {
                            XmlAttribute idValue = subNode.Attributes["ID"];
                            string id = Util.NormalFieldId(idValue.Value);
                            // The key is lower-cased, so GetField and Contains only match
                            // lower-case, normalized IDs.
                            id = id.ToLower();
                            DLField field = new DLField(subNode, lr, fromBaseType);
                            m_fieldCollection.Add(id, field);
                        }

                        //sometimes a field has no id, i.e.CodepagerFiled, to export Content Type in Source Form
                        else if (subNode.Attributes["Name"] != null)
                        {
                            // Name keys are not lower-cased or normalized. A Name equal to an
                            // existing key makes Add throw, just as a repeated ID does.
                            string id = subNode.Attributes["Name"].Value;
                            DLField field = new DLField(subNode, lr, fromBaseType);
                            m_fieldCollection.Add(id, field);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Constructor of field collections to create from XmlDocument
        /// </summary>
        /// <param name="fieldsNode">fieldsNode node contains listTemplate fields xmlData</param>
        public ListTemplate(XmlNode fieldsNode, Localization lr, bool fromBaseType)
        {
            LoadFromXmlNode(fieldsNode, lr, fromBaseType);
        }

        /// <summary>
        /// Constructor of field collections to create from a schema xml file
        /// </summary>
        /// <param name="listTemplateSchemaFile">File name of schema.xml</param>
        public ListTemplate(string listTemplateSchemaFile, Localization lr)
        {
            XmlDocument xmlDoc = ExportXmlUtil.LoadXmlFile(listTemplateSchemaFile);
            // Expects a document whose root has MetaData, and MetaData has Fields. A file without
            // MetaData throws a NullReferenceException on the next line.
            XmlNode node = xmlDoc.DocumentElement["MetaData"];
            XmlNode fieldsNode = node["Fields"];
            LoadFromXmlNode(fieldsNode, lr, false);

        }
        public DLField GetField(string id)
        {
            DLField result = null;
            // A missing id gives null. The id is not normalized here, so callers must pass the
            // lower-case form.
            m_fieldCollection.TryGetValue(id, out result);
            return result;
        }

        //give out a public property to iterate m_fieldCollection
        public IEnumerable<KeyValuePair<string, DLField>> FieldCollection
        {
            get { return m_fieldCollection; }
        }

        /// <summary>
        /// Determines whether a field collection contains certain id
        /// </summary>
        /// <param name="id">ID of a DLField</param>
        /// <returns>True if certain field with the ID exsits in the collection. Otherwise, false.</returns>
        public bool Contains(string id)
        {
            return m_fieldCollection.ContainsKey(id);
        }

        /// <summary>
        /// Returns a field that has the specified name. Theoritically, there
        /// should never be more than 1 field with the same name.
        /// </summary>
        public DLField GetFieldByName(string fieldName)
        {
            return GetFieldByName(fieldName, m_fieldCollection);
        }

        /// <summary>
        /// Returns a field that has the specified name. Theoritically, there
        /// should never be more than 1 field with the same name.
        /// </summary>
        public static DLField GetFieldByName(string fieldName, Dictionary<string, DLField> fieldsCollection)
        {
            // A null or empty name always returns null.
            if (String.IsNullOrEmpty(fieldName)) 
            {
                return null;
            }

            // Linear search that returns the first match, with a case-sensitive comparison.
            foreach (KeyValuePair<string, DLField> kvp in fieldsCollection)
            {
                string curFieldName = kvp.Value["Name"];
                if (!String.IsNullOrEmpty(curFieldName) && fieldName.Equals(curFieldName))
                {
                    return kvp.Value;
                }
            }

            return null;
        }

    }
}
