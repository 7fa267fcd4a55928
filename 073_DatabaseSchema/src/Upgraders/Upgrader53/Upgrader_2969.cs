/*
 * Creates ST_NetworkWebServiceNodes, with a unique index on Id and a foreign key from Id to
 * ST_Nodes, on databases that lack it. An empty select on the table serves as the probe. If it
 * throws, every script for the dialect runs, each in its own committed transaction. If it
 * succeeds, as on a fresh database that already has the table, nothing changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader53
{
  public class Upgrader_2969 : UpgradeStep
  {
    public Upgrader_2969() :
      base(2969)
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

        // Any failure of the probe is treated as a missing table, including failures with other
        // causes.
        try
        {
          EPO.Database.Sql.Queries.SelectQuery q =
            ST_NetworkWebServiceNodes.CreateSelectQuery();

          using (IDataReader reader = q.ExecuteReader(connection))
          {
          }
        }
        catch
        {
          doScript = true;
        }

        // When the dialect matches neither branch the list is empty, so even a failed probe
        // changes nothing.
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
    /// The table is created before its index and foreign key. The key ties each row's Id to an
    /// existing ST_Nodes row, so a row here can only be inserted after its ST_Nodes row exists, and
    /// the ST_Nodes row cannot be removed while this one remains.
    /// </summary>
    private static readonly string fbSqlScript1 =
      "CREATE TABLE ST_NetworkWebServiceNodes (" +
        Environment.NewLine +
      "    Id INT NOT NULL," +
        Environment.NewLine +
      "    Caption VARCHAR(150) NOT NULL," +
        Environment.NewLine +
      "    DataKey VARCHAR(250) NOT NULL," +
        Environment.NewLine +
      "    Device VARCHAR(50) NOT NULL," +
        Environment.NewLine +
      "    Warning REAL," +
        Environment.NewLine +
      "    Critical REAL," +
        Environment.NewLine +
      "    StatusUpdateDelay INT" +
        Environment.NewLine +
      ");" +
        Environment.NewLine +
      "GO" +
        Environment.NewLine +
      "CREATE UNIQUE INDEX ST_NetworkWebSNodes_Id_Idx ON ST_NetworkWebServiceNodes (Id);" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE ST_NetworkWebServiceNodes ADD CONSTRAINT FK_STNWSN_Id " +
        "FOREIGN KEY (Id) REFERENCES ST_Nodes(Id);" + Environment.NewLine +
      "GO";

    /// <summary>
    /// Besides the bracketed names and the clustered index, this script also creates a nullable
    /// Units column that the Firebird table does not have.
    /// </summary>
    private static readonly string msSqlScript1 =
      "CREATE TABLE [ST_NetworkWebServiceNodes] (" +
        Environment.NewLine +
      "    [Id] INT NOT NULL," +
        Environment.NewLine +
      "    [Caption] VARCHAR(150) NOT NULL," +
        Environment.NewLine +
      "    [DataKey] VARCHAR(250) NOT NULL," +
        Environment.NewLine +
      "    [Device] VARCHAR(50) NOT NULL," +
        Environment.NewLine +
      "    [Units] VARCHAR(50) NULL," +
        Environment.NewLine +
      "    [Warning] REAL NULL," +
        Environment.NewLine +
      "    [Critical] REAL NULL," +
        Environment.NewLine +
      "    [StatusUpdateDelay] INT NULL" +
        Environment.NewLine +
      ");" +
        Environment.NewLine +
      "GO" +
        Environment.NewLine +
      "CREATE UNIQUE CLUSTERED INDEX [ST_NetworkWebSNodes_Id_Idx] ON [ST_NetworkWebServiceNodes] (Id);" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_NetworkWebServiceNodes] ADD CONSTRAINT [FK_STNWSN_Id] " +
        "FOREIGN KEY ([Id]) REFERENCES [ST_Nodes]([Id]);" + Environment.NewLine +
      "GO";
  }
}
