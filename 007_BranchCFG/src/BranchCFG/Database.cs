/*
 * Runs database maintenance for a branch configuration: it creates or drops triggers, journal and
 * log tables from SQL scripts embedded in the assembly, synchronizes data through a
 * TotalSynchronizer, and checks that required tables exist. Every operation reads its connection
 * string and server settings from the Configuration passed to the constructor. For the script
 * tasks, the public methods pick the SQLE or SQL variant of a script by SQLServerType and pass it
 * to ExecuteSQLFile, which splits the script into batches and runs them under an impersonation
 * scope. Failures are logged through the shared static LogWriter and shown to the user in a
 * warning box, and the method returns false instead of throwing; Sync is the exception, as it can
 * throw.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using System.Text;
using ObmeLix.CentralDashboard.CentralManager.Utilities;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    class Database
    {
        #region win api definetion

        /// <summary>
        /// The integer values are the Win32 logon type codes; a member must be cast to int to be
        /// passed as LogonUser's dwLogonType argument.
        /// </summary>
        public enum LogonType
        {
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9
        }
        /// <summary>
        /// Only the default provider is declared; cast to int for LogonUser's dwLogonProvider
        /// argument.
        /// </summary>
        public enum LogonProvider
        {
            LOGON32_PROVIDER_DEFAULT = 0
        }

        /// <summary>
        /// Get user token.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>
        /// Impersonate logged user.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool ImpersonateLoggedOnUser(IntPtr hToken);

        /// <summary>
        /// Revert identity.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool RevertToSelf();

        #endregion  

        /// <summary>
        /// Shared by every instance; its RealLogger is also handed to the synchronizers in Sync.
        /// </summary>
        private static readonly LogWriter logWriter = LogWriter.Current;

        /// <summary>
        /// Source of the connection string, server type, authentication settings, query timeout and
        /// install path read by every public method.
        /// </summary>
        private Configuration m_cfg;

        /// <summary>
        /// constructor
        /// </summary>
        public Database(Configuration cfg)
        {
            this.m_cfg = cfg;
        }

        /// <summary>
        /// Creates database triggers which are used to log operations when distribute central database.
        /// </summary>
        public bool CreateTriggers()
        {
            logWriter.Write("Enter CreateTriggers", LogLevel.INFO);

            bool result = true;

            try
            {
                string connStr = m_cfg.ConnectioinString;
                // SQLE servers get the scripts with the SQLE_ prefix and every other server type
                // gets the SQL_ ones; the same choice is repeated in each script-running method
                // below.
                if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    ExecuteSQLFile(connStr, "SQLE_Create_Trigger.sql");
                }
                else
                {
                    ExecuteSQLFile(connStr, "SQL_Create_Trigger.sql");
                }
            }
            catch (PellaRaInfo.ReadPellaRaException e)
            {
                // A ReadPellaRaException raised anywhere in the try block gets its own message
                // text; the generic handler below is not reached for it.
                HandlePellaRaException(e);
                return false;
            }
            catch (Exception e)
            {
                logWriter.Write("CreateTriggers() failed, error message: " + e.Message, LogLevel.ERROR);

                string errorString = e.Message;
                // TrimEnd removes every trailing period before exactly one is added back, so
                // "Timeout expired." and "Failed..." both end up with a single period before the
                // database hint text.
                if (errorString.EndsWith("."))
                {
                    errorString = errorString.TrimEnd('.');
                }
                MessageBox.Show(Resources.Message_ExecuteSQLFailed + errorString + "." + Resources.Message_CheckDatabase
                    , Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                result = false;
            }

            // The "Leave" log entry is written only when no exception was caught, so a missing
            // Leave line in the log marks a failed run.
            if (!result)
                return false;

            logWriter.Write("Leave CreateTriggers", LogLevel.INFO);

            return true;
        }

        /// <summary>
        /// Executes the statements of an embedded sql file.
        /// </summary>
        private void ExecuteSQLFile(string connString, string sqlFileName)
        {
            // Any exception is logged and rethrown to the caller, which turns it into a message
            // box and a false result.
            logWriter.Write("Enter ExecuteSQLFile() sqlFileName = " + sqlFileName, LogLevel.INFO);

            // The connection and every batch run inside the scope returned by
            // SyncSecurity.Impersonate, and the using block disposes that scope even when a
            // statement throws.
            using (SyncSecurity.Impersonate())
            {
                try
                {
                    string connectionString = connString;

                    // here we'll check if the connect is valid. 
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        // The command timeout reuses the connection string's connection timeout in
                        // seconds, rather than the configured ASDB.Timeout used in DBTableExist.
                        cmd.CommandTimeout = conn.ConnectionTimeout;
                        conn.Open();

                        // Scripts are looked up as embedded resources named "BranchCFG." plus the
                        // file name; when no such resource exists the stream is null and the
                        // StreamReader constructor throws ArgumentNullException.
                        Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BranchCFG." + sqlFileName);
                        StreamReader reader = new StreamReader(stream);

                        StringBuilder builder = new StringBuilder();
                        string content = "";
                        while ((content = reader.ReadLine()) != null)
                        {
                            // A line whose trimmed, upper-cased text is exactly GO ends a batch
                            // and is not sent itself, because it is a batch separator for SQL
                            // tools and not a T-SQL statement. A line such as "GO -- end" does not
                            // match and stays in the batch.
                            if (content.Trim().ToUpper() != "GO")
                            {
                                builder.AppendLine(content);
                            }
                            else
                            {
                                cmd.CommandText = builder.ToString();
                                cmd.ExecuteNonQuery();
                                // Clearing the builder makes each batch hold only the lines since
                                // the previous GO.
                                builder.Remove(0, builder.Length);
                            }
                        }
                        // Text after the last GO, or the whole script when it has no GO, is still
                        // executed here; of all the batches, only this last one is written to the
                        // log.
                        if (builder.Length > 0)
                        {
                            cmd.CommandText = builder.ToString();
                            logWriter.Write(cmd.CommandText, LogLevel.INFO);
                            cmd.ExecuteNonQuery();
                        }
                        conn.Close();
                    }
                }
                catch (Exception e)
                {
                    logWriter.Write(e.Message, LogLevel.ERROR);
                    throw e;
                }
            }
        }

        /// <summary>
        /// drop triggers in database
        /// </summary>
        public bool DropTriggers()
        {
            logWriter.Write("Enter DropTriggers", LogLevel.INFO);

            bool result = true;

            try
            {
                string connStr = m_cfg.ConnectioinString;
                // Chooses the delete script with the same SQLE rule used in CreateTriggers.
                if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    ExecuteSQLFile(connStr, "SQLE_Delete_Trigger.sql");
                }
                else
                {
                    ExecuteSQLFile(connStr, "SQL_Delete_Trigger.sql");
                }
            }
            catch (PellaRaInfo.ReadPellaRaException e)
            {
                HandlePellaRaException(e);
                return false;
            }
            catch (Exception e)
            {
                logWriter.Write("Enter DropTriggers failed, error message: " + e.Message, LogLevel.ERROR);

                string errorString = e.Message;
                if (errorString.EndsWith("."))
                {
                    errorString = errorString.TrimEnd('.');
                }
                MessageBox.Show(Resources.Message_ExecuteSQLFailed + errorString + "." + Resources.Message_CheckDatabase
                    , Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                result = false;
            }

            if (!result)
                return false;

            logWriter.Write("Leave DropTriggers", LogLevel.INFO);

            return true;
        }

        /// <summary>
        /// Compute offset(in minutes) from local time to Central time, according to the give offset(in minutes) from Central to UTC.
        /// </summary>
        private int ComputeOffsetMinutesToCentral(int centralToUTC)
        {
            // local time zone
            TimeZone tz = TimeZone.CurrentTimeZone;
            // Use a date far from now (since daylight time changes)
            DateTime dtdate = new DateTime(2000, 1, 1);
            // local time if have daylight time
            DateTime dtdateLoc = tz.ToLocalTime(dtdate);
            // offset from local time to UTC
            TimeSpan offsetFromUTC = tz.GetUtcOffset(dtdateLoc);
            // The local offset is read at the fixed date 2000-01-01, so the result does not change
            // with the current daylight saving state. Example: centralToUTC 60 and a local offset
            // of +480 minutes give 60 - 480 = -420.
            return centralToUTC - (int)offsetFromUTC.TotalMinutes;
        }

        /// <summary>
        /// Synchronize database
        /// </summary>
        public bool Sync()
        {
            // get connection string
            string connStr = String.Empty;
            // Reading the connection string may raise ReadPellaRaException; it is reported to the
            // user and Sync returns false before any synchronizer is created.
            try
            {
                connStr = m_cfg.ConnectioinString;
            }
            catch (PellaRaInfo.ReadPellaRaException e)
            {
                HandlePellaRaException(e);
                return false;
            }

            // create synchronizer
            TotalSynchronizer synchronizer = null;
            // The synchronizer class follows the same SQLE rule as the script methods, and both
            // share the static logger's RealLogger.
            if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLE)
            {
                synchronizer = new TotalSynchronizerE(connStr, logWriter.RealLogger);
            }
            else
            {
                synchronizer = new TotalSynchronizerSQL(connStr, logWriter.RealLogger);
            }

            // Dump files go under the install path; on a SyncException this whole folder is
            // deleted again.
            string bcpFolderPath = m_cfg.InstallPath + "\\InitDBDumpFiles";
            try
            {
                // The Windows flag is true only for Windows authentication; a username and
                // password are passed only for SQL Server authentication and are empty strings
                // otherwise.
                synchronizer.Synchronize(bcpFolderPath, "BranchCFG"
                    , m_cfg.ASDB.AuthType == ASDB.AuthenticationType.Windows
                    , m_cfg.ASDB.Instance
                    , m_cfg.ASDB.AuthType == ASDB.AuthenticationType.SQLServer ? m_cfg.ASDB.Username : ""
                    , m_cfg.ASDB.AuthType == ASDB.AuthenticationType.SQLServer ? m_cfg.ASDB.Password : "");
            }
            catch (SyncException e)
            {
                try
                {
                    // Cleanup errors are swallowed so that the user sees the synchronization error
                    // message and not a delete failure.
                    Directory.Delete(bcpFolderPath, true);
                }
                catch { }

                string message = "";
                // Each known error code maps to a resource message, with ExtraData filling the
                // placeholder where the format has one; any other code leaves the message empty.
                switch (e.ErrorCode)
                {
                    case SyncErrorCode.CreateDirFailed:
                        message = String.Format(Resources.Message_CreateDirFailed, e.ExtraData);
                        break;
                    case SyncErrorCode.CannotOverwriteExistingFile:
                        message = String.Format(Resources.Message_CannotOverwriteExistingDataFile, e.ExtraData);
                        break;
                    case SyncErrorCode.CannotFindBCPFile:
                        message = Resources.Message_CannotFindBCPFile;
                        break;
                    case SyncErrorCode.ExportTableFailed:
                        message = String.Format(Resources.Message_CannotExportTableData, e.ExtraData);
                        break;
                }
                
                // An exception thrown inside a catch block is not caught by the sibling catch
                // below, so a SyncException leaves Sync as a new Exception carrying the message,
                // while any other failure returns false.
                throw new Exception(message);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// drop journal table
        /// </summary>
        public bool DropJournalTable()
        {
            logWriter.Write("Enter DropJournalTable", LogLevel.INFO);

            bool result = true;

            try
            {
                string connStr = m_cfg.ConnectioinString;
                // Drops the EventLog table and its functions by running the same delete script
                // that CreateJournalTable runs first.
                if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    ExecuteSQLFile(connStr, "SQLE_Delete_EventLog&Functions.sql");
                }
                else
                {
                    ExecuteSQLFile(connStr, "SQL_Delete_EventLog&Functions.sql");
                }
            }
            catch (PellaRaInfo.ReadPellaRaException e)
            {
                HandlePellaRaException(e);
                result = false;
            }
            catch (Exception e)
            {
                // This handler shows the warning box but, unlike the other methods, writes nothing
                // to the log.
                string errorString = e.Message;
                if (errorString.EndsWith("."))
                {
                    errorString = errorString.TrimEnd('.');
                }
                MessageBox.Show(Resources.Message_ExecuteSQLFailed + errorString + "." + Resources.Message_CheckDatabase
                    , Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                result = false;
            }

            if (!result)
                return false;

            logWriter.Write("Leave DropJournalTable", LogLevel.INFO);

            return true;
        }

        /// <summary>
        /// Create table which is used to store operation log called when managed by central database.
        /// </summary>
        public bool CreateCDBLogTable()
        {
            try
            {
                string connStr = m_cfg.ConnectioinString;
                if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    // The delete script runs before the create script so the log table is rebuilt
                    // from scratch each time; if the delete throws, the create script is not run.
                    ExecuteSQLFile(connStr, "SQLE_Delete_BranchLogTable.sql");
                    ExecuteSQLFile(connStr, "SQLE_Create_BranchLogTable.sql");
                }
                else
                {
                    ExecuteSQLFile(connStr, "SQL_Delete_BranchLogTable.sql");
                    ExecuteSQLFile(connStr, "SQL_Create_BranchLogTable.sql");
                }
            }
            catch (PellaRaInfo.ReadPellaRaException e)
            {
                HandlePellaRaException(e);
                return false;
            }
            catch (Exception e)
            {
                logWriter.Write("CreateCDBLogTable() failed, error message: " + e.Message, LogLevel.ERROR);

                string errorString = e.Message;
                if (errorString.EndsWith("."))
                {
                    errorString = errorString.TrimEnd('.');
                }
                MessageBox.Show(Resources.Message_ExecuteSQLFailed + errorString + "." + Resources.Message_CheckDatabase
                    , Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create table which is used to store operation log generated when PellaRar is running.
        /// </summary>
        public bool CreateJournalTable()
        {
            bool result = true;

            try
            {
                string connStr = m_cfg.ConnectioinString;
                if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    // Same delete-then-create order as CreateCDBLogTable, here for the EventLog
                    // table and its functions.
                    ExecuteSQLFile(connStr, "SQLE_Delete_EventLog&Functions.sql");
                    ExecuteSQLFile(connStr, "SQLE_Create_EventLog&Functions.sql");
                }
                else
                {
                    ExecuteSQLFile(connStr, "SQL_Delete_EventLog&Functions.sql");
                    ExecuteSQLFile(connStr, "SQL_Create_EventLog&Functions.sql");
                }
            }
            catch (PellaRaInfo.ReadPellaRaException e)
            {
                HandlePellaRaException(e);
                return false;
            }
            catch (Exception e)
            {
                logWriter.Write("CreateJournalTable() failed, error message: " + e.Message, LogLevel.ERROR);

                string errorString = e.Message;
                if (errorString.EndsWith("."))
                {
                    errorString = errorString.TrimEnd('.');
                }
                MessageBox.Show(Resources.Message_ExecuteSQLFailed + errorString + "." + Resources.Message_CheckDatabase
                    , Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                result = false;
            }

            if (!result)
                return false;

            return true;
        }


        public bool IsDBBroken()
        {
            try
            {
                string connStr = m_cfg.ConnectioinString;
                // The database counts as broken when either the EventLog or the cdb_branch_logs
                // table is missing; because of short-circuiting, cdb_branch_logs is not queried
                // when EventLog is already absent.
                return !DBTableExist(connStr, "EventLog") || !DBTableExist(connStr, "cdb_branch_logs");
            }
            catch (Exception)
            {
                // Any failure, such as a failed connection, a configuration read error or a
                // non-numeric timeout, is also reported as broken instead of being shown.
                return true;
            }
        }

        /// <summary>
        /// Check whether some table exists.
        /// </summary>
        private bool DBTableExist(string connStr, string tableName)
        {
            using (SyncSecurity.Impersonate())
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        // Matches only user tables (xtype 'U') by exact name in sysobjects, so a
                        // view or procedure with the same name does not count.
                        cmd.CommandText = "SELECT * FROM [dbo].[sysobjects] WHERE [name]=@name and [xtype]='U'";
                        // A null table name is sent as an empty string, which matches no table, so
                        // the method returns false.
                        cmd.Parameters.AddWithValue("@name", (object)tableName ?? string.Empty);
                        // int.Parse throws FormatException for a non-numeric ASDB.Timeout, and the
                        // exception reaches the caller through the rethrow below.
                        cmd.CommandTimeout = int.Parse(m_cfg.ASDB.Timeout);

                        DataTable table = new DataTable("Databases");
                        table.Load(cmd.ExecuteReader());

                        return table.Rows.Count > 0;
                    }
                }
                catch (Exception)
                {
                    // The bare throw rethrows the exception without changing its stack trace; the
                    // impersonation scope is still disposed as it passes out.
                    throw;
                }
            }
        }

        /// <summary>
        /// Show error message if a read exception in triggered
        /// </summary>
        private void HandlePellaRaException(PellaRaInfo.ReadPellaRaException e)
        {
            string message = String.Empty;
            // Picks a resource message for the read failure; for an error code not listed here the
            // message stays empty and an empty warning box is shown.
            switch (e.ErrorCode)
            {
                case PellaRaInfo.ReadResult.ReadRegistryFailed:
                    message = Resources.Message_ReadPellaRaFromRegFailed;
                    break;

                case PellaRaInfo.ReadResult.LoadDllFailed:
                    message = String.Format(Resources.Message_LoadPellaRaDllFailed, e.Message);
                    break;

                case PellaRaInfo.ReadResult.DllFunctionFailed:
                    // The exception message is split at its first colon into two format arguments:
                    // "Func:bad value" gives "Func" and "bad value".
                    int index = e.Message.IndexOf(':');
                    message = String.Format(Resources.Message_DllFuncFailed, e.Message.Substring(0, index), e.Message.Substring(index + 1));
                    break;

                case PellaRaInfo.ReadResult.DllFileVersionError:
                    message = String.Format(Resources.Message_GetDllFileVersionFailed, e.Message);
                    break;
            }

            // Shown modally, so the calling method returns false only after the user closes the
            // box.
            MessageBox.Show(message,
                    Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
