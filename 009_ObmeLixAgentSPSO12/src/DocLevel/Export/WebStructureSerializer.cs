/*
 * Exports a web's navigation structure. GetObjectData looks up the web for the exported object's
 * ParentWebId and writes its id, its URL and whether it has a navigation parent web. It then adds
 * the navigation tree as an XML fragment wrapped in a Structure element. The tree is built from
 * the second result set of the web navigation query, with nodes linked to their parents by id and
 * rooted at node 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	class WebStructureSerializer : ExportSerializer
	{
		public WebStructureSerializer(ExportContext context) :
			base(context)
		{
		}

		public override void GetObjectData(object obj, SerializationInfo info)
		{
			ExportObject fileObj = obj as ExportObject;
			DLRWeb web = m_context.DataCache.GetWeb(fileObj.ParentWebId);
			if (web == null)
			{
				string err = string.Format("Not found web: {0}", fileObj.ParentWebId.ToString());
				// A web missing from the data cache stops this object's export with DLException.
				throw new DLException(err);
			}

			info.AddValue("WebId", web.Id);
			info.AddValue("WebUrl", web.Url);
			info.AddValue("UseSharedNavigation", web.NavParentWebId != Guid.Empty);

			string navXml = GetNavigationXml(web.SiteId, web.Id, web.Url);
			info.AddValue("Data", new XmlString(navXml, XmlStringType.Fragment));
		}

		private string GetNavigationXml(Guid siteId, Guid webId, string webUrl)
		{
			StringBuilder builder = new StringBuilder();
			StringWriter writer = new StringWriter(builder, CultureInfo.InvariantCulture);
			XmlTextWriter xmlWriter = new XmlTextWriter(writer);

			xmlWriter.WriteStartElement("Structure");
			xmlWriter.WriteRaw(Environment.NewLine);
			WebNavNode root = GetNavNodeTree(siteId, webId, webUrl);
			root.Serialize(xmlWriter);

			xmlWriter.WriteEndElement();
			xmlWriter.WriteRaw(Environment.NewLine);

			string xml = builder.ToString();
			return xml;
		}

		private WebNavNode GetNavNodeTree(Guid siteId, Guid webId, string webUrl)
		{
			Dictionary<int, WebNavNode> map = new Dictionary<int, WebNavNode>();
			using (SqlDataReader reader = m_context.SqlSession.GetWebNavStructure(siteId, webId, false))
			{
				DataSet dataSet = new DataSet();
				string[] tableNames = new string[2] { "Acl", "NavData" };
				dataSet.Load(reader, LoadOption.OverwriteChanges, tableNames);
				// Only the NavData table is used, and a repeated node Id throws from
				// Dictionary.Add.
				foreach (DataRow row in dataSet.Tables[1].Rows)
				{
					WebNavNode node = new WebNavNode(row, webUrl);
					map.Add(node.Id, node);
				}
			}
			foreach (KeyValuePair<int,WebNavNode> pair in map)
			{
				int parentId = pair.Value.ParentId;
				// A node whose parent id is not in the map stays unattached, so it is absent from
				// the XML unless it is the root.
				if (map.ContainsKey(parentId))
				{
					map[parentId].ChildNodes.Add(pair.Value);
				}
			}
			// This throws KeyNotFoundException when no node has Id 0.
			return map[0];
		}
	}
}
