/*
 * Wraps a FieldRef-style XML node taken from a content type definition and writes it back out as a
 * FieldRef element. Equality and hashing use only the ID attribute, compared case-insensitively,
 * so such references can serve as set or dictionary keys. Serialize keeps a fixed set of
 * attributes and the Default child only, rewriting one Hidden resource value to "FALSE".
 */
using System;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Field Refrence
    /// </summary>
    internal class DLFieldRef
    {
        /// <summary>
        /// A Hidden value equal to this exact string is written out as "FALSE" instead of being
        /// copied.
        /// </summary>
        private const string m_hiddenResourceKey = "$Resources:core,True_Unless_Jpn";

        private XmlNode m_node;

        /// <summary>
        /// Initializes a new instance of the DLFieldRef class.
        /// </summary>
        public DLFieldRef(XmlNode node)
        {
            m_node = node;
        }

        #region override Equals & GetHashCode
        /// <summary>
        /// Override Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            DLFieldRef other = obj as DLFieldRef;

            if (other == null)
            {
                return false;
            }

            // Both nodes must carry an ID attribute, because its Value is read without a null
            // check.
            string otherId = other.XmlNode.Attributes["ID"].Value;
            string id = m_node.Attributes["ID"].Value;

            // IDs compare case-insensitively, and GetHashCode hashes them the same way.
            return id.Equals(otherId, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Override GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Requires an ID attribute, as Equals does.
            string id = m_node.Attributes["ID"].Value;
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(id);
        }
        #endregion

        public XmlNode XmlNode
        {
            get { return m_node; }
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public void Serialize(XmlTextWriter xtw)
        {
            // The element name is always "FieldRef", even for a RemoveFieldRef node. Only the
            // attributes named here are handed to ExportXmlUtil.SerializeAttribute, in this order,
            // and Hidden sits between Required and ShowInNewForm. Any other attribute of the node
            // is not written.
            xtw.WriteStartElement("FieldRef");
            
            #region attributes
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "ID");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "Name");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "DisplayName");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "Required");

            XmlAttribute hidden = m_node.Attributes["Hidden"];
            if (hidden != null)
            {
                if (hidden.Value.Equals(m_hiddenResourceKey))
                {
                    xtw.WriteAttributeString(hidden.Name, "FALSE");
                }
                else
                {
                    xtw.WriteAttributeString(hidden.Name, hidden.Value);
                }
            }

            ExportXmlUtil.SerializeAttribute(xtw, m_node, "ShowInNewForm");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "ShowInEditForm");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "Customization");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "ReadOnly");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "PITarget");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "PrimaryPITarget");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "PIAttribute");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "PrimaryPIAttribute");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "Aggregation");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "Node");
            ExportXmlUtil.SerializeAttribute(xtw, m_node, "Format");

            #endregion

            #region elements
            // Only the first child element named Default is kept, and its inner XML is copied raw;
            // every other child is dropped.
            XmlNode defaultNode = m_node["Default"];
            if (defaultNode != null)
            {
                xtw.WriteStartElement("Default");
                xtw.WriteRaw(defaultNode.InnerXml);
                xtw.WriteEndElement();
            }
            #endregion

            xtw.WriteEndElement();
        }

        /// <summary>
        /// Tells a removal entry from an added one by the node's element name; Serialize does not
        /// check this.
        /// </summary>
        public bool IsRemovedRef
        {
            get { return m_node.Name == "RemoveFieldRef"; }
        }
    }
}
