/*
 * Installs SQL Server AFTER INSERT, UPDATE and DELETE triggers on a table. Each trigger writes
 * every affected row, rendered as a <row ... /> attribute string, into an EventLog table with a
 * transaction id from a GetAsyncSequence procedure. GetTriggerImplTask opens the connection
 * through Connect, and GetTablesByBranch lists candidate tables. AlreadyCreated, Delete and Create
 * each work on one table, optionally inside Begin and End, and Dispose releases the connection.
 * Tables named branch_NNN_x log to branch_NNN_EventLog via branch_NNN_GetAsyncSequence; other
 * tables use EventLog and GetAsyncSequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeLix.CommunicationFoundation.Trace;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Data.SqlClient;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync
{
    class CreateTriggerImpl : TriggerWrapper, IDisposable
    {
        protected DatabaseConnectionWrapper dbConn = null;
        protected string dbName = "";
        /// <summary>
        /// Lazily filled exclusion lists, static and therefore shared by every instance.
        /// </summary>
        private static Dictionary<string, string> noNeedColumns = null;
        private static List<string> noNeedTables = null;

        /// <summary>
        /// Opens a connection only when none exists, but always updates dbName, so a later call
        /// naming another database keeps the old connection. An empty userName passes null
        /// credentials to GetConnection. Returns 0 on success and -1 when no connection is
        /// obtained.
        /// </summary>
        public int Connect(string instName, string initDB, string userName, string password)
        {
            dbName = initDB;
            if (dbConn == null)
            {
                String apUserName = null;
                String apPassword = null;
                if (userName.Length > 0)
                {
                    apUserName = userName;
                    apPassword = password;
                }
                dbConn = SQLDatabaseConnection.GetConnection(instName, dbName, apUserName, apPassword);
            }
            if (dbConn == null)
            {
                return -1;
            }
            return 0;
        }

        public void Begin()
        {
            dbConn.beginTrans();
        }

        /// <summary>
        /// Commits on success, otherwise rolls back the transaction opened by Begin.
        /// </summary>
        public void End(bool succeed)
        {
            if (succeed)
            {
                dbConn.commitTrans();
            }
            else
            {
                dbConn.rollbackTrans();
            }
        }

        /// <summary>
        /// Returns a connected instance, or null when Connect fails.
        /// </summary>
        public static CreateTriggerImpl GetTriggerImplTask(string inst, string initDB, string usr, string pwd)
        {
            CreateTriggerImpl obj = new CreateTriggerImpl();
            if (obj.Connect(inst, initDB, usr, pwd) < 0)
            {
                return null;
            }
            return obj;
        }

        /// <summary>
        /// Appends user table names to the caller's tblList, skipping excluded tables. Branch 0
        /// uses an empty prefix and so lists every user table; branch 7 becomes prefix branch_007.
        /// Always returns 0.
        /// </summary>
        public int GetTablesByBranch(int branchid, List<string> tblList)
        {
            string prefix = string.Empty;
            if (branchid != 0)
            {
                prefix = "branch_" + branchid.ToString("D3");
            }
            string cmd = "select name, type from " + QuoteName(dbName) + ".dbo.sysobjects WHERE type = 'U' AND name like '" + prefix + "%'";
            using (SqlDataReader reader = dbConn.GetReader(cmd))
            {
                while (reader.Read())
                {
                    string name = reader[0].ToString();
                    if (!IsTableNoNeed(name))
                    {
                        tblList.Add(name);
                    }
                }
                reader.Close();
            }
            return 0;
        }

        /// <summary>
        /// True when the table has any trigger, whether created here or not; errors are logged and
        /// reported as false.
        /// </summary>
        public bool AlreadyCreated(string table)
        {
            try
            {
                // object_id resolves the table in the connection's current database, which Create
                // switches with USE.
                string cmd = string.Format("select name from sysobjects where xtype='TR' and parent_obj=object_id('{0}')", EscapeLiteral(table));
                using (SqlDataReader reader = dbConn.GetReader(cmd))
                {
                    while (reader.Read())
                    {
                        reader.Close();
                        return true;
                    }
                    reader.Close();
                }
                return false;
            }
            catch (Exception e)
            {
                ASTrace.TraceError("CreateTriggerImpl", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Drops every trigger on the table, not only the three Create adds. On the first error it
        /// logs and returns false, and drops already executed stay unless an enclosing transaction
        /// is rolled back.
        /// </summary>
        public bool Delete(string table)
        {
            List<string> TriggerNames = new List<string>();
            try
            {
                string cmd = string.Format("select name from sysobjects where xtype='TR' and parent_obj=object_id('{0}')", EscapeLiteral(table));
                using (SqlDataReader reader = dbConn.GetReader(cmd))
                {
                    while (reader.Read())
                    {
                        TriggerNames.Add((string)reader[0]);
                    }
                    // Names are collected and the reader closed before dropping, since SqlClient
                    // rejects another command on a connection with an open reader unless MARS is
                    // enabled.
                    reader.Close();
                    for (Int32 i = 0; i < TriggerNames.Count; i++)
                    {
                        string strSql = "DROP TRIGGER " + QuoteName(TriggerNames[i]);
                        dbConn.ExecuteNoQuery(strSql);
                    }
                }
            }
            catch (Exception e)
            {
                ASTrace.TraceError("CreateTriggerImpl", e.Message);
                return false;
            }
            return true;
        }

        public bool Create(string table)
        {
            String database = dbName;
            try
            {
                // Reads the type and name of every column of the table from the system catalogs of
                // the target database.
                string cmd = "SELECT ST.name, SC.name FROM " + string.Format(@"{0}.dbo.sysobjects SO, {0}.dbo.syscolumns SC, {0}.dbo.systypes ST ", QuoteName(database)) +
                "WHERE SO.id = SC.id AND SO.xtype = 'U' AND SO.status >= 0 AND SC.xtype = ST.xusertype AND " + string.Format("SO.name = '{0}' ", EscapeLiteral(table));
                String trigger = string.Empty;
                using (SqlDataReader reader = dbConn.GetReader(cmd))
                {
                    while (reader.Read())
                    {
                        string dataType = (string)reader[0];
                        String colName = (string)reader[1];
                        if (!IsColumnNoNeed(colName, table))
                        {
                            // Builds the row expression column by column: with Name nvarchar and
                            // Size int it becomes +isnull(N' Name="'+dbo.EscapeXML([Name])+N'"',
                            // N'')+isnull(N' Size="'+convert(nvarchar(max), [Size])+N'"', N'').
                            // Each row then renders as <row Name="..." Size="..." />, and a column
                            // holding NULL yields an empty string instead of an attribute.
                            trigger += "+" + this.ConvertToString(dataType, colName);
                        }
                    }
                    reader.Close();
                }

                // CREATE TRIGGER creates the trigger in the current database, so the connection is
                // switched to the target database first.
                dbConn.ExecuteNoQuery(string.Format("USE {0}", QuoteName(database)));

                string InsertTrigger = this.GetInsertTrigger(database, table, trigger);
                string UpdateTrigger = this.GetUpdateTrigger(database, table, trigger);
                string DeleteTrigger = this.GetDeleteTrigger(database, table, trigger);

                // There is no existence check here: if a trigger name already exists, that CREATE
                // throws, Create returns false, and triggers created before it remain.
                dbConn.ExecuteNoQuery(InsertTrigger);
                dbConn.ExecuteNoQuery(UpdateTrigger);
                dbConn.ExecuteNoQuery(DeleteTrigger);
            }
            catch (Exception e)
            {
                ASTrace.TraceError("CreateTriggerImpl", "database: {0}, Table{1}, Message: {2}", dbName, table, e.Message);
                return false;
            }
            return true;
        }

        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        private static string QuoteName(string value)
        {
            return value == null ? value : "[" + value.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Character types pass through dbo.EscapeXML, datetime is converted with style 121, and
        /// every other type is converted to nvarchar(max).
        /// </summary>
        private string ConvertToString(string type, string colName)
        {
            if (type.CompareTo("nvarchar") == 0 || type.CompareTo("varchar") == 0 || type.CompareTo("nchar") == 0 || type.CompareTo("char") == 0)
            {
                return string.Format("isnull(N' {0}=\"'+dbo.EscapeXML([{1}])+N'\"', N'')", colName, colName);
            }
            if (type.CompareTo("datetime") == 0)
            {
                return string.Format("isnull(N' {0}=\"'+convert(nvarchar, [{1}], 121)+N'\"', N'')", colName, colName);
            }
            return string.Format("isnull(N' {0}=\"'+convert(nvarchar(max), [{1}])+N'\"', N'')", colName, colName);
        }

        private string GetInsertTrigger(string database, string table, string trigger)
        {
            // The trigger is named after the table plus InsertTrigger; it logs each inserted row
            // with Operation Insert and the table name without its branch prefix.
            string insert = string.Format(@"CREATE TRIGGER [dbo].[{0}InsertTrigger] ON [dbo].[{0}] After INSERT AS Begin declare @tid bigint exec {1}.dbo.{2}GetAsyncSequence @val = @tid output insert into {2}EventLog(Contents, TransactionID, TableName, Operation) select N'<row'+ ", table, database, this.GetBranchPrefix(table));
            string end = string.Format(@"+ N' />', @tid, N'{0}', N'Insert' from inserted end", this.GetRealTableName(table));
            return insert + trigger + end;
        }

        private string GetUpdateTrigger(string database, string table, string trigger)
        {
            string Bigin = string.Format(@"CREATE TRIGGER [dbo].[{0}UpdateTrigger] ON [dbo].[{0}]
                After UPDATE 
                AS 
                Begin 
                declare @tid bigint 
                exec {1}.dbo.{2}GetAsyncSequence @val = @tid output ",
                    table, database, this.GetBranchPrefix(table));
            string logPfix = string.Format(@"insert into {0}EventLog(Contents, TransactionID, TableName, Operation) select N'<row'+ ", this.GetBranchPrefix(table));
            string deletEnd = string.Format(@"+ N' />', @tid, N'{0}' ,N'Delete' from deleted ", this.GetRealTableName(table));
            string insertEnd = string.Format(@"+ N' />', @tid, N'{0}' ,N'Insert' from inserted end", this.GetRealTableName(table));
            // An update is logged as two entries sharing one transaction id: the old rows from
            // deleted as Delete, then the new rows from inserted as Insert.
            return Bigin + logPfix + trigger + deletEnd + logPfix + trigger + insertEnd;
        }

        private string GetDeleteTrigger(string database, string table, string trigger)
        {
            string insert = string.Format(@"CREATE TRIGGER [dbo].[{0}DeleteTrigger] ON [dbo].[{0}]
                    After DELETE
                    AS
                    Begin
                    declare @tid bigint
                    exec {1}.dbo.{2}GetAsyncSequence @val = @tid output 
                    insert into {2}EventLog(Contents, TransactionID, TableName, Operation)
                    select N'<row'+ ", table, database, this.GetBranchPrefix(table));
            string end = string.Format(@"+ N' />', @tid, N'{0}', N'Delete' from deleted end", this.GetRealTableName(table));
            return insert + trigger + end;
        }

        /// <summary>
        /// With the single entry present, only column xml of table asvmware, after removal of any
        /// branch prefix, is left out of the row text.
        /// </summary>
        private bool IsColumnNoNeed(string name, string table)
        {
            if (noNeedColumns == null)
            {
                noNeedColumns = new Dictionary<string, string>();
                noNeedColumns.Add("asvmware", "xml");
            }
            string realTablename = this.GetRealTableName(table);
            if (noNeedColumns.ContainsKey(realTablename) && noNeedColumns.ContainsValue(name))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the name without branch prefix, so both EventLog and branch_002_EventLog are
        /// skipped and get no triggers.
        /// </summary>
        private bool IsTableNoNeed(string table)
        {
            if (noNeedTables == null)
            {
                noNeedTables = new List<string>();
                noNeedTables.Add("EventLog");
                noNeedTables.Add("cdb_branch_logs");
            }
            string realTablename = this.GetRealTableName(table);
            if (noNeedTables.Contains(realTablename))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the first 11 characters, so branch_007_Nodes gives branch_007_; this relies on a
        /// three-digit branch number followed by an underscore. Names without the branch_ start
        /// give an empty prefix.
        /// </summary>
        private string GetBranchPrefix(string table)
        {
            if (table.StartsWith("branch_"))
            {
                return table.Substring(0, "branch_000_".Length);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the rest after those 11 characters, so branch_007_Nodes gives Nodes; other names
        /// are returned unchanged.
        /// </summary>
        private string GetRealTableName(string table)
        {
            if (table.StartsWith("branch_"))
            {
                return table.Substring("branch_000_".Length);
            }
            return table;
        }

        /// <summary>
        /// Releases the connection obtained in Connect.
        /// </summary>
        public void Dispose()
        {
            dbConn.Release();
        }
    }
}
