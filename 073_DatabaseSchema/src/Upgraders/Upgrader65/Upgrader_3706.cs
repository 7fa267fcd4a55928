/*
 * Creates ST_CommonXenServerNodes when a select on it fails, then registers XenServerProperties on
 * the probes' tree-extender factory in TreeExtenders.module. The work runs in three stages, in
 * order. First the table is probed. Next the dialect's script runs, but only if the probe threw.
 * Finally, after the connection is closed, the module file is edited if the file and the matching
 * factory both exist.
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

namespace DatabaseSchema.Upgraders.Upgrader65
{
	public class Upgrader_3706 : UpgradeStep
	{
		public Upgrader_3706() : base(3706) { }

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
					// An exception of any kind from this select is taken to mean the table is
					// missing. A successful read leaves lbCreate false and skips the scripts.
					SelectQuery lcQuery = ST_CommonXenServerNodes.CreateSelectQuery();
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

			string msTreeExtender = EPOApp.ExpandFileName("TreeExtenders.module");

			if (File.Exists(msTreeExtender))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(msTreeExtender);

				XmlElement lcRootElement = doc.DocumentElement.SelectSingleNode("Configuration") as XmlElement;

				if (lcRootElement != null)
				{
					// Matches only the PluginFactory whose type attribute names the probes' common
					// tree extenders. The append does not check for an existing
					// XenServerProperties, so each run adds one more.
					XmlElement lcFactoryElem = lcRootElement.SelectSingleNode("item/PluginFactory[@type='LORVATRO.Probes.Common.TreeExtenders']") as XmlElement;
					if (lcFactoryElem != null)
					{
						lcFactoryElem.AppendChild(doc.CreateElement("XenServerProperties"));
						doc.Save(msTreeExtender);
					}
				}
			}
		}

		/// <summary>
		/// Every text column, including Units, is required. The four REAL thresholds and
		/// StatusUpdateDelay may be null. Id gets a unique index but no foreign key.
		/// </summary>
		private static readonly string fbSqlScript1 =
			"CREATE TABLE ST_CommonXenServerNodes (\r\n" +
			"Id INT NOT NULL,\r\n" +
			"Caption VARCHAR(150) NOT NULL,\r\n" +
			"Device VARCHAR(50) NOT NULL,\r\n" +
			"Server VARCHAR(200) NOT NULL,\r\n" +
			"DataSourceName VARCHAR(200) NOT NULL,\r\n" +
			"AggregateFunction VARCHAR(200) NOT NULL,\r\n" +
			"Units VARCHAR(50) NOT NULL,\r\n" +
			"Warning REAL,\r\n" +
			"Critical REAL,\r\n" +
			"LowerWarning REAL,\r\n" +
			"LowerCritical REAL,\r\n" +
		"StatusUpdateDelay INT\r\n" +
		");\r\n" +
		"GO\r\n" +
		"CREATE UNIQUE INDEX ST_CommonXenSeNodes_Id_Idx ON ST_CommonXenServerNodes (\r\n" +
		"Id\r\n" +
		");\r\n" +
		"GO";

		private static readonly string msSqlScript1 =
			"CREATE TABLE [ST_CommonXenServerNodes] (\r\n" +
			"[Id] INT NOT NULL,\r\n" +
			"[Caption] VARCHAR(150) NOT NULL,\r\n" +
			"[Device] VARCHAR(50) NOT NULL,\r\n" +
			"[Server] VARCHAR(200) NOT NULL,\r\n" +
			"[DataSourceName] VARCHAR(200) NOT NULL,\r\n" +
			"[AggregateFunction] VARCHAR(200) NOT NULL,\r\n" +
			"[Units] VARCHAR(50) NOT NULL,\r\n" +
			"[Warning] REAL NULL,\r\n" +
			"[Critical] REAL NULL,\r\n" +
			"[LowerWarning] REAL NULL,\r\n" +
			"[LowerCritical] REAL NULL,\r\n" +
		"[StatusUpdateDelay] INT NULL\r\n" +
		");\r\n" +
		"GO\r\n" +
		"CREATE UNIQUE CLUSTERED INDEX [ST_CommonXenSeNodes_Id_Idx] ON [ST_CommonXenServerNodes] (\r\n" +
		"[Id]\r\n" +
		");\r\n" +
		"GO";
	}
}
