/*
 * Builds the initial database by running a fixed sequence of embedded SQL scripts, choosing the
 * variant that matches the server connection's SQL dialect. All scripts run on one open connection
 * inside a single transaction. Commit is reached only after the last script has run, so if any
 * script throws, this step never commits.
 */
using System;
using EPO.Framework;
using EPO.Interfaces.Server;
using EPO.Database.Sql;
using System.Collections.Generic;
using System.IO;
using EPO.Database.Sql.Dialects;
using System.Data;

namespace DatabaseSchema.Upgraders.Installer50
{
    public class CreateInitialDatabaseStep :
        UpgradeStep
    {
        /// <summary>
        /// Passes 1 to the base step, the constructor argument that the other steps use for the
        /// revision they upgrade to.
        /// </summary>
        public CreateInitialDatabaseStep()
            :
                base(1)
        {

        }

        public override void Upgrade()
        {

            // Add some tables with data to the database
            using (SqlConnection oSqlConnection = SqlConnection.CreateFromServer())
            {
                // Create a list of create script
                var createScripts = new List<string>();
                // Scripts run in list order, so a script that relies on objects made by an earlier
                // one must stay after it.
                createScripts.Add(	"Security");
				createScripts.Add(	"ServiceWindows");
				createScripts.Add(	"BusinessView");
				createScripts.Add(	"StatusTree");
				createScripts.Add(	"BusinessView-NodeLink");
				createScripts.Add(	"Escalations");
				createScripts.Add(	"StatusTreeBaseNodes");
				createScripts.Add(	"General");




                // Select dialect
                string strPrefix = null;
                // Only Firebird, the MS SQL dialect family and PostgreSQL get a prefix. For any
                // other dialect the prefix stays null and no script runs.
                if (oSqlConnection.SqlDialect is FirebirdDialect)
                {
                    // Load the create script for firebird
                    strPrefix = "fbsql";
                }
                else if (oSqlConnection.SqlDialect is MsSqlDialectBase)
                {
                    strPrefix = "mssql";
                }
                else if (oSqlConnection.SqlDialect is PostgresqlDialect)
                {
                    strPrefix = "pgsql";
                }

                // Load script
                if (strPrefix != null && createScripts.Count > 0)
                {
                    oSqlConnection.Open();
                    using (IDbTransaction oTransaction = oSqlConnection.BeginTransaction(IsolationLevel.Unspecified))
                    {
                        foreach (string strScript in createScripts)
                        {
                            // For example, script "Security" on an MS SQL server gives the
                            // resource name "DatabaseSchema.Generated.Security.mssql".
                            string resourceName = String.Format("DatabaseSchema.Generated.{0}.{1}", strScript, strPrefix);
                            EPOApp.LogI("Running script {0}", resourceName);
                            using (Stream stream = GetType().Assembly.GetManifestResourceStream(resourceName))
                            {
                                using (TextReader reader = new StreamReader(stream))
                                {
                                    ScriptHelper.ExecuteScript(oSqlConnection, oTransaction, reader);
                                }
                            }
                        }
                        oTransaction.Commit();
                    }
                }
            }
        }
    }
}
