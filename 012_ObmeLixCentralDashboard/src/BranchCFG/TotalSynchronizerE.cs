using System;
using System.Diagnostics;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    /// <summary>
    /// Synchronizer that records each listed catalog table as an XML query in the asdb journal
    /// table, and exports table data using Tables_ExportSqlE.xml.
    /// </summary>
    public class TotalSynchronizerE : TotalSynchronizer
    {
        /// <summary>
        /// Create a instance using connectionString
        /// </summary>
        /// <param name="connectionString"></param>
        public TotalSynchronizerE(string connectionString, TraceSource logWriter)
            : base(logWriter)
        {
            //... set variables
            this.connectionString = connectionString;
        }

        public TotalSynchronizerE(string connectionString, int sleepInvertal, int countEveryTime, TraceSource logWriter)
            : base(logWriter)
        {
            this.connectionString = connectionString;
            this.sleepInvertal = sleepInvertal;
            this.countEveryTime = countEveryTime;
        }

        /// <summary>
        /// Drop the journal tables to store the 'after' images of tables
        /// </summary>
        public override void DropJournalTable()
        {
            InternalDeleteJournalTable("asdb.dbo." + EventLog_TableName);
        }

        /// <summary>
        /// Create the journal tables to store the 'after' images of tables
        /// </summary>
        public override void CreateJournalTable()
        {
            InternalCreateJournalTable("asdb.dbo." + EventLog_TableName);
        }

        /// <summary>
        /// Synchronize tables
        /// </summary>
        /// <param name="tables"></param>
        public override void Synchronize(string[] tables)
        {
            // Null or empty input does nothing; no connection is opened and impersonation is not
            // entered.
            if (tables == null || tables.Length <= 0) return;
            // Every database call below runs under the impersonated identity, which is released
            // when the using block ends.
            using (var cntx = SyncSecurity.Impersonate())
            {
                // trace the table that will be collected
                foreach (string tableName in tables)
                {
                    // here we have to query column names for each table because the gateway maybe different with the manager
                    SqlConnection connection = new SqlConnection(connectionString);
                    // A separate connection per table, closed in finally, so one failing table
                    // does not leave a connection open; the exception still ends the remaining
                    // loop.
                    connection.Open();
                    try
                    {
                        // Columns are read per table at run time because the gateway schema may
                        // differ from the manager's.
                        DataTable columns = QueryTableColumns(connection, tableName);
                        string allColumns = GenerateQueryAsXML(tableName, columns);
                        // Insert a event row.
                        // This has to insert after all other evenets are collected.
                        Insert2JournalTable(connection, tableName, allColumns);
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the built-in list of catalog tables.
        /// </summary>
        public override void Synchronize()
        {
            Synchronize(defaultTables);
        }

        /// <summary>
        /// Export the table data.
        /// </summary>
        /// <param name="dataPath"></param>
        public override void Synchronize(string dataPath, string defaultNameSpace, bool dbWinAuth, string sqlInstance, string userName, string pwd)
        {
            // call the method to export data 
            ExportData("Tables_ExportSqlE.xml", dataPath, defaultNameSpace, dbWinAuth, sqlInstance, userName, pwd);
        }

        /// <summary>
        /// Query the table columns including DATA_TYPE and COLUMN_NAME
        /// </summary>
        DataTable QueryTableColumns(SqlConnection connection, string tableName)
        {
            DataTable tblColumns = new DataTable(tableName);
            SqlCommand cmd = connection.CreateCommand();
            // The three INFORMATION_SCHEMA views are unioned because the default tables span asdb,
            // aspath and aslog; a name in any other database finds no columns.
            cmd.CommandText = "select COLUMN_NAME,DATA_TYPE from " + // Query on INFORMATION_SCHEMA to include the addtional database 'aspath' and 'asloc'
                " (SELECT * FROM aspath.INFORMATION_SCHEMA.COLUMNS " +
                " union all " +
                " select * FROM asdb.INFORMATION_SCHEMA.COLUMNS " +
                " union all " +
                " select * from aslog.INFORMATION_SCHEMA.COLUMNS) as T " +
                " where table_catalog+'.'+table_schema+'.'+table_name" + "=@tableName";
            // A null name becomes DBNull, and comparing with NULL matches no rows, so an empty
            // column table is returned.
            cmd.Parameters.AddWithValue("@tableName", (object)tableName ?? DBNull.Value);
            
            tblColumns.Load(cmd.ExecuteReader());
            return tblColumns;
        }

        /// <summary>
        /// Three-part names; entries outside asdb must stay in aspath or aslog to be found by the
        /// column query.
        /// </summary>
        static string[] defaultTables = {
                                          "asdb.dbo.ashost",
                                          "asdb.dbo.asjob",
                                          "asdb.dbo.asjobmap",
                                          "aslog.dbo.aslogw", // This is not in 'asdb' 
                                          "asdb.dbo.asnode",
                                          "aspath.dbo.aspathname", // This is not in 'asdb' 
                                          "aspath.dbo.aspathnamew", // This is not in 'asdb'
                                          "asdb.dbo.aspool",
                                          "asdb.dbo.assguid",
                                          "asdb.dbo.asstaging",
                                          "asdb.dbo.astape",
                                          "asdb.dbo.astopology",
                                          "asdb.dbo.astpses",
                                          "asdb.dbo.asvmware",
                                          "asdb.dbo.asvmtopology",
                                          "asdb.dbo.tbl_wcf_node",
                                          "asdb.dbo.tbl_wcf_node2host",
                                          "asdb.dbo.tbl_wcf_agentinfo",
                                          "asdb.dbo.tbl_wcf_nicInfo",
                                          "asdb.dbo.tbl_wcf_cpuinfo",
                                          "asdb.dbo.tbl_wcf_diskinfo",
                                          "asdb.dbo.tbl_wcf_fragment_record",
                                          "asdb.dbo.tbl_wcf_ipInfo",
                                         "asdb.dbo.tbl_wcf_volumeInfo",
                                          "asdb.dbo.tbl_wcf_map_disk2volume",
                                          "asdb.dbo.tbl_wcf_memInfo",
                                          "asdb.dbo.tbl_wcf_osInfo",
                                          "asdb.dbo.tbl_wcf_fibercardInfo"
                                      };
    }
}
