/*
 * Creates the LinkedNodes table, which pairs an Id with a LinkedNode value, only when an empty
 * select on it throws; a fresh database that already has the table passes the probe and is left
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader53
{
  public class Upgrader_3086 : UpgradeStep
  {
    public Upgrader_3086() :
      base(3086)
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
          scripts.Add(fbSqlScript1);
        }
        else if (connection.SqlDialect is EPO.Database.Sql.Dialects.MsSqlDialectBase)
        {
          scripts.Add(msSqlScript1);
        }

        //Check to see if the database is already as needed (fresh database from setup)
        bool doScript = false;

        // Any exception from the probe, whatever its cause, sends the step down the create path.
        try
        {
          SelectQuery q =
            LinkedNodes.CreateSelectQuery();

          using (IDataReader reader = q.ExecuteReader(connection))
          {
          }
        }
        catch
        {
          doScript = true;
        }

        if (doScript)
        {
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
    }

    /// <summary>
    /// Firebird gets a plain INT key plus the generator Gen_LinkedNodes, which can hand out Id
    /// values because the column has no automatic numbering.
    /// </summary>
    private static readonly string fbSqlScript1 =
      "CREATE TABLE LinkedNodes (" +
      Environment.NewLine +
      "    Id INT NOT NULL," +
      Environment.NewLine +
      "    LinkedNode INT NOT NULL," +
      Environment.NewLine +
      "    PRIMARY KEY (Id)" +
      Environment.NewLine +
      ");" +
      Environment.NewLine +
      "GO" +
      Environment.NewLine +
      "CREATE GENERATOR Gen_LinkedNodes;" +
      Environment.NewLine +
      "GO";

    /// <summary>
    /// SQL Server numbers Id itself through IDENTITY(1,1): the first row gets 1 and each later row
    /// one more, so inserts normally leave Id out.
    /// </summary>
    private static readonly string msSqlScript1 =
      "CREATE TABLE [LinkedNodes] (" +
      Environment.NewLine +
      "    [Id] INT IDENTITY(1,1) NOT NULL," +
      Environment.NewLine +
      "    [LinkedNode] INT NOT NULL," +
      Environment.NewLine +
      "    PRIMARY KEY ([Id])" +
      Environment.NewLine +
      ");" +
      Environment.NewLine +
      "GO";
  }
}
