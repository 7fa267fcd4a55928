/*
 * Wraps one XML node from a content type export and writes it out in two shapes. SerializeXmlDoc
 * emits an XmlDocument element carrying the node's first attribute and its content as base64,
 * first rebuilding a spe:Receivers child into a standalone Receivers string.
 * SerializeEventReceiver turns each receiver under that child into an EventReceiver element with
 * attributes. The constructor flag, read together with whether the content begins with '<', tells
 * both methods that the content may already be base64 text instead of markup. Equality compares
 * the nodes' NamespaceURI attribute values.
 */
using System;
using System.Text;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class ContentTypeXmlDocument
    {
        public ContentTypeXmlDocument(XmlNode node, bool alreadyEncodeToBase64)
        {
            m_node = node;
            m_bAlreadyEncodeToBase64 = alreadyEncodeToBase64;
        }
     
        public override bool Equals(Object obj)
        {
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            ContentTypeXmlDocument other = obj as ContentTypeXmlDocument;

            if (other == null)
            {
                return false;
            }

            // Two instances are equal when both nodes carry a NamespaceURI attribute with the same
            // value, compared ordinally. A node without that attribute makes the indexer return
            // null and the call throw.
            return m_node.Attributes["NamespaceURI"].Value.Equals(
                other.m_node.Attributes["NamespaceURI"].Value);
        }

        public override int GetHashCode()
        {
            return m_node.NamespaceURI.GetHashCode();
        }

        public void SerializeXmlDoc(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("XmlDocument");

            // Only the first attribute is copied, so the node must have at least one.
            xtw.WriteAttributeString(this.m_node.Attributes[0].Name, this.m_node.Attributes[0].Value);

            string outerXml;
            if (m_node["spe:Receivers"] != null)
            {
                outerXml = GetEventReceiverStr(m_node["spe:Receivers"]);
            }
            else
            {
                outerXml = m_node.InnerXml;
            }

            // Text that is already base64 is written raw so it is not encoded twice. Markup goes
            // through UTF-8 bytes and WriteBase64, so "<a/>" becomes "PGEvPg==".
            if (this.m_bAlreadyEncodeToBase64 && '<' != outerXml[0])
            {
                xtw.WriteRaw(outerXml);
            }
            else
            {
                byte[] xmlWithNampSpace = Encoding.UTF8.GetBytes(outerXml);
                xtw.WriteBase64(xmlWithNampSpace, 0, xmlWithNampSpace.Length);
            }

            xtw.WriteEndElement();
        }

        public void SerializeEventReceiver(XmlTextWriter xtw, Guid webId)
        {
            XmlElement receiversNode = null;
            if (m_bAlreadyEncodeToBase64 && !m_node.InnerXml.StartsWith("<", StringComparison.Ordinal))
            {
                // The base64 form must be a single text child. Its decoded XML needs a Receivers
                // root, in any letter case, or the method writes nothing.
                if (m_node.ChildNodes.Count != 1)
                {
                    throw new DLException("Invalid Xml Schema");
                }

                string xml = CommonUtil.BaseString64ToString(m_node.ChildNodes[0].Value);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                receiversNode = doc.DocumentElement;

                if (!receiversNode.Name.Equals("Receivers", StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }

            }
            else
            {
                // When that child is absent this is null and no element is written.
                receiversNode = (XmlElement) m_node["spe:Receivers"];
            }

            if (receiversNode != null)
            {
                foreach (XmlNode eventReceiver in receiversNode.ChildNodes)
                {
                    xtw.WriteStartElement("EventReceiver");

                    // Id and HostId are written as the empty GUID, while WebId comes from the
                    // caller. The Name, Type, SequenceNumber, Assembly and Class children are
                    // required, because a missing one makes the indexer return null and the call
                    // throw. Data and Filter are written only when present.
                    xtw.WriteAttributeString("Id", Guid.Empty.ToString());
                    xtw.WriteAttributeString("Name", eventReceiver["Name"].InnerXml);
                    xtw.WriteAttributeString("WebId", webId.ToString());
                    xtw.WriteAttributeString("HostId", Guid.Empty.ToString());
                    xtw.WriteAttributeString("HostType", "ContentType");
                    xtw.WriteAttributeString("Type", eventReceiver["Type"].InnerXml);
                    xtw.WriteAttributeString("SequenceNumber", eventReceiver["SequenceNumber"].InnerXml);
                    xtw.WriteAttributeString("Assembly", eventReceiver["Assembly"].InnerXml);
                    xtw.WriteAttributeString("Class", eventReceiver["Class"].InnerXml);
                    XmlElement nameNode = eventReceiver["Data"];
                    if (nameNode != null)
                    {
                        xtw.WriteAttributeString("Data", nameNode.InnerXml);
                    }
					nameNode = eventReceiver["Filter"];
					if (nameNode != null)
					{
						xtw.WriteAttributeString("Filter", nameNode.InnerXml);
					}
					// Currently we only support receiver without credential, so set this field to 0
                    xtw.WriteAttributeString("Credential", "0");

                    xtw.WriteEndElement();
                }
            }
        }

        private string GetEventReceiverStr(XmlNode receiversNode)
        {
            StringBuilder sb = new StringBuilder(this.m_node.OuterXml.Length);
            System.IO.StringWriter sw = new System.IO.StringWriter(sb, System.Globalization.CultureInfo.InvariantCulture);
            XmlTextWriter xtw = new XmlTextWriter(sw);

            xtw.WriteStartElement("Receivers");

            // write the name space attribute
            XmlAttribute nameSpaceAttr = receiversNode.Attributes["xmlns:spe"];
            if (nameSpaceAttr != null)
            {
                xtw.WriteAttributeString(nameSpaceAttr.Name, nameSpaceAttr.Value);
            }

            foreach (XmlNode eventReceiver in receiversNode.ChildNodes)
            {
                ExportXmlUtil.SerializeNode(eventReceiver, xtw);
            }

            xtw.WriteEndElement();

            return sb.ToString();
        }

        private XmlNode m_node;
        private bool m_bAlreadyEncodeToBase64;
    }
}
