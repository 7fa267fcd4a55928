/*
 * Adds REAL columns LowerWarning and LowerCritical to ST_WindowsDiskNodes. Upgrade picks the
 * Firebird or SQL Server script by the connection's dialect and runs each chosen script in its own
 * transaction, committing after it. For any other dialect the list stays empty and nothing is
 * changed.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader71
{
	internal class Upgrader_3860: UpgradeStep
	{
		public Upgrader_3860(): base(3860) {}
		
		/// <summary>
		/// GO lines separate the two ALTER statements inside the script text given to
		/// ScriptHelper.ExecuteScript.
		/// </summary>
		private static readonly string fbSqlScript1 = "ALTER TABLE ST_WindowsDiskNodes ADD LowerWarning REAL;" + Environment.NewLine
		+ "GO" + Environment.NewLine
		+ "ALTER TABLE ST_WindowsDiskNodes ADD LowerCritical REAL;" + Environment.NewLine
		+ "GO";

		private static readonly string msSqlScript1 = "ALTER TABLE [ST_WindowsDiskNodes] ADD [LowerWarning] REAL;" + Environment.NewLine
		+ "GO" + Environment.NewLine + "ALTER TABLE [ST_WindowsDiskNodes] ADD [LowerCritical] REAL NULL;" + Environment.NewLine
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
				foreach(string script in scripts)
				{
					// If ExecuteScript throws, the transaction is disposed without Commit, so that
					// script's changes are not committed.
					using(IDbTransaction transaction = connection.BeginTransaction(IsolationLevel.Unspecified))
					{
						EPO.Database.Sql.ScriptHelper.ExecuteScript(connection, transaction, script);
						transaction.Commit();
					}
				}
			}
		}
	}
}
