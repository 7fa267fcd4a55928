/*
 * Creates the ST_MetaDataNode table when a plain select on it fails, then adds an empty
 * MetaDataProperties element to the general tree-extender factory in TreeExtenders.module. The
 * table has Id, Caption, two optional REAL thresholds and a required MDType. It has a unique index
 * on Id but no foreign key.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace DatabaseSchema.Upgraders.Upgrader60
{
	public class Upgrader_3500 : UpgradeStep
	{
		public Upgrader_3500() : base(3500) { }

		public override void Upgrade()
		{
			using (SqlConnection scn = SqlConnection.CreateFromServer())
			{
				scn.Open();

				List<string> laScripts = new List<string>();

				if (scn.SqlDialect is FirebirdDialect)
				{
					laScripts.Add(fbSqlScript1);
				}
				else if (scn.SqlDialect is MsSqlDialectBase)
				{
					laScripts.Add(msSqlScript1);
				}

				bool lbCreate = false;
				try
				{
					// An unfiltered select serves as the existence test. A successful query leaves
					// lbCreate false, and an exception of any kind sets it to true.
					SelectQuery lcQuery = ST_MetaDataNode.CreateSelectQuery();
					using (IDataReader lcReader = lcQuery.ExecuteReader(scn))
					{
					}
				}
				catch
				{
					lbCreate = true;
				}
				if (lbCreate)
				{
					// The scripts run only when the probe failed, so repeating the step on a
					// database that already has the table never reaches the CREATE TABLE.
					foreach (string lsScript in laScripts)
					{
						using (IDbTransaction tr = scn.BeginTransaction(IsolationLevel.Unspecified))
						{
							ScriptHelper.ExecuteScript(scn, tr, lsScript);
							tr.Commit();
						}
					}
				}
			}

			// This edit runs after the connection is disposed and does not depend on whether the
			// table was created.
			string msTreeExtender = EPOApp.ExpandFileName("TreeExtenders.module");

			if (File.Exists(msTreeExtender))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(msTreeExtender);

				XmlElement lcRootElement = doc.DocumentElement.SelectSingleNode("Configuration") as XmlElement;

				if (lcRootElement != null)
				{
					XmlElement lcFactoryElem = lcRootElement.SelectSingleNode("item/PluginFactory[@type='LORVATRO.General.TreeExtenders']") as XmlElement;
					if (lcFactoryElem != null)
					{
						// The element is appended without checking for an existing one, so a
						// second run on the same file adds a second MetaDataProperties.
						lcFactoryElem.AppendChild(doc.CreateElement("MetaDataProperties"));
						doc.Save(msTreeExtender);
					}
				}
			}
		}

		private static readonly string fbSqlScript1 =
			"CREATE TABLE ST_MetaDataNode (\r\n" +
			"    Id INT NOT NULL,\r\n" +
			"    Caption VARCHAR(150) NOT NULL,\r\n" +
			"    Warning REAL,\r\n" +
			"    Critical REAL,\r\n" +
			"    MDType VARCHAR(150) NOT NULL\r\n" +
			");\r\n" +
			"GO\r\n" +
			"CREATE UNIQUE INDEX ST_MetaDataNode_Id_Idx ON ST_MetaDataNode (Id);\r\n" +
			"GO";

		private static readonly string msSqlScript1 =
			"CREATE TABLE [ST_MetaDataNode] (\r\n" +
			"    [Id] INT NOT NULL,\r\n" +
			"    [Caption] VARCHAR(150) NOT NULL,\r\n" +
			"    [Warning] REAL NULL,\r\n" +
			"    [Critical] REAL NULL,\r\n" +
			"    [MDType] VARCHAR(150) NOT NULL,\r\n" +
			");\r\n" +
			"GO\r\n" +
			"CREATE UNIQUE CLUSTERED INDEX [ST_MetaDataNode_Id_Idx] ON [ST_MetaDataNode] ([Id]);\r\n" +
			"GO";
	}
}
