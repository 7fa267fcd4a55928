/*
 * Adds the ST_CommonVirtMachineNodes table by choosing a Firebird or MS SQL version of its DDL
 * from the connection's dialect and running it in a committed transaction. Each row extends one
 * node: its Id must match a row in ST_Nodes, and it carries required text columns plus four
 * optional REAL thresholds.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader53
{
	public class Upgrader_2835 : UpgradeStep
	{
		public Upgrader_2835() : base(2835) { }

		public override void Upgrade()
		{
			using (SqlConnection scn = SqlConnection.CreateFromServer())
			{
				scn.Open();

				List<string> laScripts = new List<string>();

				// Only these two dialects are matched. Any other dialect leaves the list empty, so
				// the loop runs nothing and the step ends without error.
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
					// Each script gets its own transaction, committed before the next one starts.
					// Nothing checks beforehand whether the table exists, so the DDL expects it to
					// be absent.
					using (IDbTransaction tr = scn.BeginTransaction(IsolationLevel.Unspecified))
					{
						ScriptHelper.ExecuteScript(scn, tr, lsScript);
						tr.Commit();
					}
				}
			}
		}

		/// <summary>
		/// The unique index on Id and the foreign key to ST_Nodes together allow at most one row
		/// per node.
		/// </summary>
		private static readonly string fbSqlScript1 =
			"CREATE TABLE ST_CommonVirtMachineNodes (\r\n" +
			"    Id INT NOT NULL,\r\n" +
				   "    Caption VARCHAR(150) NOT NULL,\r\n" +
				   "    Counter VARCHAR(200) NOT NULL,\r\n" +
				   "    Device VARCHAR(50) NOT NULL,\r\n" +
				   "    Units VARCHAR(50),\r\n" +
				   "    Warning REAL,\r\n" +
				   "    Critical REAL,\r\n" +
				   "    LowerWarning REAL,\r\n" +
				   "    LowerCritical REAL\r\n" +
				   ");\r\n" +
				   "GO\r\n" +
				   "CREATE UNIQUE INDEX ST_CommonVirtMaNodes_Id_Idx ON ST_CommonVirtMachineNodes (Id);\r\n" +
				   "GO\r\n" +
				   "ALTER TABLE ST_CommonVirtMachineNodes ADD CONSTRAINT FK_STCVMN_Id FOREIGN KEY (Id) REFERENCES ST_Nodes(Id);\r\n" +
			"GO";

		private static readonly string msSqlScript1 =
			"CREATE TABLE [ST_CommonVirtMachineNodes] (\r\n" +
			"    [Id] INT NOT NULL,\r\n" +
				   "    [Caption] VARCHAR(150) NOT NULL,\r\n" +
				   "    [Counter] VARCHAR(200) NOT NULL,\r\n" +
				   "    [Device] VARCHAR(50) NOT NULL,\r\n" +
				   "    [Units] VARCHAR(50) NULL,\r\n" +
				   "    [Warning] REAL NULL,\r\n" +
				   "    [Critical] REAL NULL,\r\n" +
				   "    [LowerWarning] REAL NULL,\r\n" +
				   "    [LowerCritical] REAL NULL\r\n" +
				   ");\r\n" +
				   "GO\r\n" +
				   "CREATE UNIQUE CLUSTERED INDEX [ST_CommonVirtMaNodes_Id_Idx] ON [ST_CommonVirtMachineNodes] (Id);\r\n" +
				   "GO\r\n" +
				   "ALTER TABLE [ST_CommonVirtMachineNodes] ADD CONSTRAINT [FK_STCVMN_Id] FOREIGN KEY ([Id]) REFERENCES [ST_Nodes]([Id]);\r\n" +
			"GO";
	}
}
