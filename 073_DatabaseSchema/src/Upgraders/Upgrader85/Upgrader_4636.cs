/*
 * Creates the ST_CommonHypervNodes table, with a unique index on Id and a foreign key to ST_Nodes,
 * then registers four HyperV threshold names in the tree-extender module file. The table is
 * created only when a select against it fails, and the script is chosen by SQL dialect. The XML
 * edit runs after the connection is closed, whether or not the table was created.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader85
{
	public class Upgrader_4636: UpgradeStep
	{
		public Upgrader_4636():base(4636) {}
		
		/// <summary>
		/// Firebird gets a plain unique index where SQL Server gets a clustered one; both scripts
		/// define the same columns, with Id, Caption, Device and Value2Display NOT NULL.
		/// </summary>
		private static readonly string fbSqlScript1 = "CREATE TABLE ST_CommonHypervNodes ( Id INT NOT NULL, Caption VARCHAR(150) NOT NULL,Device VARCHAR(50) NOT NULL,Server VARCHAR(200),VirtualMachine VARCHAR(200),Warning REAL,Critical REAL,Value2Display VARCHAR(50) NOT NULL,LowerWarning REAL,LowerCritical REAL,StatusUpdateDelay INT);" + Environment.NewLine
		+ "GO" + Environment.NewLine
		+ "CREATE UNIQUE INDEX ST_CommonHyvNodes_Id_Idx ON ST_CommonHypervNodes (Id);" + Environment.NewLine
		+ "GO" + Environment.NewLine
		+ "ALTER TABLE ST_CommonHypervNodes ADD CONSTRAINT FK_STCHYP_Id FOREIGN KEY (Id) REFERENCES ST_Nodes(Id);" + Environment.NewLine
		+ "GO";

		private static readonly string msSqlScript1 = "CREATE TABLE [ST_CommonHypervNodes] ([Id] INT NOT NULL,[Caption] VARCHAR(150) NOT NULL,[Device] VARCHAR(50) NOT NULL,[Server] VARCHAR(200) NULL,[VirtualMachine] VARCHAR(200) NULL,[Warning] REAL NULL,[Critical] REAL NULL,[Value2Display] VARCHAR(50) NOT NULL,[LowerWarning] REAL NULL,[LowerCritical] REAL NULL,[StatusUpdateDelay] INT NULL);" + Environment.NewLine
		+ "GO"+ Environment.NewLine
		+ "CREATE UNIQUE CLUSTERED INDEX [ST_CommonHyvNodes_Id_Idx] ON [ST_CommonHypervNodes] ([Id]);" + Environment.NewLine
		+ "GO"+ Environment.NewLine
		+ "ALTER TABLE [ST_CommonHypervNodes] ADD CONSTRAINT [FK_STCHYP_Id] FOREIGN KEY ([Id]) REFERENCES [ST_Nodes]([Id])" + Environment.NewLine
		+ "GO";
		
		
		public override void Upgrade()
		{
			using(SqlConnection connection = SqlConnection.CreateFromServer())
			{
				connection.Open();
				List<string> scripts = new List<string>();
				if(connection.SqlDialect is EPO.Database.Sql.Dialects.FirebirdDialect)
				{
					scripts.Add(fbSqlScript1);
				}
				else if(connection.SqlDialect is EPO.Database.Sql.Dialects.MsSqlDialectBase)
				{
					scripts.Add(msSqlScript1);
				}
				// The probe opens and at once disposes a reader; only whether ExecuteReader throws
				// matters. The bare catch treats every failure, not only a missing table, as a
				// reason to run the create script.
				bool executeScript = false;
				try
				{
					SelectQuery query = ST_CommonHypervNodes.CreateSelectQuery();
					using(query.ExecuteReader(connection))
					{
					}
				}
				catch
				{
					executeScript = true;
				}
				// If the dialect matched neither branch, scripts is empty and nothing runs even
				// when the probe failed.
				if(executeScript)
				{
					foreach(string script in scripts)
					{
						using(IDbTransaction transaction = connection.BeginTransaction(IsolationLevel.Unspecified))
						{
							EPO.Database.Sql.ScriptHelper.ExecuteScript(connection, transaction, script);
							transaction.Commit();
						}
					}
				}
			}
			// Now we can add the new extenders to the tree extenders configuration
			string moduleFile = EPOApp.ExpandFileName("TreeExtenders.module");
			// A missing module file, Configuration element or matching PluginFactory skips the
			// edit and leaves the file unsaved.
			if (File.Exists(moduleFile)) {
				XmlDocument doc = new XmlDocument();
				doc.Load(moduleFile);
				XmlElement configurationElement = doc.DocumentElement.SelectSingleNode("Configuration") as XmlElement;
				if (configurationElement != null) {
					// The XPath looks for an item child of Configuration whose PluginFactory child
					// has the given type attribute; only the first match is changed.
					XmlElement plugingFactory = configurationElement.SelectSingleNode("item/PluginFactory[@type='LORVATRO.Probes.Common.TreeExtenders']") as XmlElement;
					if (plugingFactory != null) {
						// The HypervProperties element is appended without looking for an existing
						// one, so each run of this step adds another set of the four items.
						XmlElement extendersElement = doc.CreateElement("HypervProperties");
						plugingFactory.AppendChild(extendersElement);
						
						// Each threshold becomes an item element holding one Name element, added
						// in the order Warning, Critical, LowerWarning, LowerCritical.
						XmlElement warningItem = doc.CreateElement("item");
						XmlElement warningName = doc.CreateElement("Name");
						warningName.InnerText = "HyperV.Warning";
						warningItem.AppendChild(warningName);
						extendersElement.AppendChild(warningItem);

						XmlElement criticalItem = doc.CreateElement("item");
						XmlElement criticalName = doc.CreateElement("Name");
						criticalName.InnerText = "HyperV.Critical";
						criticalItem.AppendChild(criticalName);
						extendersElement.AppendChild(criticalItem);
						
						XmlElement lowerWarningItem = doc.CreateElement("item");
						XmlElement lowerWarningName = doc.CreateElement("Name");
						lowerWarningName.InnerText = "HyperV.LowerWarning";
						lowerWarningItem.AppendChild(lowerWarningName);
						extendersElement.AppendChild(lowerWarningItem);

						XmlElement lowerCriticalItem = doc.CreateElement("item");
						XmlElement lowerCriticalName = doc.CreateElement("Name");
						lowerCriticalName.InnerText = "HyperV.LowerCritical";
						lowerCriticalItem.AppendChild(lowerCriticalName);
						extendersElement.AppendChild(lowerCriticalItem);
						
						doc.Save(moduleFile);
					}
				}
			}
		}
	}
}
