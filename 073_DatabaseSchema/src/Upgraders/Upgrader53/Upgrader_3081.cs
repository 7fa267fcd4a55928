/*
 * Adds a NOT NULL IsVirtual flag that defaults to 0 to BV_BusinessViewNodeLink, using the
 * statement for the connection's dialect; any other dialect runs nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader53
{
  public class Upgrader_3081 : UpgradeStep
  {
    public Upgrader_3081() :
      base(3081)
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

        foreach (string scriptText in scripts)
        {
          // Commit is reached only when ExecuteScript returns without throwing.
          using (IDbTransaction tr = connection.BeginTransaction(IsolationLevel.Unspecified))
          {
            EPO.Database.Sql.ScriptHelper.ExecuteScript(connection, tr, scriptText);
            tr.Commit();
          }
        }
      }
    }

    /// <summary>
    /// On Firebird the default stays on the column, so existing and new rows read 0 unless a value
    /// is set.
    /// </summary>
    private static readonly string fbSqlScript1 =
      "ALTER TABLE BV_BusinessViewNodeLink ADD IsVirtual NUMERIC(1) DEFAULT '0' NOT NULL;" + Environment.NewLine +
      "GO";

    /// <summary>
    /// On SQL Server the named constraint BVIV_Created fills existing rows with 0 and is then
    /// dropped, which leaves the column without a default.
    /// </summary>
    private static readonly string msSqlScript1 =
      "ALTER TABLE [BV_BusinessViewNodeLink] ADD [IsVirtual] BIT NOT NULL CONSTRAINT BVIV_Created DEFAULT '0';" +
        Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink]" + Environment.NewLine +
      "    DROP CONSTRAINT BVIV_Created" + Environment.NewLine +
      "GO";
  }
}
