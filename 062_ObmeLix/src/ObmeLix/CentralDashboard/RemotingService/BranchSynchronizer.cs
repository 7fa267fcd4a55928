/*
 * Drives a branch's synchronization with the central server over a RemotingWrapper, logging each
 * step into the branch database's cdb_branch_logs table. Every remote SyncResult goes through
 * CheckResult, which logs failures and sets BranchService.syncFailed or branchDeleted for the
 * service to act on. Configuration is read by LoadConfigAndSetupWatcher and reloaded when a
 * FileSystemWatcher flags the client config file as changed; most members read the static
 * clientConfig, so that load must run first. Full sync streams each dump file in 512 KB chunks
 * between start and end calls; incremental sync sends eventlog rows in ID order, in batches of
 * 1000, and deletes the rows it has sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Globalization;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// The sync engine the branch service drives. It sends the initial data that BranchCFG dumped
    /// into InitDBDumpFiles (full sync), then the changes that the asdb triggers journal in eventlog
    /// (incremental sync) to the central remoting server, and writes what happens to the branch DB
    /// log (cdb_branch_logs).
    /// </summary>
    public class BranchSynchronizer
    {
        private static LogWriter logWriter = new LogWriter();

        /// <summary>
        /// Flags shared across threads. This class only reads isServiceStop, between dump files and
        /// between journal batches. isWorkerBusy is true only while SynchronizeInitDBData or
        /// SynchronizeWorker is transferring, and their finally blocks clear it.
        /// </summary>
        public static volatile bool isServiceStop = false;
        public static volatile bool isWorkerBusy = false;

        /// <summary>
        /// Null until LoadConfigAndSetupWatcher runs. The database helpers and most remote calls
        /// dereference clientConfig, so calling them earlier throws a NullReferenceException.
        /// </summary>
        public static ClientConfig clientConfig = null;
        public static CentralConfig centralConfig = null;
        public static Dictionary<string, TableSchema> asdbTables = new Dictionary<string, TableSchema>();

        // One dump file per table, named <table>.dat, as the central server names it too.
        private static readonly string dbDumpFolderName = "InitDBDumpFiles";
        /// <summary>
        /// Maximum number of eventlog rows per ReadJournalRecords batch. Each Update row expands
        /// into two ChangedRecords, so one batch can carry up to 2000 records.
        /// </summary>
        private static readonly int recordsPerCall = 1000;
        /// <summary>
        /// Chunk size for sending a dump file: a 1200 KB file goes out as three calls of 512, 512
        /// and 176 KB.
        /// </summary>
        private static readonly int bytesPerCall = 512 * 1024;

        private static FileSystemWatcher configWatcher = null;
        /// <summary>
        /// Set by the watcher's event handler on another thread and consumed by
        /// SynchronizeBranchConfiguration, hence volatile.
        /// </summary>
        private static volatile bool configChanged = false;

        public void LoadConfigAndSetupWatcher()
        {
            logWriter.Write("Enter LoadConfigAndSetupWatcher()", LogLevel.INTERNAL_DEBUG);
            clientConfig = ClientConfig.Load();
            centralConfig = CentralConfig.Load();
            // Both configs were just read, so any change flagged before this point is already
            // covered.
            configChanged = false;
            // The watcher is created only on the first call; later calls only reload both configs.
            // It watches the config file's own name in the config file's folder.
            if (configWatcher == null)
            {
                configWatcher = new FileSystemWatcher(Path.GetDirectoryName(ClientConfig.fileFullPath), Path.GetFileName(ClientConfig.fileFullPath));
                // The handler only raises the flag; the reload itself happens on the sync thread
                // in SynchronizeBranchConfiguration.
                configWatcher.Changed += delegate { configChanged = true; };
                configWatcher.EnableRaisingEvents = true;
            }
            logWriter.Write("Leave LoadConfigAndSetupWatcher()", LogLevel.INTERNAL_DEBUG);
        }

        // Reloads Config.xml when it has changed and takes the sync schedule from the central server.
        public void SynchronizeBranchConfiguration(RemotingWrapper remotingObject)
        {
            if (configChanged)
            {
                try
                {
                    // The flag is cleared before loading, so a change raised during the load
                    // causes another reload. If Load throws, the previous clientConfig stays in
                    // use and the error is logged.
                    configChanged = false;
                    clientConfig = ClientConfig.Load();
                }
                catch (Exception ex)
                {
                    AddBranchDBLog(SyncLogSeverity.ERROR, String.Format(BranchDBLogMessage.ReadConfigFileError, ex.Message));
                }
            }

            BranchConfiguration branchConfig;
            // Local offset from UTC in minutes, for example 480 for UTC+8 or -300 for UTC-5. It is
            // sent together with the host name.
            int utcOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes;
            SyncResult result = remotingObject.GetBranchConfiguration(clientConfig.CentralManager.BranchUUID, Dns.GetHostName(), utcOffset, out branchConfig);
            // Only a successful reply replaces the cached schedule and saves it to
            // CentralConfig.xml. On failure the last saved schedule stays in effect.
            if (CheckResult(result))
            {
                centralConfig.Synchronize = branchConfig;
                centralConfig.Save();
            }
        }

        // Deletes the journal records that the central server has already committed (its last sync id).
        public bool ClearLastSyncRecords(RemotingWrapper remotingObject)
        {
            long lastSyncID;
            if (!CheckResult(remotingObject.GetLastSyncID(clientConfig.CentralManager.BranchUUID, out lastSyncID)))
            {
                return false;
            }
            // A non-positive ID means the server has committed nothing, so no rows are deleted.
            // Otherwise every row up to and including that ID goes: lastSyncID 500 removes IDs 1
            // through 500.
            if (lastSyncID > 0)
            {
                DeleteJournalRecords(lastSyncID);
            }
            return true;
        }

        // The central tables are empty (new or cleared) and the branch has nothing left to send them:
        // only a new export of the branch data (BranchCFG) can fill them.
        public bool IsFullSyncNeeded(RemotingWrapper remotingObject)
        {
            BranchStatus status;
            // When the status cannot be read, the answer is false (no full sync); CheckResult has
            // already logged the failure.
            if (!CheckResult(remotingObject.GetBranchStatus(clientConfig.CentralManager.BranchUUID, out status)))
            {
                return false;
            }
            // All three conditions must hold. Leftover dump files or journal rows mean the branch
            // still has data to send.
            if (status == BranchStatus.DB_Created && GetDumpFiles().Length == 0 && GetTotalRecords() == 0)
            {
                AddBranchDBLog(SyncLogSeverity.WARNING, BranchDBLogMessage.SyncCentralUpgradedNeedFullSync);
                return true;
            }
            return false;
        }

        // Sends the dump files table by table; true when none is left, so incremental sync may go on.
        public bool SynchronizeInitDBData(RemotingWrapper remotingObject)
        {
            string[] files = GetDumpFiles();
            // With nothing to send, the method reports success without a license check, so
            // incremental sync can proceed.
            if (files.Length == 0)
            {
                return true;
            }
            if (!CheckLicense(remotingObject, LicCheckOperation.FullSync))
            {
                return false;
            }

            string branchUUID = clientConfig.CentralManager.BranchUUID;
            isWorkerBusy = true;
            try
            {
                // Marks a full sync as running with "0". Any early return leaves "0" in place,
                // because the final timestamp is written only after every file is done.
                CentralConfig.UpdateLastFullSyncTime("0");
                AddBranchDBLog(SyncLogSeverity.INFO, BranchDBLogMessage.InitialSyncBegin);
                foreach (string file in files)
                {
                    // Stopping between files leaves the unsent files in place, and the next call
                    // resumes with them.
                    if (isServiceStop)
                    {
                        return false;
                    }
                    string tableName = Path.GetFileNameWithoutExtension(file);
                    AddBranchDBLog(SyncLogSeverity.INFO, String.Format(BranchDBLogMessage.InitialSyncTableBegin, tableName));
                    // Each table follows the same sequence: start, then the data chunks, then end.
                    // A rejected call aborts the whole full sync.
                    if (!CheckResult(remotingObject.DBDumpFileSyncStart(branchUUID, tableName)))
                    {
                        return false;
                    }

                    AddBranchDBLog(SyncLogSeverity.INFO, String.Format(BranchDBLogMessage.InitSyncFileTransferStart, tableName));
                    using (FileStream stream = File.OpenRead(file))
                    {
                        byte[] buf = new byte[bytesPerCall];
                        int read;
                        while ((read = stream.Read(buf, 0, buf.Length)) > 0)
                        {
                            // Copies only the bytes actually read, so the last chunk carries no
                            // leftover bytes from the previous read.
                            byte[] data = new byte[read];
                            Array.Copy(buf, data, read);
                            if (!CheckResult(remotingObject.DBDumpFileSyncData(branchUUID, tableName, data)))
                            {
                                return false;
                            }
                        }
                    }
                    AddBranchDBLog(SyncLogSeverity.INFO, String.Format(BranchDBLogMessage.InitSyncFileTransferEnd, tableName));

                    if (!CheckResult(remotingObject.DBDumpFileSyncEnd(branchUUID, tableName)))
                    {
                        return false;
                    }
                    // The file is deleted only after the server accepts DBDumpFileSyncEnd. A
                    // failed delete is only a warning, but the file stays and GetDumpFiles will
                    // offer it again.
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        AddBranchDBLog(SyncLogSeverity.WARNING, String.Format(BranchDBLogMessage.DeleteDBDumpFileError, file, ex.Message));
                    }
                    AddBranchDBLog(SyncLogSeverity.INFO, String.Format(BranchDBLogMessage.InitialSyncTableEnd, tableName));
                }
                // The invariant "G" format keeps the stored time independent of the machine's
                // culture.
                CentralConfig.UpdateLastFullSyncTime(DateTime.Now.ToString("G", DateTimeFormatInfo.InvariantInfo));
                AddBranchDBLog(SyncLogSeverity.INFO, BranchDBLogMessage.InitialSyncEnd);
            }
            finally
            {
                isWorkerBusy = false;
            }
            return true;
        }

        public int GetTotalRecords()
        {
            // Counts the journal rows still waiting to be sent.
            return ExecuteOnBranchDB("select count(*) from dbo.eventlog", command => Convert.ToInt32(command.ExecuteScalar()));
        }

        // Sends the journal in batches (at least one call, so that the central server can end a
        // transfer) and deletes what was committed; returns the number of journal records sent.
        public int SynchronizeWorker(RemotingWrapper remotingObject, int ncount)
        {
            // A license failure returns 0 before IncrementalSyncStart, so no start/end pair is
            // sent.
            if (!CheckLicense(remotingObject, LicCheckOperation.IncrementalSync))
            {
                return 0;
            }
            string branchUUID = clientConfig.CentralManager.BranchUUID;
            if (!CheckResult(remotingObject.IncrementalSyncStart(branchUUID)))
            {
                return 0;
            }

            // Number of distinct eventlog rows sent so far; it is also the return value.
            int index = 0;
            int rows;
            isWorkerBusy = true;
            try
            {
                // The loop runs at least once, so even an empty journal sends one empty batch. It
                // goes on while the last batch had rows, fewer than ncount have been sent and the
                // service is not stopping.
                do
                {
                    ChangedRecord[] records = ReadJournalRecords();
                    // Counts rows, not records. An update is sent as a delete and an insert with
                    // the same ID, so a batch of 3 rows containing one update has 4 records and
                    // rows is 3.
                    rows = records.Select(record => record.ID).Distinct().Count();
                    AddBranchDBLog(SyncLogSeverity.INFO, String.Format(BranchDBLogMessage.SyncPartBegin, index, rows));
                    // Rows still expected after this batch, never below 0. For example, with
                    // ncount 2500, index 1000 and rows 1000, left is 500.
                    int left = Math.Max(ncount - index - rows, 0);
                    if (!CheckResult(remotingObject.SynchronizeChangedRecords(branchUUID, records, left)))
                    {
                        // A rejected batch is not deleted and will be read again next time.
                        // IncrementalSyncEnd still runs, now reporting failure because CheckResult
                        // set syncFailed.
                        break;
                    }
                    // Sends the same batch again under each simulated branch UUID; those results
                    // are not checked.
                    if (BranchService.simulateMultipleBranch != null)
                    {
                        BranchService.simulateMultipleBranch.SynchronizeChangedRecords(remotingObject, records, left);
                    }
                    // Rows are read in ID order, so the last record carries the batch's highest
                    // ID. An empty batch deletes nothing.
                    if (rows > 0)
                    {
                        DeleteJournalRecords(records[records.Length - 1].ID);
                    }
                    index += rows;
                    AddBranchDBLog(SyncLogSeverity.INFO, String.Format(BranchDBLogMessage.SyncPartEnd, index, rows));
                }
                while (rows > 0 && index < ncount && !isServiceStop);
            }
            finally
            {
                isWorkerBusy = false;
            }

            // BranchService.syncFailed is only ever set to true in this class, so a failure from
            // an earlier call in the same run also marks this transfer as failed.
            remotingObject.IncrementalSyncEnd(branchUUID, !BranchService.syncFailed);
            return index;
        }

        public static void AddBranchDBLog(SyncLogSeverity severity, string message)
        {
            logWriter.Write(string.Format("AddBranchDBLog(), severity = {0}, message = {1}", severity, message), LogLevel.INTERNAL_DEBUG);
            // A failed insert is written to logWriter instead of propagating, so a database
            // problem while logging does not abort the sync step that called this method.
            try
            {
                ExecuteOnBranchDB("insert into dbo.cdb_branch_logs(Severity, Message, DateTime) Values(@Severity, @Message, @DateTime)", command =>
                {
                    command.Parameters.Add("@Severity", SqlDbType.Int).Value = (int)severity;
                    command.Parameters.Add("@Message", SqlDbType.NVarChar).Value = message;
                    // Stamped with the branch's local time, not UTC.
                    command.Parameters.Add("@DateTime", SqlDbType.DateTime).Value = DateTime.Now;
                    return command.ExecuteNonQuery();
                });
            }
            catch (Exception ex)
            {
                logWriter.Write("AddBranchDBLog Error: " + ex.Message, LogLevel.INTERNAL_ERROR);
            }
        }

        private static string[] GetDumpFiles()
        {
            string folder = Path.Combine(Path.GetDirectoryName(ClientConfig.fileFullPath), dbDumpFolderName);
            // The dump folder sits beside the client config file. A missing folder gives an empty
            // array, which means there is nothing to full-sync.
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.dat") : new string[0];
        }

        // An update is journalled with the old keys and the new row; the central server applies
        // it as a delete of the keys and an insert of the row.
        private static ChangedRecord[] ReadJournalRecords()
        {
            // Reads the oldest rows first, at most recordsPerCall of them per call.
            return ExecuteOnBranchDB("select top (@Count) ID, TableName, Operation, Contents, Keys from dbo.eventlog order by ID", command =>
            {
                List<ChangedRecord> records = new List<ChangedRecord>();
                command.Parameters.Add("@Count", SqlDbType.Int).Value = recordsPerCall;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        long id = Convert.ToInt64(reader["ID"]);
                        string tableName = reader["TableName"].ToString();
                        // The parse ignores case; an Operation text that matches no
                        // ChangeActionType makes Enum.Parse throw.
                        ChangeActionType type = (ChangeActionType)Enum.Parse(typeof(ChangeActionType), reader["Operation"].ToString(), true);
                        // An update becomes two records with the same ID: first a delete carrying
                        // the Keys column, then an insert carrying the new Contents.
                        if (type == ChangeActionType.Update)
                        {
                            // The "as string" casts yield null when the column is DBNull.
                            records.Add(new ChangedRecord { ID = id, TableName = tableName, Type = ChangeActionType.Delete, Contents = reader["Keys"] as string });
                            type = ChangeActionType.Insert;
                        }
                        records.Add(new ChangedRecord { ID = id, TableName = tableName, Type = type, Contents = reader["Contents"] as string });
                    }
                }
                return records.ToArray();
            });
        }

        private static void DeleteJournalRecords(long lastID)
        {
            // Deletes every row up to and including lastID, not just one batch.
            ExecuteOnBranchDB("delete from dbo.eventlog where ID <= @ID", command =>
            {
                command.Parameters.Add("@ID", SqlDbType.BigInt).Value = lastID;
                return command.ExecuteNonQuery();
            });
        }

        // Runs one command on the branch's asdb as the sync account.
        private static T ExecuteOnBranchDB<T>(string commandText, Func<SqlCommand, T> execute)
        {
            // The impersonation and the connection are both disposed when execute returns or
            // throws. The delegate must therefore finish all database work itself, such as reading
            // a SqlDataReader to the end.
            using (SyncSecurity.Impersonate())
            using (SqlConnection connection = new SqlConnection(clientConfig.DB.ConnectionString))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                // The command timeout comes from the client config.
                command.CommandTimeout = clientConfig.DB.Timeout;
                command.CommandText = commandText;
                return execute(command);
            }
        }

        private static bool CheckLicense(RemotingWrapper remotingObject, LicCheckOperation operation)
        {
            LicenseCheckResults result = remotingObject.CheckLicense(clientConfig.BranchSetting.BranchName, operation, clientConfig.CentralManager.BranchUUID);
            if (result == LicenseCheckResults.Success)
            {
                return true;
            }
            string message;
            switch (result)
            {
                case LicenseCheckResults.CheckServerError: message = BranchDBLogMessage.LicenseCheck_CheckServerError; break;
                case LicenseCheckResults.NoProduct: message = BranchDBLogMessage.LicenseCheck_NoProduct; break;
                case LicenseCheckResults.Expired: message = BranchDBLogMessage.LicenseCheck_Expired; break;
                case LicenseCheckResults.UserLimitReached: message = BranchDBLogMessage.LicenseCheck_ReachCountLimitation; break;
                default: message = String.Format(BranchDBLogMessage.Message_CheckLicense, result); break;
            }
            AddBranchDBLog(SyncLogSeverity.ERROR, message);
            // A license failure also marks the sync as failed, like a failed SyncResult.
            BranchService.syncFailed = true;
            return false;
        }

        // Logs a failed call; a branch the central server no longer knows ends the service, any
        // other failure makes the service retry.
        private static bool CheckResult(SyncResult result)
        {
            string message;
            switch (result)
            {
                // Success is the only result that returns true, and it is not logged.
                case SyncResult.Success: return true;
                // Invalid_UUID and Deleted are the only results that set branchDeleted.
                case SyncResult.Invalid_UUID: message = BranchDBLogMessage.BranchIDNotExist; BranchService.branchDeleted = true; break;
                case SyncResult.Deleted: message = BranchDBLogMessage.BranchDeleted; BranchService.branchDeleted = true; break;
                case SyncResult.Invalid_Password: message = BranchDBLogMessage.BranchInvalidPassword; break;
                case SyncResult.Suspended: message = BranchDBLogMessage.BranchSuspended; break;
                case SyncResult.DBIsClearing: message = BranchDBLogMessage.BranchInDBClearStatus; break;
                case SyncResult.Server_Busy: message = BranchDBLogMessage.SyncServerBusy; break;
                case SyncResult.Get_BranchStatus_Fail: message = BranchDBLogMessage.BranchGetStatusFail; break;
                case SyncResult.Set_Status_Fail: message = BranchDBLogMessage.BranchSetStatusError; break;
                case SyncResult.Get_Config_Fail: message = BranchDBLogMessage.BranchGetConfigFail; break;
                case SyncResult.Set_Config_State_Fail: message = BranchDBLogMessage.BranchSetConfigStateError; break;
                case SyncResult.CommitChangedRecordError: message = BranchDBLogMessage.BranchCommitChangeError; break;
                case SyncResult.ClearTable_Error: message = BranchDBLogMessage.BranchClearTableError; break;
                // Any result not listed above is logged as a critical error.
                default: message = BranchDBLogMessage.BranchCriticalError; break;
            }
            // Server_Busy and Suspended are logged as warnings, every other failure as an error.
            // All of them set syncFailed.
            AddBranchDBLog(result == SyncResult.Server_Busy || result == SyncResult.Suspended ? SyncLogSeverity.WARNING : SyncLogSeverity.ERROR, message);
            BranchService.syncFailed = true;
            return false;
        }
    }
}
