/*
 * Turns SQL queries into serialized export data, either as an in-memory buffer for incremental
 * sync or as files in a folder for full sync. IncrementalSynchronize builds a connection string
 * for the given catalog and hands the query to DatabaseExecuter. ExportData reads table names,
 * file names and SQL text from an embedded XML resource and calls ExecuteExportCommand for each
 * table against the asdb catalog. Subclasses implement Synchronize and share the trace writer and
 * server time offset set in the constructor; export failures are logged, through logWriter when it
 * is set or through ASTrace, and then rethrown.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using System.ServiceProcess;
using System.Data.Sql;
using Microsoft.Win32;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    /// <summary>
    /// Totally Synchronize from one server to another server
    /// </summary>
    public abstract class TotalSynchronizer
    {
        /// <summary>
        /// Debug log file write it
        /// </summary>
        protected TraceSource logWriter = null;
        protected string connectionString { get; set; }
        protected string configPath { get; set; }
        protected int serverTimeOffset { get; set; }

        /// <summary>
        /// logWriter may be null; each use of it below checks for that before writing.
        /// </summary>
        protected TotalSynchronizer(TraceSource logWriter, string connectionString, string configPath, int serverTimeOffset)
        {
            this.logWriter = logWriter;
            this.connectionString = connectionString;
            this.configPath = configPath;
            this.serverTimeOffset = serverTimeOffset;
        }

        /// <summary>
        /// When local server data chagned, central or branch server request incrementally syncrhonuze 
        /// let local server export differences to a specific data stream, let target machine import them
        /// </summary>
        /// <returns></returns>
        public byte[] IncrementalSynchronize(string SqlScript, Boolean dbWinAuth, String sqlInstance, string initialCatalog, string userName, string pwd)
        {
            // Returns exactly what ExportDataIncData returns, and its exceptions reach the caller
            // unchanged.
            return ExportDataIncData(SqlScript, dbWinAuth, sqlInstance, initialCatalog, userName, pwd);
        }

        /// <summary>
        /// 把所有的数据导出到指定的文件夹中
        /// 如果文件夹不存在，创建它
        /// </summary>
        public abstract void Synchronize(string dataPath, Boolean dbWinAuth, String sqlInstance, string userName, string pwd);

        /// <summary>
        /// Overload used by file exports; it fixes the catalog to asdb.
        /// </summary>
        private SqlConnectionStringBuilder GetSqlConnectString(bool dbWinAuth, string sqlInstance, string userName, string pwd)
        {
            return GetSqlConnectString(dbWinAuth, sqlInstance, "asdb", userName, pwd);
        }

        private SqlConnectionStringBuilder GetSqlConnectString(bool dbWinAuth, string sqlInstance, string initialCatalog, string userName, string pwd)
        {
            SqlConnectionStringBuilder sqlConnectString = new SqlConnectionStringBuilder();
            sqlConnectString.DataSource = sqlInstance;
            sqlConnectString.InitialCatalog = initialCatalog;

            // Integrated security and SQL credentials exclude each other: with Windows
            // authentication the user name and password are never set, even when they are passed
            // in.
            if (dbWinAuth)
                sqlConnectString.IntegratedSecurity = true;
            else
            {
                sqlConnectString.UserID = userName;
                sqlConnectString.Password = pwd;
            }

            return sqlConnectString;
        }

        /// <summary>
        /// Execute the query, export the data into a file.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="queryStr"></param>
        /// <param name="fileFullName"></param>
        /// <param name="dataPath"></param>
        protected void ExecuteExportCommand(string tableName, string queryStr, string fileFullName, string dataPath, Boolean dbWinAuth, String sqlInstance, string userName, string pwd)
        {
            // The folder is created on demand; a creation failure is logged and rethrown, so no
            // export is attempted.
            if (!Directory.Exists(dataPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(dataPath);
                }
                catch (Exception e)
                {
                    if (logWriter != null)
                        logWriter.TraceEvent(TraceEventType.Information, 0, string.Format("Create directory {0} failed, exception message: {1}", dataPath, e.Message));
                    throw e;
                }
            }
            // Always connects to the asdb catalog, whatever database the query names.
            SqlConnectionStringBuilder sqlConnectString = GetSqlConnectString(dbWinAuth, sqlInstance, userName, pwd);
            try
            {
                DatabaseExecuter.ExportDataWithSerialize(sqlConnectString.ToString(), queryStr, fileFullName, tableName, this.serverTimeOffset);
            }
            catch (Exception e)
            {
                if (logWriter != null)
                {
                    logWriter.TraceEvent(TraceEventType.Information, 0, "The file" + fileFullName + " was not created."
                        + Environment.NewLine + "\t" + e.Message
                        + Environment.NewLine + "\t" + "StackTrace:"
                        + Environment.NewLine + "\t\t" + e.StackTrace);
                }
                throw e;
            }
            // A run that returns without error but leaves no file still counts as a failure and is
            // raised as an Exception with no message.
            if (!File.Exists(fileFullName))
            {
                if (logWriter != null)
                {
                    logWriter.TraceEvent(TraceEventType.Information, 0, "The file " + fileFullName + " was not created.");
                }
                throw new Exception();
            }
        }

        /// <summary>
        /// Incremetally export the database data
        /// Errors are logged and rethrown
        /// </summary>
        /// <param name="sqlInstance">the name of SQL database instance</param>
        /// <returns>serialized data</returns>
        protected byte[] ExportDataIncData(string SqlScript, Boolean dbWinAuth, String sqlInstance, string initialCatalog, string userName, string pwd)
        {
            SqlConnectionStringBuilder sqlConnectString = GetSqlConnectString(dbWinAuth, sqlInstance, initialCatalog, userName, pwd);
            try
            {
                // serverTimeOffset from the constructor is passed through to the serializer on
                // every call.
                return DatabaseExecuter.ExportDataBufferWithSerialize(sqlConnectString.ToString(), SqlScript, this.serverTimeOffset);
            }
            catch (Exception e)
            {
                if (logWriter != null)
                {
                    logWriter.TraceEvent(TraceEventType.Information, 0, Environment.NewLine + "\t" + e.Message
                        + Environment.NewLine + "\t" + "StackTrace:"
                        + Environment.NewLine + "\t\t" + e.StackTrace);
                }
                throw e;
            }
        }

        /// <summary>
        /// Export specified data to specified folder
        /// </summary>
        /// <param name="resFileName">Resource file(.xml) name which link to specified table of database</param>
        /// <param name="dataPath">The path of SQL Database file</param>
        protected void ExportData(string resFileName, string dataPath, Boolean dbWinAuth, String sqlInstance, string userName, string pwd)
        {
            try
            {
                ASTrace.TraceInformation("SyncDataBase", "ExportData Begin");
                // The resource name is the default namespace plus the file name; if no such
                // resource exists the stream is null, the load step throws, and the catch below
                // handles it.
                System.IO.Stream fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(SyncConfiguration.DefaultResNameSpace + "." + resFileName);
                XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(fileStream);
                ASTrace.TraceInformation("SyncDataBase", "XmlDocument get successful");

                // Each Table element is one export: its Name attribute gives the table name,
                // FileName gives the output file under dataPath, and the first SqlScript element
                // inside it gives the query.
                XmlNodeList nodelist = doc.GetElementsByTagName("Table");
                foreach (XmlNode node in nodelist)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null)
                    {
                        // If the FileName attribute is absent, fileName stays empty and the target
                        // path becomes dataPath followed by a trailing backslash.
                        String fileName = "";
                        String tableName = "";
                        foreach (XmlAttribute attribute in element.Attributes)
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
                        // GetElementsByTagName searches all descendants, so a SqlScript nested
                        // deeper than a direct child is also found; only the first match is used.
                        XmlNodeList sqlScriptNode = element.GetElementsByTagName("SqlScript");
                        if (sqlScriptNode.Count != 0)
                        {
                            XmlElement sqlScriptElement = sqlScriptNode[0] as XmlElement;
                            if (sqlScriptElement != null)
                            {
                                // Tables whose script text is empty are skipped without error.
                                if (sqlScriptElement.InnerText != null && sqlScriptElement.InnerText.Length != 0)
                                {
                                    //Export the data 
                                    ExecuteExportCommand(tableName, sqlScriptElement.InnerText, dataPath + "\\" + fileName, dataPath, dbWinAuth, sqlInstance, userName, pwd);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining tables: the error is traced and rethrown, and
                // tables exported before it keep their files.
                ASTrace.TraceInformation("SyncDataBase", string.Format("Export Data Err{0}", ex.Message));
                throw ex;
            }
        }

        private void SetASDBReadOnly(string connectionString, string databaseName)
        {
            // USE [master] moves the batch off the target database before ALTER DATABASE runs;
            // doubled closing brackets keep the name inside its identifier.
            string updateSql = string.Format(@"USE [master] ALTER DATABASE [{0}] SET  READ_ONLY WITH NO_WAIT", (databaseName ?? string.Empty).Replace("]", "]]"));
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                // WITH NO_WAIT makes the ALTER fail at once instead of waiting while other
                // sessions remain, so those sessions are killed first.
                KillAllConnection(cn, databaseName);
                SqlCommand cmd = new SqlCommand(updateSql, cn);
                cmd.CommandText = updateSql;
                cmd.ExecuteNonQuery();
                cn.Close();
            }
        }

        private void KillAllConnection(SqlConnection con, string databaseName)
        {
            // Matches sessions by database name and skips those whose hostprocess is null, blank
            // or zero.
            string sql = @"SELECT spid FROM [master].[dbo].[sysprocesses] WHERE (dbid <>0) AND (db_name(dbid) = @databaseName) AND (isnull(hostprocess,0) <> 0)";
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            SqlCommand cmd = new SqlCommand(sql, con);
            cmd.Parameters.AddWithValue("@databaseName", (object)databaseName ?? DBNull.Value);
            using (SqlDataReader dataReader = cmd.ExecuteReader())
            {
                // All spids are read and the reader closed before any KILL runs, because the
                // connection cannot execute another command while a reader is open on it.
                while (dataReader.Read())
                {
                    arrayList.Add(Convert.ToInt32(dataReader[0]));
                }
            }
            // The parameter is cleared because the KILL text that reuses this command has none.
            cmd.Parameters.Clear();
            foreach (int processorid in arrayList)
            {
                cmd.CommandText = string.Format("KILL {0}", processorid);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Follows the same kill-then-ALTER order as SetASDBReadOnly, switching the database back
        /// to READ_WRITE.
        /// </summary>
        private void SetASDBReadWrite(string connectionString, string databaseName)
        {
            string updateSql = string.Format(@"USE [master] ALTER DATABASE [{0}] SET  READ_WRITE WITH NO_WAIT", (databaseName ?? string.Empty).Replace("]", "]]"));
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                KillAllConnection(cn, databaseName);
                SqlCommand cmd = new SqlCommand(updateSql, cn);
                cmd.ExecuteNonQuery();
                cn.Close();
            }
        }
    }
}
