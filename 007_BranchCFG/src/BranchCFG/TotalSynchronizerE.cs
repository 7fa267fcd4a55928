/*
 * Synchronizes a fixed set of catalog tables over a SQL Server connection, building on
 * TotalSynchronizer. For each table name it opens a connection and reads the column names and data
 * types from INFORMATION_SCHEMA. It then has the base class build an XML query from them and
 * insert it into the journal table, and closes the connection. The whole loop runs inside the
 * scope returned by SyncSecurity.Impersonate(). The journal table is qualified with asdb.dbo, and
 * the export overload hands a fixed XML file name to the base ExportData.
 */
using System;

using System.Data.SqlClient;
using System.Data;

using System.Diagnostics;
using ObmeLix.CentralDashboard.RemotingService;


using BranchCFG;

namespace BranchCFG
{
    public class TotalSynchronizerE : TotalSynchronizer
    {
        /// <summary>
        /// Every entry is a three-part catalog.schema.table name in one of the three catalogs
        /// (asdb, aslog, aspath) that QueryTableColumns searches. Its name match depends on that
        /// form.
        /// </summary>
        private static string[] defaultTables = {
                                                       "asdb.dbo.ashost",
                                                       "asdb.dbo.asjob",
                                                       "asdb.dbo.asjobmap",
                                                       "aslog.dbo.aslogw",
                                                       "asdb.dbo.asnode",
                                                       "aspath.dbo.aspathname",
                                                       "aspath.dbo.aspathnamew",
                                                       "asdb.dbo.aspool",
                                                       "asdb.dbo.assguid",
                                                       "asdb.dbo.asstaging",
                                                       "asdb.dbo.astape",
                                                       "asdb.dbo.astopology",
                                                       "asdb.dbo.astpses",
                                                       "asdb.dbo.asvmware",
                                                       "asdb.dbo.asvmtopology",

                                                       // hardware inventory tables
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

        /// <summary>
        /// Only the connection string is set here; the sleep interval and per-round count keep
        /// whatever values the base class starts them with.
        /// </summary>
        public TotalSynchronizerE(string connectionString, TraceSource logWriter)
            : base(logWriter)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Sets the same inherited connection string as the shorter constructor, plus the sleep
        /// interval and per-round count.
        /// </summary>
        public TotalSynchronizerE(string connectionString, int sleepInvertal, int countEveryTime, TraceSource logWriter)
            : base(logWriter)
        {
            this.connectionString = connectionString;
            this.sleepInvertal = sleepInvertal;
            this.countEveryTime = countEveryTime;
        }

        /// <summary>
        /// Both journal methods qualify the table with asdb.dbo, so create and drop act on the same
        /// object whichever database the connection starts in.
        /// </summary>
        public override void DropJournalTable()
        {
            InternalDeleteJournalTable("asdb.dbo." + EventLog_TableName);
        }

        public override void CreateJournalTable()
        {
            InternalCreateJournalTable("asdb.dbo." + EventLog_TableName);
        }

        /// <summary>
        /// Null or empty input returns before impersonating. Each table gets a fresh connection,
        /// closed in finally. An exception on any table ends the loop, so the tables after it are
        /// not synchronized and the exception reaches the caller after the impersonation scope is
        /// disposed.
        /// </summary>
        public override void Synchronize(string[] tables)
        {
            if (tables == null || tables.Length <= 0)
            {
                return;
            }
              using (SyncSecurity.Impersonate())
            {
                foreach (string table in tables)
                {
                    SqlConnection connection = new SqlConnection(connectionString);
                    connection.Open();

                    try
                    {
                        DataTable dt = QueryTableColumns(connection, table);

                        string query = GenerateQueryAsXML(table, dt);
                        Insert2JournalTable(connection, table, query);

                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Uses defaultTables in their declared order.
        /// </summary>
        public override void Synchronize()
        {
            Synchronize(TotalSynchronizerE.defaultTables);
        }

        public override void Synchronize(string dataPath,
                                         string defaultNameSpace,
                                         bool dbWinAuth,
                                         string sqlInstance,
                                         string userName,
                                         string pwd)
        {
            ExportData("Tables_ExportSqlE.xml", dataPath, defaultNameSpace, dbWinAuth, sqlInstance, userName, pwd);
        }

        /// <summary>
        /// Searches the column views of all three catalogs at once and keeps rows whose
        /// catalog.schema.table string equals tableName. For "asdb.dbo.asjob" that means catalog
        /// asdb, schema dbo, table asjob. The result has COLUMN_NAME and DATA_TYPE columns and
        /// carries the table's name. A name outside those catalogs yields an empty table, and so
        /// does null, which is sent as DBNull and never compares equal.
        /// </summary>
        private DataTable QueryTableColumns(SqlConnection connection, string tableName)
        {
            DataTable table = new DataTable(tableName);
            SqlCommand command = connection.CreateCommand();
            command.CommandText = "select COLUMN_NAME,DATA_TYPE from  (SELECT * FROM aspath.INFORMATION_SCHEMA.COLUMNS  union all  select * FROM asdb.INFORMATION_SCHEMA.COLUMNS  union all  select * from aslog.INFORMATION_SCHEMA.COLUMNS) as T " +
                                                  " where table_catalog+'.'+table_schema+'.'+table_name=@tableName";
            command.Parameters.AddWithValue("@tableName", (object)tableName ?? DBNull.Value);
            table.Load(command.ExecuteReader());
                
            return table;

            
        }
    }
}
