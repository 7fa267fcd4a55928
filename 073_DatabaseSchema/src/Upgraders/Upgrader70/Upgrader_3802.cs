/*
 * Adds a required AllowNotify flag to ST_FolderNodes, choosing Firebird or MS SQL DDL by dialect
 * and running it in a committed transaction.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader70
{
	public class Upgrader_3802 : UpgradeStep
	{
		public Upgrader_3802() : base(3802) { }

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

		private static readonly string fbSqlScript1 = "ALTER TABLE ST_FolderNodes ADD AllowNotify NUMERIC(1) DEFAULT '1' NOT NULL;\r\n" +
			"GO";

		/// <summary>
		/// Existing folders get AllowNotify set to 1 from the default. MS SQL stores the flag as
		/// BIT and drops the SFN_Created default afterwards, while Firebird uses NUMERIC(1) and
		/// keeps '1' as the default.
		/// </summary>
		private static readonly string msSqlScript1 = "ALTER TABLE [ST_FolderNodes] ADD [AllowNotify] BIT NOT NULL CONSTRAINT SFN_Created DEFAULT '1';\r\n" +
			"ALTER TABLE [ST_FolderNodes]\r\n" +
			"    DROP CONSTRAINT SFN_Created\r\n" +
			"GO";

	}
}
