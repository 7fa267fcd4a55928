/*
 * Creates the General table and then switches on a scheduled-archiver option in the measurements
 * plugin's module file. The two parts are independent. The connection is disposed before the file
 * is touched, and the file edit runs regardless of which dialect was found.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Framework;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace DatabaseSchema.Upgraders.Upgrader53
{
	public class Upgrader_2865 : UpgradeStep
	{
		public Upgrader_2865() : base(2865) { }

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

				foreach (string lsScript in laScripts)
				{
					using (IDbTransaction tr = scn.BeginTransaction(IsolationLevel.Unspecified))
					{
						ScriptHelper.ExecuteScript(scn, tr, lsScript);
						tr.Commit();
					}
				}
			}
		
			// If the expanded path has no file, the XML edit is skipped silently.
			string msTreeExtender = EPOApp.ExpandFileName("LORVATRO.Plugin.Measurements.module");

			if (File.Exists(msTreeExtender))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(msTreeExtender);

				XmlElement lcRootElement = doc.DocumentElement.SelectSingleNode("Configuration") as XmlElement;

				if (lcRootElement != null)
				{
					// Finds a PluginFactory element with this type attribute under an item child
					// of Configuration. No existing RunScheduledArchiver is looked for, so every
					// run on a matching file appends one more such element.
					XmlElement lcFactoryElem = lcRootElement.SelectSingleNode("item/PluginFactory[@type='LORVATRO.Plugin.Measurements-MeasurementStoreFactories']") as XmlElement;
					if (lcFactoryElem != null)
					{
						XmlElement lcRunScheduledArchiver = doc.CreateElement("RunScheduledArchiver");
						lcRunScheduledArchiver.InnerText = "true";
						lcFactoryElem.AppendChild(lcRunScheduledArchiver);
						doc.Save(msTreeExtender);
					}
				}
			}
		}

		/// <summary>
		/// The Firebird table has a plain Id key, and the Gen_General generator is created
		/// alongside it. The MS SQL table declares Id IDENTITY(1,1), so its first row gets 1 and
		/// each later row adds 1. Enabled is NUMERIC(1) on Firebird and BIT on MS SQL.
		/// </summary>
		private static readonly string fbSqlScript1 =
			"CREATE TABLE General (\r\n" +
			"    Id INT NOT NULL,\r\n" +
			"    MeasurementRunTime TIMESTAMP,\r\n" +
			"    Enabled NUMERIC(1) NOT NULL,\r\n" +
		"PRIMARY KEY (Id));\r\n" +
		"GO\r\n" +
		"CREATE GENERATOR Gen_General;\r\n" +
		"GO";

		private static readonly string msSqlScript1 =
			"CREATE TABLE [General] (\r\n" +
		"    [Id] INT IDENTITY(1,1) NOT NULL,\r\n" +
		"    [MeasurementRunTime] DATETIME NULL,\r\n" +
		"    [Enabled] BIT NOT NULL,\r\n" +
		"    PRIMARY KEY ([Id])\r\n" +
		");\r\n" +
		"GO";
	}
}
