/*
 * Builds XML fragments from a list of content-type XML documents. Each method opens one wrapper
 * element and lets every document, in list order, write its own part into the shared writer. It
 * then returns the buffered text as an element-typed XmlString.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	internal class ContTypeXmlDocCollection:List<ContentTypeXmlDocument>
	{
		public ContTypeXmlDocCollection()
		{
		}

		public XmlString SerializeXmlDoc()
		{
			StringBuilder xmlString = new StringBuilder();
			// The writer's output lands in the StringBuilder, so ToString after the closing
			// element yields the whole fragment. An empty list yields only the empty wrapper
			// element.
			StringWriter stringWriter = new StringWriter(xmlString, CultureInfo.InvariantCulture);
			XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);

			xmlWriter.WriteStartElement("XmlDocuments");
			foreach(ContentTypeXmlDocument xmlDoc in this)
			{
				xmlDoc.SerializeXmlDoc(xmlWriter);
			}

			xmlWriter.WriteEndElement();
			return new XmlString(xmlString.ToString(),XmlStringType.Element);
		}

		public XmlString SerializeEventReceiver(Guid webId)
		{
			StringBuilder xmlString = new StringBuilder();
			StringWriter stringWriter = new StringWriter(xmlString, CultureInfo.InvariantCulture);
			XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);

			xmlWriter.WriteStartElement("EventReceivers");
			foreach(ContentTypeXmlDocument xmlDoc in this)
			{
				// The same webId is handed to every document's receiver serialization.
				xmlDoc.SerializeEventReceiver(xmlWriter,webId);
			}

			xmlWriter.WriteEndElement();
			return new XmlString(xmlString.ToString(),XmlStringType.Element);
		}
	}
}
