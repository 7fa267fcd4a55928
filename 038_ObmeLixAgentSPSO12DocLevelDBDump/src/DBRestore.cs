/*
 * Restores a SharePoint content database backup into a new SQL Server database named by the
 * caller, finding the backup by database id in a dump folder. Restore(Guid, string) asks
 * DumpFolderParser for the full and optional diff dump paths and checks that the target name is
 * free. It then builds one batch of RESTORE DATABASE statements whose MOVE clauses come from
 * RESTORE FILELISTONLY queries. A failed restore is dropped at once. Each successful restore is
 * recorded and dropped again in Dispose, so restored databases last only as long as this instance.
 */
using System;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12.DocLevel.DBDumpRestore
{
    /// <summary>
    /// Restore DB dump
    /// </summary>
    public class DBRestore : IDisposable
    {
        /// <summary>
        /// Command timeout in seconds for the restore batch: 3600 * 24 = 86400, one day.
        /// </summary>
        const int RestoreTimeout = 3600 * 24;

        SqlConnInfo m_sqlConnInfo;
        /// <summary>
        /// Names of databases this instance restored successfully; Dispose drops each of them and
        /// then empties the list.
        /// </summary>
        List<string> m_restoreDBNames = new List<string>();
        /// <summary>
        /// Null when no dump folder was given, which makes Restore(Guid, string) throw.
        /// </summary>
        DumpFolderParser m_dumpFolderParser;

        /// <summary>
        /// Directory on the SQL Server side that receives the moved data, log and rbs files;
        /// RestoreFullDump rejects null or empty.
        /// </summary>
        string m_newDBFileLocation;

        /// <summary>
        /// Constructor for any kind of SharePoint authentication
        /// </summary>
        /// <param name="connInfo">SqlConnInfo</param>
        /// <param name="newDBFileLocation">File Location for restore SQL DB</param>
        public DBRestore(SqlConnInfo connInfo, string newDBFileLocation)
        {
            m_sqlConnInfo = connInfo;
            m_newDBFileLocation = newDBFileLocation;
        }

        /// <summary>
        /// A null or empty dumpFolder leaves the parser unset, so any later restore by id throws at
        /// once.
        /// </summary>
        public DBRestore(SqlConnInfo connInfo, string dumpFolder, string newDBFileLocation)
            :this(connInfo, newDBFileLocation)
         {
             if (!string.IsNullOrEmpty(dumpFolder))
             {
                 m_dumpFolderParser = new DumpFolderParser(dumpFolder);
             }
         }

        /// <summary>
        /// Restore db dump with dbId into db with newDBName
        /// </summary>
        /// <param name="dbId"></param>
        /// <param name="newDBName"></param>
        public void Restore(Guid dbId, string newDBName)
        {
            string fullDump = null;
            string diffDump = null;
            if (m_dumpFolderParser == null)
            {
                throw new DLException(
                    string.Format("Dump folder is not specified. DB Id: {0}", dbId));
            }
            //parse dump foledr to find file path
            if (!m_dumpFolderParser.GetDBDumpFilePath(dbId, ref fullDump, ref diffDump))
            {
                throw new DLException(
                    string.Format("Not found DB dump. DB Id: {0}", dbId)); 
            }
            // The found paths go on to the private overload. A null full path, possible when the
            // id was seen only in diff backups, is rejected there.
            Restore(fullDump, diffDump, newDBName);
        }

        /// <summary>
        /// Restore database dump
        /// </summary>
        /// <param name="fullDumpFile">full dump file</param>
        /// <param name="diffDumpFile">diff dump file, null if nothing</param>
        /// <param name="newDBName">new db name after restore</param>
        private void Restore(string fullDumpFile, string diffDumpFile, string newDBName)
        {
            if (string.IsNullOrEmpty(fullDumpFile))
            {
                throw new DLException(
                    string.Format("Full dump file is empty. File: {0}", fullDumpFile)); 
            }
            if (string.IsNullOrEmpty(newDBName))
            {
                throw new DLException("New DB name is empty");
            }
            // The two flags steer cleanup in finally. A database is dropped only when this call
            // may have created it: the restore did not finish and the name was not already taken.
            SqlSession sqlSess = null;
            bool restoreSuccessed = false;
            bool dbExisted = false;
            try
            {
                sqlSess = new SqlSession(m_sqlConnInfo);
                // An existing database with this name is never overwritten, even though the
                // restore statement uses WITH REPLACE. dbExisted keeps finally from dropping it.
                if (IsDBExist(sqlSess, newDBName))
                {
                    dbExisted = true;
                    throw new DLException(
                        string.Format("Database already exist. DB Name: {0}", newDBName));
                }
                RestoreFullDump(sqlSess, fullDumpFile, diffDumpFile, newDBName);
                restoreSuccessed = true;
            }
            finally
            {
                // If the SqlSession constructor threw, sqlSess is null and nothing is dropped.
                if (sqlSess != null)
                {
                    if (!restoreSuccessed && !dbExisted)
                    {
                        // Drops a partly restored database. DropDatabase only logs its own
                        // failures, so the original exception still propagates.
                        DropDatabase(sqlSess, newDBName);
                    }
                    sqlSess.Close();
                }
            }
        }

        /// <summary>
        /// Add move file command to sbCmdText.
        /// </summary>
        /// <param name="sbCmdText">sql command string</param>
        /// <param name="sqlSess">SqlSession</param>
        /// <param name="dumpFile">dump file full path</param>
        /// <param name="newDBFileLocation">new db file dir</param>
        private void AppendMoveFileCommand(StringBuilder sbCmdText, 
            SqlSession sqlSess, string dumpFile, string newDBFileLocation)
        {
            // D and L select data and log files from the Type column of RESTORE FILELISTONLY.
            List<string> logicFileNames = GetLogicFileNames(sqlSess, dumpFile, "DL");
            if (logicFileNames.Count <= 0)
            {
                throw new DLException(
                    string.Format("Not found logic files for DB dump: {0}", dumpFile));
            }
            // Each file moves to newDBFileLocation under its logical name, separated by commas.
            // For logical names A and A_log and location X this appends MOVE 'A' TO 'X\A', MOVE
            // 'A_log' TO 'X\A_log'.
            int index = 0;
            for (; index < logicFileNames.Count; ++index)
            {
                sbCmdText.AppendFormat("MOVE '{0}' TO '{1}'",
                    EscapeSqlLiteral(logicFileNames[index]),
                    EscapeSqlLiteral(Path.Combine(newDBFileLocation, logicFileNames[index])));
                if (index != logicFileNames.Count - 1)
                {
                    sbCmdText.Append(", ");
                }
            }

            //restore rbs
            List<string> rbsLogicFileNames = GetLogicFileNames(sqlSess, dumpFile, "S");
            // Type S rows are filestream files, and each is moved to the single rbs folder under
            // the location. Each clause begins with a comma because the data and log list above is
            // never empty.
            for (int j = 0; j < rbsLogicFileNames.Count; j++)
            {
                sbCmdText.AppendFormat(", MOVE '{0}' TO '{1}'",
                    EscapeSqlLiteral(rbsLogicFileNames[j]),
                    EscapeSqlLiteral(Path.Combine(newDBFileLocation, "rbs")));
            }
        }

        /// <summary>
        /// Doubles single quotes so a name such as it's becomes it''s inside a quoted T-SQL
        /// literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Restore the full dump, and the diff dump if any, into a new database
        /// whose files are moved to the new db file location.
        /// </summary>
        /// <param name="sqlSess">SqlSession</param>
        /// <param name="fullDumpFile">full dump file for restore</param>
        /// <param name="diffDumpFile">diff dump file for restore, null or empty if nothing</param>
        /// <param name="newDBName">new db name after restoration</param>
        private void RestoreFullDump(SqlSession sqlSess, string fullDumpFile,
            string diffDumpFile, string newDBName)
        {
            if (string.IsNullOrEmpty(m_newDBFileLocation))
            {
                throw new DLException("Sql data file location is null or empty");
            }
            SqlCommand sqlCmd = sqlSess.CreateSqlCommand();
            sqlCmd.CommandTimeout = RestoreTimeout;
            // With a diff, the full restore uses NORECOVERY so the database stays in a restoring
            // state and can accept the diff; the diff restore then uses RECOVERY to bring it
            // online. Without a diff, the full restore recovers at once.
            bool hasDiff = !string.IsNullOrEmpty(diffDumpFile);
            StringBuilder sbCmdText = new StringBuilder(512);
            //full backup case.
            sbCmdText.Append("RESTORE DATABASE @dbNewName FROM DISK=@fullDBLoc WITH REPLACE,");
            //no diff case, recovery
            if (hasDiff)
            {
                sbCmdText.Append(" NORECOVERY, ");
            }
            else
            {
                sbCmdText.Append(" RECOVERY, ");
            }

            //move file
            AppendMoveFileCommand(sbCmdText, sqlSess, fullDumpFile, m_newDBFileLocation);


            //diff backup case
            if (hasDiff)
            {
                // Both statements go into one batch, separated by a newline, and share the
                // @dbNewName parameter. The diff gets its own MOVE list, read from the diff file.
                sbCmdText.Append(Environment.NewLine);
                sbCmdText.Append("RESTORE DATABASE @dbNewName FROM DISK=@diffDBLoc WITH REPLACE, RECOVERY, ");
                AppendMoveFileCommand(sbCmdText, sqlSess, diffDumpFile, m_newDBFileLocation); 
                
                sqlCmd.Parameters.AddWithValue("@diffDBLoc", diffDumpFile);
            }            
                        
            // The database name and dump paths are sent as parameters, while the MOVE targets are
            // inlined with quote escaping.
            sqlCmd.CommandText = sbCmdText.ToString(); 
            sqlCmd.Parameters.AddWithValue("@dbNewName", newDBName);
            sqlCmd.Parameters.AddWithValue("@fullDBLoc", fullDumpFile);
            sqlCmd.ExecuteNonQuery();
            // Recorded only after the batch succeeds, so Dispose drops only finished restores.
            m_restoreDBNames.Add(newDBName);
        }

        private void DropDatabase(SqlSession sqlSess, string dbName)
        {
            try
            {
                DLLog.Debug("Begin drop database: {0}", dbName);
                SqlCommand sqlCmd = sqlSess.CreateSqlCommand();
                // Bracket quoting doubles closing brackets, so a name like a]b becomes [a]]b].
                string quotedName = "[" + dbName.Replace("]", "]]") + "]";
                // Single-user mode with rollback immediate ends other sessions, so open
                // connections do not block the drop.
                sqlCmd.CommandText = "alter database " + quotedName + " set single_user with rollback immediate"
                    + Environment.NewLine + "drop database " + quotedName;
                sqlCmd.ExecuteNonQuery();
                DLLog.Debug("End drop database: {0}", dbName);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so cleanup in finally or Dispose does not
                // replace the caller's exception or stop the loop over other databases.
                DLLog.Warning("Drop database {0} failed. Exception Type: {1} Message: {2} Stack Trace: {3}",
                    dbName, ex.GetType(), ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Gets the backup file logical names from backup file
        /// </summary>
        /// <param name="dumpFile">The backup file.</param>
        /// <param name="fileTypes">The types of file to be searched, for example, D for database file and L for log file.</param>
        private List<string> GetLogicFileNames(SqlSession sqlSess, string dumpFile, string fileTypes)
        {
            SqlCommand sqlCmd = sqlSess.CreateSqlCommand();
            sqlCmd.CommandText = "restore filelistonly from disk=@disk";
            sqlCmd.Parameters.AddWithValue("@disk", dumpFile);

            List<string> logicFileNames = new List<string>();
            // Column 0 is LogicalName and column 2 is Type in the RESTORE FILELISTONLY result. A
            // row is kept when its type letter occurs anywhere in fileTypes, ignoring case.
            using (SqlDataReader fileListReader = sqlCmd.ExecuteReader())
            {
                while (fileListReader.Read())
                {
                    string fileType = Convert.ToString(fileListReader[2]);
                    if (-1 != fileTypes.IndexOf(fileType, StringComparison.OrdinalIgnoreCase))
                    {
                        logicFileNames.Add(fileListReader.GetString(0));
                    }
                }
            }

            return logicFileNames;
        }

        /// <summary>
        /// Check if db exist
        /// </summary>
        private bool IsDBExist(SqlSession sqlSess, string dbName)
        {
            SqlCommand sqlCmd = sqlSess.CreateSqlCommand();
            // Counts databases of that name that the current login can access; the scalar count is
            // cast straight to int.
            sqlCmd.CommandText = "SELECT count(*) FROM master..sysdatabases WHERE has_dbaccess(name)=1 AND name=@db_name";
            sqlCmd.Parameters.AddWithValue("@db_name", dbName);
            int sameDBCount = (int)sqlCmd.ExecuteScalar();
            return (sameDBCount >= 1);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only the disposing path drops databases, using a fresh session. Clearing the list makes
        /// a second Dispose call do nothing beyond the log line.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            DLLog.Debug("DBRestore.Dispose: DB Names Count: {0}", m_restoreDBNames.Count);
            if (disposing && m_restoreDBNames.Count > 0)
            {
                SqlSession sqlSess = new SqlSession(m_sqlConnInfo);
                using (sqlSess)
                {
                    foreach (string dbName in m_restoreDBNames)
                    {
                        DropDatabase(sqlSess, dbName);
                    }
                    m_restoreDBNames.Clear();
                }
            }
        }
    }
}
