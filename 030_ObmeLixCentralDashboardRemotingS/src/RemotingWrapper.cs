// local wrapper to proxy message to remoting object
using System;
using System.Reflection;
using System.Text;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;
using ObmeLix.CentralDashboard.RemotingService;


namespace ObmeLix.CentralDashboard.RemotingService
{
    public class RemotingWrapper : MarshalByRefObject
    {
        /// <summary>
        /// Static, so one writer is shared by every RemotingWrapper instance in the process; only
        /// DBDumpFileSyncData writes to it.
        /// </summary>
        private static LogWriter logWriter = new LogWriter();

        /// <summary>
        /// Each public method here builds a fresh RemotingWrapperImpl and hands its arguments, ref
        /// and out parameters included, straight through. The wrapper keeps no per-instance state
        /// between calls, so anything that must survive from one remote call to the next lives in
        /// the impl or beyond it.
        /// </summary>
        public SyncResult SynchronizeChangedRecords(string branchSiteUUID, ChangedRecord[] changedRecords, int leftRecordNum)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.SynchronizeChangedRecords(branchSiteUUID, changedRecords, leftRecordNum);
            
        }

        /// <summary>
        /// The out parameter is assigned by the impl call, so branchConfig is always assigned when
        /// this returns normally.
        /// </summary>
        public SyncResult GetBranchConfiguration(string branchSiteUUID, string hostName, int UTCOffset, out BranchConfiguration branchConfig)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.GetBranchConfiguration(branchSiteUUID, hostName, UTCOffset, out  branchConfig);
            
        }

        /// <summary>
        /// Start, Data and End are three separate remote calls, each on its own new impl instance.
        /// This wrapper does nothing to link them or enforce their order for a given branchSiteUUID
        /// and tableName.
        /// </summary>
        public SyncResult DBDumpFileSyncStart(string branchSiteUUID, string tableName)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.DBDumpFileSyncStart(branchSiteUUID, tableName);
            
        }

        public SyncResult DBDumpFileSyncData(string branchSiteUUID, string tableName, byte[] buf)
        {
            // The timestamp uses a 24-hour clock with milliseconds, so entry and exit lines can be
            // paired and timed. OperationId is read from the remoting CallContext; when the caller
            // set none, GetData returns null and String.Format prints it as empty.
            logWriter.Write(String.Format("Enter DBDumpFileSyncData()- {0} - OperationId = {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), System.Runtime.Remoting.Messaging.CallContext.GetData("OperationId")), LogLevel.INFO);

            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            // The result is held in a local so the exit line can be logged before returning. If
            // the impl throws, no Leave line is written because there is no try/finally.
            SyncResult res = ins.DBDumpFileSyncData(branchSiteUUID, tableName, buf);

            // Repeats the entry format with a fresh timestamp; the difference between the two
            // lines is the time spent in the impl for this chunk.
            logWriter.Write(String.Format("Leave DBDumpFileSyncData()- {0} - OperationId = {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), System.Runtime.Remoting.Messaging.CallContext.GetData("OperationId")), LogLevel.INFO);
            return res;
        }


        public SyncResult DBDumpFileSyncEnd(string branchSiteUUID, string tableName)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.DBDumpFileSyncEnd(branchSiteUUID, tableName);
            
        }

        public SyncResult IncrementalSyncStart(string branchSiteUUID)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.IncrementalSyncStart(branchSiteUUID);
            
        }

        public SyncResult IncrementalSyncEnd(string branchSiteUUID, bool bSyncResult)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.IncrementalSyncEnd(branchSiteUUID, bSyncResult);
            
        }


        
        public SyncResult GetBranchStatus(string branchSiteUUID, out BranchStatus status)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.GetBranchStatus(branchSiteUUID, out status);
            
        }

        public bool RemotingConnectTest()
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.RemotingConnectTest();
        }

        /// <summary>
        /// Static, so the lock covers registrations coming through every wrapper instance in this
        /// process, not just one proxy's calls.
        /// </summary>
        private static readonly object _branchRegisterLocker = new object();

        /// <summary>
        /// The name is passed by ref, so the impl may hand back a changed branchName to the caller.
        /// This check runs outside _branchRegisterLocker.
        /// </summary>
        public TestBranchNameResult IsBranchNameExist(ref string branchName)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.IsBranchNameExist(ref branchName);
        }

        public RegisterResult RegisterBranchSite(ref BranchSiteInfo siteInfo, out string branchSiteUUID, out int utcOffsetMinutes, out long branchID)
        {
            // RegisterBranchSite and RegisterBranchSiteEx both take this same lock, so at most one
            // registration of either kind runs at a time within the process.
            lock (_branchRegisterLocker)
            {
                RemotingWrapperImpl ins = new RemotingWrapperImpl();
                return ins.RegisterBranchSite(ref siteInfo, out branchSiteUUID, out utcOffsetMinutes, out branchID);
            }
        }

        public RegisterResult RegisterBranchSiteEx(ref BranchSiteInfoEx siteInfoEx, out string branchSiteUUID, out int utcOffsetMinutes, out long branchID)
        {
            // Shares _branchRegisterLocker with RegisterBranchSite, so the plain and Ex
            // registrations also serialize against each other.
            lock (_branchRegisterLocker)
            {
                RemotingWrapperImpl ins = new RemotingWrapperImpl();
                return ins.RegisterBranchSiteEx(ref siteInfoEx, out branchSiteUUID, out utcOffsetMinutes, out branchID);
            }
        }

        public UpdateBranchResult UpdateBranchInfo(string BranchSiteUUID, BranchSiteInfo siteInfo)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.UpdateBranchInfo(BranchSiteUUID, siteInfo);
            
        }

        public ClearDBResult ClearBranchSiteDB(string BranchSiteUUID)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.ClearBranchSiteDB(BranchSiteUUID);
            
        }

        public SyncResult GetLastSyncID(string branchSiteUUID, out long lastSyncID)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.GetLastSyncID(branchSiteUUID, out lastSyncID);
        }

        public SyncResult CheckBranchRegisterStatus(string branchSiteUUID)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.CheckBranchRegisterStatus(branchSiteUUID);
        }

        public UpdateBranchVersionResult UpdateBranchVersion(string branchSiteUUID, BranchVersionInfo branchVersionInfo)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.UpdateBranchVersion(branchSiteUUID, branchVersionInfo);
        }

        public LicenseCheckResults RemoveLicense(string branchName)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.RemoveLicense(branchName);
        }

        public LicenseCheckResults UpdateLicense(string oldBranchName, string newBranchName)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.UpdateLicense(oldBranchName, newBranchName);
        }

        public LicenseCheckResults CheckLicense(string branchName, LicCheckOperation licCheckOperation, string branchSiteUUID)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.CheckLicense(branchName, licCheckOperation, branchSiteUUID);
        }

        /// <summary>
        /// Forwards to CheckLicenseWithVersion; the Ex suffix here maps to a differently named impl
        /// method.
        /// </summary>
        public LicenseCheckResults CheckLicenseEx(string branchName, LicCheckOperation licCheckOperation, string branchSiteUUID, BranchVersionInfo version)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.CheckLicenseWithVersion(branchName, licCheckOperation, branchSiteUUID, version);
        }

        /// <summary>
        /// Forwards to UpdateLicenseWithVersion, in the same way as CheckLicenseEx.
        /// </summary>
        public LicenseCheckResults UpdateLicenseEx(string oldBranchName, string newBranchName, BranchVersionInfo version)
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.UpdateLicenseWithVersion(oldBranchName, newBranchName, version);
        }

        public CentralVersionInfo GetCentralVersion()
        {
            RemotingWrapperImpl ins = new RemotingWrapperImpl();
            return ins.GetCentralVersion();
        }
    }

    /// <summary>
    /// Marked Serializable so remoting copies instances by value to the other side instead of
    /// proxying them; the parameterless constructors on these types allow plain construction before
    /// the properties are set.
    /// </summary>
    [Serializable]
    public class ChangedRecord
    {
        public long ID { get; set; }
        public string TableName { get; set; }
        public ChangeActionType Type { get; set; }
        public string Contents { get; set; }

        public ChangedRecord() { }
    }

    [Serializable]
    public class BranchConfiguration
    {
        public DateTime SyncTime { get; set; }
        public int MaxRetryCount { get; set; }
        public int RetryInterval { get; set; }
        public BranchConfigState State { get; set; }
        public BranchConfiguration() { }
    }

    [Serializable]
    public class BranchSiteInfo
    {
        public string BranchName { get; set; }
        public string ServerName { get; set; }
        public string Location { get; set; }
        public string Email { get; set; }
        public string Contact { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public long LastSyncID { get; set; }

        public string hostName { get; set; }
        public int OffsetMinutesToUTC { get; set; }

        public BranchSiteInfo() { }
    }

    /// <summary>
    /// Carries the same fields as BranchSiteInfo plus a caller-supplied UUID and the four version
    /// numbers, for use by RegisterBranchSiteEx.
    /// </summary>
    [Serializable]
    public class BranchSiteInfoEx
    {
        public string BranchName { get; set; }
        public string UUID { get; set; }
        public string ServerName { get; set; }
        public string Location { get; set; }
        public string Email { get; set; }
        public string Contact { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public long LastSyncID { get; set; }

        public string hostName { get; set; }
        public int OffsetMinutesToUTC { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int ServicePack { get; set; }
        public int BuildNumber { get; set; }

        public BranchSiteInfoEx() { }
    }

    /// <summary>
    /// Same four-part shape as CentralVersionInfo; the two are kept as separate types for the
    /// branch and central sides.
    /// </summary>
    [Serializable]
    public class BranchVersionInfo
    {
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int ServicePack { get; set; }
        public int BuildNumber { get; set; }
        public BranchVersionInfo() { }
    }

    [Serializable]
    public class CentralVersionInfo
    {
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int ServicePack { get; set; }
        public int BuildNumber { get; set; }
        public CentralVersionInfo() { }
    }

    public class AssemblyEnvSetup
    {

        // function: set addition for dll dependency and data file(e.g. i18n resource) searching

        public static void InsertDllSearchPathes()
        {
            // On Windows, environment variable names are case-insensitive, so this reaches the
            // usual PATH variable.
            string nPathName = "Path";
            // Directory holding the running assembly; the next line takes its parent. For example,
            // an assembly at root\bin\A.dll gives nBinRoot root\bin and nArcRoot root.
            string nBinRoot = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string nArcRoot = System.IO.Path.GetDirectoryName(nBinRoot);
            // A missing variable yields an empty string, so the Split and the append below still
            // work.
            string origPaths = Environment.GetEnvironmentVariable(nPathName) ?? string.Empty; // Mono on Linux has no "Path"
            // Splitting an empty string gives one empty entry, which never equals a real
            // directory, so the loop simply finds nothing.
            string[] nPathArray = origPaths.Split(';');
            bool bFound = false;

            foreach (string nPath in nPathArray)
            {
                // The match is an exact ordinal comparison after trimming spaces, so a differently
                // cased path or one with a trailing separator counts as absent and gets added
                // again.
                if (nPath.Trim() == nArcRoot)
                {
                    bFound = true;
                    break;
                }
            }

            // path don't found, add it to env 'Path' for the current process
            if (bFound == false)
            {
                // A separator is inserted only when there is existing content that does not
                // already end in one. For example, "a;b" becomes "a;b;root;", while an empty value
                // becomes "root;".
                if (origPaths.Trim() != string.Empty && origPaths.EndsWith(";") == false)
                    origPaths += ";";
                origPaths += (nArcRoot + ";");

                // This changes only the current process environment; directories listed in PATH
                // are searched when native DLLs are loaded later.
                Environment.SetEnvironmentVariable(nPathName, origPaths);
            }
        }
    }
    // for winapi call
    public class WinAPI
    {
        /// <summary>
        /// Values passed to LogonUser as dwLogonProvider and dwLogonType.
        /// </summary>
        public const int LOGON32_PROVIDER_DEFAULT = 0;
        public const int LOGON32_LOGON_NETWORK = 3;

        /// <summary>
        /// SetLastError is on, so after a false return the Win32 error code can be read with
        /// Marshal.GetLastWin32Error. A handle returned in phToken must be released with
        /// CloseHandle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint = "LogonUser", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>
        /// Releases a handle such as the token from LogonUser; no SetLastError is declared here, so
        /// the error code is not kept for the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        public static extern bool CloseHandle(IntPtr hObject);

        ///return version info in format such like("12.5.0.1502")
        [System.Runtime.InteropServices.DllImport("asvctl.dll", EntryPoint = "AsvGetVersion")]
        public static extern UInt32 AsvGetVersion(StringBuilder sb);

        /// <summary>
        /// The native function writes into the StringBuilder, so the caller must create it with
        /// enough capacity beforehand; what the UInt32 return value means is not defined here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("asvctl.dll", EntryPoint = "AsvGetBuildNumber")]
        public static extern UInt32 AsvGetBuildNumber(StringBuilder sb);
    }
}
