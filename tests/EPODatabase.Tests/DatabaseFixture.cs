/*
 * Drops and recreates the database named in the EPO connection string, then runs the upgrade
 * runner on it so each test class using this fixture starts from a freshly installed, empty
 * schema. Test parallelization is turned off for the whole assembly so that tests don't run
 * against this one database at the same time.
 */
using System.Configuration;
using DatabaseSchema.Upgraders;
using EPO.Database.Sql.Upgrades;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EPODatabase.Tests
{
    /// <summary>
    /// An empty database (the EPO connection string's), installed by the upgrade runner as the
    /// server does at its start.
    /// </summary>
    public class DatabaseFixture
    {
        public const string Module = "LORVATRO-Core";

        public DatabaseFixture()
        {
            NpgsqlConnectionStringBuilder cs = new NpgsqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["EPO"].ConnectionString);
            string database = cs.Database;
            // PostgreSQL can't drop the database a session is connected to, so the drop and create
            // go through the postgres maintenance database.
            cs.Database = "postgres";
            // Pooled connections left open on the target database would make DROP DATABASE fail.
            NpgsqlConnection.ClearAllPools();
            using (NpgsqlConnection c = new NpgsqlConnection(cs.ConnectionString))
            {
                c.Open();
                Execute(c, "DROP DATABASE IF EXISTS " + database);
                Execute(c, "CREATE DATABASE " + database);
            }
            UpgradeRunner.Run(new Upgrader());
        }

        private static void Execute(NpgsqlConnection c, string sql)
        {
            using (NpgsqlCommand command = new NpgsqlCommand(sql, c))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
