/*
 * On Firebird only, removes the NOT NULL flag from the NODEID column of ST_NOTE by clearing
 * RDB$NULL_FLAG in the RDB$RELATION_FIELDS system table; on any other dialect the script list
 * stays empty and nothing runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52
{
  public class Upgrader_2286 : UpgradeStep
  {
    public Upgrader_2286() :
      base(2286)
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
    /// The system table stores unquoted names in upper case, which is why NODEID and ST_NOTE are
    /// spelled that way in the WHERE clause.
    /// </summary>
    private static readonly string fbSqlScript =
      "UPDATE RDB$RELATION_FIELDS SET RDB$NULL_FLAG = NULL" + Environment.NewLine +
      "WHERE RDB$FIELD_NAME = 'NODEID' AND RDB$RELATION_NAME = 'ST_NOTE';" + Environment.NewLine +
      "GO";
  }
}
