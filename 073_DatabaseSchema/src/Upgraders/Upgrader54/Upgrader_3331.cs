/*
 * Adds an ESXServer column to ST_CommonVirtMachineNodes, but only when a probe query on that
 * column fails.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace DatabaseSchema.Upgraders.Upgrader54
{
	public class Upgrader_3331 : UpgradeStep
	{
		public Upgrader_3331() : base(3331) { }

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
					// The probe selects rows filtered on ESXServer and discards the reader. Any
					// exception sets lbCreate, not only one caused by a missing column.
					SelectQuery lcQuery = ST_CommonVirtMachineNodes.CreateSelectQuery().
						AddWhere(ST_CommonVirtMachineNodes.DBSchema.ESXServer, MatchType.Exact, null);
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
		}

		private static readonly string fbSqlScript1 = "ALTER TABLE ST_CommonVirtMachineNodes ADD ESXServer VARCHAR(200) DEFAULT '' NOT NULL;\r\n" +
			"GO";

		/// <summary>
		/// Adding a NOT NULL column needs a default to fill the existing rows. MS SQL names it
		/// CVMN_Created and drops it right after the add, so existing rows hold '' but later
		/// inserts get no default. The Firebird column keeps '' as its default.
		/// </summary>
		private static readonly string msSqlScript1 = "ALTER TABLE [ST_CommonVirtMachineNodes] ADD [ESXServer] VARCHAR(200) NOT NULL CONSTRAINT CVMN_Created DEFAULT '';\r\n" +
			"ALTER TABLE [ST_CommonVirtMachineNodes]\r\n" +
			"    DROP CONSTRAINT CVMN_Created\r\n" +
			"GO";
	}
}
