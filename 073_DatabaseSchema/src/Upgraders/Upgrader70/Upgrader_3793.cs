/*
 * Adds GraphMode and Scale columns to ST_WindowsDiskNodes using dialect-specific DDL in one
 * committed transaction, without first probing whether the columns exist.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader70
{
	public class Upgrader_3793 : UpgradeStep
	{
		public Upgrader_3793() : base(3793) { }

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
		}

		private static readonly string fbSqlScript1 = "ALTER TABLE ST_WindowsDiskNodes ADD GraphMode VARCHAR(50) DEFAULT 'PercentageUsed' NOT NULL;\r\n" +
			"GO\r\n" +
			"ALTER TABLE ST_WindowsDiskNodes ADD Scale VARCHAR(50);\r\n" +
			"GO";

		/// <summary>
		/// GraphMode is NOT NULL, so existing disk rows are filled with 'PercentageUsed' through
		/// the temporary WDN_Created default, which MS SQL then drops. The Firebird column keeps
		/// that default. Scale is optional and has no default.
		/// </summary>
		private static readonly string msSqlScript1 = "ALTER TABLE [ST_WindowsDiskNodes] ADD [GraphMode] VARCHAR(50) NOT NULL CONSTRAINT WDN_Created DEFAULT 'PercentageUsed';\r\n" +
			"ALTER TABLE [ST_WindowsDiskNodes]\r\n" +
			"    DROP CONSTRAINT WDN_Created\r\n" +
			"GO\r\n" +
			"ALTER TABLE [ST_WindowsDiskNodes] ADD [Scale] VARCHAR(50) NULL;\r\n" +
			"GO";
	}
}
