/*
 * Runs an SQL script embedded in the assembly as a resource, one per dialect, unless
 * ST_CommonProcessNodes already accepts a query filtered on StatusUpdateDelay. If that probe
 * throws, as it does when the column is absent, each loaded script runs in its own committed
 * transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using EPO.Database.Sql;
using EPO.Interfaces.Server;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema.Upgraders.Upgrader53
{
  public class Upgrader_2943 : UpgradeStep
  {
    public Upgrader_2943() :
      base(2943)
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
          // The resource is read before the probe, so it is loaded even when the script is
          // skipped; a wrong resource name gives a null stream and the StreamReader constructor
          // throws.
          scripts.Add(new StreamReader(
            GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader53.fbEscalationDelay.txt")).ReadToEnd());
        }
        else if (connection.SqlDialect is EPO.Database.Sql.Dialects.MsSqlDialectBase)
        {
          scripts.Add(new StreamReader(
            GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader53.mssqlEscalationDelay.txt")).ReadToEnd());
        }

        //Check to see if the database is already as needed (fresh database from setup)
        bool doScript = false;

        try
        {
          // Casting null to object picks the AddWhere overload whose third parameter is object.
          SelectQuery q =
            ST_CommonProcessNodes.CreateSelectQuery()
            .AddWhere((Column)ST_CommonProcessNodes.DBSchema.StatusUpdateDelay, MatchType.Exact, (object)null);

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
  }
}
