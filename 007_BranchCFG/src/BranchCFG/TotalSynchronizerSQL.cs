/*
 * Writes SQL Server table snapshots to a journal table. For each table name, under impersonation,
 * it opens a fresh connection and reads the column names and types from INFORMATION_SCHEMA. It
 * then has the inherited GenerateQueryAsXML build text from them and stores that text with
 * Insert2JournalTable. The parameterless overload runs this over a fixed table list. The export
 * overload and the journal create and drop methods pass straight to inherited helpers.
 */
using ObmeLix.CentralDashboard.RemotingService;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Xml;
using System.Xml.Serialization;

namespace BranchCFG
{
    public class TotalSynchronizerSQL : TotalSynchronizer
    {
        /// <summary>
        /// Stores the connection string in an inherited field; the timing and batch values keep
        /// their inherited defaults.
        /// </summary>
        public TotalSynchronizerSQL(string connectionString, TraceSource logWriter) :
            base(logWriter)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Also sets the inherited interval and per-pass count fields.
        /// </summary>
        public TotalSynchronizerSQL(string connectionString, int sleepInvertal, int countEveryTime, TraceSource logWriter) :
            base(logWriter)
        {
            this.connectionString = connectionString;
            this.sleepInvertal = sleepInvertal;
            this.countEveryTime = countEveryTime;
        }

        /// <summary>
        /// A null or empty array returns before impersonation starts.
        /// </summary>
        public override void Synchronize(String[] tables)
        {
            if (tables == null || tables.Length <= 0)
                return;
            using (SyncSecurity.Impersonate())
            {
                foreach (String tableName in tables)
                {
                    //Open DataBase
                    SqlConnection connection = new SqlConnection(connectionString);
                    // Open sits outside the try, so a failed open throws out of the loop and the
                    // remaining tables are skipped.
                    connection.Open();
                    try
                    {
                        //Read Table Info
                        DataTable tableInfo = QueryTableColumns(connection, tableName);
                        //Use Xml Format
                        String jsonValue = GenerateQueryAsXML(tableName, tableInfo);
                        //InsertRecordToJournalTable;
                        Insert2JournalTable(connection, tableName, jsonValue);
                    }
                    finally
                    {
                        // Each table gets its own connection, closed here even when the query or
                        // insert throws.
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the fixed default table list.
        /// </summary>
        public override void Synchronize()
        {
            Synchronize(defaultTables);
        }

        public override void Synchronize(string dataPath, string defaultNameSpace, bool dbWinAuth, string sqlInstance, string userName, string pwd)
        {
            // Export is driven by the fixed Tables_ExportSql.xml file name plus the caller's
            // instance and credentials.
            ExportData(@"Tables_ExportSql.xml", dataPath, defaultNameSpace, dbWinAuth, sqlInstance, userName, pwd);
                return;
        }

        public override void DropJournalTable()
        {
            //Drop EventLogTable
            InternalDeleteJournalTable(EventLog_TableName);
        }

        public override void CreateJournalTable()
        {
            //Create EventLogTable
            InternalCreateJournalTable(EventLog_TableName);
        }

        /// <summary>
        /// Matches on table_name alone. A null name is sent as DBNull, which matches no rows, so
        /// the result is an empty table.
        /// </summary>
        private DataTable QueryTableColumns(SqlConnection connection, String tableName)
        {
            DataTable dt1 = new DataTable(tableName);
            SqlCommand cmd = connection.CreateCommand();
            cmd.CommandText = "SELECT COLUMN_NAME,DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS " +
                              "WHERE table_name = @tableName";
            cmd.Parameters.AddWithValue("@tableName", (object)tableName ?? DBNull.Value);
            dt1.Load(cmd.ExecuteReader());
            return dt1;
        }

        /// <summary>
        /// Table names read when no explicit list is passed.
        /// </summary>
        private static String[] defaultTables =
        {
            "ashost",
            "asjob",
            "asjobmap",
            "aslogw",
            "asnode",
            "aspathname",
            "aspathnamew",
            "aspool",
            "assguid",
            "asstaging",
            "astape",
            "astopology",
            "astpses",
            "asvmware",
            "asvmtopology",
            "tbl_wcf_node",
            "tbl_wcf_node2host",
            "tbl_wcf_agentinfo",
            "tbl_wcf_nicInfo",
            "tbl_wcf_cpuinfo",
            "tbl_wcf_diskinfo",
            "tbl_wcf_fragment_record",
            "tbl_wcf_ipInfo",
            "tbl_wcf_volumeInfo",
            "tbl_wcf_map_disk2volume",
            "tbl_wcf_memInfo",
            "tbl_wcf_osInfo",
            "tbl_wcf_fibercardInfo"
        };
    }
}
