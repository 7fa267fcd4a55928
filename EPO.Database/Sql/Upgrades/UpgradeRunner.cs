/*
 * Brings each given module's database objects up to date by comparing the revision stored for it
 * in the Modules table with the revisions of its steps. Run orders the upgraders by InstallOrder,
 * reads the stored revision with GetRevision, picks install or pending upgrade steps, and records
 * each step's revision with SetRevision after it runs. GetRevision and SetRevision each open their
 * own connection to the default configured database, with no shared transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using EPO.Interfaces.Server;

namespace EPO.Database.Sql.Upgrades
{
    /// <summary>
    /// Brings the database parts of modules to their latest revision, as the server does when it
    /// starts: a module without a row in the Modules table runs its install steps, an installed
    /// one the upgrade steps above its revision; the revision is stored after each step.
    /// </summary>
    public static class UpgradeRunner
    {
        /// <summary>
        /// Rows here are written by SetRevision: a module's name and the last revision run for it.
        /// </summary>
        private static readonly Table Modules = new Table("Modules");
        private static readonly Column ModuleName = new Column(Modules, "ModuleName", SqlType.VarChar);
        private static readonly Column Revision = new Column(Modules, "Revision", SqlType.Int);

        public static void Run(params Upgrader[] upgraders)
        {
            List<Upgrader> ordered = new List<Upgrader>(upgraders);
            ordered.Sort((a, b) => a.InstallOrder.CompareTo(b.InstallOrder));
            foreach (Upgrader upgrader in ordered)
            {
                int? revision = GetRevision(upgrader.ModuleName);
                List<UpgradeStep> steps = new List<UpgradeStep>();
                if (revision == null)
                {
                    // A module with no row gets all its install steps, in the order the upgrader
                    // returns them, neither filtered nor sorted.
                    steps.AddRange(upgrader.GetInstallSteps());
                }
                else
                {
                    foreach (UpgradeStep step in upgrader.GetUpgradeSteps())
                    {
                        // With stored revision 3 and upgrade steps of revisions 2, 5 and 4, steps
                        // 4 and 5 are kept and run as 4 then 5, leaving 5 stored.
                        if (step.Revision > revision.Value)
                        {
                            steps.Add(step);
                        }
                    }
                    steps.Sort((a, b) => a.Revision.CompareTo(b.Revision));
                }
                foreach (UpgradeStep step in steps)
                {
                    EPOApp.LogI("Module {0}: running {1} (revision {2})", upgrader.ModuleName, step.GetType().Name, step.Revision);
                    // The revision is stored only after the step returns, so if a step throws, the
                    // stored revision is that of the last completed step and the next run starts
                    // again at the failed one.
                    step.Upgrade();
                    // The first step of an install inserts the row; since revision is set below,
                    // later steps update it.
                    SetRevision(upgrader.ModuleName, step.Revision, revision == null);
                    revision = step.Revision;
                }
            }
        }

        /// <summary>
        /// The stored revision of a module; null when it is not installed.
        /// </summary>
        public static int? GetRevision(string moduleName)
        {
            using (SqlConnection connection = SqlConnection.CreateFromServer())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    // The dialect's CreateModulesTable statement runs on every call, before the
                    // select.
                    command.CommandText = connection.SqlDialect.CreateModulesTable;
                    command.ExecuteNonQuery();
                }
                SelectQuery query = new SelectQuery().AddColumn(Revision).AddFrom(Modules).AddWhere(ModuleName, MatchType.Equals, moduleName);
                using (IDataReader reader = query.ExecuteReader(connection))
                {
                    // No row gives null, meaning not installed; otherwise the first column of the
                    // first row is returned.
                    return reader.Read() ? reader.GetInt32(0) : (int?)null;
                }
            }
        }

        public static void SetRevision(string moduleName, int revision, bool insert)
        {
            using (SqlConnection connection = SqlConnection.CreateFromServer())
            {
                connection.Open();
                if (insert)
                {
                    new InsertQuery(Modules).AddSet(ModuleName, moduleName).AddSet(Revision, revision).ExecuteNonQuery(connection);
                }
                else
                {
                    new UpdateQuery(Modules).AddSet(Revision, revision).AddWhere(ModuleName, MatchType.Equals, moduleName).ExecuteNonQuery(connection);
                }
            }
        }
    }
}
