/*
 * Opens a server connection, picks one table-creation script for the connection's SQL dialect, and
 * runs it inside a transaction that is committed once the script finishes. If the dialect is
 * neither Firebird nor MS SQL, no script is queued and the database is left untouched.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader53
{
	/// <summary>
	/// Creates ST_CommonEmailToLORVATRONodes with a foreign key to ST_Nodes.
	/// </summary>
	public class Upgrader_2836 : UpgradeStep
	{
		/// <summary>
		/// Passes the step number 2836 to the UpgradeStep base.
		/// </summary>
		public Upgrader_2836() : base(2836) { }

		public override void Upgrade()
		{
			using (SqlConnection scn = SqlConnection.CreateFromServer())
			{
				scn.Open();

				List<string> laScripts = new List<string>();

				// The dialect checks are type tests, so a subclass of FirebirdDialect or
				// MsSqlDialectBase also selects that branch.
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
					// No existence probe runs first, so the CREATE TABLE runs against whatever
					// schema is present.
					using (IDbTransaction tr = scn.BeginTransaction(IsolationLevel.Unspecified))
					{
						ScriptHelper.ExecuteScript(scn, tr, lsScript);
						tr.Commit();
					}
				}
			}
		}

		/// <summary>
		/// In the Firebird DDL, a column without NOT NULL accepts nulls. Each statement is followed
		/// by its own GO line.
		/// </summary>
		private static readonly string fbSqlScript1 =
			"CREATE TABLE ST_CommonEmailToLORVATRONodes (\r\n" +
		  		 "    Id INT NOT NULL,\r\n" +
				   "    Caption VARCHAR(150) NOT NULL,\r\n" +
				   "    EmailProperties VARCHAR(200),\r\n" +
				   "    Device VARCHAR(50) NOT NULL,\r\n" +
				   "    Units VARCHAR(50),\r\n" +
				   "    Warning REAL,\r\n" +
				   "    Critical REAL,\r\n" +
				   "    LowerWarning REAL,\r\n" +
				   "    LowerCritical REAL\r\n" +
				   ");\r\n" +
				   "GO\r\n" +
				   "CREATE UNIQUE INDEX ST_CommonEmailENodes_Id_Idx ON ST_CommonEmailToLORVATRONodes (Id);\r\n" +
				   "GO\r\n" +
				   "ALTER TABLE ST_CommonEmailToLORVATRONodes ADD CONSTRAINT FK_STCEEN_Id FOREIGN KEY (Id) REFERENCES ST_Nodes(Id);\r\n" +
			"GO";

		/// <summary>
		/// The MS SQL version brackets every name, marks optional columns NULL explicitly, and
		/// makes the unique Id index clustered, so rows are stored in Id order.
		/// </summary>
		private static readonly string msSqlScript1 =
			"CREATE TABLE [ST_CommonEmailToLORVATRONodes] (\r\n" +
		  		 "    [Id] INT NOT NULL,\r\n" +
				   "    [Caption] VARCHAR(150) NOT NULL,\r\n" +
				   "    [EmailProperties] VARCHAR(200) NOT NULL,\r\n" +
				   "    [Device] VARCHAR(50) NOT NULL,\r\n" +
				   "    [Units] VARCHAR(50) NULL,\r\n" +
				   "    [Warning] REAL NULL,\r\n" +
				   "    [Critical] REAL NULL,\r\n" +
				   "    [LowerWarning] REAL NULL,\r\n" +
				   "    [LowerCritical] REAL NULL\r\n" +
				   ");\r\n" +
				   "GO\r\n" +
				   "CREATE UNIQUE CLUSTERED INDEX [ST_CommonEmailENodes_Id_Idx] ON [ST_CommonEmailToLORVATRONodes] (Id);\r\n" +
				   "GO\r\n" +
				   "ALTER TABLE [ST_CommonEmailToLORVATRONodes] ADD CONSTRAINT [FK_STCEEN_Id] FOREIGN KEY ([Id]) REFERENCES [ST_Nodes]([Id]);\r\n" +
			"GO";
	}
}
