/*
 * Adds a nullable Units column of up to 100 characters to ST_CommonExternalNodes, using the script
 * that matches the connection's dialect, Firebird or a SQL Server dialect; any other dialect
 * leaves the list empty and changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52
{
  public class Upgrader_2209 : UpgradeStep
  {
    public Upgrader_2209() :
      base(2209)
    {
    }

    public override void Upgrade()
    {
      using (SqlConnection connection = SqlConnection.CreateFromServer())
      {
        connection.Open();

        List<string> scripts = new List<string>();

        //Add the SQL script that depends on the connection SqlDialect type
        if (connection.SqlDialect is EPO.Database.Sql.Dialects.FirebirdDialect)
        {
          scripts.Add(fbSqlScript);
        }
        else if (connection.SqlDialect is EPO.Database.Sql.Dialects.MsSqlDialectBase)
        {
          scripts.Add(msSqlScript);
        }

        foreach (string scriptText in scripts)
        {
          // Each script runs in its own transaction, and Commit is reached only when ExecuteScript
          // returns without throwing.
          using (IDbTransaction tr = connection.BeginTransaction(IsolationLevel.Unspecified))
          {
            EPO.Database.Sql.ScriptHelper.ExecuteScript(connection, tr, scriptText);
            tr.Commit();
          }
        }
      }
    }

    /// <summary>
    /// On Firebird a column without NOT NULL accepts nulls, so no NULL keyword is needed here.
    /// </summary>
    private static readonly string fbSqlScript =
      "ALTER TABLE ST_CommonExternalNodes ADD" + Environment.NewLine +
      "    Units VARCHAR(100);" + Environment.NewLine +
      "GO";

    private static readonly string msSqlScript =
      "ALTER TABLE [ST_CommonExternalNodes] ADD" + Environment.NewLine +
      "    [Units] VARCHAR(100) NULL" + Environment.NewLine +
      "GO";
  }
}
