/*
 * Adds a nullable INT column named Round to BV_BusinessViewNodeLink, choosing the Firebird or SQL
 * Server form of the statement from the connection's dialect. Nothing checks for the column first,
 * and a dialect matching neither branch runs no script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader53
{
  public class Upgrader_2944 : UpgradeStep
  {
    public Upgrader_2944() :
      base(2944)
    {
    }

    public override void Upgrade()
    {
      //Add the new columns used by the BVn sources
      using (SqlConnection connection = SqlConnection.CreateFromServer())
      {
        connection.Open();

        List<string> scripts = new List<string>();

        //Add the SQL script that depends on the connection SqlDialect type
        if (connection.SqlDialect is EPO.Database.Sql.Dialects.FirebirdDialect)
        {
          scripts.Add(fbSqlScript1);
        }
        else if (connection.SqlDialect is EPO.Database.Sql.Dialects.MsSqlDialectBase)
        {
          scripts.Add(msSqlScript1);
        }

        // The single script is committed only if ExecuteScript returns normally.
        foreach (string scriptText in scripts)
        {
          using (IDbTransaction tr = connection.BeginTransaction(IsolationLevel.Unspecified))
          {
            EPO.Database.Sql.ScriptHelper.ExecuteScript(connection, tr, scriptText);
            tr.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Firebird needs no NULL keyword, because a column without NOT NULL accepts nulls.
    /// </summary>
    private static readonly string fbSqlScript1 =
      "ALTER TABLE BV_BusinessViewNodeLink ADD" + Environment.NewLine +
      "    Round INT;" + Environment.NewLine +
      "GO";

    private static readonly string msSqlScript1 =
      "ALTER TABLE [BV_BusinessViewNodeLink] ADD" + Environment.NewLine +
      "    [Round] INT NULL" + Environment.NewLine +
      "GO";
  }
}
