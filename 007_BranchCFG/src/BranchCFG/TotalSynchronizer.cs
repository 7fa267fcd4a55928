/*
 * Copies rows of SQL Server tables into a journal table as one XML fragment per row, and exports
 * query results to files, on behalf of the synchronizers derived from TotalSynchronizer. Derived
 * classes set connectionString and implement the abstract drop, create and synchronize entry
 * points by calling the protected helpers. InternalCreateJournalTable and
 * InternalDeleteJournalTable manage the eventlog table. GenerateQueryAsXML builds a row-numbered
 * select that Insert2JournalTable pages through in batches, and ExportData reads table definitions
 * from an embedded XML resource and hands each script to ExecuteExportCommand.
 * InsertWhereClauseForSpecificTables is shared by the query builders and the record count, so
 * paging and counting see the same filtered rows.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using ObmeLix.CentralDashboard.RemotingService;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Reflection.Emit;
using ObmeLix.CentralDashboard.RegHelper;
using System.Threading;

namespace BranchCFG
{
    /// <summary>
    /// Base for synchronizers; a derived class must assign connectionString before the
    /// journal-table helpers run, because they open their connections from it.
    /// </summary>
    public abstract class TotalSynchronizer
    {
        /// <summary>
        /// Cache for GetBCPPath; a folder that still holds bcp.exe is returned without reading the
        /// registry again.
        /// </summary>
        public static string SqlBcpPath = "";

        /// <summary>
        /// Name of the journal table, used both when creating it and when inserting rows into it.
        /// </summary>
        protected static readonly string EventLog_TableName = "eventlog";
        /// <summary>
        /// Value written to the Operation column for every row copied by
        /// InternalInsert2JournalTable.
        /// </summary>
        protected static readonly string Operation_Insert = "InitInsert";

        /// <summary>
        /// May be null; every use in this class checks it before tracing.
        /// </summary>
        protected TraceSource logWriter;
        protected string connectionString = null;
        /// <summary>
        /// Milliseconds Insert2JournalTable sleeps after each batch.
        /// </summary>
        protected int sleepInvertal = 50;
        /// <summary>
        /// Number of source rows read per batch and per transaction in Insert2JournalTable.
        /// </summary>
        protected int countEveryTime = 5000;

        /// <summary>
        /// Get BCP path from registry
        /// </summary>
        /// <returns></returns>
        public static string GetBCPPath()
        {
            // The cached value is reused only while the folder and its bcp.exe still exist; an
            // empty cache, including the empty result of a failed search, leads to a fresh search.
            if ((SqlBcpPath != null) && (!string.IsNullOrEmpty(SqlBcpPath)) &&
                    Directory.Exists(SqlBcpPath) && File.Exists(SqlBcpPath + "\\bcp.exe"))
            {
                return SqlBcpPath;
            }

            // Stays empty until a pass finds bcp.exe; each later pass runs only while it is still
            // empty.
            string installPath = "";
            string regKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\{0}\Tools\ClientSetup";
            // First pass: the Path value under the native registry view, trying the versions in
            // the order listed in sqlServerVersions, so an earlier entry wins when several are
            // installed.
            foreach (string version in sqlServerVersions)
            {
                string path = ObmeLix.CentralDashboard.RegHelper.RegHelper.GetLMRegValue(string.Format(regKey, version), "Path");
                if (!string.IsNullOrEmpty(path))
                {
                    // A trailing backslash is added so that bcp.exe can be appended, and so the
                    // returned folder always ends with one.
                    if (!path.EndsWith("\\"))
                    {
                        path += "\\";
                    }

                    if (File.Exists(path + "bcp.exe"))
                    {
                        installPath = path;
                        break;
                    }
                }
            }

            if (installPath.Length == 0)
            {
                // Second pass: the same Path value, read under the Wow6432Node view.
                regKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SQL Server\{0}\Tools\ClientSetup";
                foreach (string version in sqlServerVersions)
                {
                    string path = ObmeLix.CentralDashboard.RegHelper.RegHelper.GetLMRegValue(string.Format(regKey, version), "Path");
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (!path.EndsWith("\\"))
                        {
                            path += "\\";
                        }

                        if (File.Exists(path + "bcp.exe"))
                        {
                            installPath = path;
                            break;
                        }
                    }
                }
            }

            if (installPath.Length == 0)
            {
                // Third pass: the SQLPath value, with bcp.exe expected in its binn subfolder; the
                // stored result includes binn\.
                regKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\{0}\Tools\ClientSetup";
                foreach (string version in sqlServerVersions)
                {
                    string path = ObmeLix.CentralDashboard.RegHelper.RegHelper.GetLMRegValue(string.Format(regKey, version), "SQLPath");
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (!path.EndsWith("\\"))
                        {
                            path += "\\";
                        }

                        if (File.Exists(path + @"binn\bcp.exe"))
                        {
                            installPath = path + @"binn\";
                            break;
                        }
                    }
                }
            }

            if (installPath.Length == 0)
            {
                // Fourth pass: SQLPath under the Wow6432Node view.
                regKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SQL Server\{0}\Tools\ClientSetup";
                foreach (string version in sqlServerVersions)
                {
                    string path = ObmeLix.CentralDashboard.RegHelper.RegHelper.GetLMRegValue(string.Format(regKey, version), "SQLPath");
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (!path.EndsWith("\\"))
                        {
                            path += "\\";
                        }

                        if (File.Exists(path + @"binn\bcp.exe"))
                        {
                            installPath = path + @"binn\";
                            break;
                        }
                    }
                }
            }

            // An empty string is cached and returned when no pass found bcp.exe.
            SqlBcpPath = installPath;
            return SqlBcpPath;
        }
        /// <summary>
        /// Version keys substituted into each registry path, tried in this order.
        /// </summary>
        private static string[] sqlServerVersions = new string[] { "100", "90", "80" };

        protected TotalSynchronizer( TraceSource logWriter)
        {
            this.logWriter = logWriter;
        }

        /// <summary>
        /// Drops the named table under SyncSecurity.Impersonate. Any failure, such as the table not
        /// existing, is ignored, and the connection is closed in finally whether or not the drop
        /// ran.
        /// </summary>
        protected void InternalDeleteJournalTable(string tableName)
        {
            using (SyncSecurity.Impersonate())
            {
                SqlConnection connection = new SqlConnection(connectionString);
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandText = "drop table " + tableName;
                    command.ExecuteNonQuery();
                }catch{}
                finally{
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// Creates the eventlog table with an identity ID as clustered primary key, xml Keys and
        /// Contents columns, UpdateTime, TableName and Operation. Runs under impersonation, and
        /// errors such as the table already existing are ignored.
        /// </summary>
        protected void InternalCreateJournalTable(string tableName)
        {
            using (SyncSecurity.Impersonate())
            {
                SqlConnection connection = new SqlConnection(connectionString);
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    
                    command.CommandText = "CREATE TABLE " + EventLog_TableName + "( [ID] [bigint] IDENTITY(1,1) NOT NULL,"
                        + "[Keys] [xml] NULL,[Contents] [xml] NULL,[UpdateTime] [datetime] NULL,"
                        + "[TableName] [nvarchar](100) COLLATE Chinese_PRC_CI_AS NULL,"
                        + "[Operation] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,"
                        + "CONSTRAINT [PK_EventLog] PRIMARY KEY CLUSTERED " + "("
                        + "\t[ID] ASC " + ")" + "WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]" + " ) ON [PRIMARY]";
                  
                    command.ExecuteNonQuery();
                }
                catch { }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Builds a select over a row-numbered derived table so that Insert2JournalTable can append
        /// a "where row&gt;= and row&lt;=" range. Columns holds one row per column with COLUMN_NAME
        /// and DATA_TYPE; it must have at least one row, because the first column sets the
        /// ROW_NUMBER order. Example: columns ID (int) and Stamp (datetime) on table T give "SELECT
        /// [ID] as [ID],dbo.Convert2UTC(Stamp) as Stamp from (select ROW_NUMBER() over( order by
        /// ID) as Row, * from  T  ) as NewTable ".
        /// </summary>
        protected string GenerateQueryAsXML(string tableName, DataTable columns)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("SELECT ");
            for (int i = 0; i < columns.Rows.Count; i++)
            {
                if (i > 0)
                    buffer.Append(",");
                DataRow cr = columns.Rows[i];
                string columnName = cr["COLUMN_NAME"].ToString();
                if (cr["DATA_TYPE"].ToString().Equals("datetime"))//utc time
                    buffer.Append(String.Format("dbo.Convert2UTC({0}) as {1}", columnName, columnName));
                else
                    buffer.Append(String.Format("[{0}] as [{1}]", columnName, columnName));
            }
            buffer.Append(" from ").Append("(select ROW_NUMBER() over( order by " + columns.Rows[0]["COLUMN_NAME"] + ") as Row, * from ");
            buffer.Append(" " + tableName + " ");
            // The filter goes inside the derived table, so row numbers run from 1 across only the
            // rows that pass it, matching the count from GetRecordsCount.
            InsertWhereClauseForSpecificTables(buffer, tableName);
            buffer.Append(" ) as NewTable").Append(" ");
            return buffer.ToString();
           
        }
        /// <summary>
        /// Same column list as GenerateQueryAsXML but without aliases on plain columns and without
        /// row numbering, so the whole filtered table is selected in one query.
        /// </summary>
        protected string GenerateQuery(string tableName, DataTable columns)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("SELECT ");
            for (int i = 0; i < columns.Rows.Count; i++)
            {
                if (i > 0)
                    buffer.Append(",");
                DataRow cr = columns.Rows[i];
                string columnName = cr["COLUMN_NAME"].ToString();
                if (cr["DATA_TYPE"].ToString().Equals("datetime"))//utc time
                    buffer.Append(String.Format("dbo.Convert2UTC({0}) as {1}", columnName, columnName));
                else
                    buffer.Append(String.Format("[{0}]", columnName));
            }
            buffer.Append(" from ");
            buffer.Append(" " + tableName + " ");
            InsertWhereClauseForSpecificTables(buffer, tableName);
            return buffer.ToString(); ;
        }

        /// <summary>
        /// Appends a fixed where clause for three tables, matched case-insensitively either by bare
        /// name or by database.dbo name; any other table is left unfiltered. The caller's buffer
        /// must end at the table name, because the clause is appended directly after it.
        /// </summary>
        protected void InsertWhereClauseForSpecificTables( StringBuilder buffer, string tableName)
        {
            if (tableName.ToLower().Equals("aslogw") || tableName.ToLower().Equals("aslog.dbo.aslogw"))
            {
                buffer.Append(" where (msgtypeid=256 or msgtypeid=8) ");
                return;
            }
            else if (tableName.ToLower().Equals("aspathnamew") || tableName.ToLower().Equals("aspath.dbo.aspathnamew"))
            {
                buffer.Append(" where id IN (SELECT srcpathid FROM  asdb.dbo.astpses)");
                return;
            }
            else if (tableName.ToLower().Equals("aspathname") || tableName.ToLower().Equals("aspath.dbo.aspathname"))
            {
                buffer.Append(" where id IN (SELECT srchostid FROM  asdb.dbo.astpses) or id in (SELECT srcpathid FROM asdb.dbo.astpses)");
            }
        }

        /// <summary>
        /// Copies every filtered row of tableName into the journal in batches over an already open
        /// connection, with one transaction per batch. Batches already committed stay when a later
        /// one fails. Example: 12001 rows with countEveryTime 5000 gives 12001/5000 = 2 plus one
        /// for the remainder 2001, so three batches covering rows 1-5000, 5001-10000 and
        /// 10001-15000; zero rows gives no batches.
        /// </summary>
        protected void Insert2JournalTable(SqlConnection connection, string tableName, string queryAsXML)
        {
            long totalCount = GetRecordsCount(connection, tableName);
            Console.WriteLine(tableName + ":" + totalCount);
            long time = totalCount / countEveryTime;
            if (totalCount % countEveryTime > 0)
                time++;
            for (int i = 0; i < time; i++)
            {
                StringBuilder wholequery = new StringBuilder();

                wholequery.Append(queryAsXML);
                // The range refers to the Row column added by GenerateQueryAsXML, so queryAsXML
                // must come from that method.
                wholequery.Append(" where row>=").Append(i * countEveryTime + 1).Append(" and row<=").Append((i + 1) * countEveryTime);
                // FOR XML RAW turns each row into a row element under a Root element, with binary
                // columns written as base64, which InternalInsert2JournalTable then splits back
                // apart.
                wholequery.Append(" FOR XML RAW,BINARY BASE64,ROOT('Root')");
                InternalInsert2JournalTable(connection, tableName, wholequery.ToString());
                Thread.Sleep(sleepInvertal);
            }
        }
        /// <summary>
        /// Loads the embedded resource named defaultNameSpace + "." + resFileName and exports each
        /// Table element that has a non-empty SqlScript to dataPath\FileName. A missing FileName or
        /// Name attribute stays an empty string. Only the first SqlScript under a Table is used,
        /// and the first exception stops all remaining tables.
        /// </summary>
        protected void ExportData(string resFileName,string dataPath,string defaultNameSpace, bool dbWinAuth, string sqlInstance, string userName, string pwd)
        {
            try
            {
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(defaultNameSpace + "." + resFileName);
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(stream);
                XmlNodeList nodelist = xmldoc.GetElementsByTagName("Table");
                foreach (XmlNode node in nodelist)
                {
                    XmlElement tableNode = node as XmlElement;
                    if (tableNode != null)
                    {
                        string fileName = "";
                        string tableName = "";
                        foreach (XmlAttribute attribute in tableNode.Attributes)
                        {
                            if (attribute.Name == "FileName")
                            {
                                fileName = attribute.Value;
                            }
                            else if (attribute.Name == "Name")
                            {
                                tableName = attribute.Value;
                            }
                        }
                        XmlNodeList sqlscriptsnodelist = tableNode.GetElementsByTagName("SqlScript");
                        if (sqlscriptsnodelist.Count > 0)
                        {
                            XmlElement sqlscriptNode = sqlscriptsnodelist[0] as XmlElement;
                            if (sqlscriptNode != null)
                            {
                                if (sqlscriptNode.InnerText != null && sqlscriptNode.InnerText.Length > 0)
                                {
                                    ExecuteExportCommand(tableName, sqlscriptNode.InnerText, dataPath + "\\" + fileName, dataPath, dbWinAuth, sqlInstance, userName, pwd);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Ensures dataPath exists, then runs queryStr against the asdb database of sqlInstance
        /// through BCPEx.ExportData, writing to fileFullName. A directory failure becomes
        /// CreateDirFailed with the path as ExtraData; an export exception or a missing output file
        /// becomes ExportTableFailed with the table name.
        /// </summary>
        protected void ExecuteExportCommand(string tableName,string queryStr, string fileFullName, string dataPath, bool dbWinAuth, string sqlInstance, string userName, string pwd)
        {
            if (!Directory.Exists(dataPath))
            {
                try
                {
                    Directory.CreateDirectory(dataPath);
                }
                catch (Exception ex)
                {
                    if (logWriter != null)
                        logWriter.TraceEvent(TraceEventType.Information, 0, string.Format("Create directory {0} failed, exception message: {1}", dataPath, ex.Message));
                    throw new SyncException(ex.Message, SyncErrorCode.CreateDirFailed, dataPath);
                }
            }
            SqlConnectionStringBuilder conbStr = new SqlConnectionStringBuilder();
            conbStr.DataSource =sqlInstance;
            conbStr.InitialCatalog = "asdb";
            // Windows authentication ignores userName and pwd; otherwise they become the SQL
            // login.
            if (dbWinAuth)
                conbStr.IntegratedSecurity = true;
            else
            {
                conbStr.UserID = userName;
                conbStr.Password = pwd;
            }
            try
            {
                ObmeLix.CentralDashboard.BCPEx.ExportData(conbStr.ToString(), queryStr, fileFullName);
            }
            catch (Exception ex)
            {
                if (logWriter != null)
                    logWriter.TraceEvent(TraceEventType.Information, 0, "The file " + fileFullName + " was not created." + Environment.NewLine
                        + "\t" + ex.Message + Environment.NewLine + "\tStackTrace:" + Environment.NewLine + "\t\t" + ex.StackTrace);
                throw new SyncException("", SyncErrorCode.ExportTableFailed, tableName, ex);
            }
            // Checked even when the export call returns normally, so a run that writes no file
            // still counts as failed.
            if (!File.Exists(fileFullName))
            {
                if (logWriter != null)
                    logWriter.TraceEvent(TraceEventType.Information, 0, "The file " + fileFullName + " was not created.");
                throw new SyncException("", SyncErrorCode.ExportTableFailed, tableName);
            }
        }

        #region private

        /// <summary>
        /// Save records into jounal table
        /// </summary>
        /// <param name="connection">DSB connection</param>
        /// <param name="queryAsXML">Query result, if contain any exception</param>
        private static void InternalInsert2JournalTable(SqlConnection connection, string tableName, string queryAsXML)
        {
            // Every command on this connection must carry the transaction while it is pending, so
            // both commands below are assigned to it.
            SqlTransaction transaction = connection.BeginTransaction();
            try
            {
                DataTable dt = new DataTable(tableName);
                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandText = queryAsXML;
                // The select reader is fully loaded into dt before the insert command runs on the
                // same connection.
                dt.Load(command.ExecuteReader());
                SqlCommand insertCommand = connection.CreateCommand();
                insertCommand.Transaction = transaction;
                insertCommand.CommandText = "insert " + EventLog_TableName + 
                    " (tablename,operation,updatetime,contents) values(@tablename,@operation,@updatetime,@contents)";
                // An empty result skips the inserts and still commits the empty transaction.
                if (dt.Rows.Count > 0)
                {
                    StringBuilder xmlBuilder = new StringBuilder();
                    // The FOR XML result can come back split over several rows of one column, so
                    // the pieces are joined in order before being parsed as a single document.
                    foreach (DataRow dr in dt.Rows)
                    {
                        string record = dr[0].ToString();
                        xmlBuilder.Append(record);
                    }
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xmlBuilder.ToString());
                    XmlNodeList list = doc.GetElementsByTagName("row");
                    foreach (XmlNode node in list)
                    {
                        // The same insert command is reused for each row element, so its
                        // parameters are cleared and rebuilt every time.
                        insertCommand.Parameters.Clear();
                        string xml = node.OuterXml;
                        SqlParameter p = new SqlParameter();
                        p.ParameterName = "@tablename";
                        p.SqlDbType = SqlDbType.NVarChar;
                        p.SqlValue = tableName;
                        insertCommand.Parameters.Add(p);
                        p = new SqlParameter();
                        p.ParameterName = "@operation";
                        p.SqlDbType = SqlDbType.NVarChar;
                        p.SqlValue = TotalSynchronizer.Operation_Insert;
                        insertCommand.Parameters.Add(p);
                        p = new SqlParameter();
                        p.ParameterName = "@updatetime";
                        p.SqlDbType = SqlDbType.DateTime;
                        // Local time of the insert, not the source row's time; the Keys column is
                        // left unset.
                        p.SqlValue = DateTime.Now;
                        insertCommand.Parameters.Add(p);
                        p = new SqlParameter();
                        p.ParameterName = "@contents";
                        p.SqlDbType = SqlDbType.Xml;
                        p.SqlValue = xml;
                        insertCommand.Parameters.Add(p);
                        insertCommand.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
            catch (Exception e)
            {
                // Any failure rolls back the whole batch, and the exception is thrown again to the
                // caller.
                transaction.Rollback();
                throw e;
            }
        }

        /// <summary>
        /// Get all records' count of table
        /// </summary>
        /// <param name="connection">DSB connection</param>
        /// <param name="tableName">table name</param>
        /// <returns>count of table records</returns>
        private long GetRecordsCount(SqlConnection connection, string tableName)
        {
            StringBuilder countQuery = new StringBuilder();
            countQuery.Append("select count(*) from ").Append(tableName);
            InsertWhereClauseForSpecificTables(countQuery, tableName);
            SqlCommand command = connection.CreateCommand();
            command.CommandText = countQuery.ToString();
            DataTable dt = new DataTable(tableName);
            dt.Load(command.ExecuteReader());

            // count(*) returns one row with one value, read as text and parsed to long.
            long count = long.Parse(dt.Rows[0][0].ToString());
            return count;
        }

        #endregion

     

        /// <summary>
        /// Entry points each derived synchronizer implements; the last Synchronize overload takes
        /// the same export settings that ExportData and ExecuteExportCommand use.
        /// </summary>
        public abstract void DropJournalTable();
        public abstract void CreateJournalTable();
        public abstract void Synchronize(string[] tables);
        public abstract void Synchronize();
        public abstract void Synchronize(string dataPath, string defaultNameSpace, bool dbWinAuth, string sqlInstance, string userName, string pwd);
    }

    /// <summary>
    /// Error raised by the export helpers; ExtraData holds the directory path for CreateDirFailed
    /// or the table name for ExportTableFailed.
    /// </summary>
    class SyncException : Exception
    {
        public SyncErrorCode ErrorCode { get; set; }
        public string ExtraData { get; set; }

        public SyncException(string msg, SyncErrorCode retValue, string extraData)
            : base(msg)
        {
            ErrorCode = retValue;
            ExtraData = extraData;
        }


        /// <summary>
        /// Used when an underlying exception is wrapped, so it stays available as InnerException.
        /// </summary>
        public SyncException(string msg, SyncErrorCode retValue, string extraData, Exception innerException)
            : base(msg, innerException)
        {
            ErrorCode = retValue;
            ExtraData = extraData;
        }
    }
}
