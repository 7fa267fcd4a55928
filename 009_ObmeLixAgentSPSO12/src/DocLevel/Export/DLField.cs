/*
 * Wraps the XML definition of one list or site field for export. The constructor can swap the node
 * for a localized copy. Attribute reads, equality and hashing then work on that node. Serialize
 * copies the node as a Field element, while GetFieldTemplateSchemaXml either serializes it as it
 * stands or rebuilds it recursively, dropping comments and some List attributes. ParseLookup
 * records each list a lookup field points at in the shared ExportDataCache, and GetFieldType maps
 * type names to DLFieldType through a static table shared by all instances.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;


namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Field class
    /// </summary>
    internal class DLField
    {
        /// <summary>
        /// Maps a type name to its DLFieldType. It is built on first use and shared by every
        /// DLField; after it is published it is only read.
        /// </summary>
        private static Hashtable s_dictType;

        private XmlNode m_node;
        private bool m_fromBaseType;



        internal static DLFieldType GetFieldType(string strType)
        {
            if (s_dictType == null)
            {
                // The table is filled in a local first so that no caller can see it half-built.
                Hashtable newDict = new Hashtable();
                foreach (DLFieldType fieldType in Enum.GetValues(typeof(DLFieldType)))
                {
                    newDict[Enum.GetName(typeof(DLFieldType), fieldType)] = fieldType;
                }

                // Multi-value types reuse the single-value entry. GetFieldType("LookupMulti")
                // therefore returns the same value as "Lookup", and IsLookup treats both alike.
                newDict["LookupMulti"] = newDict["Lookup"];
                newDict["UserMulti"] = newDict["User"];

                // When several threads build the table at once, only the first one stored is kept
                // and the other copies are discarded. Every copy holds the same content, so the
                // result does not depend on which one wins.
                Interlocked.CompareExchange<Hashtable>(ref s_dictType, newDict, null);
            }

            // Hashtable keys compare case-sensitively here, so "lookup" or any unknown name yields
            // DLFieldType.Invalid.
            Object o = s_dictType[strType];
            if (o == null)
            {
                return DLFieldType.Invalid;
            }

            return (DLFieldType)o;
        }

        public DLField(XmlNode node, Localization localize)
        {
            m_fromBaseType = false;
            m_node = node;

            // With no localization the caller's node is kept as it is. Otherwise m_node points at
            // the node returned by LocalizeXmlNode, and xmlns attributes are then stripped from
            // it.
            if (localize != null)
            {
                m_node = ExportXmlUtil.LocalizeXmlNode(m_node, localize);

                // Workaround.
                ExportXmlUtil.RemoveXmlAttributeR(m_node, "xmlns");
            }
        }

        /// <summary>
        /// Chaining to the two-argument constructor means localization runs first and the flag is
        /// set afterwards.
        /// </summary>
        public DLField(XmlNode node, Localization localize, bool fromBaseType)
            : this(node, localize)
        {
            m_fromBaseType = fromBaseType;
        }

        public bool FromBaseType
        {
            get
            {
                return m_fromBaseType;
            }
        }

        /// <summary>
        /// When fixPotentialError is true, the node is rewritten through SerializeForFieldTemplate
        /// into a StringBuilder, so comments and List attributes rejected there are missing from
        /// the result. When it is false, the node is serialized as it stands.
        /// </summary>
        public string GetFieldTemplateSchemaXml(bool fixPotentialError)
        {
            if (fixPotentialError)
            {
                StringBuilder stringBuilder = new StringBuilder();
                StringWriter stringWriter = new StringWriter(stringBuilder, CultureInfo.InvariantCulture);

                XmlTextWriter xw = new XmlTextWriter(stringWriter);
                SerializeForFieldTemplate(m_node, xw);

                return stringBuilder.ToString();
            }

            return ExportXmlUtil.SerializeNode(m_node);
        }

        /// <summary>
        /// A missing attribute returns String.Empty, never null; the Type property returns null in
        /// the same case.
        /// </summary>
        public string this[string name]
        {
            get
            {
                XmlAttribute attr = m_node.Attributes[name];
                if (attr == null)
                {
                    return String.Empty;
                }
                return attr.Value;
            }
        }

        #region override Equals & GetHashCode
        /// <summary>
        /// Overrriding Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            // compares two object refrence, if they are referring to the same thing then they must be
            // equal
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // converts the object to DLField
            DLField other = obj as DLField;
            if (other == null)
            {
                return false;
            }

            // Identity is taken from ID when both fields have one, and from Name when neither has
            // an ID, both compared case-insensitively; "{ABC}" and "{abc}" are therefore equal.
            // When only one field has an ID, or neither field has an ID or a Name, the result is
            // false unless both references point at the same object.
            XmlAttribute myIdAttri = m_node.Attributes["ID"];
            XmlAttribute otherIdAttri = other.m_node.Attributes["ID"];

            if (myIdAttri != null && otherIdAttri != null)
            {
                return string.Equals(myIdAttri.Value, otherIdAttri.Value, StringComparison.InvariantCultureIgnoreCase);
            }

            if (myIdAttri == null && otherIdAttri == null)
            {
                myIdAttri = m_node.Attributes["Name"];
                otherIdAttri = other.m_node.Attributes["Name"];

                if (myIdAttri != null && otherIdAttri != null)
                {
                    return string.Equals(myIdAttri.Value, otherIdAttri.Value, StringComparison.InvariantCultureIgnoreCase);
                }
            }

            return false;
        }

        /// <summary>
        /// Override GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Uses ID, or Name when ID is missing, matching the case-insensitive Equals.
            XmlAttribute idAttri = m_node.Attributes["ID"] ?? m_node.Attributes["Name"];
            // Fields that carry neither ID nor Name all hash to 0.
            if (idAttri == null)
            {
                return 0;
            }
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(idAttri.Value);
        }
        #endregion

        public XmlNode XmlNode
        {
            get { return m_node; }
        }

        /// <summary>
        /// The element is always written as "Field", whatever the source node is called. Every
        /// attribute is copied, and FromBaseType="TRUE" is added only when the flag is set and the
        /// node lacks that attribute, so it is never written twice.
        /// </summary>
        public void Serialize(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("Field");

            #region attributes
            foreach (XmlAttribute attr in m_node.Attributes)
            {
                xtw.WriteAttributeString(attr.Name, attr.Value);
            }

            if (m_fromBaseType && m_node.Attributes["FromBaseType"] == null)
            {
                xtw.WriteAttributeString("FromBaseType", "TRUE");
            }
            #endregion

            #region elements
            // Child nodes are written raw through OuterXml, unchanged, except for comments, which
            // are left out.
            if (m_node.ChildNodes != null)
            {
                foreach (XmlNode perNode in m_node.ChildNodes)
                {
                    if (perNode.NodeType != XmlNodeType.Comment)
                    {
                        xtw.WriteRaw(perNode.OuterXml);
                    }
                }
            }
            #endregion
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Returns true for both Lookup and LookupMulti, because of the alias added in
        /// GetFieldType. A field with no Type attribute counts as not a lookup.
        /// </summary>
        private bool IsLookup()
        {
            XmlAttribute typeAttr = m_node.Attributes["Type"];
            if (typeAttr != null)
            {
                string strType = typeAttr.Value;
                DLFieldType type = GetFieldType(strType);
                return (type == DLFieldType.Lookup);
            }

            return false;

        }

        /// <summary>
        /// Registers the list behind a lookup field in dataCache.LookupListMap. Only fields whose
        /// List attribute passes IsPossibleListGuidLookup are registered, and each list GUID is
        /// registered once.
        /// </summary>
        public void ParseLookup(ExportDataCache dataCache)
        {
            if (IsLookup())
            {
                XmlAttribute listAttr = m_node.Attributes["List"];
                if (listAttr != null)
                {
                    string strValue = listAttr.Value;
                    if (ContentTypeSerializer.IsPossibleListGuidLookup(strValue))
                    {
                        Guid listGuid = new Guid(strValue);
                        // Several fields can point at the same list, and this check keeps
                        // Dictionary.Add from throwing on the second one.
                        if (!dataCache.LookupListMap.ContainsKey(listGuid))
                        {
                            string lrFolderUrl = null;
                            if (dataCache.ListToRootFolderMap.ContainsKey(listGuid))
                            {
                                lrFolderUrl = dataCache.ListToRootFolderMap[listGuid];
                            }

                            // IncludedInPackage is true exactly when the list's root folder URL
                            // was found in ListToRootFolderMap.
                            dataCache.LookupListMap.Add(listGuid,
                                new DeploymentLookupList(listGuid, lrFolderUrl, lrFolderUrl != null));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries the "ID" attribute, then "Id", and passes the result to Util.NormalFieldId. When
        /// neither attribute exists, that call receives an empty string.
        /// </summary>
        public string ID
        {
            get
            {
                string id = this["ID"];
                if (string.IsNullOrEmpty(id))
                {
                    id = this["Id"];
                }
                return Util.NormalFieldId(id);
            }
        }

        /// <summary>
        /// Returns null, not an empty string, when the node has no Type attribute.
        /// </summary>
        public string Type
        {
            get
            {
                XmlAttribute typeAttr = m_node.Attributes["Type"];
                if (typeAttr == null)
                {
                    return null;
                }
                return typeAttr.Value;
            }
        }

        /// <summary>
        /// Writes a node and, recursively, its element children under their own names. Comment
        /// nodes are skipped at every depth, and non-element children such as text are written raw.
        /// </summary>
        private void SerializeForFieldTemplate(XmlNode node, XmlTextWriter xtw)
        {
            if (node.NodeType == XmlNodeType.Comment)
            {
                return;
            }

            xtw.WriteStartElement(node.Name);

            #region attributes
            if (node.Attributes != null && node.Attributes.Count > 0)
            {
                foreach (XmlAttribute attr in node.Attributes)
                {
                    // List lookup field is unable to create with this mode
                    if (attr.Name.Equals("List"))
                    {
                        if (ContentTypeSerializer.IsPossibleListGuidLookupInO12(attr.Value)
                            && !CommonUtil.IsGuid(attr.Value))
                        {
                            string mes = "Invalid List Lookup, Ignored. Field Id: {0} Attribute Name: List Attribute Value: {1}";
                            DLLog.Warning(mes, this.ID, attr.Value);

                            continue;
                        }
                    }

                    xtw.WriteAttributeString(attr.Name, attr.Value);
                }
            }
            #endregion

            #region elements
            if (node.ChildNodes.Count > 0)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        SerializeForFieldTemplate(child, xtw);
                    }
                    else
                    {
                        xtw.WriteRaw(child.OuterXml);
                    }
                }
            }
            else
            {
                // This branch runs only when the node has no child nodes.
                if (!string.IsNullOrEmpty(node.InnerXml))
                {
                    xtw.WriteRaw(node.InnerXml);
                }
            }
            #endregion

            xtw.WriteEndElement();
        }
    }
}
