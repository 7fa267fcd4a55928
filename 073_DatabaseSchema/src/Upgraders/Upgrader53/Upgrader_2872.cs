/*
 * Adds four nullable REAL threshold columns for memory and CPU to ST_CommonProcessNodes, along
 * with three NOT NULL propagate flags that default to 1. The script is chosen by the connection's
 * dialect, and nothing runs for a dialect other than Firebird or SQL Server. No check for existing
 * columns happens before the script runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader53
{
  public class Upgrader_2872 : UpgradeStep
  {
    public Upgrader_2872() :
      base(2872)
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

        // Each script gets its own transaction; if ExecuteScript throws, Commit is never reached
        // and the exception leaves Upgrade.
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
    /// Firebird fills existing rows with the flag default of 1 and keeps that default for later
    /// inserts. The thresholds are added in the order MemoryWarning, CPUWarning, MemoryCritical,
    /// CPUCritical.
    /// </summary>
    private static readonly string fbSqlScript1 =
      "ALTER TABLE ST_CommonProcessNodes ADD" + Environment.NewLine +
      "    MemoryWarning REAL;" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE ST_CommonProcessNodes ADD" + Environment.NewLine +
      "    CPUWarning REAL;" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE ST_CommonProcessNodes ADD" + Environment.NewLine +
      "    MemoryCritical REAL;" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE ST_CommonProcessNodes ADD" + Environment.NewLine +
      "    CPUCritical REAL;" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE ST_CommonProcessNodes ADD" + Environment.NewLine +
      "    PropagateMemory NUMERIC(1) DEFAULT '1' NOT NULL;" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE ST_CommonProcessNodes ADD" + Environment.NewLine +
      "    PropagateCPU NUMERIC(1) DEFAULT '1' NOT NULL;" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE ST_CommonProcessNodes ADD" + Environment.NewLine +
      "    PropagateInstances NUMERIC(1) DEFAULT '1' NOT NULL;" +
        Environment.NewLine +
      "GO";

    /// <summary>
    /// This script adds the thresholds in the order MemoryWarning, MemoryCritical, CPUWarning,
    /// CPUCritical, so column positions differ from Firebird and only the names line up between the
    /// two. PM_Created, PC_Created and PI_Created belong to PropagateMemory, PropagateCPU and
    /// PropagateInstances in that order. Each one fills existing rows with 1 and is dropped at the
    /// end, so afterwards inserts must set the flags themselves.
    /// </summary>
    private static readonly string msSqlScript1 =
      "ALTER TABLE [ST_CommonProcessNodes] ADD" +
        Environment.NewLine +
      "    [MemoryWarning] REAL" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes] ADD" + Environment.NewLine +
      "    [MemoryCritical] REAL" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes] ADD" + Environment.NewLine +
      "    [CPUWarning] REAL" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes] ADD" + Environment.NewLine +
      "    [CPUCritical] REAL" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes] ADD" +
        Environment.NewLine +
      "    [PropagateMemory] BIT NOT NULL CONSTRAINT PM_Created DEFAULT '1'" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes] ADD" +
        Environment.NewLine +
      "    [PropagateCPU] BIT NOT NULL CONSTRAINT PC_Created DEFAULT '1'" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes] ADD" +
        Environment.NewLine +
      "    [PropagateInstances] BIT NOT NULL CONSTRAINT PI_Created DEFAULT '1'" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes]" + Environment.NewLine +
      "    DROP CONSTRAINT PM_Created" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes]" + Environment.NewLine +
      "    DROP CONSTRAINT PC_Created" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_CommonProcessNodes]" + Environment.NewLine +
      "    DROP CONSTRAINT PI_Created" + Environment.NewLine +
      "GO";
  }
}
