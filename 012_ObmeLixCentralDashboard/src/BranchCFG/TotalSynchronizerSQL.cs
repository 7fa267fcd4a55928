/*
 * Records the column layout of SQL Server tables in a journal table, one table at a time, and
 * hands full exports and journal-table creation and removal to the base synchronizer. For each
 * table name it opens its own connection while SyncSecurity impersonation is active. It reads the
 * column names and types, lets the base class turn them into a query string, and inserts that
 * string into the journal.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    public class TotalSynchronizerSQL : TotalSynchronizer
    {
        public TotalSynchronizerSQL(string connectionString, System.Diagnostics.TraceSource logWriter) : base(logWriter) 
        {
            this.connectionString = connectionString;
        }

        public TotalSynchronizerSQL(string connectionString, int sleepInvertal, int countEveryTime, System.Diagnostics.TraceSource logWriter)
            : base(logWriter) 
        {
            this.connectionString = connectionString;
            this.sleepInvertal = sleepInvertal;
            this.countEveryTime = countEveryTime;
        }
        /// <summary>
        /// Tables journaled by the parameterless Synchronize, processed in this order.
        /// </summary>
        static readonly string[] defaultTables = new[] {"ashost","asjob","asjobmap","aslogw","asnode","aspathname","aspathnamew",
                        "aspool","assguid","asstaging","astape","astopology","astpses","asvmware","asvmtopology",
                        "tbl_wcf_node","tbl_wcf_node2host","tbl_wcf_agentinfo","tbl_wcf_nicInfo","tbl_wcf_cpuinfo",
                        "tbl_wcf_diskinfo","tbl_wcf_fragment_record","tbl_wcf_ipInfo","tbl_wcf_volumeInfo",
                        "tbl_wcf_map_disk2volume","tbl_wcf_memInfo","tbl_wcf_osInfo", "tbl_wcf_fibercardInfo"};

        public override void Synchronize(string[] tables)
        {
            // Null or empty input returns at once, before any impersonation or connection happens.
            if (tables == null || tables.Length <= 0)
            {
                return;
            }

            using (SyncSecurity.Impersonate())
            {
                foreach (string tableName in tables)
                {
                    //Get the table definition
                    SqlConnection conn = new SqlConnection(connectionString);
                    // Each table gets its own connection, and finally closes it. An exception
                    // still leaves the loop, so later tables in the list are not processed.
                    conn.Open();
                    try
                    {
                        DataTable table = QueryTableColumns(conn, tableName);
                        string queryString = GenerateQueryAsXML(tableName, table);

                        Insert2JournalTable(conn, tableName, queryString);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        public override void Synchronize()
        {
            Synchronize(defaultTables);
        }

        public override void Synchronize(string dataPath, string defaultNameSpace, bool dbWinAuth, String sqlInstance, String userName, String pwd)
        {
            // Delegates to ExportData with the fixed file name Tables_ExportSql.xml; defaultTables
            // plays no part in this overload.
            this.ExportData("Tables_ExportSql.xml", dataPath, defaultNameSpace, dbWinAuth, sqlInstance, userName, pwd);
        }

        public override void DropJournalTable()
        {
            base.InternalDeleteJournalTable(EventLog_TableName);
        }

        public override void CreateJournalTable()
        {
            base.InternalCreateJournalTable(EventLog_TableName);
        }

        #region
        private DataTable QueryTableColumns(SqlConnection connection, string tableName)
        {
            DataTable resultTable = new DataTable(tableName);
            SqlCommand cmd = connection.CreateCommand();           
            cmd.CommandText = "SELECT COLUMN_NAME,DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE table_name = @tableName";
            // A null name becomes DBNull, and since = NULL matches nothing, the result has no
            // rows. Same-named tables in different schemas all add their columns to the result.
            cmd.Parameters.AddWithValue("@tableName", (object)tableName ?? DBNull.Value);

            resultTable.Load(cmd.ExecuteReader());

            return resultTable;
        }
        #endregion
    }
}
