/*
 * Serves branch sites: it registers them with per-branch branch_NNN_ tables, hands out their
 * schedule and status, imports full table dumps uploaded as appended file chunks, and replays
 * batches of changed rows in one transaction. InitializeService must run first, since nearly every
 * member reads the static serverConfig and replay needs asdbTables. Most sync calls impersonate,
 * pass BranchPreConditionCheck, and map each step's failure to a result code, deadlocks to
 * Server_Busy, with GoOutException jumping to the final catch. All state is static: iObjCount caps
 * concurrent heavy calls, two locks serialise imports and batches, and a map holds one clearing
 * thread per branch.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Xml;
using System.Threading;
using System.Data;
using System.Runtime.InteropServices;
using System.Net;
using System.Security.Principal;
using System.Diagnostics;

using ObmeLix.CommunicationFoundation.PInvoke.cstool;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Every field is static, so all instances created for remote calls share one configuration,
    /// one schema dictionary, one concurrency counter and the same locks. The instance methods keep
    /// no per-object state between calls, so it does not matter which instance serves a given
    /// request.
    /// </summary>
    public class RemotingWrapperImpl
    {
        /// <summary>
        /// Shared file logger used by every method, the background clearing threads included.
        /// Nearly every helper writes an INFO line on entry and exit, and PrintfSqlCommandInfo
        /// writes each statement, so one remote call produces many log lines.
        /// </summary>
        private static LogWriter logWriter = new LogWriter();        
        
        /// <summary>
        /// Table schemas keyed by lower-case table name without schema prefix, as LoadDBSchema
        /// stores them. The replay helpers look up TrimTableName(record.TableName).ToLower(), so a
        /// record for a table absent here throws KeyNotFoundException and rolls back the whole
        /// batch. Empty until InitializeService assigns the result of LoadDBSchema, which can
        /// itself be empty or partial if reading the resource failed.
        /// </summary>
        private static Dictionary<string, TableSchema> asdbTables = new Dictionary<string, TableSchema>();

        // Object for the service configuration
        public static ServerConfig serverConfig = null;

        // Object for synchronization
        private static readonly object lockObject = new object();

        /// <summary>
        /// Held for the whole of DBDumpFileSyncEnd, so across all branches only one table clear
        /// plus import runs at a time. It is separate from the iObjCount limit: DBDumpFileSyncEnd
        /// takes no counter slot, so any number of callers can queue on this lock.
        /// </summary>
        private static readonly object fullSyncLockObject = new object();

        /// <summary>
        /// Held by SynchronizeChangedRecords around the precheck, the batch transaction and the
        /// status changes, so change batches from different branches are applied one after another.
        /// Callers that passed the iObjCount gate wait here, which means at most MaxConcurrentcount
        /// of them hold slots while only one works.
        /// </summary>
        private static readonly object increSyncLockObject = new object();

        // Counter
        private static int iObjCount = 0;

        /// <summary>
        /// Wait limit for ExecuteCommandLine in milliseconds: 10 * 60 * 1000 = 600000, which is ten
        /// minutes.
        /// </summary>
        private static readonly int commandLineTimeout = 10 * 60 * 1000;

        // The folder name for dumpping database data to files
        private static readonly string dbDumpFolderName = "InitDBDumpFiles_Central";
        private static string dbFormatFolderName = "InitDBFormatFiles";

        // The file name's postfix for the dumped database data
        private static readonly string dbDumpFileNamePostfix = ".dat";

        /// <summary>
        /// List of 44 table names. Its first fifteen entries, the as-prefixed names from ashost to
        /// asvmtopology, are exactly the entries of bigTables in the same order; the rest are the
        /// astpdrv, custom group, tbl_wcf_ and exchange tables.
        /// </summary>
        private static string[] defaultTables = new string[] 
            { 
                "ashost", 
                "asjob", 
                "asjobmap", 
                "aslogw",
                "asnode", 
                "aspathname",
                "aspathnamew",
                "aspool", 
                "assguid",
                "asstaging",
                "astape",
                "astopology", 
                "astpses",
                "asvmware",
                "asvmtopology",
                "astpdrv",
                "astpdrv_ext",
                "as_custom_group",
                "as_custom_group_map",
                "tbl_wcf_node",
                "tbl_wcf_node2host",
                "tbl_wcf_agentinfo",
                "tbl_wcf_nicInfo",
                "tbl_wcf_cpuinfo",
                "tbl_wcf_diskinfo",
                "tbl_wcf_fragment_record",
                "tbl_wcf_ipInfo",
                "tbl_wcf_volumeInfo",
                "tbl_wcf_map_disk2volume",
                "tbl_wcf_memInfo",
                "tbl_wcf_osInfo",
                "tbl_wcf_fibercardInfo",
                "tbl_wcf_component2license",
                "tbl_wcf_appTrending",
                "tbl_wcf_cpuTrending",
                "tbl_wcf_memTrending",
                "tbl_wcf_nicTrending",
                "tbl_wcf_phydskTrending",
                "tbl_wcf_swInfo",
                "tbl_wcf_swpatchInfo",
                "tbl_wcf_unchgfile_info",
                "tbl_wcf_unchgfile_policy",
                "tbl_wcf_volTrending",
				"as_ex_exchangeinfo" 
            };
        
        /// <summary>
        /// Holds the same fifteen names, in the same order, that open defaultTables; the two arrays
        /// are separate, so a name added to one is not seen in the other.
        /// </summary>
        private static string[] bigTables = new string[] 
            { 
                "ashost", 
                "asjob", 
                "asjobmap", 
                "aslogw",
                "asnode", 
                "aspathname",
                "aspathnamew",
                "aspool", 
                "assguid",
                "asstaging",
                "astape",
                "astopology", 
                "astpses",
                "asvmware",
                "asvmtopology"
            };


        // Mapping between BranchID and DBClearingThread
        private static Dictionary<long, Thread> mapBranchDBClearers = new Dictionary<long, Thread>();


        // This function is called to init this service
        public static void InitializeService()
        {
            // Must be called once before any remote call: every other member reads serverConfig,
            // which stays null until ServerConfig.Load runs, and the change replay needs
            // asdbTables. LoadDBSchema needs no configuration, but HandleBranchStatus opens a
            // connection from serverConfig.DB, so it has to come after the load.
            logWriter.Write("Enter InitializeService()", LogLevel.INFO);
            
            // Load database schema
            asdbTables = RemotingWrapperImpl.LoadDBSchema();

            // Get central server's configuration
            serverConfig = ServerConfig.Load();
            
            // Handle branch branch status while init this service
            HandleBranchStatus();
            
            logWriter.Write("Leave InitializeService(), dbFormatFolderName = " + dbFormatFolderName, LogLevel.INFO);
        }

        /// <summary>
        /// Opens the full upload of one table. After the iObjCount gate and the precheck it moves
        /// the branch to DB_Transfer and deletes any earlier dump file for the table, so the
        /// DBDumpFileSyncData calls that follow append to an empty file and DBDumpFileSyncEnd
        /// imports only this upload. Every failure is turned into the returned SyncResult; nothing
        /// is thrown to the caller. The expected order per table is Start, then Data any number of
        /// times, then End.
        /// </summary>
        public SyncResult DBDumpFileSyncStart(string branchSiteUUID, string tableName)
        {
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter DBDumpFileSyncStart()", LogLevel.INFO);            
            
            // Admission gate shared with SynchronizeChangedRecords through the one counter.
            // Example: with MaxConcurrentcount 4 and four calls already counted, a fifth returns
            // Server_Busy at once without any database work. The early return comes before the
            // try, so the finally that decrements never runs for a call that was not counted, and
            // the count stays balanced.
            lock (lockObject)
            {
                logWriter.Write(string.Format("DBDumpFileSyncStart: {0} branch are calling", iObjCount), LogLevel.DEBUG);

                if (iObjCount >= serverConfig.SyncService.MaxConcurrentcount)
                {
                    logWriter.Write(string.Format("Reach max limit: {0}/{1}", iObjCount, serverConfig.SyncService.MaxConcurrentcount), LogLevel.DEBUG);
                    return SyncResult.Server_Busy;
                }
                else
                {
                    iObjCount++;
                }
            }

            // Starts as Success; each catch below stores its own code before rethrowing, and that
            // stored code is what the method returns.
            SyncResult result = SyncResult.Success;
            try
            {
                long branchID = 0;
                BranchStatus branchStatus = BranchStatus.Normal;
                // The impersonation context is disposed when this block exits, on success or
                // through an exception, so the identity switch ends with the call; the counter
                // release in the outer finally runs after it.
                using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
                {
                    try
                    {
                        // Do branch pre check
                        result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                        if (result != SyncResult.Success)
                        {
                            // GoOutException only carries control to the catch at the end of this
                            // block. result already holds the precheck's code, and that catch
                            // skips logging GoOutException because the precheck wrote its own
                            // entries.
                            throw new GoOutException();
                        }

                        // Get the current status of this branch
                        try
                        {
                            branchStatus = this.GetBranchStatusByUUID(branchSiteUUID);                            
                        }
                        catch (Exception e)
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            if (RemotingWrapperImpl.IsDeakLockError(e))
                            {
                                result = SyncResult.Server_Busy;
                            }
                            else
                            {
                                result = SyncResult.Get_BranchStatus_Fail;
                                // dash_logs gets an entry only for failures that are not
                                // deadlocks; a Server_Busy outcome leaves just the file log line,
                                // so a retried deadlock does not fill the branch's log.
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.DBDumpFileSyncStartGetStatusError, tableName, branchSiteUUID, e.Message));
                            }
                            // The rethrow ends in the enclosing catch, which swallows it, so the
                            // method still returns normally with the code set just above.
                            throw e;
                        }

                        try
                        {
                            // If current status is Normal, change it to DB_Transfer                    
                            if (branchStatus != BranchStatus.DB_Transfer)
                            {
                                // Any status other than DB_Transfer is moved to it, not only
                                // Normal: a DB_Created or Incremental_Sync branch also switches
                                // here. Because a branch already in DB_Transfer is left alone, the
                                // status change and its dash_logs message happen once per full
                                // upload rather than once per table.
                                SetBranchStatusByUUID(branchSiteUUID, BranchStatus.DB_Transfer);

                                // Add log
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchStatusChangeToTransfer));
                            }
                        }
                        catch (Exception e)
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            if (RemotingWrapperImpl.IsDeakLockError(e))
                            {
                                result = SyncResult.Server_Busy;
                            }
                            else
                            {
                                result = SyncResult.Set_Status_Fail;
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.DBDumpFileSyncStartSetStatusError, tableName, branchSiteUUID, e.Message));
                            }
                            throw e;
                        }

                        // Delete the old dump file
                        string dumpFloderName = string.Empty;
                        try
                        {
                            string appFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                            // Paths start from the folder of the running assembly, not the current
                            // directory. Example: branch 7 and table asjob give <assembly
                            // folder>\InitDBDumpFiles_Central\7\asjob.dat; the folder uses the
                            // plain ID while the database table name uses three-digit padding.
                            // GetDumpFilePath throws ArgumentException for a table name that would
                            // leave that folder, and the catch reports it as General_Error.
                            dumpFloderName = GetDumpFilePath(System.IO.Path.Combine(appFolderPath, dbDumpFolderName + "\\" + branchID.ToString()), tableName);
                            if (File.Exists(dumpFloderName))
                            {
                                // Removing the old file matters because DBDumpFileSyncData opens
                                // with FileMode.Append; without it a repeated upload of the table
                                // would be appended behind the previous one and the import would
                                // load both.
                                File.Delete(dumpFloderName);
                            }
                        }
                        catch (Exception e)
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            if (RemotingWrapperImpl.IsDeakLockError(e))
                            {
                                result = SyncResult.Server_Busy;
                            }
                            else
                            {
                                result = SyncResult.General_Error;
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.DBDumpFileSyncStartError, tableName, e.Message));
                            }
                            throw e;
                        }
                    }
                    catch (Exception e)
                    {
                        // GoOutException marks a result already decided and logged where it was
                        // thrown, so only other exceptions are written here; none of them leaves
                        // the method.
                        if (!(e is GoOutException))
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches anything thrown outside the inner handler, such as a failure inside
                // SyncSecurity.Impersonate itself, so the caller still receives a code instead of
                // an exception.
                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);                
            }
            finally
            {
                // Releases the slot taken by the gate on every path after the increment, including
                // exceptions, so the counter cannot drift upward.
                lock (lockObject)
                {
                    iObjCount--;
                    logWriter.Write(string.Format("Decrease object caller:{0}", iObjCount), LogLevel.DEBUG);
                }
            }
            
            logWriter.Write("Leave DBDumpFileSyncStart()", LogLevel.INFO);
            return result;
        }

        /// <summary>
        /// Appends one chunk of a table's dump to the branch's dump file, creating the folder and
        /// file on first use. It takes no iObjCount slot, no lock, and changes no status. Chunks
        /// land in call order, so for a given table the caller has to send them one after another,
        /// after DBDumpFileSyncStart has removed the old file and before DBDumpFileSyncEnd imports
        /// it.
        /// </summary>
        public SyncResult DBDumpFileSyncData(string branchSiteUUID, string tableName, byte[] buf)
        {
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter DBDumpFileSyncData()", LogLevel.INFO);

            SyncResult result = SyncResult.Success;


            long branchID = 0;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (result != SyncResult.Success)
                    {
                        throw new GoOutException();
                    }

                    // Write source data to file
                    string dumpFloderName = string.Empty;
                    FileStream gzipFileStream = null;
                    BinaryWriter gzipDecompressor = null;
                    try
                    {
                        string appFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        // Assigns the folder to both variables; dumpFloderName is replaced by the
                        // full file path a few lines below.
                        string dumpFolderPath = dumpFloderName = System.IO.Path.Combine(appFolderPath, dbDumpFolderName + "\\" + branchID.ToString());
                        if (!System.IO.Directory.Exists(dumpFolderPath))
                        {
                            // CreateDirectory also creates every missing parent folder, so the
                            // InitDBDumpFiles_Central folder need not exist before the first chunk
                            // of the first branch arrives.
                            System.IO.Directory.CreateDirectory(dumpFolderPath);
                        }

                        dumpFloderName = GetDumpFilePath(dumpFolderPath, tableName);

                        // FileMode.Append creates the file if it is absent and always writes at
                        // its end. BinaryWriter.Write(byte[]) writes the bytes without a length
                        // prefix, so the file is the plain concatenation of all chunks. An empty
                        // buffer adds nothing; a null buffer throws, which is reported as
                        // General_Error.
                        gzipFileStream = new FileStream(dumpFloderName, FileMode.Append, FileAccess.Write);
                        gzipDecompressor = new BinaryWriter(gzipFileStream);                        
                        gzipDecompressor.Write(buf);
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = SyncResult.Server_Busy;
                        }
                        else
                        {
                            result = SyncResult.General_Error;
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.DBDumpFileSyncDataError, tableName, e.Message));
                        }
                        throw e;
                    }
                    finally
                    {
                        // Closing the writer also closes the stream under it; the separate stream
                        // check still closes the file when the writer was never created, for
                        // instance when the BinaryWriter constructor was not reached.
                        if (gzipDecompressor != null)
                        {
                            gzipDecompressor.Close();
                        }
                        if (gzipFileStream != null)
                        {
                            gzipFileStream.Close();
                        }
                    }                    
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }   

            logWriter.Write("Leave DBDumpFileSyncData()", LogLevel.INFO);
            return result;
        }
        /// <summary>
        /// Finishes the upload of one table: it deletes every row of branch_NNN_&lt;table&gt; and
        /// imports the dump file through BCPEx, all under fullSyncLockObject. The delete and the
        /// import use separate connections and no shared transaction, so if the import fails the
        /// table stays emptied until the table is uploaded again. The dump file is kept here;
        /// SynchronizeChangedRecords removes the branch's dump folder when the full upload
        /// completes, unless KeepFullSyncFile is set.
        /// </summary>
        public SyncResult DBDumpFileSyncEnd(string branchSiteUUID, string tableName)
        {            
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter DBDumpFileSyncEnd()", LogLevel.INFO);

            SyncResult result = SyncResult.Success;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                // Taken inside the impersonation scope, so a caller waiting here already runs
                // under the impersonated identity, and the lock is released before the context is
                // disposed.
                lock (fullSyncLockObject)
                {
                    long branchID = 0;
                    try
                    {
                        result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                        if (result != SyncResult.Success)
                        {
                            throw new GoOutException();
                        }

                        // Clean branch site's table
                        try
                        {
                            this.ClearBranchTable(tableName, branchID);                                                       
                        }
                        catch (Exception e)
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            if (RemotingWrapperImpl.IsDeakLockError(e))
                            {
                                result = SyncResult.Server_Busy;
                            }
                            else
                            {
                                result = SyncResult.ClearTable_Error;
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.DBDumpFileSyncClearTableError, tableName, e.Message));
                            }
                            throw e;
                        }


                        // let bcp do the inserting work
                        try
                        {
                            string appFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                            string dumpFloderName = GetDumpFilePath(System.IO.Path.Combine(appFolderPath, dbDumpFolderName + "\\" + branchID.ToString()), tableName);
                            // Target table name with at least three digits: branch 7 and asjob
                            // give branch_007_asjob, branch 1234 gives branch_1234_asjob. It must
                            // match the tables CreateTables4Branch.sql created, which received the
                            // same {0:D3} value at registration.
                            string strTableName = string.Format("branch_{0:D3}_{1}", branchID, tableName);
                            bool isBcpSuccessful = false;
                            // Case-insensitive match, so TBL_WCF_COMPONENT2LICENSE also takes this
                            // route. The version is read from dash_branchsite; branches registered
                            // through RegisterBranchSite start out stored as 12.5, so they use the
                            // license import here until UpdateBranchVersion records another
                            // version.
                            if (String.Compare(tableName, "tbl_wcf_component2license", true) == 0)
                            {
                                BranchVersionInfo version = GetBranchVersionInfoByID(branchID);
                                if (version.MajorVersion == 12 && version.MinorVersion == 5)
                                {
                                    // isBcpSuccessful becomes true only after this call returns;
                                    // if the call throws, control goes to the catch and the
                                    // generic import below is not tried.
                                    BCPEx.ImportDataForLicenseTable(serverConfig.DB.ConnectionString, strTableName, dumpFloderName);
                                    isBcpSuccessful = true;
                                }
                            }
                            if (!isBcpSuccessful)
                            {
                                // Generic import, used for every other table and for the license
                                // table from a branch of any other version.
                                BCPEx.ImportData(serverConfig.DB.ConnectionString, strTableName, dumpFloderName);
                            }
                        }
                        catch (Exception e)
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            if (RemotingWrapperImpl.IsDeakLockError(e))
                            {
                                result = SyncResult.Server_Busy;
                            }
                            else
                            {
                                result = SyncResult.General_Error;
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.DBDumpFileSyncEndError, tableName, e.Message));
                            }
                            throw e;
                        }
                    }
                    catch (Exception e)
                    {
                        if (!(e is GoOutException))
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        }
                    }
                }
            }

            logWriter.Write("Leave DBDumpFileSyncEnd()", LogLevel.INFO);

            return result;
        }

        /// <summary>
        /// Marks the branch as Incremental_Sync whatever its current status once the precheck
        /// passes; it takes no lock and no iObjCount slot. IncrementalSyncEnd, or a later
        /// GetBranchConfiguration call, sets it back to Normal.
        /// </summary>
        public SyncResult IncrementalSyncStart(string branchSiteUUID)
        {
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter IncrementalSyncStart()", LogLevel.INFO);           

            SyncResult result = SyncResult.Success;
            long branchID = 0;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (result != SyncResult.Success)
                    {
                        throw new GoOutException();
                    }
                    try
                    {
                        // Change the branch status to Incremental_Sync
                        SetBranchStatusByUUID(branchSiteUUID, BranchStatus.Incremental_Sync);
                        // The change is logged to dash_logs on every call, even when the branch
                        // was already in Incremental_Sync.
                        RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchStatusChangeToIncrementalSync));
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = SyncResult.Server_Busy;
                        }
                        else
                        {
                            result = SyncResult.Set_Status_Fail;
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.IncrementalSyncStartSetStatusError, branchSiteUUID, e.Message));
                        }
                        throw e;
                    }
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }

            logWriter.Write("Leave IncrementalSyncStart()", LogLevel.INFO);

            return result;
        }

        /// <summary>
        /// Closes an incremental run: the branch goes back to Normal, and only when bSyncResult is
        /// true does LastConnection get the current time. UpdateBranchLastConnectTime logs and
        /// swallows its own errors, so a failure there neither changes result nor skips the
        /// dash_logs message that follows.
        /// </summary>
        public SyncResult IncrementalSyncEnd(string branchSiteUUID, bool bSyncResult)
        {
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter IncrementalSyncEnd()", LogLevel.INFO);

            SyncResult result = SyncResult.Success;
            long branchID = 0;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (result != SyncResult.Success)
                    {
                        throw new GoOutException();
                    }
                    try
                    {
                        // Change the branch status to Normal
                        SetBranchStatusByUUID(branchSiteUUID, BranchStatus.Normal);

                        if (bSyncResult)
                        {
                            UpdateBranchLastConnectTime(branchSiteUUID);                        
                        }

                        RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchStatusChangeToNormal));
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = SyncResult.Server_Busy;
                        }
                        else
                        {
                            result = SyncResult.Set_Status_Fail;
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.IncrementalSyncEndSetStatusError, branchSiteUUID, e.Message));
                        }
                        throw e;
                    }
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }
            
            logWriter.Write("Leave IncrementalSyncEnd()", LogLevel.INFO);

            return result;
        }

        /// <summary>
        /// Applies one batch of changed rows from a branch and moves the branch between Normal and
        /// DB_Transfer. All rows and the new LastSyncID are written in one transaction on a
        /// connection at the lowest deadlock priority, so a batch is stored completely or not at
        /// all. A batch ending in InitInsert moves a Normal branch to, or keeps it in, DB_Transfer;
        /// an empty batch while in DB_Transfer completes the full upload.
        /// </summary>
        public SyncResult SynchronizeChangedRecords(string branchSiteUUID, ChangedRecord[] records, int leftRecordNum)
        {            
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter SynchronizeChangedRecords(), records.Length = " + records.Length, LogLevel.INFO);

            // Same admission gate as DBDumpFileSyncStart, sharing the one counter. A refused call
            // returns Server_Busy before the try, so no decrement runs for it, and no performance
            // measurement or impersonation starts.
            lock (lockObject)
            {
                logWriter.Write(string.Format("SynchronizeChangedRecords: {0} branch are calling", iObjCount), LogLevel.DEBUG);

                if (iObjCount >= serverConfig.SyncService.MaxConcurrentcount)
                {
                    logWriter.Write(string.Format("Reach max limit: {0}/{1}", iObjCount, serverConfig.SyncService.MaxConcurrentcount), LogLevel.DEBUG);
                    return SyncResult.Server_Busy;
                }
                else
                {
                    iObjCount++;
                }
            }


            SyncResult result = SyncResult.Success;

            try
            {
                // The span between CentralSyncBegin here and CentralSyncEnd below includes the
                // impersonation and the wait on increSyncLockObject, so time spent queued behind
                // other branches' batches is part of it.
                PerformanceMonitor performanceMonitor = PerformanceMonitor.CreateInstance(serverConfig.CentralManager.MonitorPerformance);
                performanceMonitor.CentralSyncBegin();

                
                long branchID = 0;
                BranchStatus branchStatus = BranchStatus.Normal;
                using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
                {
                    lock (increSyncLockObject)
                    {
                        try
                        {
                            // The precheck runs inside increSyncLockObject, so its status reads
                            // and any clearing-thread launch are serialised with other batches as
                            // well.
                            result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                            if (result != SyncResult.Success)
                            {
                                throw new GoOutException();
                            }

                            // Get the current status of this branch
                            try
                            {
                                branchStatus = this.GetBranchStatusByUUID(branchSiteUUID);
                            }
                            catch (Exception e)
                            {
                                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                                if (RemotingWrapperImpl.IsDeakLockError(e))
                                {
                                    result = SyncResult.Server_Busy;
                                }
                                else
                                {
                                    result = SyncResult.Get_BranchStatus_Fail;
                                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchSyncRecordGetStatusError, branchSiteUUID, e.Message));
                                }
                                throw e;
                            }
       
                            // Handle the recrods
                            if (records != null && records.Length > 0)
                            {
                                SqlConnection connection = null;
                                SqlConnection setIdentityCon = null;
                                SqlTransaction transaction = null;
                                try
                                {
                                    // The version is read once per batch and decides, for each
                                    // record, whether license-table rows go through the conversion
                                    // helpers or the generic ones.
                                    BranchVersionInfo version = GetBranchVersionInfoByID(branchID);
                                    // Two connections: connection carries the batch transaction,
                                    // while setIdentityCon sits outside it and only receives the
                                    // SET IDENTITY_INSERT statements from the insert helpers. Both
                                    // come from CreateSqlConnection, already open and at deadlock
                                    // priority -10.
                                    connection = CreateSqlConnection(serverConfig.DB.ConnectionString);
                                    setIdentityCon = CreateSqlConnection(serverConfig.DB.ConnectionString);
                                    // Everything from here to the commit, the rows and the
                                    // LastSyncID update alike, belongs to this one transaction, so
                                    // the LastSyncID that GetLastSyncID reports never advances
                                    // past a batch that was not stored.
                                    transaction = connection.BeginTransaction();

                                    int workRecordNum = 0;

                                    long lastSyncID = 0;
                                    for (int i = 0; i < records.Length; ++i)
                                    {
                                        ChangedRecord record = records[i];
                                        // lastSyncID ends as the ID of the last record in array
                                        // order, not the largest ID, so the stored value is the
                                        // highest only when the caller sends records sorted by ID.
                                        // Records whose rows are skipped or whose type is not
                                        // handled still advance it.
                                        lastSyncID = record.ID;
                                        workRecordNum++;
                                        // Yields the thread for one millisecond after every
                                        // hundredth record: workRecordNum counts to 100 and
                                        // resets, so a batch of 250 records sleeps twice, after
                                        // records 100 and 200. The transaction and
                                        // increSyncLockObject stay held during each pause.
                                        if (workRecordNum >= 100)
                                        {
                                            Thread.Sleep(1);
                                            workRecordNum = 0;
                                        }

                                        // add a root element for xml
                                        record.Contents = string.Format("<root>{0}</root>", record.Contents);
                                        
                                        // Contents was just wrapped in a root element because
                                        // XmlDocument needs exactly one root and Contents may hold
                                        // several sibling row elements. This rewrites the record
                                        // object inside the array. A null Contents becomes
                                        // <root></root>, which parses to no rows, so the helpers'
                                        // empty check does not stop it and the record simply
                                        // changes nothing.
                                        logWriter.Write(string.Format("record.ID = {0}, record.TableName = {1}, record.Type = {2}", record.ID.ToString(), record.TableName, record.Type.ToString()), LogLevel.DEBUG);
                                        // Logs the full row XML of every record at DEBUG, so large
                                        // batches produce large logs at that level.
                                        logWriter.Write("Record.Contents = " + record.Contents, LogLevel.DEBUG);
                                            
                                        try
                                        {
                                            // Insert and InitInsert are replayed the same way; the
                                            // two differ only in the status handling after the
                                            // loop. A type that is neither of these nor Delete is
                                            // skipped without error, yet its ID still becomes
                                            // lastSyncID.
                                            if ((record.Type == ChangeActionType.Insert) || (record.Type == ChangeActionType.InitInsert))
                                            {
                                                bool isActionSuccessful = false;
                                                // The license-table conversion applies only to
                                                // version 12.5 branches, with the table name
                                                // compared case-insensitively; every other table or
                                                // version uses the generic helper below.
                                                if (version.MajorVersion == 12 && version.MinorVersion == 5 && String.Compare(record.TableName, "tbl_wcf_component2license", true) == 0)
                                                {
                                                    InsertChangedRecordForLicenseTable(record, connection, transaction, setIdentityCon, branchID);
                                                    isActionSuccessful = true;
                                                }
                                                if (!isActionSuccessful)
                                                {
                                                    InsertChangedRecord(record, connection, transaction, setIdentityCon, branchID);
                                                }
                                            }
                                            else if (record.Type == ChangeActionType.Delete)
                                            {
                                                bool isActionSuccessful = false;
                                                if (version.MajorVersion == 12 && version.MinorVersion == 5 && String.Compare(record.TableName, "tbl_wcf_component2license", true) == 0)
                                                {
                                                    DeleteRecordForLicenseTable(record, connection, transaction, branchID);
                                                    isActionSuccessful = true;
                                                }
                                                if (!isActionSuccessful)
                                                {
                                                    DeleteRecord(record, connection, transaction, branchID);
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            logWriter.Write("Error for " + record.TableName + ":" + e.Message
                                                + " record.ID = " + record.ID + " Action: " + record.Type, LogLevel.ERROR);

                                            // Rethrown so the surrounding catch rolls back every
                                            // row already applied in this batch; the log line
                                            // above identifies the failing record by table, ID and
                                            // action.
                                            throw e;
                                        }
                                    }
                                    UpdateLastSyncID(connection, transaction, lastSyncID, branchID);
                                    transaction.Commit();
                                }
                                catch (Exception e)
                                {
                                    // Rollback is attempted only if the transaction was created; a
                                    // failing rollback is logged at DEBUG and does not replace the
                                    // original error that decides the result.
                                    if (transaction != null)
                                    {
                                        try
                                        {
                                            transaction.Rollback();
                                        }
                                        catch (Exception ex)
                                        {
                                            logWriter.Write("transaction rollback failed, message = " + ex.Message, LogLevel.DEBUG);
                                        }
                                    }
                                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);                                    
                                    // Because CreateSqlConnection lowered this session's deadlock
                                    // priority, the server picks this session as victim when it
                                    // deadlocks with a session of higher priority; error 1205 then
                                    // maps to Server_Busy, the batch is undone, and LastSyncID
                                    // keeps its old value.
                                    if (RemotingWrapperImpl.IsDeakLockError(e))
                                    {
                                        result = SyncResult.Server_Busy;
                                    }
                                    else
                                    {
                                        result = SyncResult.CommitChangedRecordError;
                                        // Non-deadlock failures return CommitChangedRecordError;
                                        // the exception text goes to dash_logs, while the
                                        // per-record file log line names the table, ID and action
                                        // that failed.
                                        RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchSyncRecordError, e.Message));
                                    }
                                    throw e;
                                }
                                finally
                                {
                                    // Both connections are closed on every path, while the
                                    // impersonation scope and the lock are still active.
                                    if (connection != null && connection.State != ConnectionState.Closed)
                                    {
                                        connection.Close();
                                    }
                                    
                                    if (setIdentityCon != null && setIdentityCon.State != ConnectionState.Closed)
                                    {
                                        setIdentityCon.Close();
                                    }
                                }
                            }
                            else
                            {
                                // If no records available and current status is DB_Transfer, change it to Normal
                                try
                                {
                                    // On completion of a full upload the order is: statistics
                                    // refresh, status Normal, LastConnection stamp, log, dump
                                    // folder removal. If sp_updatestats fails, the exception skips
                                    // all of these, the branch stays in DB_Transfer and
                                    // Set_Status_Fail is returned. For an empty batch any status
                                    // other than DB_Transfer is left as it is.
                                    if (branchStatus == BranchStatus.DB_Transfer)
                                    {                                        
                                        // Update sql statistic
                                        UpdateStatistic();

                                        SetBranchStatusByUUID(branchSiteUUID, BranchStatus.Normal);
                                        
                                        // Stamped after the status change; this helper swallows
                                        // its own errors, so a failure here does not undo Normal
                                        // or change the result.
                                        UpdateBranchLastConnectTime(branchSiteUUID);

                                        RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchStatusChangeToNormal));

                                        // Delete sync file
                                        if (serverConfig.SyncService.KeepFullSyncFile == false)
                                        {
                                            string appFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                                            string syncFileDirectory = System.IO.Path.Combine(appFolderPath, dbDumpFolderName + "\\" + branchID.ToString());
                                            if (Directory.Exists(syncFileDirectory))
                                            {
                                                // Recursive delete of the whole per-branch dump
                                                // folder, every table's .dat file included.
                                                Directory.Delete(syncFileDirectory, true);
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                                    if (RemotingWrapperImpl.IsDeakLockError(e))
                                    {
                                        result = SyncResult.Server_Busy;
                                    }
                                    else
                                    {
                                        result = SyncResult.Set_Status_Fail;
                                        RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchSyncRecordSetStatusError, branchSiteUUID));
                                    }
                                    throw e;
                                }
                            }
                            
                            try
                            {
                                // Sets the status from the branch status read before the batch and
                                // the type of the batch's last record. Normal with last InitInsert
                                // goes to DB_Transfer; Normal or DB_Transfer with any other last
                                // type goes to Normal, logs it and removes the dump folder unless
                                // KeepFullSyncFile; DB_Transfer with last InitInsert stays; other
                                // statuses stay. Example: a Normal branch sends InitInsert records
                                // and becomes DB_Transfer; a later empty batch returns it to
                                // Normal.
                                if (records.Length > 0 && result == SyncResult.Success)
                                {
                                    ChangeActionType actionType = records[records.Length - 1].Type;

                                    // If current status is Normal, change it to DB_Transfer
                                    if (branchStatus == BranchStatus.Normal && actionType == ChangeActionType.InitInsert)
                                    {
                                        // No dash_logs message accompanies this change, unlike the
                                        // change back to Normal below.
                                        SetBranchStatusByUUID(branchSiteUUID, BranchStatus.DB_Transfer);
                                    }
                                    // If current status is DB_Transfer, change it to Normal
                                    else if (branchStatus == BranchStatus.DB_Transfer || branchStatus == BranchStatus.Normal)
                                    {
                                        if (actionType != ChangeActionType.InitInsert)
                                        {
                                            // Also runs for a branch that was already Normal, so
                                            // every non-empty incremental batch writes Normal
                                            // again, adds the status message to dash_logs and
                                            // removes the dump folder if one exists.
                                            SetBranchStatusByUUID(branchSiteUUID, BranchStatus.Normal);
                                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchStatusChangeToNormal));

                                            // Delete sync file
                                            if (serverConfig.SyncService.KeepFullSyncFile == false)
                                            {
                                                string appFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                                                string syncFileDirectory = System.IO.Path.Combine(appFolderPath, dbDumpFolderName + "\\" + branchID.ToString());
                                                if (Directory.Exists(syncFileDirectory))
                                                {
                                                    Directory.Delete(syncFileDirectory, true);
                                                }
                                            }
                                        }                                        
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                                if (RemotingWrapperImpl.IsDeakLockError(e))
                                {
                                    result = SyncResult.Server_Busy;
                                }
                                else
                                {
                                    result = SyncResult.Set_Status_Fail;
                                     RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchSyncRecordSetStatusError, branchSiteUUID));
                                }
                                throw e;
                            }

                            if (records.Length > 0)
                            {
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.ReceiveBranchSiteRecords, records.Length));
                            }
                        }
                        catch (Exception e)
                        {
                            if (!(e is GoOutException))
                            {
                                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            }
                        }

                        // Reached on every path inside the lock, because the catch just above
                        // swallows all exceptions; branchID is still 0 here when the precheck
                        // failed before the ID was found.
                        performanceMonitor.CentralSyncEnd(branchID.ToString(), records.Length);
                        performanceMonitor.ShowCentralPerformanceInfo(branchID.ToString());
                    }  // increSyncLockObject               
                }                
            }
            catch (Exception e)
            {
                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);                
            }
            finally
            {
                // Releases the gate slot on every path after the increment, exceptions included.
                lock (lockObject)
                {
                    iObjCount--;
                    logWriter.Write(string.Format("Decrease object caller:{0}", iObjCount), LogLevel.DEBUG);
                }
            }

            logWriter.Write(string.Format("Leave SynchronizeChangedRecords(), result = {0}", result), LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            return result;
        }

        // This function is called to get the branch site's configuration
        public SyncResult GetBranchConfiguration(string branchSiteUUID, string hostName, int UTCOffset, out BranchConfiguration branchConfig)
        {
            // Returns the branch's schedule and retry settings from dash_branchconfig and, as side
            // effects, resets an Incremental_Sync branch to Normal, marks a config in state
            // Updated as Applied and refreshes the branch's IP and UTC offset. Only the config
            // read and the state change decide the result; the status reset and the IP update log
            // their failures and the call goes on.
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter GetBranchConfiguration()", LogLevel.INFO);            

            SyncResult result = SyncResult.Success;
            // Assigned before any check so the out value is never null, even when the precheck
            // fails and this default object is what the caller receives.
            branchConfig = new BranchConfiguration();

            long branchID = 0;
            BranchStatus branchStatus = BranchStatus.Normal;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (result != SyncResult.Success)
                    {
                        throw new GoOutException();
                    }
                    // Get current branch status
                    try
                    {
                        branchStatus = this.GetBranchStatusByUUID(branchSiteUUID);
                        // A branch still marked Incremental_Sync when it asks for its
                        // configuration is set back to Normal here, the same change
                        // IncrementalSyncEnd makes.
                        if (branchStatus == BranchStatus.Incremental_Sync)
                        {
                            this.SetBranchStatusByUUID(branchSiteUUID, BranchStatus.Normal);
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchStatusChangeToNormal));
                        }
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }

                    try
                    {                        
                        branchConfig = GetBranchConfigByID(branchID);
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = SyncResult.Server_Busy;
                        }
                        else
                        {
                            result = SyncResult.Get_Config_Fail;
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchGetConfigError, e.Message));
                        }
                        throw e;
                    }

                    try
                    {
                        // Only the stored row changes to Applied; branchConfig still says Updated
                        // when returned. So the caller of this call receives Updated and every
                        // later call receives Applied until the row is set to Updated again.
                        if (branchConfig.State == BranchConfigState.Updated)
                        {
                            SetBranchConfigStateByID(branchID, BranchConfigState.Applied);
                        }
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = SyncResult.Server_Busy;
                        }
                        else
                        {
                            result = SyncResult.Set_Config_State_Fail;
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchGetConfigSetStateError, e.Message));
                        }
                        throw e;
                    }
                    
                    try
                    {
                        // Update the ip and time zone of the branch
                        this.UpdateBranchIPAndTimeZoneInfo(branchSiteUUID, hostName, UTCOffset);
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }            

            logWriter.Write("Leave GetBranchConfiguration(), result = " + result, LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);

            return result;
        }

        public SyncResult GetBranchStatus(string branchSiteUUID, out BranchStatus status)
        {
            // Reports the stored status of a branch that passes the precheck. If the status read
            // fails it is only logged: result stays Success and status keeps its Normal default.
            // When the precheck fails, status is also Normal and result carries the precheck code,
            // such as Suspended or DBIsClearing.
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter GetBranchStatus()", LogLevel.INFO);            

            SyncResult result = SyncResult.Success;
            long branchID = 0;
            status = BranchStatus.Normal;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (result != SyncResult.Success)
                    {
                        throw new GoOutException();
                    }

                    // Get current branch status
                    try
                    {
                        status = this.GetBranchStatusByUUID(branchSiteUUID);                        
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", "GetBranchStatus()", e.Message), LogLevel.ERROR);
                    }
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", "GetBranchStatus()", e.Message), LogLevel.ERROR);
                    }
                }
            }
            
            logWriter.Write("Leave GetBranchStatus(), result = " + result, LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);

            return result;
        }
        
        // The function is called to test whether remting connection is ok        
        public bool RemotingConnectTest()
        {
            // Liveness probe for the remoting channel: it touches no database, uses no
            // impersonation and always returns true, so a successful call shows only that the
            // server object answered.
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter RemotingConnectTest()", LogLevel.INFO);

            bool ret = true;

            logWriter.Write("Leave RemotingConnectTest(), ret = " + ret, LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);

            return ret;
        }

        // This function is called to test whether the input branch name is already exists
        public TestBranchNameResult IsBranchNameExist(ref string branchName)
        {
            // Checks a proposed name against every branch not in Deleted status. When taken,
            // branchName is rewritten through ref to the first free name of the form name_1,
            // name_2 and so on: if Paris and Paris_1 exist, the caller gets Paris_2 with
            // BranchName_Already_Exist. Each probe opens its own connection, and a database error
            // during probing leaves branchName unchanged.
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter IsBranchNameExist()", LogLevel.INFO);

            TestBranchNameResult result = TestBranchNameResult.Success;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    try
                    {
                        // If branch name already exists, return "Here is a suggested branch name" 
                        if (this.IsBranchNameAlreadyExist(branchName))
                        {
                            // The result is set before probing; if a probe fails, the catch below
                            // replaces it with Server_Busy or General_Error and the suggestion is
                            // never written back.
                            result = TestBranchNameResult.BranchName_Already_Exist;
                            int i = 1;
                            // Suffixes start at 1 and grow by one per taken name; the loop stops
                            // at the first name no non-deleted branch uses.
                            string suggestBranchName = branchName + "_" + i.ToString();
                            while (this.IsBranchNameAlreadyExist(suggestBranchName))
                            {
                                i++;
                                suggestBranchName = branchName + "_" + i.ToString();
                            }

                            // A null branch ID makes AddASDBLog write the entry without a
                            // BranchID, since no branch owns this name check.
                            RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_WARNING, string.Format(ASDBLogMessage.BranchTestNameExist, branchName, suggestBranchName));

                            // Set the suggest branch name to branchName as an out parameter
                            branchName = suggestBranchName;
                            logWriter.Write("suggestBranchName = " + branchName, LogLevel.INFO);

                            throw new GoOutException();
                        }
                    }
                    catch (Exception e)
                    {
                        if (!(e is GoOutException))
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            if (RemotingWrapperImpl.IsDeakLockError(e))
                            {
                                result = TestBranchNameResult.Server_Busy;
                            }
                            else
                            {
                                result = TestBranchNameResult.General_Error;
                                RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchTestNameError, branchName, e.Message));
                            }
                        }
                        // Rethrows both kinds, GoOutException included, to the outer catch, which
                        // only logs the other kinds; the result set here is what gets returned.
                        throw e;
                    }
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }

            logWriter.Write("Leave IsBranchNameExist(), result = " + result, LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);

            return result;
        }

        /// <summary>
        /// Older-interface registration: copies BranchSiteInfo into BranchSiteInfoEx, fills in a
        /// fixed default version, calls RegisterBranchSiteEx and copies the fields back, so a
        /// suggested name replaces siteInfo.BranchName when the requested one is taken.
        /// </summary>
        public RegisterResult RegisterBranchSite(ref BranchSiteInfo siteInfo, out string branchSiteUUID,
                                                 out int utcOffsetMinutes, out long outBranchID)
        {
            BranchSiteInfoEx ex = new BranchSiteInfoEx();
            ex.BranchName = siteInfo.BranchName;
            ex.Comments = siteInfo.Comments;
            ex.Contact = siteInfo.Contact;
            ex.Description = siteInfo.Description;
            ex.Email = siteInfo.Email;
            ex.hostName = siteInfo.hostName;
            ex.LastSyncID = ex.LastSyncID;
            ex.Location = siteInfo.Location;
            ex.OffsetMinutesToUTC = siteInfo.OffsetMinutesToUTC;
            ex.ServerName = siteInfo.ServerName;
            // A null UUID makes InsertBranchSiteRecord generate a new GUID, so every registration
            // through this path gets a fresh identity.
            ex.UUID = null;

            // set a default version here such that old agent can register to both old and new central server
            ex.MajorVersion = 12;
            // These values are stored as the branch's version in dash_branchsite; the 12.5 pair is
            // what later makes DBDumpFileSyncEnd and SynchronizeChangedRecords route the license
            // table through its conversion, until UpdateBranchVersion stores another version.
            ex.MinorVersion = 5;
            ex.BuildNumber = 5855;
            ex.ServicePack = 0;

            RegisterResult result = RegisterBranchSiteEx(ref ex, out branchSiteUUID, out utcOffsetMinutes, out outBranchID);

            // Within this class RegisterBranchSiteEx reassigns only BranchName, so that is the
            // field that can come back different from what the caller sent.
            siteInfo.BranchName = ex.BranchName;
            siteInfo.Comments = ex.Comments;
            siteInfo.Contact = ex.Contact;
            siteInfo.Description = ex.Description;
            siteInfo.Email = ex.Email;
            siteInfo.hostName = ex.hostName;
            siteInfo.LastSyncID = ex.LastSyncID;
            siteInfo.Location = ex.Location;
            siteInfo.OffsetMinutesToUTC = ex.OffsetMinutesToUTC;
            siteInfo.ServerName = ex.ServerName;

            return result;
        }

        // This function is used to register branch site to central server
        public RegisterResult RegisterBranchSiteEx(ref BranchSiteInfoEx siteInfo, out string branchSiteUUID,
                                                 out int utcOffsetMinutes, out long outBranchID)
        {
            // Registers a branch in one transaction: insert the dash_branchsite row in DB_Created
            // with LastSyncID 0, read back its ID, create the branch tables from
            // CreateTables4Branch.sql, refresh the views through UpdateView, and insert the
            // default dash_branchconfig row; any failure rolls all of it back. A taken name stops
            // before the transaction, writes a suggestion into siteInfo.BranchName and returns
            // BranchName_Already_Exist. utcOffsetMinutes reports the central server's offset.
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter RegisterBranchSite()", LogLevel.INFO);

            RegisterResult result = RegisterResult.Success;
            // Out values start as an empty UUID, zero offset and ID -1. branchSiteUUID is filled
            // as soon as the insert runs and keeps that value even if a later step rolls back, so
            // the result has to be checked before the UUID is used.
            branchSiteUUID = "";
            utcOffsetMinutes = 0;
            outBranchID = -1;

            long branchID = 0;

            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    try
                    {
                        // If branch name already exist, return "BranchName_Already_Exist" 
                        if (this.IsBranchNameAlreadyExist(siteInfo.BranchName))
                        {
                            // The requested name goes into dash_logs before probing, so the entry
                            // shows what the branch asked for rather than the suggestion.
                            result = RegisterResult.BranchName_Already_Exist;
                            RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_WARNING, string.Format(ASDBLogMessage.BranchRegisterDBExist, siteInfo.BranchName));

                            int i = 1;
                            // Same suffix search as IsBranchNameExist, name_1, name_2 and on until
                            // one is free; the suggestion is returned in siteInfo and no row is
                            // inserted.
                            string suggestBranchName = siteInfo.BranchName + "_" + i.ToString();
                            while (this.IsBranchNameAlreadyExist(suggestBranchName))
                            {
                                i++;
                                suggestBranchName = siteInfo.BranchName + "_" + i.ToString();
                            }

                            // Here is a suggested branch name
                            siteInfo.BranchName = suggestBranchName;
                            logWriter.Write("suggestBranchName = " + siteInfo.BranchName, LogLevel.INFO);

                            throw new GoOutException();
                        }
                    }
                    catch (Exception e)
                    {
                        if (!(e is GoOutException))
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            if (RemotingWrapperImpl.IsDeakLockError(e))
                            {
                                result = RegisterResult.Server_Busy;
                            }
                            else
                            {
                                result = RegisterResult.General_Error;
                                RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchRegisterError, siteInfo.BranchName, e.Message));
                            }
                        }

                        throw e;
                    }

                    // Insert a branch site record
                    using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
                    {
                        // The name check above used its own connections; the transaction opened
                        // here covers only the inserts, the table creation and the view update.
                        connection.Open();
                        SqlTransaction transaction = connection.BeginTransaction();

                        try
                        {
                            // Insert the record to dash_branchsite
                            try
                            {
                                // Inserted inside the transaction, so if any later step fails the
                                // row disappears with the rollback.
                                branchSiteUUID = this.InsertBranchSiteRecord(siteInfo, connection, transaction);
                            }
                            catch (Exception e)
                            {
                                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                                if (RemotingWrapperImpl.IsDeakLockError(e))
                                {
                                    result = RegisterResult.Server_Busy;
                                }
                                else
                                {
                                    result = RegisterResult.InsertBranchRecord_Fail;
                                    RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchRegisterInsertRecordError, siteInfo.BranchName, e.Message));
                                }
                                throw e;
                            }

                            // Get the branch-id
                            try
                            {
                                // The new row is not committed yet, so its ID is read on the same
                                // connection and inside the same transaction, where the row is
                                // visible.
                                branchID = this.GetBranchIDByUUIDWithTransaction(branchSiteUUID, connection, transaction);
                                outBranchID = branchID;
                            }
                            catch (Exception e)
                            {
                                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                                if (RemotingWrapperImpl.IsDeakLockError(e))
                                {
                                    result = RegisterResult.Server_Busy;
                                }
                                else
                                {
                                    result = RegisterResult.GetBranchID_Fail;
                                    RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_WARNING, string.Format(ASDBLogMessage.BranchRegisterGetIDError, siteInfo.BranchName, branchSiteUUID, e.Message));
                                }
                                throw e;
                            }


                            // Create branch tables
                            try
                            {
                                // The ID is formatted with three digits, such as 007 for branch 7,
                                // and ExecuteSQLFile substitutes it for {0} in each batch of the
                                // script; the sync methods build table names with the same {0:D3}
                                // format.
                                ExecuteSQLFile("CreateTables4Branch.sql", string.Format("{0:D3}", branchID), connection, transaction);
                            }
                            catch (Exception e)
                            {
                                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                                if (RemotingWrapperImpl.IsDeakLockError(e))
                                {
                                    result = RegisterResult.Server_Busy;
                                }
                                else
                                {
                                    result = RegisterResult.CreateBranchTable_Fail;
                                    RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchRegisterCreateTableError, siteInfo.BranchName, e.Message));
                                }
                                throw e;
                            }


                            // Update the view in CentralDB that the major view will involve the data just synchronized
                            // from Branch Site
                            try
                            {
                                // Runs inside the same transaction, so a failed view update also
                                // undoes the new tables and the branch row.
                                UpdateView.Update(connection, transaction);
                            }
                            catch (Exception e)
                            {
                                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                                if (RemotingWrapperImpl.IsDeakLockError(e))
                                {
                                    result = RegisterResult.Server_Busy;
                                }
                                else
                                {
                                    result = RegisterResult.UpdateView_Fail;
                                    RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchRegisterUpdateViewError, siteInfo.BranchName, e.Message));
                                }
                                throw e;
                            }


                            // Create a default policy for the newly added branch
                            try
                            {
                                // Default schedule row; its state Updated means the first
                                // GetBranchConfiguration call for this branch returns Updated and
                                // flips the row to Applied.
                                this.InsertBranchSiteConfig(branchID, connection, transaction);
                            }
                            catch (Exception e)
                            {
                                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                                if (RemotingWrapperImpl.IsDeakLockError(e))
                                {
                                    result = RegisterResult.Server_Busy;
                                }
                                else
                                {
                                    result = RegisterResult.CreateBranchConfig_Fail;
                                    RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_WARNING, string.Format(ASDBLogMessage.BranchRegisterCreateConfigError, siteInfo.BranchName, e.Message));
                                }
                                throw e;
                            }

                            // Get the time zone info
                            TimeZone zone = TimeZone.CurrentTimeZone;
                            // The offset is taken for one fixed calendar day instead of the
                            // current moment, so it does not change with the season of the call.
                            // TotalMinutes is cast to int: a zone one hour ahead of UTC on that
                            // day gives 60, five hours behind gives -300.
                            DateTime date = new DateTime(2000, 1, 1);
                            DateTime utcdate = zone.ToLocalTime(date);
                            TimeSpan span = zone.GetUtcOffset(utcdate);
                            utcOffsetMinutes = (int)span.TotalMinutes;
                            logWriter.Write(string.Format("utcOffsetMinutes = ") + utcOffsetMinutes.ToString(), LogLevel.DEBUG);

                            // Commit happens only after every step succeeded, the offset
                            // computation included.
                            transaction.Commit();
                        }
                        catch (Exception e)
                        {
                            logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                            if (transaction != null)
                            {
                                try
                                {
                                    transaction.Rollback();
                                }
                                catch (Exception ex)
                                {
                                    logWriter.Write("transaction rollback failed, message = " + ex.Message, LogLevel.DEBUG);
                                }
                            }
                            throw e;
                        }
                        finally
                        {
                            if (connection != null && connection.State != ConnectionState.Closed)
                            {
                                connection.Close();
                            }
                        }
                    }

                    // Written only after a committed registration, outside the transaction;
                    // AddASDBLog never throws, so a failed log write cannot change the result.
                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchSiteRegistered, siteInfo.BranchName));
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }
            
            logWriter.Write(string.Format("Leave RegisterBranchSite(), branchSiteUUID = {0}, result = {1}", branchSiteUUID, result), LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);

            return result;
        }

        // This function is used to update branch site's information        
        public UpdateBranchResult UpdateBranchInfo(string branchSiteUUID, BranchSiteInfo siteInfo)
        {            
            // Updates the descriptive fields of a branch. A name that differs from the stored one
            // only in letter case, or not at all, skips the duplicate check; a real rename is
            // refused with BranchNameRepeated when another non-deleted branch uses the name. Null
            // fields in siteInfo keep their stored values.
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter UpdateBranchInfo()", LogLevel.INFO);

            UpdateBranchResult result = UpdateBranchResult.Success;

            SyncResult checkResult = SyncResult.Success;
            long branchID = 0;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    checkResult = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (checkResult != SyncResult.Success)
                    {                        
                        // BranchPreConditionCheck fails only with Invalid_UUID, DBIsClearing,
                        // Suspended, Deleted, Server_Busy or General_Error, and each maps to the
                        // same-named UpdateBranchResult; the last branch sends any other value to
                        // General_Error.
                        if (checkResult == SyncResult.Invalid_UUID)
                        {
                            result = UpdateBranchResult.Invalid_UUID;
                        }
                        else if (checkResult == SyncResult.Suspended)
                        {
                            result = UpdateBranchResult.Suspended;
                        }
                        else if (checkResult == SyncResult.DBIsClearing)
                        {
                            result = UpdateBranchResult.DBIsClearing;
                        }
                        else if (checkResult == SyncResult.Deleted)
                        {
                            result = UpdateBranchResult.Deleted;
                        }
                        else if (checkResult == SyncResult.Server_Busy)
                        {
                            result = UpdateBranchResult.Server_Busy;
                        }
                        else if (checkResult == SyncResult.General_Error)
                        {
                            result = UpdateBranchResult.General_Error;
                        }
                        else
                        {
                            result = UpdateBranchResult.General_Error;
                        }
                        throw new GoOutException();
                    }

                    // Get original branch information
                    BranchSiteInfo originalSiteInfo = null;
                    try
                    {
                        // The stored values serve both the rename check and the fallback for null
                        // fields in the update.
                        originalSiteInfo = this.GetBranchSiteInfo(branchID);
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = UpdateBranchResult.Server_Busy;
                        }
                        else
                        {
                            result = UpdateBranchResult.GetOriginalValue_Fail;
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchUpdateError, e.Message));
                        }
                        throw e;
                    }

                    // Check whether the branch name is changed.
                    try
                    {
                        // Case-insensitive, so renaming paris to Paris counts as unchanged and is
                        // written without the duplicate check.
                        if (String.Compare(originalSiteInfo.BranchName, siteInfo.BranchName, true) == 0)
                        {
                            // If branch name does not change, we will not check whether branch name repeated.
                            this.UpdateBranchInfo(branchID, siteInfo, originalSiteInfo);
                        }
                        else
                        {
                            // Branch name is changed
                            // Checks whether the branch name is repeated
                            if (this.IsBranchNameAlreadyExist(branchID, siteInfo.BranchName))
                            {
                                // No update is made and no exception thrown; result alone tells
                                // the caller the rename was refused.
                                result = UpdateBranchResult.BranchNameRepeated;                                
                            }
                            else
                            {
                                this.UpdateBranchInfo(branchID, siteInfo, originalSiteInfo);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = UpdateBranchResult.Server_Busy;
                        }
                        else
                        {
                            result = UpdateBranchResult.UpdateDB_Fail;
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchUpdateError, e.Message));
                        }
                        throw e;
                    }

                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchUpdateSuccess));
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }

            logWriter.Write("Leave UpdateBranchInfo(), result = " + result, LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);

            return result;
        }

        // This function is used to update branch site's version information
        public UpdateBranchVersionResult UpdateBranchVersion(string branchSiteUUID, BranchVersionInfo branchVersionInfo)
        {
            // Stores a branch's reported version in dash_branchsite after the precheck, mapping
            // precheck codes to UpdateBranchVersionResult the same way UpdateBranchInfo does. The
            // stored pair decides whether later license-table data from this branch gets the 12.5
            // conversion.
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter UpdateBranchVersion()", LogLevel.INFO);

            UpdateBranchVersionResult result = UpdateBranchVersionResult.Success;

            SyncResult checkResult = SyncResult.Success;
            long branchID = 0;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    checkResult = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (checkResult != SyncResult.Success)
                    {
                        if (checkResult == SyncResult.Invalid_UUID)
                        {
                            result = UpdateBranchVersionResult.Invalid_UUID;
                        }
                        else if (checkResult == SyncResult.Suspended)
                        {
                            result = UpdateBranchVersionResult.Suspended;
                        }
                        else if (checkResult == SyncResult.DBIsClearing)
                        {
                            result = UpdateBranchVersionResult.DBIsClearing;
                        }
                        else if (checkResult == SyncResult.Deleted)
                        {
                            result = UpdateBranchVersionResult.Deleted;
                        }
                        else if (checkResult == SyncResult.Server_Busy)
                        {
                            result = UpdateBranchVersionResult.Server_Busy;
                        }
                        else if (checkResult == SyncResult.General_Error)
                        {
                            result = UpdateBranchVersionResult.General_Error;
                        }
                        else
                        {
                            result = UpdateBranchVersionResult.General_Error;
                        }
                        throw new GoOutException();
                    }
                    try
                    {
                        // Update the viersion info
                        UpdateBranchVersionInfo(branchSiteUUID, branchVersionInfo);
                    }
                    catch (Exception e)
                    {
                        logWriter.Write(string.Format("UpdateBranchVersion() exception: {0}", e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = UpdateBranchVersionResult.Server_Busy;
                        }
                        else
                        {
                            result = UpdateBranchVersionResult.UpdateDB_Fail;
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchVersionUpdateError, e.Message));
                        }
                        throw e;
                    }
                    
                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_MESSAGE, string.Format(ASDBLogMessage.BranchVersionUpdateSuccess));
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("UpdateBranchVersion() exception: {0}", e.Message), LogLevel.ERROR);
                    }
                }
            }

            logWriter.Write("Leave UpdateBranchVersion(), result = " + result, LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);

            return result;
        }

        // This function is used to clear branch site's database
        public ClearDBResult ClearBranchSiteDB(string branchSiteUUID)
        {            
            // Starts a rebuild of a branch's central tables: after the precheck the status becomes
            // ClearingDB and a background thread recreates the tables, returning the branch to
            // DB_Created. Until then every precheck for the branch answers DBIsClearing and
            // restarts the thread if it died. The call returns once the thread is started, not
            // when the clearing ends.
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter ClearBranchSiteDB()", LogLevel.INFO);

            ClearDBResult result = ClearDBResult.Success;

            long branchID = 0;
            SyncResult checkResult = SyncResult.Success;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    checkResult = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (checkResult != SyncResult.Success)
                    {
                        if (checkResult == SyncResult.Invalid_UUID)
                        {
                            result = ClearDBResult.Invalid_UUID;
                        }
                        else if (checkResult == SyncResult.Suspended)
                        {
                            result = ClearDBResult.Suspended;
                        }
                        else if (checkResult == SyncResult.DBIsClearing)
                        {
                            result = ClearDBResult.DBIsClearing;
                        }
                        else if (checkResult == SyncResult.Deleted)
                        {
                            result = ClearDBResult.Deleted;
                        }
                        else if (checkResult == SyncResult.Server_Busy)
                        {
                            result = ClearDBResult.Server_Busy;
                        }
                        else if (checkResult == SyncResult.General_Error)
                        {
                            result = ClearDBResult.General_Error;
                        }
                        else
                        {
                            result = ClearDBResult.General_Error;
                        }
                        throw new GoOutException();
                    }

                    // Logged before the status change, so the warning is written even if setting
                    // ClearingDB fails afterwards.
                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_WARNING, string.Format(ASDBLogMessage.BranchSiteResync));

                    // Update the branch status to ClearingDB
                    UpdateBranchStatus(branchID, BranchStatus.ClearingDB, true);

                    // Create a thread to clear branch's database
                    if (CheckAndLaunchThreadForClearingDB(branchID))
                    {
                        // CheckAndLaunchThreadForClearingDB also returns true when a live thread
                        // for this branch already exists, so this message is written in that case
                        // too.
                        RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_WARNING, string.Format(ASDBLogMessage.BranchSiteDBClearingLaunched));
                    }
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }
            
            logWriter.Write("Leave ClearBranchSiteDB(), bResult = " + result, LogLevel.INFO);
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);

            return result;
        }

        // Launch the clearing threads for the branches left in ClearingDB status
        private static void HandleBranchStatus()
        {
            // On service start, every non-deleted branch row is loaded into a DataTable before the
            // loop, so the query is finished before any thread starts. A row whose Status or ID
            // does not parse throws out of the loop, and the branches after it get no thread at
            // this start; their next precheck still launches one.
            logWriter.Write("Enter HandleBranchStatus().", LogLevel.INFO);

            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                SqlConnection connection = null;
                try
                {
                    connection = new SqlConnection(serverConfig.DB.ConnectionString);
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    // Only integer values are concatenated into the statement; deleted branches
                    // are excluded, so they never get a clearing thread at start.
                    command.CommandText = "select * from dash_branchsite where Status <> " + ((int)BranchStatus.Deleted).ToString();
                    DataTable branchSites = new DataTable("BranchSites");
                    branchSites.Load(command.ExecuteReader());
                    foreach (DataRow row in branchSites.Rows)
                    {
                        // Status is converted through its text form; a NULL Status becomes an
                        // empty string, which Convert.ToInt32 rejects with an exception.
                        BranchStatus status = (BranchStatus)Convert.ToInt32(row["Status"].ToString());
                        long branchID = long.Parse(row["ID"].ToString());
                        if (status == BranchStatus.ClearingDB)
                        {
                            CheckAndLaunchThreadForClearingDB(branchID);
                        }
                    }
                }
                catch (Exception e)
                {
                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                }
                finally
                {
                    if (connection != null && connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }
                }
            }

            logWriter.Write("Leave HandleBranchStatus().", LogLevel.INFO);
        }

        // Start a clearing thread for the branch unless one is still running
        private static bool CheckAndLaunchThreadForClearingDB(long branchID)
        {
            // Keeps at most one clearing thread per branch: under the lock a live thread means no
            // launch, while a dead or null entry is removed and replaced. Returns false only when
            // creating or starting the thread throws, true otherwise, including when no new thread
            // was needed.
            logWriter.Write("Enter CheckAndLaunchThreadForClearingDB(), branchID = " + branchID.ToString(), LogLevel.INFO);

            bool bResult = true;
            bool needLaunch = true;
            lock (mapBranchDBClearers)
            {
            if (mapBranchDBClearers.ContainsKey(branchID))
            {
                Thread clearer = mapBranchDBClearers[branchID];
                if (clearer != null && clearer.IsAlive)
                {
                    needLaunch = false;
                }
                else
                {
                    mapBranchDBClearers.Remove(branchID);
                    needLaunch = true;
                }
            }
            else
            {
                needLaunch = true;
            }

            if (needLaunch)
            {
                try
                {
                    Thread clearingThread = new Thread(new ParameterizedThreadStart(DBClearingThreadFunc));
                    // IsBackground lets the process end without waiting for a thread that is still
                    // recreating tables.
                    clearingThread.SetApartmentState(ApartmentState.STA);
                    clearingThread.IsBackground = true;
                    DBClearingThreadParam param = new DBClearingThreadParam();
                    param.BranchID = branchID;
                    // The entry is added under the lock before Start, so the thread's own removal,
                    // which takes the same lock, cannot run before the entry exists. If Start
                    // throws after the Add, the entry for the unstarted thread stays; it is not
                    // alive, so the next check replaces it.
                    mapBranchDBClearers.Add(param.BranchID, clearingThread);
                    clearingThread.Start(param);
                }
                catch (Exception e)
                {
                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    bResult = false;
                }
            }
            }

            logWriter.Write("Leave CheckAndLaunchThreadForClearingDB()", LogLevel.INFO);
            return bResult;
        }

        // Re-create the branch tables, then set the branch status back to DB_Created
        private static void DBClearingThreadFunc(object param)
        {
            // Runs on the clearing thread: CreateTables4Branch.sql is executed in its own
            // transaction with the padded branch ID, the status becomes DB_Created, and the map
            // entry is removed. If the script fails, the transaction is rolled back, the status
            // stays ClearingDB and the dead thread's entry remains, so the next precheck or
            // ClearBranchSiteDB starts a new attempt.
            DBClearingThreadParam threadParam = (DBClearingThreadParam)param;
            logWriter.Write("Enter DBClearingThreadFunc(), BranchID = " + threadParam.BranchID.ToString(), LogLevel.INFO);

            SqlConnection connection = null;
            SqlTransaction transaction = null;
            try
            {
                connection = new SqlConnection(serverConfig.DB.ConnectionString);
                connection.Open();
                // The transaction makes the script all-or-nothing: a failing batch also undoes the
                // batches of the same run that already executed.
                transaction = connection.BeginTransaction();
                ExecuteSQLFile("CreateTables4Branch.sql", string.Format("{0:D3}", threadParam.BranchID), connection, transaction);
                transaction.Commit();
                // Called with throwException false after the commit: if this update fails, the
                // tables are already rebuilt, the entry is still removed, and the branch stays in
                // ClearingDB, so the next precheck runs the script again.
                UpdateBranchStatus(threadParam.BranchID, BranchStatus.DB_Created, false);
                lock (mapBranchDBClearers)
                {
                    mapBranchDBClearers.Remove(threadParam.BranchID);
                }
            }
            catch (Exception e)
            {
                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                if (transaction != null)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write("transaction rollback failed, message = " + ex.Message, LogLevel.DEBUG);
                    }
                }
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }

            logWriter.Write("Leave DBClearingThreadFunc()", LogLevel.INFO);
        }

        // Set a new status for a branch that is not deleted
        private static bool UpdateBranchStatus(long branchID, BranchStatus newStatus, bool throwException)
        {
            // Only integers, the enum value and the ID, are concatenated into the statement. Rows
            // already in Deleted are never changed. throwException decides whether a failure
            // propagates; either way the return value is true only when the update ran without
            // error, even if it matched no row.
            logWriter.Write("Enter UpdateBranchStatus(), branchID = " + branchID.ToString() + ", newStatus = " + ((int)newStatus).ToString(), LogLevel.INFO);

            bool hasError = false;
            SqlConnection connection = null;
            try
            {
                connection = new SqlConnection(serverConfig.DB.ConnectionString);
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.CommandTimeout = serverConfig.DB.Timeout;
                command.CommandText = "update dash_branchsite set Status = " + ((int)newStatus).ToString()
                    + " where ID = " + branchID.ToString()
                    + " and Status <> " + ((int)BranchStatus.Deleted).ToString();
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                hasError = true;
                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                if (throwException)
                {
                    throw e;
                }
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }

            logWriter.Write("Leave UpdateBranchStatus()", LogLevel.INFO);
            return !hasError;
        }

        // Verify whether branch information has changed
        private SyncResult BranchPreConditionCheck(string branchUUID, out long branchID)
        {
            // Gatekeeper run by the sync methods: checks the UUID exists, resolves its numeric ID,
            // then reads the status. ClearingDB returns DBIsClearing and restarts the clearing
            // thread if none is alive; the three suspended statuses return Suspended; Deleted
            // returns Deleted; any other status passes with Success. Each step opens its own
            // connection. A malformed UUID string fails in the Guid constructor and ends as
            // General_Error.
            logWriter.Write("Enter BranchPreConditionCheck(), branchUUID = " + branchUUID, LogLevel.INFO);

            SyncResult result = SyncResult.Success;
            BranchStatus status = BranchStatus.Normal;
            branchID = 0;
            try
            {
                // branch have beem deleted manually?
                if (!IsUUIDExists(branchUUID))
                {
                    RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_WARNING, string.Format(ASDBLogMessage.BranchInvalidUUID, branchUUID)); 
                    result = SyncResult.Invalid_UUID;
                    logWriter.Write("Invalid branchUUID: " + branchUUID, LogLevel.ERROR);
                    throw new GoOutException();
                }
            
                // Only reached when exactly one row carries the UUID, so the ID lookup finds that
                // row.
                branchID = GetBranchIDByUUID(branchUUID);               
                
                // Get branch status
                status = GetBranchStatusByUUID(branchUUID);
                // If this branch was set to ClearingTable by function "ClearBranchSiteDB"
                // We are going to re-create those tables                
                if (status == BranchStatus.ClearingDB)
                {
                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_WARNING, ASDBLogMessage.BranchInClearingStatus);
                    // Launching here means a clearing thread that died is restarted by the
                    // branch's next call; the branch still receives DBIsClearing either way.
                    CheckAndLaunchThreadForClearingDB(branchID);
                    result = SyncResult.DBIsClearing;
                    logWriter.Write("The branch status is DB clearing.", LogLevel.DEBUG);
                    throw new GoOutException();
                }

                // If this branch was deleted manually, reject its sync
                if (status == BranchStatus.Suspend_DB_Created || status == BranchStatus.Suspend_DB_Transfer || status == BranchStatus.Suspend_Normal)
                {
                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_WARNING, ASDBLogMessage.BranchInSuspendStatus);
                    result = SyncResult.Suspended;
                    logWriter.Write("The branch status is Suspened.", LogLevel.DEBUG);
                    throw new GoOutException();
                }

                if (status == BranchStatus.Deleted)
                {
                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_WARNING, ASDBLogMessage.BranchInDeleteStatus);
                    result = SyncResult.Deleted;
                    logWriter.Write("The branch status is Deleted.", LogLevel.DEBUG);
                    throw new GoOutException();
                }
            }
            catch (Exception e)
            {
                if (!(e is GoOutException))
                {
                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    if (RemotingWrapperImpl.IsDeakLockError(e))
                    {
                        result = SyncResult.Server_Busy;
                    }
                    else
                    {
                        result = SyncResult.General_Error;
                        // branchID is still 0 when the failure came before the ID lookup finished,
                        // so the entry is written without a branch.
                        if (branchID == 0)
                        {
                            RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchCheckPreConditionError, e.Message));
                        }
                        else
                        {
                            RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.BranchCheckPreConditionError, e.Message));
                        }
                    }
                }
            }

            logWriter.Write("Leave BranchPreConditionCheck(), result = " + result, LogLevel.INFO);
                
            return result;
        }

        // Update last sync id
        private void UpdateLastSyncID(SqlConnection connection, SqlTransaction transaction, long lastID, long branchID)
        {
            // Runs on the caller's connection and transaction, so the new LastSyncID commits or
            // rolls back together with the batch rows; only numbers are formatted into the
            // statement.
            logWriter.Write("Enter UpdateLastSyncID()", LogLevel.INFO);

            SqlCommand command = connection.CreateCommand();
            command.CommandTimeout = serverConfig.DB.Timeout;
            command.Transaction = transaction;
            command.CommandText = string.Format("update dash_branchsite set LastSyncID = {0} where ID = {1}", lastID, branchID);
            RemotingWrapperImpl.PrintfSqlCommandInfo(command);
            command.ExecuteNonQuery();

            logWriter.Write("Leave UpdateLastSyncID()", LogLevel.INFO);
        }

        // Reset the branch's LastSyncID.            
        // LastSyncID = 0: No record has been synced with Central in Incremental mode
        //                 ClearingDB mode
        //                 This Branch is deleted from Central Server
        // LastSyncID > 0: Some records have been synced with Central in Incremental mode
        //                 or a full syncronization is finished
        //                 This Branch is working, can synchronize with Central Server
        private static void ResetLastSyncID(long branchID)
        {
            // Uses its own connection with no transaction, so the reset takes effect at once and
            // no other operation's rollback can undo it.
            logWriter.Write("Enter ResetLastSyncID()", LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format("update dash_branchsite set LastSyncID = 0 where ID = {0}", branchID);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logWriter.Write("Leave ResetLastSyncID()", LogLevel.INFO);
        }

        // Verify password
        private bool VerifyPassword(string password)
        {
            // Checks a password by attempting a Windows logon for the account configured in
            // serverConfig.User; 3 is the LOGON32_LOGON_NETWORK logon type and 0 the default
            // provider. Only success matters, so the returned token is closed at once; a wrong
            // password or any other logon failure returns false.
            logWriter.Write("Enter VerifyPassword()", LogLevel.INFO);
            
            IntPtr token;
            bool result = WinAPI.LogonUser(serverConfig.User.Name, serverConfig.User.Domain, password, 3, 0, out token);
            if (result)
            {
                WinAPI.CloseHandle(token);
            }

            logWriter.Write("Leave VerifyPassword(), ret = " + result, LogLevel.INFO);

            return result;
        }

        // This function is called to check whether the branch name is alrdy exists
         private bool IsBranchNameAlreadyExist(long branchId, string branchName)
        {
            // Counts non-deleted branches other than branchId that use the name, so keeping one's
            // own name is not a conflict. bResult starts true and turns false only when the count
            // is zero; any exception is rethrown, so an error never yields false.
            logWriter.Write("Enter IsBranchNameAlreadyExist(), branchName = " + branchName, LogLevel.INFO);

            bool bResult = true;
            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(@"select count(*) from dash_branchsite where ID <> @ID and BranchName = @BranchName and Status <> @Status");
                    AddParameter(command, "@ID", System.Data.SqlDbType.BigInt, branchId);
                    AddParameter(command, "@BranchName", System.Data.SqlDbType.VarChar, branchName);
                    AddParameter(command, "@Status", System.Data.SqlDbType.Int, (int)BranchStatus.Deleted);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    // COUNT(*) comes back as an int, so the cast holds; any count above zero
                    // returns true.
                    int count = (int)command.ExecuteScalar();
                    if (count == 0)
                    {
                        bResult = false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            logWriter.Write("Leave IsBranchNameAlreadyExist(), bResult = " + bResult, LogLevel.INFO);

            return bResult;
        }

        // This function is called to check whether the branch name is alrdy exists
        private bool IsBranchNameAlreadyExist(string branchName)
        {
            // Same count without excluding any branch, used before a branch exists; deleted
            // branches never block a name.
            logWriter.Write("Enter IsBranchNameAlreadyExist(), branchName = " + branchName, LogLevel.INFO);

            bool bResult = true;
            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(@"select count(*) from dash_branchsite where BranchName = @BranchName and Status <> @Status");
                    AddParameter(command, "@BranchName", System.Data.SqlDbType.VarChar, branchName);
                    AddParameter(command, "@Status", System.Data.SqlDbType.Int, (int)BranchStatus.Deleted);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    int count = (int)command.ExecuteScalar();
                    if (count == 0)
                    {
                        bResult = false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            logWriter.Write("Leave IsBranchNameAlreadyExist(), bResult = " + bResult, LogLevel.INFO);

            return bResult;
        }

        // This function is called to check whether the database for the branch already exists,
        // according to the branch's name.
        private bool IsBranchDBAlreadyExist(string dbName)
        {
            // Looks the name up in sys.databases on the server the connection string points to;
            // true if any database has that name.
            logWriter.Write("Enter IsBranchDBAlreadyExist(), dbName = " + dbName, LogLevel.INFO);

            bool bResult = true;
            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(@"select count(*) from sys.databases where name = @DBName");
                    AddParameter(command, "@DBName", System.Data.SqlDbType.VarChar, dbName);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    int count = (int)command.ExecuteScalar();
                    if (count == 0)
                    {
                        bResult = false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            
            logWriter.Write("Leave IsBranchDBAlreadyExist(), bResult = " + bResult, LogLevel.INFO);

            return bResult;
        }

        // This funciton is called to delete the branch site's database
        private void DeleteBranchDB(string dbName)
        {
            // Drops a database in four steps: its backup history in msdb is deleted, SINGLE_USER
            // WITH ROLLBACK IMMEDIATE ends and rolls back other sessions, SINGLE_USER is set
            // again, then DROP DATABASE runs, which fails while other connections use the
            // database. Quotes are doubled inside the string literal and ] inside brackets, so a
            // name like a]b is written [a]]b].
            logWriter.Write("Enter DeleteBranchDB(), dbName = " + dbName, LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;

                    command.CommandText = string.Format("EXEC msdb.dbo.sp_delete_database_backuphistory @database_name = N'{0}'", dbName.Replace("'", "''"));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();

                    command.CommandText = string.Format("ALTER DATABASE [{0}] SET  SINGLE_USER WITH ROLLBACK IMMEDIATE", dbName.Replace("]", "]]"));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();

                    command.CommandText = string.Format("ALTER DATABASE [{0}] SET  SINGLE_USER", dbName.Replace("]", "]]"));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();

                    command.CommandText = string.Format("DROP DATABASE [{0}]", dbName.Replace("]", "]]"));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logWriter.Write("Leave DeleteBranchDB()", LogLevel.INFO);
        }

        // This function is called to create database for branch site
        private string CreateDBFileName(string branchName, string dbFilePath)
        {
            // Makes a file name from the branch name: the nine characters Windows forbids in file
            // names become underscores, then a suffix is added while either the .mdf or the
            // _log.ldf file already exists in dbFilePath. Example: Sales/East becomes Sales_East;
            // if Sales_East.mdf exists it becomes Sales_East_1, then Sales_East_2.
            logWriter.Write("Enter CreateDBFileName(), branchName = " + branchName, LogLevel.INFO);

            // Get rid of invalid charaters
            string dbFileName = branchName;
            dbFileName = dbFileName.Replace("/", "_");
            dbFileName = dbFileName.Replace("\\", "_");
            dbFileName = dbFileName.Replace(":", "_");
            dbFileName = dbFileName.Replace("*", "_");
            dbFileName = dbFileName.Replace("?", "_");
            dbFileName = dbFileName.Replace("\"", "_");
            dbFileName = dbFileName.Replace("<", "_");
            dbFileName = dbFileName.Replace(">", "_");
            dbFileName = dbFileName.Replace("|", "_");

            // check whether the file exists already
            int postfix = 0;
            string tempName = dbFileName;

            // Both the data and the log file names are probed, so a leftover log file alone also
            // forces a suffix.
            while (File.Exists(Path.Combine(dbFilePath, tempName + ".mdf")) 
                || File.Exists(Path.Combine(dbFilePath, tempName + "_log.ldf")))
            {
                postfix++;
                tempName = dbFileName + "_" + postfix.ToString();
            }
            dbFileName = tempName;

            logWriter.Write("Leave CreateDBFileName(), fileName = " + dbFileName, LogLevel.INFO);
            return dbFileName;
        }

        // This function is called to create database for branch site
        private void CreateBranchDB(string branchName, SqlConnection connection)
        {
            // Formats SQLScripts.CreateBranchDB with the branch name as {0}, the generated file
            // name as {1} and the configured folder as {2}, then runs SQLScripts.ConfigBranchDB
            // with the name. Both run on the caller's connection with no transaction assigned. The
            // file name is chosen first so the new files do not collide with existing ones.
            logWriter.Write("Enter CreateBranchDB(), branchName = " + branchName, LogLevel.INFO);

            SqlCommand command = connection.CreateCommand();
            command.CommandTimeout = serverConfig.DB.Timeout;

            string dbFileName = CreateDBFileName(branchName, serverConfig.DB.DBFilePath);
            
            command.CommandText = string.Format(SQLScripts.CreateBranchDB, branchName, dbFileName, serverConfig.DB.DBFilePath);
            RemotingWrapperImpl.PrintfSqlCommandInfo(command);
            command.ExecuteNonQuery();

            SqlCommand command2 = connection.CreateCommand();
            command2.CommandTimeout = serverConfig.DB.Timeout;

            command2.CommandText = string.Format(SQLScripts.ConfigBranchDB, branchName);
            command2.ExecuteNonQuery();

            logWriter.Write("Leave CreateBranchDB()", LogLevel.INFO);
        }

        // This function is called to get a branch site's information
        private BranchSiteInfo GetBranchSiteInfo(long ID)
        {            
            // An unknown ID returns a BranchSiteInfo whose fields were never set. For an existing
            // row, NULL columns come back as empty strings, because DBNull's ToString gives an
            // empty string.
            logWriter.Write(string.Format("Enter GetBranchInfo(), ID = {0}", ID), LogLevel.INFO);

            BranchSiteInfo siteInfo = new BranchSiteInfo();            
            
            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                        @"select BranchName, ServerName, Location, Contact,
                         Description, Comments, Email from dash_branchsite where ID = @ID");
                    AddParameter(command, "@ID", System.Data.SqlDbType.BigInt, ID);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    SqlDataReader reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        siteInfo.BranchName = reader["BranchName"].ToString();
                        logWriter.Write("GetBranchInfo() BranchName = " + siteInfo.BranchName, LogLevel.DEBUG);
                        siteInfo.ServerName = reader["ServerName"].ToString();
                        logWriter.Write("GetBranchInfo() ServerName = " + siteInfo.ServerName, LogLevel.DEBUG);
                        siteInfo.Location = reader["Location"].ToString();
                        logWriter.Write("GetBranchInfo() Location = " + siteInfo.Location, LogLevel.DEBUG);
                        siteInfo.Contact = reader["Contact"].ToString();
                        logWriter.Write("GetBranchInfo() Contact = " + siteInfo.Contact, LogLevel.DEBUG);
                        siteInfo.Description = reader["Description"].ToString();
                        logWriter.Write("GetBranchInfo() Description = " + siteInfo.Description, LogLevel.DEBUG);
                        siteInfo.Comments = reader["Comments"].ToString();
                        logWriter.Write("GetBranchInfo() Comments = " + siteInfo.Comments, LogLevel.DEBUG);
                        siteInfo.Email = reader["Email"].ToString();
                        logWriter.Write("GetBranchInfo() Email = " + siteInfo.Email, LogLevel.DEBUG);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            logWriter.Write("Leave GetBranchInfo()", LogLevel.INFO);

            return siteInfo;
        }

        // This function is called to update a branch site's information      
        private void UpdateBranchInfo(long ID, BranchSiteInfo siteInfo, BranchSiteInfo originalSiteInfo)
        {
            // Writes all seven fields in one statement; each null field in siteInfo is replaced by
            // the stored value, so a caller sending only a new Email leaves the rest untouched. An
            // empty string is not null and does overwrite the stored value.
            logWriter.Write(string.Format("Enter UpdateBranchInfo(), ID = {0}", ID), LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                        @"update dash_branchsite set BranchName = @BranchName, ServerName = @ServerName, 
                Location = @Location, Contact = @Contact, Description = @Description, Comments = @Comments, Email = @Email where ID = @ID");
                    AddParameter(command, "@BranchName", System.Data.SqlDbType.VarChar,
                        siteInfo.BranchName != null ? siteInfo.BranchName : originalSiteInfo.BranchName);
                    AddParameter(command, "@ServerName", System.Data.SqlDbType.VarChar,
                        siteInfo.ServerName != null ? siteInfo.ServerName : originalSiteInfo.ServerName);
                    AddParameter(command, "@Location", System.Data.SqlDbType.VarChar,
                        siteInfo.Location != null ? siteInfo.Location : originalSiteInfo.Location);
                    AddParameter(command, "@Contact", System.Data.SqlDbType.VarChar,
                        siteInfo.Contact != null ? siteInfo.Contact : originalSiteInfo.Contact);
                    AddParameter(command, "@Description", System.Data.SqlDbType.VarChar,
                        siteInfo.Description != null ? siteInfo.Description : originalSiteInfo.Description);
                    AddParameter(command, "@Comments", System.Data.SqlDbType.VarChar,
                        siteInfo.Comments != null ? siteInfo.Comments : originalSiteInfo.Comments);
                    AddParameter(command, "@Email", System.Data.SqlDbType.VarChar,
                        siteInfo.Email != null ? siteInfo.Email : originalSiteInfo.Email);
                    AddParameter(command, "@ID", System.Data.SqlDbType.BigInt, ID);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logWriter.Write("Leave UpdateBranchInfo()", LogLevel.INFO);
        }


        // This function is called to set a branch site's status
        private void SetBranchStatusByUUID(string UUID, BranchStatus status)
        {            
            // Unlike UpdateBranchStatus it has no Deleted guard and writes any status. An unknown
            // UUID matches no row and raises no error.
            logWriter.Write(string.Format("Enter SetBranchStatusByUUID(), UUID = {0}, status = {1}", UUID, status), LogLevel.INFO);
            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(@"update dash_branchsite set Status = @Status where UUID = @UUID");
                    AddParameter(command, "@Status", System.Data.SqlDbType.Int, (int)status);
                    // new Guid throws FormatException for text that is not a GUID, before any SQL
                    // runs.
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logWriter.Write("Leave SetBranchStatusByUUID()", LogLevel.INFO);
        }

        // This function is called to whether the UUID is exists
        private bool IsUUIDExists(string UUID)
        {
            // True only when exactly one row carries the UUID; zero matches and several matches
            // both return false.
            logWriter.Write("Enter IsUUIDExists(), UUID = " + UUID, LogLevel.INFO);

            bool bResult = false;
            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(@"select count(*) from dash_branchsite where UUID = @UUID");
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    int count = (int)command.ExecuteScalar();
                    if (count == 1)
                    {
                        bResult = true;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            logWriter.Write("Leave IsUUIDExists(), bResult = " + bResult, LogLevel.INFO);

            return bResult;
        }

        // This function is called to get a branch's configuration
        private BranchConfiguration GetBranchConfigByID(long branchID)
        {
            // Throws when the branch has no config row, which GetBranchConfiguration reports as
            // Get_Config_Fail. The direct casts throw InvalidCastException if SyncTime,
            // MaxRetryCount or RetryInterval is NULL.
            logWriter.Write("Enter GetBranchConfigByID(), branchID = " + branchID, LogLevel.INFO);

            BranchConfiguration config = new BranchConfiguration();

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                SqlDataReader reader = null;
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                        @"select SyncTime, MaxRetryCount, RetryInterval, State from dash_branchconfig where BranchID = @BranchID");
                    AddParameter(command, "@BranchID", System.Data.SqlDbType.BigInt, branchID);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);

                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        config.SyncTime = (DateTime)reader["SyncTime"];
                        config.MaxRetryCount = (int)reader["MaxRetryCount"];
                        config.RetryInterval = (int)reader["RetryInterval"];
                        // State is parsed from text and cast to BranchConfigState, so an integer
                        // outside the enum's named values still converts without error.
                        config.State = (BranchConfigState)int.Parse(reader["State"].ToString());
                    }
                    else
                    {
                        throw new Exception(string.Format(ASDBLogMessage.BranchConfigNotExist, branchID));
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }                    
                }
            }

            logWriter.Write("Leave GetBranchConfigByID(), branchConfig.State = " + config.State, LogLevel.INFO);

            return config;
        }

        // This function is called to get a branch's version information
        private BranchVersionInfo GetBranchVersionInfoByID(long branchID)
        {
            // A branch with no row returns the BranchVersionInfo as newly constructed, without
            // error. The direct int casts throw if any version column is NULL, which aborts the
            // batch or import that asked.
            logWriter.Write("Enter GetBranchVersionInfoByID(), branchID = " + branchID, LogLevel.INFO);

            BranchVersionInfo version = new BranchVersionInfo();

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                SqlDataReader reader = null;
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = @"select MajorVersion, MinorVersion, ServicePack, BuildNumber from dash_branchsite where ID = @ID";
                    AddParameter(command, "@ID", System.Data.SqlDbType.BigInt, branchID);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);

                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        version.MajorVersion = (int)reader["MajorVersion"];
                        version.MinorVersion = (int)reader["MinorVersion"];
                        version.ServicePack = (int)reader["ServicePack"];
                        version.BuildNumber = (int)reader["BuildNumber"];
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }

            logWriter.Write(string.Format("Leave GetBranchVersionInfoByID(), MajorVersion = {0}, MinorVersion = {1}, ServicePack = {2}, BuildNumber = {3}",
                            version.MajorVersion, version.MinorVersion, version.ServicePack, version.BuildNumber), LogLevel.INFO);

            return version;
        }

        // This function is called to set a branch's configuration            
        private void SetBranchConfigStateByID(long branchID, BranchConfigState state)
        {
            // Single update keyed by BranchID; a branch without a config row matches nothing and
            // no error is raised.
            logWriter.Write("Enter SetBranchConfigStateByID(), branchID = " + branchID, LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                        @"update dash_branchconfig set State = @State where BranchID = @BranchID");
                    AddParameter(command, "@State", System.Data.SqlDbType.Int, (int)state);
                    AddParameter(command, "@BranchID", System.Data.SqlDbType.BigInt, branchID);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            logWriter.Write("Leave SetBranchConfigStateByID()", LogLevel.INFO);
        }

        // This function is called to get a branch site's configuration
        private BranchStatus GetBranchStatusByUUID(string UUID)
        {
            // Throws when no row has the UUID instead of returning the Normal default. The value
            // is read as text and parsed, and the raw number is logged before the cast to
            // BranchStatus.
            logWriter.Write("Enter GetBranchStatusByUUID(), UUID = " + UUID, LogLevel.INFO);

            BranchStatus status = BranchStatus.Normal;

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                SqlDataReader reader = null;
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                        @"select Status from dash_branchsite where UUID = @UUID");
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);

                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        int branchStatus = int.Parse(reader[0].ToString());
                        logWriter.Write(branchStatus.ToString(), LogLevel.INFO);

                        status = (BranchStatus)branchStatus;
                    }
                    else
                    {
                        throw new Exception(string.Format(ASDBLogMessage.BranchUUIDNotExist, UUID));
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }

            logWriter.Write("Leave GetBranchStatusByUUID(), status = " + status, LogLevel.INFO);

            return status;
        }

        // This function is called to get a branch site's name
        private string GetBranchNameByUUID(string UUID)
        {
            // Same lookup shape as GetBranchIDByUUID, returning the name; a missing UUID throws.
            logWriter.Write("Enter GetBranchSiteIDByUUID(), UUID = " + UUID, LogLevel.INFO);

            string branchName = "";

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                SqlDataReader reader = null;
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                        @"select BranchName from dash_branchsite where UUID = @UUID");
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);

                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        branchName = reader[0].ToString();
                    }
                    else
                    {
                        throw new Exception(string.Format(ASDBLogMessage.BranchUUIDNotExist, UUID));
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }

            logWriter.Write("Leave GetBranchSiteIDByUUID(), branchName = " + branchName, LogLevel.INFO);

            return branchName;
        }

        // This function is called to get a branch site's id
        private long GetBranchIDByUUID(string UUID)
        {            
            // Throws when the UUID is unknown, so a 0 is never returned for a missing row; the
            // value is parsed from text into a long.
            logWriter.Write("Enter GetBranchIDByUUID(), UUID = " + UUID, LogLevel.INFO);

            long branchID = 0;
            
            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                SqlDataReader reader = null;
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                        @"select ID from dash_branchsite where UUID = @UUID");
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);

                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        branchID = long.Parse(reader[0].ToString());                        
                    }
                    else
                    {
                        throw new Exception(string.Format(ASDBLogMessage.BranchUUIDNotExist, UUID));
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
            logWriter.Write("Leave GetBranchSiteIDByUUID(), branchID = " + branchID, LogLevel.INFO);

            return branchID;
        }

        // This function is called to get a branch site's id
        private long GetBranchIDByUUIDWithTransaction(string UUID, SqlConnection connection, SqlTransaction transaction)
        {
            // A command on a connection with an open local transaction must have that transaction
            // assigned, which is why it is passed in; RegisterBranchSiteEx uses this to read the
            // ID of a row it has not committed.
            logWriter.Write("Enter GetBranchIDByUUID(), UUID = " + UUID, LogLevel.INFO);

            long branchID = 0;

            SqlDataReader reader = null;
            try
            {
                SqlCommand command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandTimeout = serverConfig.DB.Timeout;
                command.CommandText = string.Format(
                    @"select ID from dash_branchsite where UUID = @UUID");
                AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                RemotingWrapperImpl.PrintfSqlCommandInfo(command);

                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    branchID = long.Parse(reader[0].ToString());
                }
                else
                {
                    throw new Exception(string.Format(ASDBLogMessage.BranchUUIDNotExist, UUID));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            logWriter.Write("Leave GetBranchSiteIDByUUID(), branchID = " + branchID, LogLevel.INFO);

            return branchID;
        }


        // This function adds one parameter to a sql command
        private static void AddParameter(SqlCommand command, string parameterName, System.Data.SqlDbType parameterType, object parameterValue)
        {
            // The declared SqlDbType, not the CLR type of the value, sets how the parameter is
            // sent to the server.
            SqlParameter idParameter = command.CreateParameter();
            idParameter.ParameterName = parameterName;
            idParameter.SqlDbType = parameterType;
            idParameter.SqlValue = parameterValue;
            command.Parameters.Add(idParameter);
        }

        // This function is used to insert new records for Branch Site
        private string InsertBranchSiteRecord(BranchSiteInfoEx SiteInfo, SqlConnection connection, SqlTransaction transaction)
        {
            // Uses the caller's UUID when one is supplied and returns it exactly as passed;
            // otherwise a new GUID is returned in Guid.ToString form, lower-case with hyphens. The
            // row starts in DB_Created with LastSyncID 0 and LastConnection at local server time.
            logWriter.Write("Enter InsertBranchSiteRecord()", LogLevel.INFO);

            string branchSiteUUID = "";
            Guid uuidObj = Guid.NewGuid();

            SqlCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandTimeout = serverConfig.DB.Timeout;

            // An empty string counts as no UUID, like null.
            if (SiteInfo.UUID != null && SiteInfo.UUID.Length > 0)
            {
                branchSiteUUID = SiteInfo.UUID;
                uuidObj = new Guid(SiteInfo.UUID);
            }
            else
            {
                branchSiteUUID = uuidObj.ToString();
            }

            command.CommandText = string.Format("insert into dbo.dash_branchsite(UUID, BranchName, Status, ServerName, Location, Contact, Description, Comments, LastConnection, LastSyncID, Email, IP, UTCOffset, MajorVersion, MinorVersion, ServicePack, BuildNumber) Values(@UUID, @BranchName, @Status, @ServerName, @Location, @Contact, @Description, @Comments, @LastConnection, @LastSyncID, @Email, @IP, @UTCOffset, @MajorVersion, @MinorVersion, @ServicePack, @BuildNumber)");
            AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, uuidObj);
            AddParameter(command, "@BranchName", System.Data.SqlDbType.VarChar, SiteInfo.BranchName);           
            AddParameter(command, "@Status", System.Data.SqlDbType.Int, (int)BranchStatus.DB_Created);
            AddParameter(command, "@ServerName", System.Data.SqlDbType.VarChar, SiteInfo.ServerName);
            AddParameter(command, "@Location", System.Data.SqlDbType.VarChar, SiteInfo.Location);
            AddParameter(command, "@Contact", System.Data.SqlDbType.VarChar, SiteInfo.Contact);
            AddParameter(command, "@Description", System.Data.SqlDbType.VarChar, SiteInfo.Description);
            AddParameter(command, "@Comments", System.Data.SqlDbType.VarChar, SiteInfo.Comments);
            AddParameter(command, "@LastConnection", System.Data.SqlDbType.DateTime, DateTime.Now);
            AddParameter(command, "@LastSyncID", System.Data.SqlDbType.BigInt, 0);
            AddParameter(command, "@Email", System.Data.SqlDbType.VarChar, SiteInfo.Email);
            // The DNS lookup runs while the transaction is open; GetIPByHostName catches its own
            // errors, so the insert proceeds with an empty IP when resolution fails.
            AddParameter(command, "@IP", System.Data.SqlDbType.VarChar, GetIPByHostName(SiteInfo.hostName));
            AddParameter(command, "@UTCOffset", System.Data.SqlDbType.Int, SiteInfo.OffsetMinutesToUTC);
            AddParameter(command, "@MajorVersion", System.Data.SqlDbType.Int, SiteInfo.MajorVersion);
            AddParameter(command, "@MinorVersion", System.Data.SqlDbType.Int, SiteInfo.MinorVersion);
            AddParameter(command, "@ServicePack", System.Data.SqlDbType.Int, SiteInfo.ServicePack);
            AddParameter(command, "@BuildNumber", System.Data.SqlDbType.Int, SiteInfo.BuildNumber);

            RemotingWrapperImpl.PrintfSqlCommandInfo(command);

            command.ExecuteNonQuery();
            logWriter.Write("Leave InsertBranchSiteRecord(), strUUID = " + branchSiteUUID, LogLevel.INFO);
            return branchSiteUUID;
        }

        // This function is used to insert new config for Branch Site
        private void InsertBranchSiteConfig(long branchID, SqlConnection connection, SqlTransaction transaction)
        {
            // Inserts the default schedule row for a new branch inside the registration
            // transaction. The row starts in state Updated so the branch receives it as new on its
            // first GetBranchConfiguration.
            logWriter.Write("Enter InsertBranchSiteConfig()", LogLevel.INFO);

            SqlCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandTimeout = serverConfig.DB.Timeout;

            command.CommandText = string.Format(@"insert into dbo.dash_branchconfig(BranchID, SyncTime, MaxRetryCount, RetryInterval, State) 
                             Values(@BranchID, @SyncTime, @MaxRetryCount, @RetryInterval, @State)");
            AddParameter(command, "@BranchID", System.Data.SqlDbType.BigInt, branchID);

            DateTime dtCurrent = DateTime.Now;
            // SyncTime is today at 02:00 local server time, converted to UTC: on a server at UTC+8
            // that is 18:00 UTC on the previous day.
            AddParameter(command, "@SyncTime", System.Data.SqlDbType.DateTime, new DateTime(dtCurrent.Year, dtCurrent.Month, dtCurrent.Day, 2, 0, 0, 0).ToUniversalTime());
            AddParameter(command, "@MaxRetryCount", System.Data.SqlDbType.Int, -1);
            AddParameter(command, "@RetryInterval", System.Data.SqlDbType.Int, 5);
            AddParameter(command, "@State", System.Data.SqlDbType.Int, (int)BranchConfigState.Updated);

            RemotingWrapperImpl.PrintfSqlCommandInfo(command);

            command.ExecuteNonQuery();
            logWriter.Write("Leave InsertBranchSiteConfig()", LogLevel.INFO);
        }

        /// <summary>
        /// Does not remove the row: it writes a fixed Status value for the UUID, leaving the branch
        /// tables and config in place.
        /// </summary>
        private void DeleteBranchSiteRecord(string branchSiteUUID)
        {
            logWriter.Write("Enter DeleteBranchSiteRecord()", LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format("update dbo.dash_branchsite set Status = @Status where UUID = @UUID");
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(branchSiteUUID));
                    AddParameter(command, "@Status", System.Data.SqlDbType.Int, 6);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);

                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            logWriter.Write("Leave DeleteBranchSiteRecord()", LogLevel.INFO);
        }

        /// <summary>
        /// Never throws: connection or insert errors go to the file log only, which lets every
        /// catch block call it while handling another failure. A null branchID switches to an
        /// insert that omits the BranchID column. The timestamp is local server time.
        /// </summary>
        private static void AddASDBLog(long? branchID, SyncLogSeverity severity, string message)
        {
            logWriter.Write("Enter AddASDBLog()", LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    if (branchID != null)
                    {
                        command.CommandText = string.Format("insert into dbo.dash_logs(BranchID, Severity, Message, DateTime) Values(@BranchID, @Severity, @Message, @DateTime)");
                    }
                    else
                    {
                        command.CommandText = string.Format("insert into dbo.dash_logs(Severity, Message, DateTime) Values(@Severity, @Message, @DateTime)");
                    }
                    if (branchID != null)
                    {
                        AddParameter(command, "@BranchID", System.Data.SqlDbType.VarChar, branchID.Value);
                    }
                    AddParameter(command, "@Severity", System.Data.SqlDbType.Int, severity);
                    AddParameter(command, "@Message", System.Data.SqlDbType.VarChar, message);
                    AddParameter(command, "@DateTime", System.Data.SqlDbType.DateTime, DateTime.Now);
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                }
            }

            logWriter.Write("Leave AddASDBLog()", LogLevel.INFO);
        }

        // This function is used to delete records
        private void DeleteRecord(ChangedRecord record, SqlConnection connection, SqlTransaction transaction, long branchID)
        {
            // Turns each row element into one DELETE on branch_NNN_<table>, matching every key
            // column from the schema; values come from the row attributes named exactly like the
            // columns, since the attribute lookup is case-sensitive. A missing attribute throws
            // NullReferenceException and rolls back the batch. Zero deleted rows is not an error.
            // Example: keys A and B, branch 7, table dbo.asjob give delete from branch_007_asjob
            // where A=@A and B=@B.
            logWriter.Write("Enter DeleteRecord()", LogLevel.INFO);

            if (string.IsNullOrEmpty(record.Contents))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(record.Contents);

            XmlNodeList rows = xmlDoc.GetElementsByTagName("row");
            foreach (XmlNode row in rows)
            {
                // delete
                SqlCommand deleteCommand = connection.CreateCommand();
                deleteCommand.CommandTimeout = serverConfig.DB.Timeout;
                deleteCommand.Transaction = transaction;
                StringBuilder deleteBuilder = new StringBuilder();
                // The schema lookup is repeated for every row of the same record; a table name
                // missing from asdbTables throws KeyNotFoundException.
                TableSchema tableSchema = asdbTables[RemotingWrapperImpl.TrimTableName(record.TableName).ToLower()];
                TableColumn[] keyColumns = tableSchema.GetKeyColumns();

                // The branch prefix uses the same {0:D3} padding as registration, and any schema
                // prefix on the record's table name is dropped by TrimTableName.
                deleteBuilder.Append("delete from ").Append(string.Format("branch_{0:D3}_", branchID)).Append(RemotingWrapperImpl.TrimTableName(record.TableName)).Append(" where ");
                for (int i = 0; i < keyColumns.Length; i++)
                {
                    if (i > 0)
                    {
                        deleteBuilder.Append(" and ");
                    }
                    TableColumn column = keyColumns[i];                    

                    // For asnode the NodeName key goes through dbo.GetNodeName on the server, so
                    // the row is matched on what that function returns for the branch's value, not
                    // on the raw text.
                    if ((record.TableName.Trim().ToLower() == "asnode") && (column.Name.ToLower() == "nodename"))
                    {
                        // get NodeName Id for specified NodeName
                        deleteBuilder.Append(" ").Append(column.Name).Append("=").AppendFormat("dbo.GetNodeName(@{0})", column.Name);
                    }
                    else
                    {
                        deleteBuilder.Append(" ").Append(column.Name).Append("=").Append("@").Append(column.Name);
                    }
                    
                    SqlParameter parameter = CreateParameter(deleteCommand, "@" + column.Name, column.DataType, row.Attributes[column.Name].Value);
                    deleteCommand.Parameters.Add(parameter);
                }
                deleteCommand.CommandText = deleteBuilder.ToString();
                RemotingWrapperImpl.PrintfSqlCommandInfo(deleteCommand);
                int affectedRow = deleteCommand.ExecuteNonQuery();
            }
            logWriter.Write("Leave DeleteRecord()", LogLevel.INFO);
        }

        /// <summary>
        /// Same delete as DeleteRecord, except four key columns are read from attributes under
        /// fixed spellings: topologyId, componentId, majorVersion and minorVersion, in any case in
        /// the schema, are looked up as TopologyId, ComponentId, MajorVersion and MinorVersion, the
        /// spellings InsertChangedRecordForLicenseTable converts from.
        /// </summary>
        private void DeleteRecordForLicenseTable(ChangedRecord record, SqlConnection connection, SqlTransaction transaction, long branchID)
        {

            logWriter.Write("Enter DeleteRecordForLicenseTable()", LogLevel.INFO);

            if (string.IsNullOrEmpty(record.Contents))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(record.Contents);

            XmlNodeList rows = xmlDoc.GetElementsByTagName("row");
            foreach (XmlNode row in rows)
            {
                // delete
                SqlCommand deleteCommand = connection.CreateCommand();
                deleteCommand.CommandTimeout = serverConfig.DB.Timeout;
                deleteCommand.Transaction = transaction;
                StringBuilder deleteBuilder = new StringBuilder();
                TableSchema tableSchema = asdbTables[RemotingWrapperImpl.TrimTableName(record.TableName).ToLower()];
                TableColumn[] keyColumns = tableSchema.GetKeyColumns();

                deleteBuilder.Append("delete from ").Append(string.Format("branch_{0:D3}_", branchID)).Append(RemotingWrapperImpl.TrimTableName(record.TableName)).Append(" where ");
                for (int i = 0; i < keyColumns.Length; i++)
                {
                    if (i > 0)
                    {
                        deleteBuilder.Append(" and ");
                    }
                    TableColumn column = keyColumns[i];

                    if ((record.TableName.Trim().ToLower() == "asnode") && (column.Name.ToLower() == "nodename"))
                    {
                        // get NodeName Id for specified NodeName
                        deleteBuilder.Append(" ").Append(column.Name).Append("=").AppendFormat("dbo.GetNodeName(@{0})", column.Name);
                    }
                    else
                    {
                        deleteBuilder.Append(" ").Append(column.Name).Append("=").Append("@").Append(column.Name);
                    }

                    string newColumnName = column.Name;
                    if ((String.Compare(newColumnName, "topologyId", true) == 0))
                    {
                        newColumnName = "TopologyId";
                    }
                    else if (String.Compare(newColumnName, "componentId", true) == 0)
                    {
                        newColumnName = "ComponentId";
                    }
                    else if (String.Compare(newColumnName, "majorVersion", true) == 0)
                    {
                        newColumnName = "MajorVersion";
                    }
                    else if (String.Compare(newColumnName, "minorVersion", true) == 0)
                    {
                        newColumnName = "MinorVersion";
                    }

                    SqlParameter parameter = CreateParameter(deleteCommand, "@" + newColumnName, column.DataType, row.Attributes[newColumnName].Value);
                    deleteCommand.Parameters.Add(parameter);
                }
                deleteCommand.CommandText = deleteBuilder.ToString();
                RemotingWrapperImpl.PrintfSqlCommandInfo(deleteCommand);
                int affectedRow = deleteCommand.ExecuteNonQuery();
            }

            logWriter.Write("Leave DeleteRecordForLicenseTable()", LogLevel.INFO); 
        }

        // This function is used to insert records
        // Note: Writing none table records in to the Node table might cause duplicate key error
        private void InsertChangedRecord(ChangedRecord record, SqlConnection connection, SqlTransaction transaction, SqlConnection setIdentityCon, long branchID)
        {
            // Turns each row element into one INSERT into branch_NNN_<table> whose columns are the
            // row's attributes in document order, each bracketed and bound as @param0, @param1 and
            // so on with the type the schema gives for that column. Around each insert
            // IDENTITY_INSERT is switched on and, in the finally, off again on both connections,
            // with switching errors swallowed.
            logWriter.Write("Enter InsertChangedRecord()", LogLevel.INFO);

            if (string.IsNullOrEmpty(record.Contents))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(record.Contents);

            XmlNodeList rows = xmlDoc.GetElementsByTagName("row");
            foreach (XmlNode row in rows)
            {
                SqlCommand insertCommand = connection.CreateCommand();
                insertCommand.CommandTimeout = serverConfig.DB.Timeout;
                insertCommand.Transaction = transaction;
                StringBuilder insertBuilder = new StringBuilder();
                StringBuilder columnBuilder = new StringBuilder(), paramBuilder = new StringBuilder();
                TableSchema tableSchema = asdbTables[RemotingWrapperImpl.TrimTableName(record.TableName).ToLower()];

                insertBuilder.Append("insert into ").Append(string.Format("branch_{0:D3}_", branchID)).Append(RemotingWrapperImpl.TrimTableName(record.TableName));
                if (row != null)
                {
                    XmlAttributeCollection attributes = row.Attributes;
                    for (int i = 0; i < attributes.Count; i++)
                    {
                        if (i > 0)
                        {
                            columnBuilder.Append(",");
                            paramBuilder.Append(",");
                        }
                        columnBuilder.Append("[");
                        columnBuilder.Append(attributes[i].Name);
                        columnBuilder.Append("]");
                        // For asnode the NodeName value goes through dbo.GetNodeName on the
                        // server, as in DeleteRecord, instead of being inserted as text.
                        if ((record.TableName.Trim().ToLower() == "asnode") && (attributes[i].Name.Trim().ToLower() == "nodename"))
                        {
                            // get NodeName Id for specified NodeName
                            paramBuilder.AppendFormat("dbo.GetNodeName(@param{0})", i);
                        }
                        else
                        {
                            paramBuilder.Append("@param" + i);
                        }

                        // The column type comes from the schema by attribute name, and
                        // CreateParameter converts the attribute text to match: Base64 for binary
                        // types, UTC-to-local for dates.
                        SqlParameter parameter = CreateParameter(insertCommand, "@param" + i, tableSchema.GetColumnType(attributes[i].Name), attributes[i].Value);
                        insertCommand.Parameters.Add(parameter);
                    }

                    insertBuilder.Append(" (").Append(columnBuilder.ToString()).Append(" )")
                        .Append(" values (").Append(paramBuilder.ToString()).Append(")");
                }

                try
                {
                    try
                    {
                        SqlCommand setIdentityCommand = setIdentityCon.CreateCommand();
                        setIdentityCommand.CommandTimeout = serverConfig.DB.Timeout;
                        // IDENTITY_INSERT lets explicit values go into an identity column.
                        // Failures, for example on a table without an identity column, land in the
                        // empty catch and the insert runs anyway; if this first SET throws, the
                        // one on the transaction connection is not attempted.
                        setIdentityCommand.CommandText = "SET IDENTITY_INSERT " + RemotingWrapperImpl.TrimTableName(record.TableName) + " ON;";
                        RemotingWrapperImpl.PrintfSqlCommandInfo(setIdentityCommand);
                        setIdentityCommand.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    SqlCommand setIdentityCommand3 = connection.CreateCommand();
                    setIdentityCommand3.CommandTimeout = serverConfig.DB.Timeout;
                    setIdentityCommand3.Transaction = transaction;
                    setIdentityCommand3.CommandText = "SET IDENTITY_INSERT " + RemotingWrapperImpl.TrimTableName(record.TableName) + " ON;";
                    RemotingWrapperImpl.PrintfSqlCommandInfo(setIdentityCommand3);
                    setIdentityCommand3.ExecuteNonQuery();
                }
                catch
                {
                }
                try
                {
                    insertCommand.CommandText = insertBuilder.ToString();
                    RemotingWrapperImpl.PrintfSqlCommandInfo(insertCommand);
                    int affectedRow = insertCommand.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    if (e is SqlException)
                    {
                        SqlException sqlException = e as SqlException;
                        // 2601 is SQL Server's duplicate-key error for a unique index; that row is
                        // skipped and the batch goes on, so rows sent twice do not abort it. Other
                        // SqlException numbers propagate and roll back the batch, while an
                        // exception that is not a SqlException is swallowed here as well.
                        if (sqlException.Number != 2601)
                        {
                            throw e;
                        }
                    }
                }
                finally
                {
                    try
                    {
                        try
                        {
                            SqlCommand setIdentityCommand2 = setIdentityCon.CreateCommand();
                            setIdentityCommand2.CommandTimeout = serverConfig.DB.Timeout;
                            // SQL Server allows IDENTITY_INSERT on for only one table per session
                            // at a time, so it is turned off after every row; otherwise the next
                            // row for a different table could not switch it on.
                            setIdentityCommand2.CommandText = "SET IDENTITY_INSERT " + RemotingWrapperImpl.TrimTableName(record.TableName) + " OFF;";
                            RemotingWrapperImpl.PrintfSqlCommandInfo(setIdentityCommand2);
                            setIdentityCommand2.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        
                        SqlCommand setIdentityCommand4 = connection.CreateCommand();
                        setIdentityCommand4.CommandTimeout = serverConfig.DB.Timeout;
                        setIdentityCommand4.Transaction = transaction;
                        setIdentityCommand4.CommandText = "SET IDENTITY_INSERT " + RemotingWrapperImpl.TrimTableName(record.TableName) + " OFF;";
                        RemotingWrapperImpl.PrintfSqlCommandInfo(setIdentityCommand4);
                        setIdentityCommand4.ExecuteNonQuery();
                    }
                    catch
                    {
                    }
                }
            }
            logWriter.Write("Leave InsertChangedRecord()", LogLevel.INFO);
        }

        /*
         * This function is used to insert records specially for the tbl_wcf_component2license table. 
         * 
         * As the table structure changes for this release, we need to convert the message sent from
         * branch to central before we actually insert the records. 
         * 
         * The difference is that: for previous release, tbl_wcf_component2license only contains two
         * fields: LicensedCount, usedageCount, in this release we add more fields and change the semantics of
         * the original fields.
         */
        private void InsertChangedRecordForLicenseTable(ChangedRecord record, SqlConnection connection, SqlTransaction transaction, SqlConnection setIdentityCon, long branchID)
        {
            // Renames and derives columns before building the same INSERT as InsertChangedRecord:
            // LicensedCount becomes totalLicenses, usageCount becomes usedLicenses, four key names
            // change capitalisation, other attributes pass through, and unusedLicenses and
            // minLicensesNeed are appended. Example: LicensedCount 10 and usageCount 3 give 10, 3
            // and unusedLicenses 7; usageCount 12 gives unusedLicenses 0, since a negative
            // difference is clamped. minLicensesNeed is always the text -1.
            logWriter.Write("Enter InsertChangedRecordForLicenseTable()", LogLevel.INFO);

            if (string.IsNullOrEmpty(record.Contents))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(record.Contents);

            XmlNodeList rows = xmlDoc.GetElementsByTagName("row");
            foreach (XmlNode row in rows)
            {
                SqlCommand insertCommand = connection.CreateCommand();
                insertCommand.CommandTimeout = serverConfig.DB.Timeout;
                insertCommand.Transaction = transaction;
                StringBuilder insertBuilder = new StringBuilder();
                StringBuilder columnBuilder = new StringBuilder(), paramBuilder = new StringBuilder();
                TableSchema tableSchema = asdbTables[RemotingWrapperImpl.TrimTableName(record.TableName).ToLower()];

                insertBuilder.Append("insert into ").Append(string.Format("branch_{0:D3}_", branchID)).Append(RemotingWrapperImpl.TrimTableName(record.TableName));
                if (row != null)
                {
                    XmlAttributeCollection attributes = row.Attributes;

                    int nativeTotalLicenseCount = 0;
                    int nativeUsedLicenseCount = 0;

                    // The list keeps the column order and the dictionary the values; every branch
                    // adds to both, so their counts stay equal and the second loop can index the
                    // list up to the dictionary's count.
                    List<string> convertedAttrsKey = new List<string>();
                    Dictionary<string, string> convertedAttrsValue = new Dictionary<string, string>();

                    for (int i = 0; i < attributes.Count; i++)
                    {
                        // Attribute names are matched case-insensitively here, so licensedcount or
                        // LICENSEDCOUNT is renamed as well.
                        if (String.Compare(attributes[i].Name, "LicensedCount", true) == 0)
                        {
                            convertedAttrsKey.Add("totalLicenses");
                            convertedAttrsValue.Add("totalLicenses", attributes[i].Value);

                            // Int32.Parse throws on a non-numeric or empty count, which rolls back
                            // the whole batch.
                            nativeTotalLicenseCount = Int32.Parse(attributes[i].Value);
                        }
                        else if (String.Compare(attributes[i].Name, "usageCount", true) == 0)
                        {
                            convertedAttrsKey.Add("usedLicenses");
                            convertedAttrsValue.Add("usedLicenses", attributes[i].Value);

                            nativeUsedLicenseCount = Int32.Parse(attributes[i].Value);
                        }
                        else if (String.Compare(attributes[i].Name, "TopologyId", true) == 0)
                        {
                            convertedAttrsKey.Add("topologyId");
                            convertedAttrsValue.Add("topologyId", attributes[i].Value);
                        }
                        else if (String.Compare(attributes[i].Name, "ComponentId", true) == 0)
                        {
                            convertedAttrsKey.Add("componentId");
                            convertedAttrsValue.Add("componentId", attributes[i].Value);
                        }
                        else if (String.Compare(attributes[i].Name, "MajorVersion", true) == 0)
                        {
                            convertedAttrsKey.Add("majorVersion");
                            convertedAttrsValue.Add("majorVersion", attributes[i].Value);
                        }
                        else if (String.Compare(attributes[i].Name, "MinorVersion", true) == 0)
                        {
                            convertedAttrsKey.Add("minorVersion");
                            convertedAttrsValue.Add("minorVersion", attributes[i].Value);
                        }
                        else
                        {
                            convertedAttrsKey.Add(attributes[i].Name);
                            convertedAttrsValue.Add(attributes[i].Name, attributes[i].Value);
                        }
                    }

                    // If the row already carries an attribute named unusedLicenses or
                    // minLicensesNeed, or two attributes map to the same new name, Dictionary.Add
                    // throws ArgumentException and the batch rolls back.
                    convertedAttrsKey.Add("unusedLicenses");
                    int unusedLicenses = (nativeTotalLicenseCount - nativeUsedLicenseCount) > 0 ? (nativeTotalLicenseCount - nativeUsedLicenseCount) : 0;
                    convertedAttrsValue.Add("unusedLicenses", unusedLicenses.ToString());

                    convertedAttrsKey.Add("minLicensesNeed");
                    convertedAttrsValue.Add("minLicensesNeed", "-1");

                    for (int i = 0; i < convertedAttrsValue.Count; i++)
                    {
                        if (i > 0)
                        {
                            columnBuilder.Append(",");
                            paramBuilder.Append(",");
                        }
                        columnBuilder.Append("[");
                        columnBuilder.Append(convertedAttrsKey[i]);
                        columnBuilder.Append("]");
                        if ((record.TableName.Trim().ToLower() == "asnode") && (convertedAttrsKey[i].Trim().ToLower() == "nodename"))
                        {
                            // get NodeName Id for specified NodeName
                            paramBuilder.AppendFormat("dbo.GetNodeName(@param{0})", i);
                        }
                        else
                        {
                            paramBuilder.Append("@param" + i);
                        }

                        // Parameter types are looked up under the converted names, so the schema
                        // entry for this table decides the types of totalLicenses, usedLicenses
                        // and the appended columns.
                        SqlParameter parameter = CreateParameter(insertCommand, "@param" + i, tableSchema.GetColumnType(convertedAttrsKey[i]), convertedAttrsValue[convertedAttrsKey[i]]);
                        insertCommand.Parameters.Add(parameter);
                    }

                    insertBuilder.Append(" (").Append(columnBuilder.ToString()).Append(" )")
                        .Append(" values (").Append(paramBuilder.ToString()).Append(")");
                }

                try
                {
                    try
                    {
                        SqlCommand setIdentityCommand = setIdentityCon.CreateCommand();
                        setIdentityCommand.CommandTimeout = serverConfig.DB.Timeout;
                        setIdentityCommand.CommandText = "SET IDENTITY_INSERT " + RemotingWrapperImpl.TrimTableName(record.TableName) + " ON;";
                        RemotingWrapperImpl.PrintfSqlCommandInfo(setIdentityCommand);
                        setIdentityCommand.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    SqlCommand setIdentityCommand3 = connection.CreateCommand();
                    setIdentityCommand3.CommandTimeout = serverConfig.DB.Timeout;
                    setIdentityCommand3.Transaction = transaction;
                    setIdentityCommand3.CommandText = "SET IDENTITY_INSERT " + RemotingWrapperImpl.TrimTableName(record.TableName) + " ON;";
                    RemotingWrapperImpl.PrintfSqlCommandInfo(setIdentityCommand3);
                    setIdentityCommand3.ExecuteNonQuery();
                }
                catch
                {
                }
                try
                {
                    insertCommand.CommandText = insertBuilder.ToString();
                    RemotingWrapperImpl.PrintfSqlCommandInfo(insertCommand);
                    int affectedRow = insertCommand.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    if (e is SqlException)
                    {
                        SqlException sqlException = e as SqlException;
                        if (sqlException.Number != 2601)
                        {
                            throw e;
                        }
                    }
                }
                finally
                {
                    try
                    {
                        try
                        {
                            SqlCommand setIdentityCommand2 = setIdentityCon.CreateCommand();
                            setIdentityCommand2.CommandTimeout = serverConfig.DB.Timeout;
                            setIdentityCommand2.CommandText = "SET IDENTITY_INSERT " + RemotingWrapperImpl.TrimTableName(record.TableName) + " OFF;";
                            RemotingWrapperImpl.PrintfSqlCommandInfo(setIdentityCommand2);
                            setIdentityCommand2.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        
                        SqlCommand setIdentityCommand4 = connection.CreateCommand();
                        setIdentityCommand4.CommandTimeout = serverConfig.DB.Timeout;
                        setIdentityCommand4.Transaction = transaction;
                        setIdentityCommand4.CommandText = "SET IDENTITY_INSERT " + RemotingWrapperImpl.TrimTableName(record.TableName) + " OFF;";
                        RemotingWrapperImpl.PrintfSqlCommandInfo(setIdentityCommand4);
                        setIdentityCommand4.ExecuteNonQuery();
                    }
                    catch
                    {
                    }
                }
            }
            logWriter.Write("Leave InsertChangedRecordForLicenseTable()", LogLevel.INFO);
        }
        
        /// <summary>
        /// Converts attribute text into a typed parameter value according to the schema type; each
        /// branch below handles one group of types, and any type not listed passes the string
        /// through unchanged for the server to convert.
        /// </summary>
        private static SqlParameter CreateParameter(SqlCommand command, string parameterName, System.Data.SqlDbType parameterType, string parameterValue)
        {
            SqlParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.SqlDbType = parameterType;
            if (parameter.SqlDbType == System.Data.SqlDbType.Binary || parameter.SqlDbType == System.Data.SqlDbType.VarBinary)
            {
                parameter.DbType = System.Data.DbType.Binary;
                // DbType is set to Binary after SqlDbType; the decoded byte array becomes the
                // value, and text that is not valid Base64 throws FormatException.
                parameter.SqlValue = Convert.FromBase64String(parameterValue);
            }
            else if (parameter.SqlDbType == System.Data.SqlDbType.Text || parameter.SqlDbType == System.Data.SqlDbType.NText
                || parameter.SqlDbType == System.Data.SqlDbType.Image)                
            {
                // Text, NText and Image values arrive as Base64 text that may still carry XML
                // entity escapes; the entities are undone before decoding, and the decoded bytes
                // become the value.
                parameter.SqlValue = Convert.FromBase64String(RemotingWrapperImpl.ConvertXmlSpecialCharacters(parameterValue));
            }
            else if (parameter.SqlDbType == System.Data.SqlDbType.DateTime
                || parameter.SqlDbType == System.Data.SqlDbType.DateTime2)
            {
                // turn GMT to local time
                DateTime gmtTime = DateTime.Parse(parameterValue,
                                                  System.Globalization.DateTimeFormatInfo.InvariantInfo);
                // A value without zone information parses with Kind Unspecified, which ToLocalTime
                // treats as UTC: with the server at UTC+2, 12:00 is stored as 14:00. Parsing with
                // invariant culture keeps the result independent of the server's regional
                // settings.
                parameter.SqlValue = gmtTime.ToLocalTime();
            }
            else if (parameter.SqlDbType == System.Data.SqlDbType.Bit)
            {
                parameter.DbType = System.Data.DbType.Boolean;
                // Value, not SqlValue, takes the bool; any text other than exactly 1, including
                // true, becomes false.
                parameter.Value = "1".Equals(parameterValue);
            }
            else if (parameter.SqlDbType == System.Data.SqlDbType.UniqueIdentifier)
            {
                parameter.SqlValue = new Guid(parameterValue);
            }
            else
            {
                parameter.SqlValue = parameterValue;
            }
            return parameter;
        }

        // This function is called to print the information of a None-query sql command
        private static void PrintfSqlCommandInfo(SqlCommand command)
        {
            // Only builds a log line: each parameter name in a copy of the command text is
            // replaced by its value, quoted for text, date and GUID types and bare for the rest.
            // The command itself is not changed.
            logWriter.Write("Enter PrintfSqlCommandInfo()", LogLevel.INFO);
            if (command != null)
            {
                string strInfo = command.CommandText;
                foreach (SqlParameter parameter in command.Parameters)
                {
                    if (parameter.SqlDbType == System.Data.SqlDbType.VarChar
                        || parameter.SqlDbType == System.Data.SqlDbType.Char
                        || parameter.SqlDbType == System.Data.SqlDbType.NChar
                        || parameter.SqlDbType == System.Data.SqlDbType.NText
                        || parameter.SqlDbType == System.Data.SqlDbType.NVarChar
                        || parameter.SqlDbType == System.Data.SqlDbType.Text
                        || parameter.SqlDbType == System.Data.SqlDbType.DateTime
                        || parameter.SqlDbType == System.Data.SqlDbType.DateTime2
                        || parameter.SqlDbType == System.Data.SqlDbType.UniqueIdentifier)
                    {
                        strInfo = strInfo.Replace(parameter.ParameterName, "'" + parameter.Value.ToString() + "'");
                    }
                    else
                    {
                        strInfo = strInfo.Replace(parameter.ParameterName, parameter.Value.ToString());
                    }
                }
                logWriter.Write("command.CommandText = " + strInfo, LogLevel.INFO);
            }
            logWriter.Write("Leave PrintfSqlCommandInfo()", LogLevel.INFO);
        }        

        /// <summary>
        /// Reads the embedded DBSchema.xml: every Table element becomes a TableSchema, every Column
        /// is added as a column, and those whose IsKey is exactly True, case-sensitive, are also
        /// added as key columns, with IsIdentity marking identity keys. Any error is logged and the
        /// tables read so far are returned, so the service starts with a partial schema rather than
        /// failing.
        /// </summary>
        public static Dictionary<string, TableSchema> LoadDBSchema()
        {            
            logWriter.Write("Enter LoadDBSchema()", LogLevel.INFO);

            Dictionary<string, TableSchema> dbTables = new Dictionary<string, TableSchema>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();                
                // The resource name combines the default namespace with the file name; if no such
                // resource exists, Load receives null and throws, leaving the dictionary empty.
                xmlDoc.Load(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ObmeLix.CentralDashboard.RemotingService.DBSchema.xml"));

                XmlNodeList tables = xmlDoc.GetElementsByTagName("Table");
                dbTables.Clear();
                foreach (XmlNode table in tables)
                {                    
                    TableSchema schema = new TableSchema();
                    // A Table element without a Columns child makes this indexer return null and
                    // the call throw, ending the load at that table.
                    XmlNodeList columns = table["Columns"].GetElementsByTagName("Column");
                    foreach (XmlNode column in columns)
                    {
                        if ("True".Equals(column.Attributes["IsKey"].Value))
                        {
                            bool isIdentity = false;
                            if (column.Attributes["IsIdentity"] != null && "True".Equals(column.Attributes["IsIdentity"].Value))
                            {
                                isIdentity = true;
                            }
                            schema.AddKeyColumn(column.Attributes["Name"].Value, column.Attributes["DataType"].Value, isIdentity);
                        }
                        schema.AddColumn(column.Attributes["Name"].Value, column.Attributes["DataType"].Value);
                    }

                    // Keys are stored in lower case to match the lower-cased lookups in the replay
                    // helpers; a second table with the same name in any case makes Add throw.
                    dbTables.Add(table.Attributes["Name"].Value.ToLower(), schema);
                    logWriter.Write(string.Format("AddTable: {0}", table.Attributes["Name"].Value.ToLower()), LogLevel.DEBUG);                    
                }                
            }
            catch (Exception e)
            {
                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);                
            }

            logWriter.Write("Leave LoadDBSchema()", LogLevel.INFO);

            return dbTables;
        }

        // Build the dump file path of a table and make sure it stays inside the branch dump folder
        private static string GetDumpFilePath(string dumpFolderPath, string tableName)
        {
            // Resolves both paths fully and requires the file to sit inside the folder, compared
            // case-insensitively. The trailing separator is added so a folder ending in \7 does
            // not accept a file under \70. Example: table name ..\8\asjob resolves into folder 8,
            // and an absolute table name replaces the folder in Path.Combine; both throw
            // ArgumentException.
            string folder = System.IO.Path.GetFullPath(dumpFolderPath);
            string filePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, tableName + dbDumpFileNamePostfix));
            if (!folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                folder += System.IO.Path.DirectorySeparatorChar;
            }
            if (!filePath.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid table name: " + tableName);
            }
            return filePath;
        }

        /// <summary>
        /// Keeps the text after the last dot: dbo.asjob gives asjob, a.b.asjob gives asjob, asjob
        /// stays as is, and dbo. gives an empty string. A null name throws.
        /// </summary>
        public static string TrimTableName(string tableName)
        {
            string realTableName = "";
            int indexOfDot = tableName.LastIndexOf(".");
            if (indexOfDot >= 0)
            {
                realTableName = tableName.Substring(indexOfDot + 1, tableName.Length - indexOfDot - 1);
            }
            else
            {
                realTableName = tableName;
            }
            return realTableName;
        }     
            
        /// <summary>
        /// Reports the last change ID stored for the branch. lastSyncID stays -1 when the precheck
        /// fails, when no row matches, or when the query fails; a failed query is only logged, so
        /// result remains Success in that case.
        /// </summary>
        public SyncResult GetLastSyncID(string branchSiteUUID, out long lastSyncID)
        {
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter GetLastSyncID()", LogLevel.INFO);
            
            long branchID = 0;

            lastSyncID = -1; // invalid sync id

            SyncResult result = SyncResult.Success;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    result = this.BranchPreConditionCheck(branchSiteUUID, out branchID);
                    if (result != SyncResult.Success)
                    {
                        throw new GoOutException();
                    }

                    using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
                    {
                        connection.Open();
                        SqlCommand command = connection.CreateCommand();
                        command.CommandTimeout = serverConfig.DB.Timeout;
                        command.CommandText = "select LastSyncID from dash_branchsite where UUID = @UUID";
                        AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(branchSiteUUID));
                        object returnValue = command.ExecuteScalar();
                        // ExecuteScalar returns null only when no row matches; a NULL column value
                        // comes back as DBNull, whose empty text makes long.Parse throw, so that
                        // case also ends with -1.
                        if (returnValue != null)
                        {
                            lastSyncID = long.Parse(returnValue.ToString());
                        }
                    }
                    
                    logWriter.Write(string.Format("Last Sync ID:{0}", lastSyncID), LogLevel.DEBUG);
                    logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
                    logWriter.Write("Leave GetLastSyncID()", LogLevel.INFO);
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks only that the UUID has exactly one row; unlike the precheck it ignores status, so
        /// a suspended, clearing or deleted branch still gets Success.
        /// </summary>
        public SyncResult CheckBranchRegisterStatus(string branchSiteUUID)
        {
            logWriter.Write("----------------------------------------------------------", LogLevel.INFO);
            logWriter.Write("Enter CheckBranchRegisterStatus()", LogLevel.INFO);            

            SyncResult result = SyncResult.Success;

            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    // branch have beem deleted manually?
                    if (!IsUUIDExists(branchSiteUUID))
                    {
                        RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_WARNING, string.Format(ASDBLogMessage.BranchInvalidUUID, branchSiteUUID));
                        result = SyncResult.Invalid_UUID;
                        logWriter.Write("Invalid branchUUID: " + branchSiteUUID, LogLevel.ERROR);
                        throw new GoOutException();
                    }
                }
                catch (Exception e)
                {
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                        if (RemotingWrapperImpl.IsDeakLockError(e))
                        {
                            result = SyncResult.Server_Busy;
                        }
                        else
                        {
                            result = SyncResult.General_Error;
                        }
                    }
                }
            }

            logWriter.Write("Leave CheckBranchRegisterStatus() result = " + result, LogLevel.INFO);

            return result;
        }

        /// <summary>
        /// Runs an embedded script batch by batch on the caller's connection and transaction: lines
        /// that are GO alone end a batch, and text after the last GO runs at the end. With a
        /// non-empty parameterString each batch passes through string.Format, so {0} becomes that
        /// string and any literal brace must be doubled or FormatException stops the script. A
        /// script name with no matching resource makes the StreamReader constructor throw.
        /// </summary>
        private static void ExecuteSQLFile(string sqlFileName, string parameterString, SqlConnection connection, SqlTransaction transaction)
        {
            logWriter.Write("Enter ExecuteSQLFile() sqlFileName = " + sqlFileName, LogLevel.INFO);

            SqlCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandTimeout = serverConfig.DB.Timeout;            

            System.IO.Stream fileStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ObmeLix.CentralDashboard.RemotingService." + sqlFileName);
            System.IO.StreamReader reader = new System.IO.StreamReader(fileStream);
            StringBuilder buffer = new StringBuilder();
            string aLine = "";
            while ((aLine = reader.ReadLine()) != null)
            {
                // Trim and ToUpper make go, Go and indented GO separators too; a line holding GO
                // plus other text stays part of the SQL.
                if (aLine.Trim().ToUpper() != "GO") // This is a seperator in script
                {
                    buffer.AppendLine(aLine);
                }
                else
                {
                    if (buffer.Length > 0)
                    {
                        if (parameterString.Length > 0)
                        {
                            // An empty parameterString sends the batch unchanged, so braces in it
                            // are then left as they are.
                            command.CommandText = string.Format(buffer.ToString(), parameterString);
                        }
                        else
                        {
                            command.CommandText = buffer.ToString();
                        }
                        logWriter.Write(command.CommandText, LogLevel.DEBUG);
                        command.ExecuteNonQuery();
                        buffer.Remove(0, buffer.Length);
                    }
                }
            }
            if (buffer.Length > 0)
            {
                command.CommandText = buffer.ToString();
                if (parameterString.Length > 0)
                {
                    command.CommandText = string.Format(buffer.ToString(), parameterString);
                }
                else
                {
                    command.CommandText = buffer.ToString();
                }                
                logWriter.Write(command.CommandText, LogLevel.DEBUG);
                command.ExecuteNonQuery();                
            }

            logWriter.Write("Leave ExecuteSQLFile()", LogLevel.INFO);
        }

        /// <summary>
        /// Starts a program without the shell, waits up to commandLineTimeout, and returns its
        /// standard output when redirectOutput is set. Only argumentsHidePassword reaches the logs,
        /// while the real arguments go to the process. On timeout the process is not stopped; an
        /// error entry goes to dash_logs, without a branch when branchID is 0, and an empty string
        /// is returned.
        /// </summary>
        private string ExecuteCommandLine(long branchID, string commandName, string arguments, string argumentsHidePassword, bool redirectOutput)
        {            
            logWriter.Write("Enter ExecuteCommandLine() commandName = " + commandName, LogLevel.INFO);

            string commandLine = commandName + " " + argumentsHidePassword;
            logWriter.Write("Command Line = " + commandLine, LogLevel.DEBUG);            
            
            string outputString = string.Empty;           
                      
            // UseShellExecute false is required for redirecting standard output, and it makes
            // commandName run directly rather than through shell file associations.
            ProcessStartInfo info = new ProcessStartInfo(commandName);
            info.Arguments = arguments;                    
            info.RedirectStandardOutput = redirectOutput;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.UseShellExecute = false;      
            
            Process process = Process.Start(info);
            StreamReader reader = null;
            if (redirectOutput)
            {
                reader = process.StandardOutput;
            }

            // WaitForExit with a timeout returns when the process ends or after 600000 ms;
            // HasExited then tells the two cases apart.
            process.WaitForExit(RemotingWrapperImpl.commandLineTimeout);
            if (process.HasExited)
            {
                if (redirectOutput)
                {
                    // The output is read only after the process has ended, in one ReadToEnd call.
                    outputString = reader.ReadToEnd();
                }
            }
            else
            {
                // process has run to TimeOut.
                logWriter.Write("ExecuteCommandLine() time out error!", LogLevel.ERROR);

                if (branchID == 0)
                {
                    RemotingWrapperImpl.AddASDBLog(null, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.CommandLineTimeOut, commandLine));
                }
                else
                {
                    RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.CommandLineTimeOut, commandLine));
                }
            }

            logWriter.Write("Leave ExecuteCommandLine() outputString = " + outputString, LogLevel.INFO);
            return outputString;
        }

        /// <summary>
        /// Deletes every row of the branch copy of the table on its own connection, committing at
        /// once. The name is bracketed with ] doubled, so branch 7 and asjob give delete from
        /// [branch_007_asjob].
        /// </summary>
        private void ClearBranchTable(string tableName, long branchID)
        {            
            logWriter.Write(string.Format("Enter ClearBranchTable(), tableName = {0}, branchID = {1}", tableName, branchID), LogLevel.INFO);
            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {                    
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = "delete from " + string.Format("[branch_{0:D3}_{1}]", branchID, tableName.Replace("]", "]]"));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            logWriter.Write("Leave ClearBranchTable()", LogLevel.INFO);
        }

        /// <summary>
        /// True when the branch copy of the table holds at least one row; uses the same bracketed
        /// name as ClearBranchTable, and query errors are rethrown.
        /// </summary>
        private bool CheckBcpResult(string tableName, long branchID)
        {
            logWriter.Write(string.Format("Enter CheckBcpResult(), tableName = {0}, branchID = {1}", tableName, branchID), LogLevel.INFO);


            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                bool bResult = false;
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = "select count(*) from " + string.Format("[branch_{0:D3}_{1}]", branchID, tableName.Replace("]", "]]"));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    int count = (int)command.ExecuteScalar();
                    if (count > 0)
                    {
                        bResult = true;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                logWriter.Write("Leave CheckBcpResult(), bResult = " + bResult, LogLevel.INFO);

                return bResult;
            }                   
        }

        /// <summary>
        /// Stamps LastConnection with local server time; errors are logged and swallowed, so
        /// callers never see a failure.
        /// </summary>
        private void UpdateBranchLastConnectTime(string UUID)
        {
            logWriter.Write(string.Format("Enter UpdateBranchLastConnectTime(), UUID = {0}", UUID), LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                        @"update dash_branchsite set LastConnection = @LastConnection where UUID = @UUID");
                    AddParameter(command, "@LastConnection", System.Data.SqlDbType.DateTime, DateTime.Now);
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                }
            }

            logWriter.Write("Leave UpdateBranchLastConnectTime()", LogLevel.INFO);
        }

        /// <summary>
        /// Resolves hostName on the central server; when DNS gives no address the stored IP is kept
        /// and only UTCOffset is written. Errors are logged and swallowed.
        /// </summary>
        private void UpdateBranchIPAndTimeZoneInfo(string UUID, string hostName, int UTCOffset)
        {
            logWriter.Write(string.Format("Enter UpdateBranchIPAndTimeZoneInfo(), UUID = {0}", UUID), LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    string ipAddress = GetIPByHostName(hostName);

                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    if (ipAddress.Length > 0)
                    {
                        command.CommandText = string.Format(
                        @"update dash_branchsite set IP = @IP, UTCOffset = @UTCOffset where UUID = @UUID");
                    }
                    else
                    {
                        command.CommandText = string.Format(
                        @"update dash_branchsite set UTCOffset = @UTCOffset where UUID = @UUID");
                    }
                    if (ipAddress.Length > 0)
                    {
                        AddParameter(command, "@IP", System.Data.SqlDbType.VarChar, ipAddress);
                    }
                    AddParameter(command, "@UTCOffset", System.Data.SqlDbType.Int, UTCOffset);
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                }
            }

            logWriter.Write("Leave UpdateBranchIPAndTimeZoneInfo()", LogLevel.INFO);
        }

        /// <summary>
        /// Unlike the neighbouring update helpers it logs and rethrows, so UpdateBranchVersion can
        /// report Server_Busy or UpdateDB_Fail.
        /// </summary>
        private void UpdateBranchVersionInfo(string UUID, BranchVersionInfo branchVersionInfo)
        {
            logWriter.Write(string.Format("Enter UpdateBranchVersionInfo(), UUID = {0}, MajorVersion = {1}, MinorVersion = {2}, ServicePack = {3}, BuildNumber = {4}",
                            UUID, branchVersionInfo.MajorVersion, branchVersionInfo.MinorVersion, branchVersionInfo.ServicePack, branchVersionInfo.BuildNumber), LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {                    
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = string.Format(
                    @"update dash_branchsite set MajorVersion = @MajorVersion, MinorVersion = @MinorVersion, ServicePack = @ServicePack, BuildNumber = @BuildNumber where UUID = @UUID");

                    AddParameter(command, "@MajorVersion", System.Data.SqlDbType.Int, branchVersionInfo.MajorVersion);
                    AddParameter(command, "@MinorVersion", System.Data.SqlDbType.Int, branchVersionInfo.MinorVersion);
                    AddParameter(command, "@ServicePack", System.Data.SqlDbType.Int, branchVersionInfo.ServicePack);
                    AddParameter(command, "@BuildNumber", System.Data.SqlDbType.Int, branchVersionInfo.BuildNumber);
                    AddParameter(command, "@UUID", System.Data.SqlDbType.UniqueIdentifier, new Guid(UUID));
                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    logWriter.Write(string.Format("UpdateBranchVersionInfo() exception: {0}", e.Message), LogLevel.ERROR);
                    throw e;
                }
            }

            logWriter.Write("Leave UpdateBranchVersionInfo()", LogLevel.INFO);
        }

        /// <summary>
        /// Picks one address for a host name. A single address is returned as is; with several, the
        /// loop keeps the last one that is not an IPv6 link-local, multicast or site-local address,
        /// and IPv4 addresses always qualify. Example: a link-local IPv6 address followed by two
        /// IPv4 addresses returns the second IPv4 address. If none qualifies the first entry is
        /// used, and any lookup error yields an empty string.
        /// </summary>
        private string GetIPByHostName(string hostName)
        {
            logWriter.Write("Enter GetIPByHostName() hostName = " + hostName, LogLevel.INFO);
            string ipAddress = string.Empty;
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
                if (hostEntry.AddressList.Length >= 1)
                {
                    if (hostEntry.AddressList.Length == 1)
                    {
                        ipAddress = hostEntry.AddressList[0].ToString();
                    }
                    else
                    {
                        foreach (IPAddress addr in hostEntry.AddressList)
                        {
                            if (addr.IsIPv6LinkLocal == false
                                && addr.IsIPv6Multicast == false
                                && addr.IsIPv6SiteLocal == false)
                            {
                                ipAddress = addr.ToString();
                            }
                        }
                        if (ipAddress.Length < 1)
                        {
                            ipAddress = hostEntry.AddressList[0].ToString();
                        }
                    }
                }                
            }
            catch (Exception e)
            {
                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
            }

            logWriter.Write("Leave GetIPByHostName() ipAddress = " + ipAddress, LogLevel.INFO);
            return ipAddress;
        }
        
        /// <summary>
        /// Undoes the five predefined XML entities in a fixed order, beginning with &amp;amp;;
        /// numeric character references are left as they are.
        /// </summary>
        private static string ConvertXmlSpecialCharacters(string inString)
        {
            logWriter.Write("Enter ConvertXmlSpecialCharacters(), inString = " + inString, LogLevel.INFO);

            string outString = inString;
            outString = outString.Replace("&amp;", "&");
            outString = outString.Replace("&apos;", "'");
            outString = outString.Replace("&quot;", "\"");
            outString = outString.Replace("&gt;", ">");
            outString = outString.Replace("&lt;", "<");

            logWriter.Write("Leave ConvertXmlSpecialCharacters(), outString" + outString, LogLevel.INFO);
            return outString;
        }

        /// <summary>
        /// Opens a connection and sets DEADLOCK_PRIORITY to -10, the lowest value, so when this
        /// session deadlocks with one of higher priority the server rolls this one back with error
        /// 1205, which IsDeakLockError turns into Server_Busy. If the SET fails the connection is
        /// closed and the exception rethrown with its original stack.
        /// </summary>
        private static SqlConnection CreateSqlConnection(string connectionString)
        {            
            logWriter.Write("Enter CreateSqlConnection()", LogLevel.INFO);

            SqlConnection connection = new SqlConnection(connectionString);
            connection.Open();
            try
            {
                SqlCommand dlp = new SqlCommand("set deadlock_priority -10", connection);
                dlp.ExecuteNonQuery();
            }
            catch
            {
                connection.Close();
                throw;
            }

            logWriter.Write("Leave CreateSqlConnection()", LogLevel.INFO);

            return connection;
        }

        /// <summary>
        /// Only the exception passed in is inspected, not its inner exceptions; 1205 is SQL
        /// Server's deadlock-victim error, and every other number or exception type returns false.
        /// </summary>
        private static bool IsDeakLockError(Exception ex)
        {
            logWriter.Write("Enter IsDeakLockError(), ex.Message = " + ex.Message, LogLevel.INFO);

            bool isDeadLockError = false;
            try
            {
                if (ex is System.Data.SqlClient.SqlException)
                {
                    System.Data.SqlClient.SqlException sqlEx = ex as System.Data.SqlClient.SqlException;
                    if (sqlEx.Number == 1205)
                    {
                        isDeadLockError = true;
                    }
                }
            }
            catch (Exception e)
            {
                logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
            }

            logWriter.Write("Leave IsDeakLockError(), isDeadLockError = " + isDeadLockError, LogLevel.INFO);
            return isDeadLockError;
        }

        /// <summary>
        /// A procedure name alone as the first statement of a batch is executed, so this runs
        /// sp_updatestats for the connection's database; failures are logged and rethrown to
        /// SynchronizeChangedRecords.
        /// </summary>
        private void UpdateStatistic()
        {
            logWriter.Write(string.Format("Enter {0}()", MethodInfo.GetCurrentMethod()), LogLevel.INFO);

            using (SqlConnection connection = new SqlConnection(serverConfig.DB.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandTimeout = serverConfig.DB.Timeout;
                    command.CommandText = "sp_updatestats";

                    RemotingWrapperImpl.PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    throw e;
                }
            }

            logWriter.Write(string.Format("Leave {0}()", MethodInfo.GetCurrentMethod()), LogLevel.INFO);
        }

        /* Below methods are used to support handling registry key */

        // This funciton is called to record the start time of current process
        // into the registry. 
        // The long value contains the start time of current process, specified
        // by UTC in 100-nanosecond unit.
        // keyName: the key name of the registry item
        public static void RecordStartTimeIntoRegistry(string keyName)
        {            
            // Splits the 64-bit FILETIME into two 32-bit halves for two DWORD values. Example:
            // 0x0000000180000000 gives low 0x80000000 and high 1; the low half cast to Int32
            // becomes -2147483648, which SetValue stores with the same bits.
            Process currentProcess = Process.GetCurrentProcess();
            DateTime startTime = currentProcess.StartTime;

            long startTimeNum = startTime.ToFileTime();
            UInt32 lowStartTime = (UInt32)(startTimeNum & 0xffffffff);
            UInt32 highStartTime = (UInt32)((startTimeNum >> 32) & 0xffffffff);

            // The base path comes from the native cstool helper; Admin and keyName are appended
            // beneath it, and CreateSubKey opens or creates the key under HKEY_LOCAL_MACHINE,
            // which needs write access there.
            string keyBase = cstool.CstGetRegBaseString();
            string strKey = keyBase + "\\" + "Admin" + "\\" + keyName;

            Microsoft.Win32.RegistryKey hKeyRoot = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey hKeyBase = hKeyRoot.CreateSubKey(strKey);

            hKeyBase.SetValue("StartTimeL", (Int32)lowStartTime, Microsoft.Win32.RegistryValueKind.DWord);
            hKeyBase.SetValue("StartTimeH", (Int32)highStartTime, Microsoft.Win32.RegistryValueKind.DWord);
        }


        /// <summary>
        /// Delegates to DashboardLicenseManager under impersonation; any exception turns the result
        /// into UnknonwError, and GoOutException is the only kind not written to the log.
        /// </summary>
        public LicenseCheckResults RemoveLicense(string branchName)
        {
            LicenseCheckResults checkResult = LicenseCheckResults.Success;            
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    checkResult = DashboardLicenseManager.RemoveLicense(branchName);
                }
                catch (Exception e)
                {
                    checkResult = LicenseCheckResults.UnknonwError; // a check that failed grants nothing
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }                    
                }
            }
            return checkResult;
        }

        /// <summary>
        /// Same wrapper around DashboardLicenseManager.UpdateLicense for a branch rename; the
        /// manager's result is returned unchanged when no exception occurs.
        /// </summary>
        public LicenseCheckResults UpdateLicense(string oldBranchName, string newBranchName)
        {
            LicenseCheckResults checkResult = LicenseCheckResults.Success;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    checkResult = DashboardLicenseManager.UpdateLicense(oldBranchName, newBranchName);
                }
                catch (Exception e)
                {
                    checkResult = LicenseCheckResults.UnknonwError; // a check that failed grants nothing
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }
            return checkResult;
        }

        /// <summary>
        /// Same as UpdateLicense but passes the branch version to UpdateLicenseEx and logs the
        /// numeric result code.
        /// </summary>
        public LicenseCheckResults UpdateLicenseWithVersion(string oldBranchName, string newBranchName, BranchVersionInfo version)
        {
            LicenseCheckResults checkResult = LicenseCheckResults.Success;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    checkResult = DashboardLicenseManager.UpdateLicenseEx(oldBranchName, newBranchName, version);
                    logWriter.Write(string.Format("DashboardLicenseManager.UpdateLicenseEx return code: {0}", (int)checkResult), LogLevel.INFO);
                }
                catch (Exception e)
                {
                    checkResult = LicenseCheckResults.UnknonwError; // a check that failed grants nothing
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }
            return checkResult;
        }

        /// <summary>
        /// On a non-success result it writes a dash_logs error whose message depends on
        /// licCheckOperation, attaching the branch ID when branchSiteUUID resolves. An empty, null
        /// or unknown UUID logs without a branch, because the lookup's exceptions are caught and
        /// leave the ID null.
        /// </summary>
        public LicenseCheckResults CheckLicense(string branchName, LicCheckOperation licCheckOperation, string branchSiteUUID)
        {
            LicenseCheckResults checkResult = LicenseCheckResults.Success;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    checkResult = DashboardLicenseManager.CheckLicense(branchName);
                    if (checkResult != LicenseCheckResults.Success)
                    {
                        long? branchID = null;

                        try
                        {
                            if (branchSiteUUID.Length > 0)
                            {
                                branchID = GetBranchIDByUUID(branchSiteUUID);
                            }                            
                        }
                        catch
                        {
                            branchID = null;
                        }

                        // Each operation picks its own message template; any value not listed uses
                        // the general one.
                        switch (licCheckOperation)
                        {
                            case LicCheckOperation.Register:
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.LicRegisterError, branchName, DashboardLicenseManager.ResultToString(checkResult)));
                                break;
                            case LicCheckOperation.FullSync:
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.LicFullSyncError, branchName, DashboardLicenseManager.ResultToString(checkResult)));
                                break;
                            case LicCheckOperation.IncrementalSync:
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.LicIncrementalSyncError, branchName, DashboardLicenseManager.ResultToString(checkResult)));
                                break;
                            default:
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.LicGeneralError, branchName, DashboardLicenseManager.ResultToString(checkResult)));
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    checkResult = LicenseCheckResults.UnknonwError; // a check that failed grants nothing
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }
            return checkResult;
        }

        /// <summary>
        /// Same as CheckLicense but passes the branch version to CheckLicenseEx and logs its
        /// numeric result code before any branch lookup.
        /// </summary>
        public LicenseCheckResults CheckLicenseWithVersion(string branchName, LicCheckOperation licCheckOperation, string branchSiteUUID, BranchVersionInfo version)
        {
            LicenseCheckResults checkResult = LicenseCheckResults.Success;
            using (WindowsImpersonationContext syncSecurity = SyncSecurity.Impersonate())
            {
                try
                {
                    checkResult = DashboardLicenseManager.CheckLicenseEx(branchName, version);
                    logWriter.Write(string.Format("DashboardLicenseManager.CheckLicenseEx return code: {0}", (int)checkResult), LogLevel.INFO);
                    if (checkResult != LicenseCheckResults.Success)
                    {
                        long? branchID = null;

                        try
                        {
                            if (branchSiteUUID.Length > 0)
                            {
                                branchID = GetBranchIDByUUID(branchSiteUUID);
                            }
                        }
                        catch
                        {
                            branchID = null;
                        }

                        switch (licCheckOperation)
                        {
                            case LicCheckOperation.Register:
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.LicRegisterError, branchName, DashboardLicenseManager.ResultToString(checkResult)));
                                break;
                            case LicCheckOperation.FullSync:
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.LicFullSyncError, branchName, DashboardLicenseManager.ResultToString(checkResult)));
                                break;
                            case LicCheckOperation.IncrementalSync:
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.LicIncrementalSyncError, branchName, DashboardLicenseManager.ResultToString(checkResult)));
                                break;
                            default:
                                RemotingWrapperImpl.AddASDBLog(branchID, SyncLogSeverity.LS_ERROR, string.Format(ASDBLogMessage.LicGeneralError, branchName, DashboardLicenseManager.ResultToString(checkResult)));
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    checkResult = LicenseCheckResults.UnknonwError; // a check that failed grants nothing
                    if (!(e is GoOutException))
                    {
                        logWriter.Write(string.Format("{0} exception: {1}", MethodInfo.GetCurrentMethod(), e.Message), LogLevel.ERROR);
                    }
                }
            }
            return checkResult;
        }

        /// <summary>
        /// Reads version strings from native calls, with no impersonation and no catch, so a
        /// failure reaches the remoting caller as an exception.
        /// </summary>
        public CentralVersionInfo GetCentralVersion()
        {
            CentralVersionInfo versionInfo = new CentralVersionInfo();

            StringBuilder version = new StringBuilder();            
            WinAPI.AsvGetVersion(version);            
            // The first two dot-separated parts become major and minor, so a string starting 12.5
            // gives 12 and 5; fewer than two parts or non-numeric text throws, and the build
            // number is parsed whole.
            string[] parts = version.ToString().Split('.');
            versionInfo.MajorVersion = Int32.Parse(parts[0]);
            versionInfo.MinorVersion = Int32.Parse(parts[1]);

            StringBuilder buildNumber = new StringBuilder();
            WinAPI.AsvGetBuildNumber(buildNumber);
            versionInfo.BuildNumber = Int32.Parse(buildNumber.ToString());

            return versionInfo;
        }
    }
}
