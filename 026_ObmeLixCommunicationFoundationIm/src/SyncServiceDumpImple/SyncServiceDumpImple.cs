/*
 * Works directly against SQL Server through two classes. GlobalDatabaseOperator targets the
 * central database whose name it sets in its constructor. Unregistering a branch runs a per-branch
 * SQL script and then deletes central rows for that branch. Listing branches reads the branch
 * table and marks each branch by whether delete triggers exist on its four per-branch tables.
 * DBSchemaAutoImpl reads table names and column type names from a database's system catalogs and
 * caches them for the last requested database and table-name prefix. Both classes open connections
 * inside DBServicePInvokeImpl.Impersonate and trace SQL errors through ASTrace.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using ObmeLix.CommunicationFoundation.Impl.Common;

using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;
namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
#region DBSchemaAuto
    public class GlobalDatabaseOperator
    {
        /// <summary>
        /// Every connection in this class uses this configuration's ConnectioinString. Its
        /// DataBaseName is set to asdb_central in the constructor.
        /// </summary>
        private SyncConfiguration m_GDBSyncConfig;

        /// <summary>
        /// These are the two values stored in BranchSiteInfo.fullSyncStatus: 0 when every checked
        /// trigger exists, 1 when any is missing.
        /// </summary>
        int succeed = 0;
        int failed = 1;
        public GlobalDatabaseOperator()
        {
            if (m_GDBSyncConfig == null)
            {
                m_GDBSyncConfig = new SyncConfiguration();
            }
            m_GDBSyncConfig.DataBaseName = "asdb_central";
        }

        /// <summary>
        /// Returns false only on SqlException; other exception types propagate to the caller. It
        /// also returns true when no branch matches the name.
        /// </summary>
        public bool UnRegisterBranchFromGDB(string branchServeName)
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                SqlConnection gdbConnection = null;
                SqlTransaction transaction = null;
                try
                {
                    using (gdbConnection = new SqlConnection(m_GDBSyncConfig.ConnectioinString))
                    {
                        gdbConnection.Open();
                        ArrayList arrayBIDList = new ArrayList();

                        // All matching IDs are read first and the reader is closed, because the
                        // same connection must be free to run the script and deletes that follow.
                        string strSelect = "SELECT [ID] FROM [asdb_central].[dbo].[dash_branchsite] WHERE [ServerName] = @ServerName";

                        SqlCommand cmdMudularExecuter = new SqlCommand(strSelect, gdbConnection);
                        cmdMudularExecuter.Parameters.AddWithValue("@ServerName", (object)branchServeName ?? string.Empty);
                        using (SqlDataReader reader = cmdMudularExecuter.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                arrayBIDList.Add(reader[0]);
                            }
                            reader.Close();
                        }
                        foreach (object obj in arrayBIDList)
                        {
                            // A NULL ID becomes 0.
                            int nBranchSiteID = (obj is System.DBNull) ? 0 : Convert.ToInt32(obj);

                            // The transaction covers only the script. The ID is passed as a
                            // three-digit zero-padded string (7 becomes "007"), the same format
                            // GetTableNameList uses for table names.
                            transaction = gdbConnection.BeginTransaction();

                            DatabaseExecuter.ExecuteSQLFile("SQL_Delete_Tables4Branch.sql",
                                    string.Format("{0:D3}", nBranchSiteID),
                                    gdbConnection,
                                    transaction);

                            transaction.Commit();

                            // Reuses the same command with the ID written into a T-SQL variable by
                            // string.Format. This batch runs after the commit, outside the
                            // transaction, so the script's deletions stay committed even if it
                            // fails.
                            cmdMudularExecuter.CommandText = string.Format(
                                    " DECLARE @BranchID INT SET @BranchID = {0} {1} {2} {3}",
                                    nBranchSiteID,
                                    "DELETE FROM [asdb_central].[dbo].[dash_logs] WHERE [BranchID] = @BranchID",
                                    "DELETE FROM [asdb_central].[dbo].[dash_logs] WHERE [BranchID] = @BranchID",
                                    "DELETE FROM [asdb_central].[dbo].[dash_branchsite] WHERE [BranchID] = @BranchID");

                            cmdMudularExecuter.ExecuteNonQuery();
                        }
                        gdbConnection.Close();
                    }
                }
                catch (SqlException e)
                {
                    ObmeLix.CommunicationFoundation.Trace.ASTrace.TraceError("GlobalDatabaseOperator", "[UnRegisterBranchFromGDB] Err: {0}", new object[] { e.Message });
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns null on SqlException and an empty list when no branch is registered, so callers
        /// can tell a failure from an empty result.
        /// </summary>
        public List<ObmeLix.CommunicationFoundation.TransferObject.BranchSiteInfo> EnumBranchFromGDB()
        {
            List<ObmeLix.CommunicationFoundation.TransferObject.BranchSiteInfo> branchServerList = new List<TransferObject.BranchSiteInfo>();
            using (DBServicePInvokeImpl.Impersonate())
            {
                SqlConnection gdbConnection = null;
                try
                {
                    using (gdbConnection = new SqlConnection(m_GDBSyncConfig.ConnectioinString))
                    {
                        gdbConnection.Open();

                        string serverInfoQ = string.Format(@"SELECT [ID], [UUID], [ServerName],[IP],[MajorVersion],[MinorVersion],[ServicePack],[BuildNumber],[UTCOffset] FROM [asdb_central].[dbo].[dash_branchsite]");

                        // do a enum branchserver query
                        SqlCommand branchEnumCmd = new SqlCommand(serverInfoQ, gdbConnection);
                        using (SqlDataReader reader = branchEnumCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ObmeLix.CommunicationFoundation.TransferObject.BranchSiteInfo server = new ObmeLix.CommunicationFoundation.TransferObject.BranchSiteInfo();
                                // These typed getters need the exact SQL types (bigint for ID,
                                // uniqueidentifier, string columns and int) and non-NULL values. A
                                // mismatch or NULL throws an exception that is not a SqlException,
                                // so the catch below does not handle it.
                                server.id = (int)reader.GetInt64(0);
                                server.uuid = reader.GetGuid(1).ToString();
                                server.serverName = reader.GetString(2);
                                server.ip = reader.GetString(3);
                                server.majorVersion = reader.GetInt32(4);
                                server.minorVersion = reader.GetInt32(5);
                                server.servicePack = reader.GetInt32(6);
                                server.buildNumber = reader.GetInt32(7);
                                server.UTCOffset = reader.GetInt32(8);
                                branchServerList.Add(server);
                            }
                            reader.Close();
                        }
                        // Runs only after the reader is closed, because it issues its own commands
                        // on the same connection.
                        CheckTriggerStatus(branchServerList, gdbConnection);
                    }
                }
                catch (SqlException e)
                {
                    ObmeLix.CommunicationFoundation.Trace.ASTrace.TraceError("GlobalDatabaseOperator", "[EnumBranchFromGDB] Err: {0}", new object[] { e.Message });
                    return null;
                }
            }
            return branchServerList;
        }
        /// <summary>
        /// Names four per-branch tables from the branch ID. Example: 12 gives "branch_012_asjob".
        /// IDs above 999 simply produce more digits.
        /// </summary>
        private List<string> GetTableNameList(int branchid, SqlConnection con)
        {
            List<string> tableNameList = new List<string>()
                {
                string.Format("branch_{0:D3}_asjob",branchid),
                string.Format("branch_{0:D3}_tbl_wcf_agentInfo",branchid),
                string.Format("branch_{0:D3}_as_custom_group_map",branchid),
                string.Format("branch_{0:D3}_aspathnamew",branchid)
                };
            return tableNameList;
        }

        /// <summary>
        /// Each server starts as succeed. Its four tables are then checked for a trigger named
        /// after the table plus "DeleteTrigger", and the first missing one sets failed and stops
        /// the checks for that server. The "use asdb_central" in the batch switches the
        /// connection's current database, and that switch stays for later commands on the
        /// connection.
        /// </summary>
        private void CheckTriggerStatus(List<ObmeLix.CommunicationFoundation.TransferObject.BranchSiteInfo> serverList, SqlConnection con)
        {
            string sql = "use asdb_central " +
                            "SELECT object_id " +
                            "FROM sys.triggers " +
                            "WHERE object_id = OBJECT_ID(N'[dbo].[{0}DeleteTrigger]')";
            foreach (ObmeLix.CommunicationFoundation.TransferObject.BranchSiteInfo server in serverList)
            {
                List<string> tableNameList = GetTableNameList(server.id, con);
                server.fullSyncStatus = succeed;
                foreach (string tableName in tableNameList)
                {
                    // Example: table "branch_012_asjob" becomes
                    // OBJECT_ID(N'[dbo].[branch_012_asjobDeleteTrigger]').
                    string sqlFormat = string.Format(sql, tableName);
                    SqlCommand cmd = new SqlCommand(sqlFormat, con);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // No row means sys.triggers has no trigger with that object ID, because
                        // OBJECT_ID found no such trigger.
                        if (!reader.HasRows)
                        {
                            server.fullSyncStatus = failed;
                            reader.Close();
                            break;
                        }
                        reader.Close();
                    }
                }
            }
        }
    }
#endregion
    /// <summary>
    /// Caches the schema of the tables in one database whose names start with a given prefix.
    /// LoadDBSchema returns the internal dictionary itself, so callers share it, and a later load
    /// with different arguments clears it. Every query opens its own connection through
    /// GetSQLConnection.
    /// </summary>
    public class DBSchemaAutoImpl : IDBSchema
    {
        private SyncConfiguration m_cfg;

        private DBSchemaAutoImpl m_autoImpl;

        private Dictionary<string, TableSchema> m_table = new Dictionary<string, TableSchema>();

        private string m_databaseName = string.Empty;
        private string m_prefixTableName = string.Empty;

        public DBSchemaAutoImpl(SyncConfiguration cfg)
        {
            m_cfg = cfg;
        }

        public Dictionary<string, TableSchema> LoadDBSchema(string databaseName)
        {
            return LoadDBSchema(databaseName, string.Empty);
        }

        public Dictionary<string, TableSchema> LoadDBSchema(string databaseName, string prefixTableName)
        {
            // A cache hit needs both names to compare equal with String.CompareTo. Both start as
            // empty strings, so a first call with two empty names returns the empty dictionary
            // without querying.
            if (m_databaseName.CompareTo(databaseName) == 0
                && m_prefixTableName.CompareTo(prefixTableName) == 0)
            {
                return m_table;
            }

            if (m_table.Count != 0)
            {
                m_table.Clear();
            }

            m_databaseName = databaseName;
            m_prefixTableName = prefixTableName;

            // The database name is bracket-quoted by QuoteDatabaseName, while the prefix is a
            // parameter joined to '%'. It therefore matches user tables whose names start with the
            // prefix; '_' and '%' inside the prefix keep their LIKE meaning.
            string sqlQueryAllTable = string.Format("select name from {0}.dbo.sysobjects WHERE type = 'U' AND name like @prefix + '%'", QuoteDatabaseName(databaseName));
            List<String> tableNameList = new List<String>();
            try
            {
                using (SqlConnection con = GetSQLConnection())
                {
                    SqlCommand cmd = new SqlCommand(sqlQueryAllTable, con);
                    cmd.Parameters.AddWithValue("@prefix", (object)prefixTableName ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string str = (string)reader[0];
                            tableNameList.Add(str);
                        }
                        reader.Close();
                        con.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Resetting the cached names makes the next call with the same arguments query
                // again. Names read before the failure stay in the list and are still loaded
                // below.
                ObmeLix.CommunicationFoundation.Trace.ASTrace.TraceError("DBSchemaAutoImpl", e.Message, new object[0]);
                m_databaseName = string.Empty;
                m_prefixTableName = string.Empty;
            }
            foreach (string tableName in tableNameList)
            {
                // Exceptions from LoadTableSchema are not caught here. Such a failure leaves
                // m_table partly filled under the new cache key.
                TableSchema tableSchema = LoadTableSchema(databaseName, tableName);
                m_table.Add(tableName, tableSchema);
            }
            return m_table;
        }

        /// <summary>
        /// Returns null when nothing is loaded or the name is absent. The lookup uses the
        /// dictionary's default, case-sensitive comparer.
        /// </summary>
        public TableSchema GetTableSchema(string tableName)
        {
            TableSchema tableSchema = new TableSchema();

            if (m_table.Count == 0)
            {
                return null;
            }

            if (m_table.TryGetValue(tableName, out tableSchema))
            {
                return tableSchema;
            }
            return null;
        }

        /// <summary>
        /// Reads one row per column as (type name, column name). Joining systypes on xusertype
        /// yields user-defined type names where a column uses one.
        /// </summary>
        private TableSchema LoadTableSchema(string databaseName, string tableName)
        {
            TableSchema tablSchema = new TableSchema();

            using (SqlConnection con = GetSQLConnection())
            {
                string sqlQueryTableSchema = string.Empty;
                sqlQueryTableSchema += "SELECT ST.name, SC.name FROM ";
                sqlQueryTableSchema += string.Format("{0}.dbo.sysobjects SO, {0}.dbo.syscolumns SC, {0}.dbo.systypes ST ", QuoteDatabaseName(databaseName));
                sqlQueryTableSchema += "WHERE SO.id = SC.id AND SO.xtype = 'U' AND SO.status >= 0 AND SC.xtype = ST.xusertype AND ";
                sqlQueryTableSchema += "SO.name = @tableName ";

                SqlCommand cmd = new SqlCommand(sqlQueryTableSchema, con);
                cmd.Parameters.AddWithValue("@tableName", (object)tableName ?? string.Empty);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string strType = (string)reader[0];
                        string strColumn = (string)reader[1];

                        tablSchema.AddColumn(strColumn, strType);
                    }

                    reader.Close();
                }

                con.Close();
            }

            return tablSchema;
        }

        /// <summary>
        /// Wraps the name in brackets and doubles any closing bracket. Example: "my]db" becomes
        /// "[my]]db]", and null becomes "[]".
        /// </summary>
        private static string QuoteDatabaseName(string databaseName)
        {
            return "[" + (databaseName ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The connection is opened while the impersonation scope is active and is returned still
        /// open, so the caller owns and must dispose it. Impersonation ends when this method
        /// returns.
        /// </summary>
        private SqlConnection GetSQLConnection()
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                SqlConnection sqlconnection = new SqlConnection(m_cfg.ConnectioinString);
                sqlconnection.Open();
                return sqlconnection;
            }
        }
    }
}
