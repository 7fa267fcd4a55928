/*
 * Base for SQL Server synchronizers that copy table rows into the eventlog journal table as XML
 * and export tables to files. For journaling, GenerateQueryAsXML builds a row-numbered SELECT.
 * Insert2JournalTable then counts the rows with GetRecordsCount and, page by page, has
 * InternalInsert2JournalTable run the query with FOR XML and insert one journal row per returned
 * row element. For exporting, ExportData walks an embedded XML resource and calls
 * ExecuteExportCommand once per listed table. Every query builder and the count go through
 * InsertWhereClauseForSpecificTables. GetBCPPath caches the bcp.exe folder in a static field.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.Common;
using ObmeLix.CentralDashboard;
using ObmeLix.CentralDashboard.RemotingService;
using RegHelper = ObmeLix.CentralDashboard.RegHelper;

namespace BranchCFG
{
    public abstract class TotalSynchronizer
    {
        /// <summary>
        /// The trace source may be null; every logging call in this class checks it first.
        /// </summary>
        protected TotalSynchronizer(TraceSource logWriter)
        {
            this.logWriter = logWriter;
        }

        public abstract void DropJournalTable();

        public abstract void CreateJournalTable();

        public abstract void Synchronize(string[] tables);

        public abstract void Synchronize();

        /// <summary>
        /// export data
        /// </summary>
        /// <param name="dataPath">导出文件存放路径</param>
        /// <param name="defaultNameSpace">常量定义所在的命名空间</param>
        /// <param name="dbWinAuth">是否是Windows验证</param>
        /// <param name="sqlInstance">SQL Server实例</param>
        /// <param name="userName">SQL Server用户名</param>
        /// <param name="pwd">SQL Server密码</param>
        public abstract void Synchronize(string dataPath, string defaultNameSpace, bool dbWinAuth, string sqlInstance, string userName, string pwd);

        protected TraceSource logWriter;
        /// <summary>
        /// Connection string that the journal-table create and drop helpers open their own
        /// connections with.
        /// </summary>
        protected string connectionString;
        /// <summary>
        /// Journal table name used by InternalCreateJournalTable; the insert statement in
        /// InternalInsert2JournalTable names the same table literally.
        /// </summary>
        protected static readonly string EventLog_TableName = "eventlog";
        /// <summary>
        /// Operation value stamped on every journal row written by the paged copy.
        /// </summary>
        protected static readonly string Operation_Insert = "InitInsert";
        /// <summary>
        /// Pause in milliseconds after each page in Insert2JournalTable.
        /// </summary>
        protected int sleepInvertal = 50;
        /// <summary>
        /// Rows per page in Insert2JournalTable; for example 12001 rows give 2 full pages plus one
        /// for the remainder of 2001, so 3 pages.
        /// </summary>
        protected int countEveryTime = 5000;

        /// <summary>
        /// Drops the named table over an impersonated connection. Errors from opening or dropping
        /// are swallowed, so dropping a table that is already gone never reaches the caller, and
        /// the connection is closed either way.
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
                }
                catch
                {

                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Creates the journal table with an identity ID primary key, XML Keys and Contents
        /// columns, and UpdateTime, TableName and Operation columns. Errors are swallowed, so
        /// calling it when the table already exists is silent.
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
                    command.CommandText = @"CREATE TABLE " + EventLog_TableName + @"( [ID] [bigint] IDENTITY(1,1) NOT NULL,[Keys] [xml] NULL,[Contents] [xml] NULL,[UpdateTime] [datetime] NULL,[TableName] [nvarchar](100) COLLATE Chinese_PRC_CI_AS NULL,[Operation] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,CONSTRAINT [PK_EventLog] PRIMARY KEY CLUSTERED (	[ID] ASC )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY] ) ON [PRIMARY]";
                    command.ExecuteNonQuery();
                }
                catch
                {
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Builds the inner query for paged journaling: the column list from the metadata rows
        /// (COLUMN_NAME and DATA_TYPE), selected from a derived table that adds a Row number
        /// ordered by the first column. The text ends after the NewTable alias so
        /// Insert2JournalTable can append its row range. The columns table must have at least one
        /// row, because the first row supplies the ORDER BY.
        /// </summary>
        protected string GenerateQueryAsXML(string tableName, DataTable columns)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("SELECT ");
            for (int nameIndex = 0; nameIndex < columns.Rows.Count; nameIndex++)
            {
                if (nameIndex > 0)
                {
                    buffer.Append(",");
                }
                DataRow dr = columns.Rows[nameIndex];
                string columnName = dr["COLUMN_NAME"].ToString();
                // datetime columns go through dbo.Convert2UTC and keep their own name as the
                // alias; all other columns are bracketed.
                if (dr["DATA_TYPE"].ToString().Equals("datetime"))
                {
                    buffer.Append(string.Format("dbo.Convert2UTC({0}) as {1}", columnName, columnName));
                }
                else
                {
                    buffer.Append(string.Format("[{0}] as [{1}]", columnName, columnName));
                }
            }


            buffer.Append(" from ").Append("(select ROW_NUMBER() over( order by " + columns.Rows[0]["COLUMN_NAME"] + ") as Row, * from ");
            buffer.Append(" " + tableName + " ");
            // The special-table filter sits inside the derived table, so rows are numbered after
            // filtering and Row runs from 1 without gaps over exactly the rows GetRecordsCount
            // counts.
            InsertWhereClauseForSpecificTables(buffer, tableName);
            buffer.Append(" ) as NewTable").Append(" ");

            return buffer.ToString();
        }

        /// <summary>
        /// Same column list as GenerateQueryAsXML, but a plain SELECT from the table with only the
        /// special-table filter. It has no row numbering and puts no alias on non-datetime columns.
        /// </summary>
        protected string GenerateQuery(string tableName, DataTable columns)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("SELECT ");
            for (int nameIndex = 0; nameIndex < columns.Rows.Count; nameIndex++)
            {
                if (nameIndex > 0)
                {
                    buffer.Append(",");
                }
                DataRow dr = columns.Rows[nameIndex];
                string columnName = dr["COLUMN_NAME"].ToString();
                if (dr["DATA_TYPE"].ToString().Equals("datetime"))
                {
                    buffer.Append(string.Format("dbo.Convert2UTC({0}) as {1}", columnName, columnName));
                }
                else
                {
                    buffer.Append(string.Format("[{0}]", columnName));
                }
            }


            buffer.Append(" from ");
            buffer.Append(" " + tableName + " ");
            InsertWhereClauseForSpecificTables(buffer, tableName);

            return buffer.ToString();
        }

        /// <summary>
        /// Appends a fixed WHERE filter for three tables, matched case-insensitively by bare name
        /// or by database.dbo.name; any other table gets no filter. The count and both query
        /// builders call it, which keeps the counted rows and the paged rows the same.
        /// </summary>
        protected void InsertWhereClauseForSpecificTables(StringBuilder buffer, string tableName)
        {
            if (tableName.ToLower().Equals("aslogw") || tableName.ToLower().Equals("aslog.dbo.aslogw"))
            {
                buffer.Append(" where (msgtypeid=256 or msgtypeid=8) ");
            }
            else if (tableName.ToLower().Equals("aspathnamew") || tableName.ToLower().Equals("aspath.dbo.aspathnamew"))
            {
                buffer.Append(" where id IN (SELECT srcpathid FROM  asdb.dbo.astpses)");
            }
            else if (tableName.ToLower().Equals("aspathname") || tableName.ToLower().Equals("aspath.dbo.aspathname"))
            {
                buffer.Append(" where id IN (SELECT srchostid FROM  asdb.dbo.astpses) or id in (SELECT srcpathid FROM asdb.dbo.astpses)");
            }
        }

        /// <summary>
        /// Copies a table into the journal in pages. The connection must already be open, because
        /// each page starts a transaction on it. With 12001 rows, times is 3 and the pages cover
        /// Row 1–5000, 5001–10000 and 10001–15000, the last returning 2001 rows; with 0 rows no
        /// page runs. Each page commits on its own, so a failure leaves the earlier pages in the
        /// journal and stops the loop.
        /// </summary>
        protected void Insert2JournalTable(SqlConnection connection, string tableName,string queryAsXML)
        {
            long entry = GetRecordsCount(connection, tableName);
            Console.WriteLine(tableName+":"+entry);
            long times = entry / countEveryTime;
            if (entry % countEveryTime > 0)
            {
                times++;
            }
            for (int i = 0; i < times; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(queryAsXML);
                sb.Append(" where row>=").Append(i * countEveryTime + 1).Append(" and row<=").Append((i + 1) * countEveryTime);
                // FOR XML RAW returns each row as a row element under one Root element, with
                // binary columns encoded as base64.
                sb.Append(" FOR XML RAW,BINARY BASE64,ROOT('Root')");

                InternalInsert2JournalTable(connection, tableName, sb.ToString());
                // Pauses after every page, including the last one.
                System.Threading.Thread.Sleep(sleepInvertal);
            }
        }

        /// <summary>
        /// Loads the embedded XML resource named defaultNameSpace.resFileName. For each Table
        /// element, in document order, it takes the FileName and Name attributes (empty when
        /// absent) and the text of the first SqlScript child; a table with no script or an empty
        /// one is skipped. The first table that fails stops the run, and its exception reaches the
        /// caller unchanged.
        /// </summary>
        protected void ExportData(string resFileName, string dataPath, string defaultNameSpace, bool dbWinAuth, string sqlInstance, string userName, string pwd)
        {
            try
            {
                Stream resourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(defaultNameSpace + "." + resFileName);
                XmlDocument doc = new XmlDocument();
                doc.Load(resourceStream);
                XmlNodeList tableNodes = doc.GetElementsByTagName("Table");
                foreach (XmlNode childNode in tableNodes)
                {
                    XmlElement tableElem = childNode as XmlElement;
                    if (tableElem != null)
                    {
                        string fileName = "";
                        string tableName = "";
                        foreach (XmlAttribute attr in tableElem.Attributes)
                        {
                            if (attr.Name == "FileName")
                            {
                                fileName = attr.Value;
                            }
                            else if (attr.Name == "Name")
                            {
                                tableName = attr.Value;
                            }
                        }
                        XmlNodeList queryScriptNodes = tableElem.GetElementsByTagName("SqlScript");
                        if (queryScriptNodes.Count > 0)
                        {
                            XmlElement queryScriptElem = queryScriptNodes[0] as XmlElement;
                            if (queryScriptElem != null)
                            {
                                if (queryScriptElem.InnerText != null && queryScriptElem.InnerText.Length > 0)
                                {
                                    ExecuteExportCommand(tableName, queryScriptElem.InnerText, dataPath + "\\" + fileName, dataPath, dbWinAuth, sqlInstance, userName, pwd);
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
        /// Exports one query to fileFullName with BCPEx against the asdb catalog of sqlInstance,
        /// using either Windows authentication or the given SQL login. A failure to create the
        /// directory raises CreateDirFailed with the directory as ExtraData. A BCPEx failure, or a
        /// run that leaves no file, raises ExportTableFailed with the table name as ExtraData.
        /// </summary>
        protected void ExecuteExportCommand(string tableName, string queryStr, string fileFullName, string dataPath, bool dbWinAuth, string sqlInstance, string userName, string pwd)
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
                    {
                        logWriter.TraceEvent(TraceEventType.Information, 0, String.Format("Create directory {0} failed, exception message: {1}", dataPath, ex.Message));
                    }
                    throw new SyncException(ex.Message, SyncErrorCode.CreateDirFailed, dataPath);
                }
            }
            //连接串
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = sqlInstance;
            builder.InitialCatalog = "asdb";
            if (dbWinAuth)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = userName;
                builder.Password = pwd;
            }
            //导出数据
            try
            {
                BCPEx.ExportData(builder.ToString(), queryStr, fileFullName);
            }
            catch (Exception ex)
            {
                if (logWriter != null)
                {
                    logWriter.TraceEvent(TraceEventType.Information, 0, "The file " + fileFullName + " was not created." + Environment.NewLine + "\t" + ex.Message + Environment.NewLine + "\tStackTrace:" + Environment.NewLine + "\t\t" + ex.StackTrace);
                }
                throw new SyncException("", SyncErrorCode.ExportTableFailed, tableName, ex);
            }
            // A BCPEx call that returns without error but produces no file still counts as a
            // failed export.
            if (!File.Exists(fileFullName))
            {
                if (logWriter != null)
                {
                    logWriter.TraceEvent(TraceEventType.Information, 0, String.Format("The file {0} was not created.", fileFullName));
                }
                throw new SyncException("", SyncErrorCode.ExportTableFailed, tableName);
            }
        }

        /// <summary>
        /// Runs one page query and writes one journal row per returned row element inside a single
        /// transaction, so a page is written completely or not at all; any failure rolls back and
        /// rethrows. Each journal row gets the table name, InitInsert, the local time and the
        /// element's outer XML, and leaves Keys unset.
        /// </summary>
        private static void InternalInsert2JournalTable(SqlConnection connection, string tableName, string queryAsXML)
        {
            SqlTransaction trans = connection.BeginTransaction();
            try
            {
                DataTable dt = new DataTable(tableName);
                SqlCommand command = connection.CreateCommand();
                command.Transaction = trans;
                command.CommandText = queryAsXML;

                // The reader command is bound to the transaction because SqlClient rejects
                // commands on a connection with a pending local transaction unless they are
                // enlisted in it.
                dt.Load(command.ExecuteReader());

                SqlCommand insertCommand = connection.CreateCommand();
                insertCommand.Transaction = trans;
                insertCommand.CommandText = "insert eventlog (tablename,operation,updatetime,contents) values(@tablename,@operation,@updatetime,@contents)";
                if (dt.Rows.Count > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    // FOR XML output read through a data reader can arrive split across several
                    // result rows, so the first column of every row is concatenated before the XML
                    // is parsed.
                    foreach (DataRow row in dt.Rows)
                    {
                        string str = row[0].ToString();
                        builder.Append(str);
                    }

                    XmlDocument innerDoc = new XmlDocument();
                    innerDoc.LoadXml(builder.ToString());

                    XmlNodeList nodelist = innerDoc.GetElementsByTagName("row");
                    foreach (XmlNode xnl in nodelist)
                    {
                        // The insert command is reused for every element, so its parameters are
                        // cleared and rebuilt each time.
                        insertCommand.Parameters.Clear();
                        string content = xnl.OuterXml;
                        SqlParameter p2 = new SqlParameter();
                        p2.ParameterName = "@tablename";
                        p2.SqlDbType = SqlDbType.NVarChar;
                        p2.SqlValue = tableName;
                        insertCommand.Parameters.Add(p2);
                        p2 = new SqlParameter();
                        p2.ParameterName = "@operation";
                        p2.SqlDbType = SqlDbType.NVarChar;
                        p2.SqlValue = Operation_Insert;
                        insertCommand.Parameters.Add(p2);
                        p2 = new SqlParameter();
                        p2.ParameterName = "@updatetime";
                        p2.SqlDbType = SqlDbType.DateTime;
                        p2.SqlValue = DateTime.Now;
                        insertCommand.Parameters.Add(p2);
                        p2 = new SqlParameter();
                        p2.ParameterName = "@contents";
                        p2.SqlDbType = SqlDbType.Xml;
                        p2.SqlValue = content;
                        insertCommand.Parameters.Add(p2);
                        insertCommand.ExecuteNonQuery();
                    }
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Counts the rows the paged query will see, applying the same special-table filter, and
        /// parses the single count cell.
        /// </summary>
        private long GetRecordsCount(SqlConnection connection, string tableName)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(*) from ").Append(tableName);
            InsertWhereClauseForSpecificTables(builder, tableName);
            SqlCommand onlyrows = connection.CreateCommand();
            onlyrows.CommandText = builder.ToString();
            DataTable dt = new DataTable(tableName);
            dt.Load(onlyrows.ExecuteReader());
            return long.Parse(dt.Rows[0][0].ToString());
        }


        #region 获取SQL Server的BCP工具路径

        /// <summary>
        /// Registry key segments, tried in this order within each search pass; the first one whose
        /// folder holds bcp.exe wins.
        /// </summary>
        static string[] sqlServerVersions = new string[] { "100", "90", "80" };

        /// <summary>
        /// Cached result of GetBCPPath; when non-empty it ends with a backslash, and an empty value
        /// makes the next call search again.
        /// </summary>
        public static string SqlBcpPath = "";

        /// <summary>
        /// Returns the cached folder while it still contains bcp.exe. Otherwise it searches the
        /// ClientSetup registry keys in four passes: the Path value under the plain key, then under
        /// Wow6432Node, then the SQLPath value plus binn under each. For example, a Path of
        /// C:\Tools becomes C:\Tools\ and is accepted only if C:\Tools\bcp.exe exists. The result,
        /// or an empty string when nothing is found, is stored in SqlBcpPath.
        /// </summary>
        public static string GetBCPPath()
        {
            if (!string.IsNullOrEmpty(SqlBcpPath) && Directory.Exists(SqlBcpPath) && File.Exists(SqlBcpPath + "\\bcp.exe"))
            {
                return SqlBcpPath;
            }
            string sqlPath = "";

            string sqlPathKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\{0}\Tools\ClientSetup";
            foreach (var v in sqlServerVersions)
            {
                string tempPath = RegHelper.RegHelper.GetLMRegValue(string.Format(sqlPathKey, v), "Path");
                if (!string.IsNullOrEmpty(tempPath))
                {
                    // Paths are given a trailing backslash before bcp.exe is appended, so values
                    // with or without one both work.
                    if (!tempPath.EndsWith(@"\"))
                    {
                        tempPath += "\\";
                    }
                    if (File.Exists(tempPath + "bcp.exe"))
                    {
                        sqlPath = tempPath;
                        break;
                    }
                }
            }
            if (sqlPath.Length == 0)
            {
                sqlPathKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SQL Server\{0}\Tools\ClientSetup";
                foreach (var v in sqlServerVersions)
                {
                    string tempPath = RegHelper.RegHelper.GetLMRegValue(string.Format(sqlPathKey, v), "Path");
                    if (!string.IsNullOrEmpty(tempPath))
                    {
                        if (!tempPath.EndsWith(@"\"))
                        {
                            tempPath += "\\";
                        }
                        if (File.Exists(tempPath + "bcp.exe"))
                        {
                            sqlPath = tempPath;
                            break;
                        }
                    }
                }
            }
            // SQLPath points one level up, so bcp.exe is looked for in its binn subfolder, and
            // that subfolder is what gets returned.
            if (sqlPath.Length == 0)
            {
                sqlPathKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\{0}\Tools\ClientSetup";
                foreach (var v in sqlServerVersions)
                {
                    string tempPath = RegHelper.RegHelper.GetLMRegValue(string.Format(sqlPathKey, v), "SQLPath");
                    if (!string.IsNullOrEmpty(tempPath))
                    {
                        if (!tempPath.EndsWith(@"\"))
                        {
                            tempPath += "\\";
                        }
                        if (File.Exists(tempPath + @"binn\bcp.exe"))
                        {
                            sqlPath = tempPath + @"binn\";
                            break;
                        }
                    }
                }
            }
            if (sqlPath.Length == 0)
            {
                sqlPathKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SQL Server\{0}\Tools\ClientSetup";
                foreach (var v in sqlServerVersions)
                {
                    string tempPath = RegHelper.RegHelper.GetLMRegValue(string.Format(sqlPathKey, v), "SQLPath");
                    if (!string.IsNullOrEmpty(tempPath))
                    {
                        if (!tempPath.EndsWith(@"\"))
                        {
                            tempPath += "\\";
                        }
                        if (File.Exists(tempPath + "binn\\bcp.exe"))
                        {
                            sqlPath = tempPath + @"binn\";
                            break;
                        }
                    }
                }
            }
            SqlBcpPath = sqlPath;
            return SqlBcpPath;
        }

        #endregion
    }
}
