/*
 * Adds six columns in one script: five to BV_BusinessViewNodeLink and a MergeGraph flag to
 * ST_FolderNodes. There is no probe, so the script for Firebird or a SQL Server dialect runs
 * whenever this step runs, inside a single transaction. The NOT NULL columns carry defaults so
 * that existing rows get a value when each column is added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader53
{
  public class Upgrader_2637 : UpgradeStep
  {
    public Upgrader_2637() :
      base(2637)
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
          using (IDbTransaction tr = connection.BeginTransaction(IsolationLevel.Unspecified))
          {
            EPO.Database.Sql.ScriptHelper.ExecuteScript(connection, tr, scriptText);
            tr.Commit();
          }
        }
      }
    }

    /// <summary>
    /// On Firebird the defaults stay on the new columns: DisplayAs 'Status', NFontName the name of
    /// the generic sans-serif family, NFontSize 25, NFontStyle 0 and MergeGraph 0, while DataKey is
    /// nullable. The numeric defaults are written as quoted strings and converted by the server.
    /// FontFamily.GenericSansSerif.Name is read when the static fields are initialised, so the
    /// stored font name comes from the machine running the upgrade.
    /// </summary>
    private static readonly string fbSqlScript1 =
      "ALTER TABLE BV_BusinessViewNodeLink ADD" + Environment.NewLine +
      "    DataKey VARCHAR(200);" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE BV_BusinessViewNodeLink ADD" + Environment.NewLine +
      "    DisplayAs VARCHAR(20) DEFAULT 'Status' NOT NULL;" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE BV_BusinessViewNodeLink ADD" + Environment.NewLine +
      "    NFontName VARCHAR(50) DEFAULT '" + FontFamily.GenericSansSerif.Name + "' NOT NULL;"
        + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE BV_BusinessViewNodeLink ADD" + Environment.NewLine +
      "    NFontSize INT DEFAULT '25' NOT NULL;"
        + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE BV_BusinessViewNodeLink ADD" + Environment.NewLine +
      "    NFontStyle INT DEFAULT '0' NOT NULL;"
        + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE ST_FolderNodes ADD" + Environment.NewLine +
      "    MergeGraph NUMERIC(1) DEFAULT '0' NOT NULL;"
        + Environment.NewLine +
      "GO";

    /// <summary>
    /// On SQL Server each default is added as a named constraint so that existing rows receive the
    /// value. Every constraint is then dropped by name at the end, which leaves the columns with no
    /// default, so new rows must supply values. The five constraint names must match between the
    /// ADD and DROP statements, and MergeGraph is a BIT here where Firebird uses NUMERIC(1).
    /// </summary>
    private static readonly string msSqlScript1 =
      "ALTER TABLE [BV_BusinessViewNodeLink] ADD" + Environment.NewLine +
      "    [DataKey] VARCHAR(200) NULL" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink] ADD" + Environment.NewLine +
      "    [DisplayAs] VARCHAR(20) NOT NULL CONSTRAINT DA_Created DEFAULT 'Status'" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink] ADD" + Environment.NewLine +
      "    [NFontName] VARCHAR(50) NOT NULL CONSTRAINT FN_Created DEFAULT '" +
        FontFamily.GenericSansSerif.Name + "'" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink] ADD" + Environment.NewLine +
      "    [NFontSize] INT NOT NULL CONSTRAINT FS_Created DEFAULT '25'" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink] ADD" + Environment.NewLine +
      "    [NFontStyle] INT NOT NULL CONSTRAINT FT_Created DEFAULT '0'" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_FolderNodes] ADD" + Environment.NewLine +
      "    [MergeGraph] BIT NOT NULL CONSTRAINT MG_Created DEFAULT '0'" +
        Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink]" + Environment.NewLine +
      "    DROP CONSTRAINT DA_Created" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink]" + Environment.NewLine +
      "    DROP CONSTRAINT FN_Created" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink]" + Environment.NewLine +
      "    DROP CONSTRAINT FS_Created" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [BV_BusinessViewNodeLink]" + Environment.NewLine +
      "    DROP CONSTRAINT FT_Created" + Environment.NewLine +
      "GO" + Environment.NewLine +
      "ALTER TABLE [ST_FolderNodes]" + Environment.NewLine +
      "    DROP CONSTRAINT MG_Created" + Environment.NewLine +
      "GO";
  }
}
