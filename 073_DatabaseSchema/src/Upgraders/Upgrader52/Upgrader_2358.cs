/*
 * Creates the ST_BackupNodes table when it is missing and registers the backup tree extender
 * plugin in TreeExtenders.module. The database part probes the table with an empty select and runs
 * the dialect's script only if that select throws, so a fresh database that already has the table
 * is left alone. The file part runs afterwards, whatever the database part did. It adds an item to
 * the Configuration element unless a PluginFactory of the same type is already there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52
{
  public class Upgrader_2358 : UpgradeStep
  {
    public Upgrader_2358() :
      base(2358)
    {
    }

    public override void Upgrade()
    {
      using (SqlConnection connection = SqlConnection.CreateFromServer())
      {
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

        // The connection is opened inside the loop, so it is never opened when the dialect matches
        // neither branch.
        foreach (string scriptText in scripts)
        {
          //Open the connection.
          connection.Open();

          //Check to see if the database is already as needed (fresh database from setup)
          bool doScript = false;

          // Any exception from the probe, not only a missing table, sets doScript; the reader is
          // disposed at once because only success or failure matters.
          try
          {
            SelectQuery q =
              ST_BackupNodes.CreateSelectQuery();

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
            using (IDbTransaction tr = connection.BeginTransaction(IsolationLevel.Unspecified))
            {
              EPO.Database.Sql.ScriptHelper.ExecuteScript(connection, tr, scriptText);
              tr.Commit();
            }
          }
        }
      }

      //Load the module file to see if the module change needs to be done
      string pluginDefinitions = EPOApp.ExpandFileName("TreeExtenders.module");

      if (File.Exists(pluginDefinitions))
      {
        XmlDocument doc = new XmlDocument();

        doc.Load(pluginDefinitions);

        //Configuration
        XmlElement configuration = doc.DocumentElement.SelectSingleNode("Configuration") as XmlElement;

        // A file without a Configuration element is left untouched.
        if (configuration != null)
        {
          //Plugin for the backup status node ui
          if (configuration.SelectSingleNode(
            "item/PluginFactory[@type='LORVATRO.Probes.Backup.TreeExtenders']") == null)
          {
            // The item is attached first and then filled, with a LoadOrder of 15 and a
            // PluginFactory that has an empty BackupProperties child.
            XmlElement item = doc.CreateElement("item");

            configuration.AppendChild(item);

            XmlElement loadOrder = doc.CreateElement("LoadOrder");
            loadOrder.InnerText = "15";

            item.AppendChild(loadOrder);

            XmlElement pluginFactory = doc.CreateElement("PluginFactory");
            pluginFactory.SetAttribute("type", "LORVATRO.Probes.Backup.TreeExtenders");

            item.AppendChild(pluginFactory);

            pluginFactory.AppendChild(doc.CreateElement("BackupProperties"));

            doc.Save(pluginDefinitions);
          }
        }
      }
    }

    /// <summary>
    /// Id gets a unique index rather than a primary key, and Warning and Critical are the only
    /// nullable columns.
    /// </summary>
    private static readonly string fbSqlScript =
      "CREATE TABLE ST_BackupNodes (" + Environment.NewLine +
      "    Id INT NOT NULL," + Environment.NewLine +
      "    Caption VARCHAR(150) NOT NULL," + Environment.NewLine +
      "    Job VARCHAR(250) NOT NULL," + Environment.NewLine +
      "    Device VARCHAR(50) NOT NULL," + Environment.NewLine +
      "    Warning REAL," + Environment.NewLine +
      "    Critical REAL" + Environment.NewLine +
      ");" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "CREATE UNIQUE INDEX ST_BackupNodes_Id_Idx ON ST_BackupNodes (Id);" + Environment.NewLine +
      "GO";

    /// <summary>
    /// Same layout as the Firebird table, except that the unique index on Id is clustered.
    /// </summary>
    private static readonly string msSqlScript =
      "CREATE TABLE [ST_BackupNodes] (" + Environment.NewLine +
      "    [Id] INT NOT NULL," + Environment.NewLine +
      "    [Caption] VARCHAR(150) NOT NULL," + Environment.NewLine +
      "    [Job] VARCHAR(250) NOT NULL," + Environment.NewLine +
      "    [Device] VARCHAR(50) NOT NULL," + Environment.NewLine +
      "    [Warning] REAL NULL," + Environment.NewLine +
      "    [Critical] REAL NULL" + Environment.NewLine +
      ");" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "CREATE UNIQUE CLUSTERED INDEX [ST_BackupNodes_Id_Idx] ON [ST_BackupNodes] (Id);" +
      Environment.NewLine +
      "GO";
  }
}
