/*
 * Declares the COM-visible surface of a mailbox and database component: two call interfaces, their
 * trace flags and error codes, and the sequential structs the interfaces fill through out
 * parameters. Most interface members return an int and take strings marshalled as wide LPWStr and
 * arrays as SAFEARRAYs. HelpClass prepares text for PowerShell and parses leading integers the way
 * C does. TraceLog forwards messages, progress and errors to an EXCHTRACELib ITrace, dropping them
 * once it has none.
 */
using System;
using System.Runtime.InteropServices;
using EXCHTRACELib;

namespace MonadTasks
{
    /// <summary>The COM interface the agent drives MWInvoke through.</summary>
    [ComVisible(true)]
    public interface IMWInvoke
    {
        int SetTraceObject(ITrace iTrace);
        int Init();
        /// <summary>
        /// DisPose is an ordinary interface method: the interface does not extend IDisposable, so a
        /// using block will not call it.
        /// </summary>
        void DisPose();
        /// <summary>
        /// Bool marshals as a four-byte Win32 BOOL, and the string arrays go as SAFEARRAYs.
        /// </summary>
        int SetFolderFilters([MarshalAs(UnmanagedType.Bool)] bool bIncludeFolder, [MarshalAs(UnmanagedType.SafeArray)] string[] FolderFiltersArray);
        /// <summary>
        /// The time bounds are marshalled as unsigned 64-bit integers (U8).
        /// </summary>
        int SetMessageFilters([MarshalAs(UnmanagedType.SafeArray)] string[] SubjectKeywordsArray, [MarshalAs(UnmanagedType.SafeArray)] string[] ContentsKeywordsArray, [MarshalAs(UnmanagedType.SafeArray)] string[] AttachmentsKeywordsArray, [MarshalAs(UnmanagedType.U8)] long llStartTime, [MarshalAs(UnmanagedType.U8)] long llEndTime);
        /// <summary>
        /// Takes the same filters plus AllContentsArray and a locale id.
        /// </summary>
        int SetMessageFiltersEx([MarshalAs(UnmanagedType.SafeArray)] string[] SubjectKeywordsArray, [MarshalAs(UnmanagedType.SafeArray)] string[] ContentsKeywordsArray, [MarshalAs(UnmanagedType.SafeArray)] string[] AttachmentsKeywordsArray, [MarshalAs(UnmanagedType.SafeArray)] string[] AllContentsArray, int LocaleId, [MarshalAs(UnmanagedType.U8)] long llStartTime, [MarshalAs(UnmanagedType.U8)] long llEndTime);
        int SetBasicInfo([MarshalAs(UnmanagedType.LPWStr)] string GlobalCatalogServer, [MarshalAs(UnmanagedType.LPWStr)] string TargetFolder, [MarshalAs(UnmanagedType.LPWStr)] string ReportFile, int nBadItemLimits, int nMaxThread, [MarshalAs(UnmanagedType.Bool)] bool bValidateOnly);
        int MountDatabase([MarshalAs(UnmanagedType.LPWStr)] string strDatabaseDN, int iTimeout);
        int DismountDatabase([MarshalAs(UnmanagedType.LPWStr)] string strDatabaseDN, int iTimeout);
        /// <summary>
        /// Fills an out CMMailboxList; only its first imbItemCount entries of cmmbItem hold
        /// mailboxes.
        /// </summary>
        int GetMailboxTable([MarshalAs(UnmanagedType.LPWStr)] string strMDBDN, out CMMailboxList MBList, int iTimeout);
        /// <summary>
        /// CreateRSGDB takes the DN of a group, so the group exists before its database is made;
        /// RemoveRSGGroup, unlike the others, takes no timeout.
        /// </summary>
        int CreateRSGGroup([MarshalAs(UnmanagedType.LPWStr)] string strRSGName, [MarshalAs(UnmanagedType.LPWStr)] string strServer, [MarshalAs(UnmanagedType.LPWStr)] string strLogFolder, [MarshalAs(UnmanagedType.LPWStr)] string strSystemFolder, int iTimeout);
        int RemoveDatabase([MarshalAs(UnmanagedType.LPWStr)] string strDBDN, int iTimeout);
        int CreateRSGDB([MarshalAs(UnmanagedType.LPWStr)] string strRSGDBName, [MarshalAs(UnmanagedType.LPWStr)] string strDBDNtoRecover, [MarshalAs(UnmanagedType.LPWStr)] string strRSGGroupDN, [MarshalAs(UnmanagedType.LPWStr)] string strEDBPath, int iTimeout);
        int RemoveRSGGroup([MarshalAs(UnmanagedType.LPWStr)] string RSGDN);
        /// <summary>
        /// Takes no arguments, so it names no particular mailbox or restore.
        /// </summary>
        void CancelRestoreMailbox();
        int RestoreMailbox([MarshalAs(UnmanagedType.LPWStr)] string strMailboxGuid, [MarshalAs(UnmanagedType.LPWStr)] string strRSGDN, int iTimeout);
        int GetStorageGroupCopyStatus([MarshalAs(UnmanagedType.LPWStr)] string StorageGroupDN, int iTimeout);
        int GetExchangeServerInfo([MarshalAs(UnmanagedType.LPWStr)] string ServerName, out CExchangeServerInfo ExchInfo);
        int GetUserMailboxInfo([MarshalAs(UnmanagedType.LPWStr)] string userLegacy, out CMailboxInfo mailboxInfo);
        int GetPublicMailBoxInfo([MarshalAs(UnmanagedType.LPWStr)] string userLegacy, out CPublicMailBoxInfo publicMailboxInfo);
        int CreateMailbox([MarshalAs(UnmanagedType.LPWStr)] string Name, [MarshalAs(UnmanagedType.LPWStr)] string Database, [MarshalAs(UnmanagedType.LPWStr)] string OrganizationUnit, [MarshalAs(UnmanagedType.LPWStr)] string password, [MarshalAs(UnmanagedType.LPWStr)] string UserPrincpleName, [MarshalAs(UnmanagedType.LPWStr)] string Alias, [MarshalAs(UnmanagedType.LPWStr)] string DisplayName, [MarshalAs(UnmanagedType.LPWStr)] string LastName, [MarshalAs(UnmanagedType.LPWStr)] string FirstName, [MarshalAs(UnmanagedType.LPWStr)] string Initials, [MarshalAs(UnmanagedType.Bool)] bool ResetPasswordOnLogon, [MarshalAs(UnmanagedType.LPWStr)] string samAccountName);
        int CreateMailUser([MarshalAs(UnmanagedType.LPWStr)] string UserName, [MarshalAs(UnmanagedType.LPWStr)] string FirstName, [MarshalAs(UnmanagedType.LPWStr)] string Password, [MarshalAs(UnmanagedType.LPWStr)] string ExternalEmailAddress, [MarshalAs(UnmanagedType.LPWStr)] string UserPrincpalName, [MarshalAs(UnmanagedType.LPWStr)] string OrganizationalUni, [MarshalAs(UnmanagedType.LPWStr)] string Alias);
        int EnableMailbox([MarshalAs(UnmanagedType.LPWStr)] string Database, [MarshalAs(UnmanagedType.LPWStr)] string UserPrincpleName, [MarshalAs(UnmanagedType.LPWStr)] string UserName, [MarshalAs(UnmanagedType.LPWStr)] string Alias);
        /// <summary>
        /// bPublicDatabase marks the DN as a public database; the answer arrives in the out
        /// DatabaseStatus.
        /// </summary>
        int GetDatabaseStatus([MarshalAs(UnmanagedType.LPWStr)] string strDBDN, [MarshalAs(UnmanagedType.Bool)] bool bPublicDatabase, out DatabaseStatus DBStatus);
    }

    /// <summary>Remote PowerShell, mailbox-creation check, discovery and DAG calls.</summary>
    [ComVisible(true)]
    public interface IMWInvoke2
    {
        /// <summary>
        /// Init2 carries domain, user and password as wide strings.
        /// </summary>
        int Init2([MarshalAs(UnmanagedType.LPWStr)] String DomainName, [MarshalAs(UnmanagedType.LPWStr)] String UserName, [MarshalAs(UnmanagedType.LPWStr)] String UserPass);
        int InitNewCreateMailbox([MarshalAs(UnmanagedType.LPWStr)] string MailboxName);
        int GetExchangeDiscoveryURI(out string DiscoveryUri);
        int GetDatabaseAvailabilityGroup(out DAGInfo CurrentDAGInfo, [MarshalAs(UnmanagedType.LPWStr)] string ExchangeServerName);
    }

    /// <summary>Trace levels, one bit each.</summary>
    public enum TraceFlag
    {
        /// <summary>
        /// Each flag is a power of two, so levels can be combined with bitwise OR; TraceLog passes
        /// the flag on as a plain int.
        /// </summary>
        ERROR = 1,
        WARN = 2,
        MESSAGE = 4,
        INFO = 8,
        VERBOSE = 16
    }

    /// <summary>Error codes returned to the agent.</summary>
    public enum KnownErrors
    {
        /// <summary>
        /// ERROR_MORE_DATA is fixed at 234; the MT_ codes start at 0x1001 (4097) and each following
        /// member is one more, so ERROR_GET_AUTODISCOVERY_URL_FAILED is 0x1010 (4112). Inserting or
        /// reordering members changes the numbers the agent receives.
        /// </summary>
        ERROR_MORE_DATA = 234,
        MT_INIT_FAILED = 0x1001,
        MT_INVALIDARG,
        MT_INVOKEFAILED,
        MT_TIMEOUT,
        MT_MBXSTATUS,
        MT_NO_DATA,
        MT_CREATEGROUP,
        MT_REMOVEGROUP,
        MT_REMOVEDB,
        MT_RESTOREMB,
        MT_ERR_SGNOTFOUND,
        MT_INVALID_SGCOPYSTATUS,
        MT_CREATEMB,
        MT_ENABLEMB,
        MT_CREATEMAILUSER,
        ERROR_GET_AUTODISCOVERY_URL_FAILED
    }

    /// <summary>
    /// Sequential layout marshals fields in declared order, so the order of these structs' fields
    /// must not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CMMailboxItem
    {
        [MarshalAs(UnmanagedType.BStr)] public string sDisplayName;
        [MarshalAs(UnmanagedType.BStr)] public string sGuid;
        public long ExtendedSize;
    }

    /// <summary>One page of a database's mailboxes: imbItemCount entries of cmmbItem are filled.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CMMailboxList
    {
        public int imbItemCount;
        [MarshalAs(UnmanagedType.SafeArray)] public CMMailboxItem[] cmmbItem;

        /// <summary>
        /// Preallocates capacity empty items with a count of 0; new CMMailboxList() without it
        /// leaves cmmbItem null.
        /// </summary>
        public CMMailboxList(int capacity)
        {
            imbItemCount = 0;
            cmmbItem = new CMMailboxItem[capacity];
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CExchangeServerInfo
    {
        [MarshalAs(UnmanagedType.BStr)] public string sDomain;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CMailboxInfo
    {
        [MarshalAs(UnmanagedType.BStr)] public string sMDBname;
        [MarshalAs(UnmanagedType.BStr)] public string sDisplayName;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CPublicMailBoxInfo
    {
        [MarshalAs(UnmanagedType.BStr)] public string sMDBname;
        [MarshalAs(UnmanagedType.BStr)] public string sDisplayName;
        [MarshalAs(UnmanagedType.BStr)] public string sGuid;
        [MarshalAs(UnmanagedType.BStr)] public string sServerName;
    }

    /// <summary>Backup times are FILETIME values.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DatabaseStatus
    {
        /// <summary>
        /// Bool fields take four bytes each, as a Win32 BOOL.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)] public bool Mounted;
        [MarshalAs(UnmanagedType.Bool)] public bool BackupInProgress;
        /// <summary>
        /// DateTime.FromFileTimeUtc turns these into UTC times.
        /// </summary>
        public long LastFullBackupTime;
        public long LastIncrBackupTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DAGInfo
    {
        /// <summary>
        /// Kept as a plain int, not marshalled as a bool.
        /// </summary>
        public int IsMemberServerOfDAG;
        [MarshalAs(UnmanagedType.BStr)] public string sDAGName;
    }

    internal static class HelpClass
    {
        /// <summary>Makes text safe inside a single-quoted PowerShell string: ' becomes ''.</summary>
        public static string wrapStringParamer(string value)
        {
            // For O'Brien this gives O''Brien; no other character is changed, and a null value
            // throws NullReferenceException.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the leading integer of the text in the given radix, as C's _strtoi64 does, so
        /// "5273654B" gives 5273654; text with no leading digits gives 0.
        /// </summary>
        public static long StringToInt64(string value, int radix)
        {
            // Leading whitespace is skipped and one + or - sign is read before the digits.
            int i = 0;
            while (i < value.Length && char.IsWhiteSpace(value[i]))
                i++;
            bool negative = i < value.Length && value[i] == '-';
            if (i < value.Length && (value[i] == '-' || value[i] == '+'))
                i++;
            long result = 0;
            for (; i < value.Length; i++)
            {
                // Letters are lowercased first, so a-z and A-Z both give 10 to 35; the 36-symbol
                // table limits useful radixes to 36.
                int digit = "0123456789abcdefghijklmnopqrstuvwxyz".IndexOf(char.ToLowerInvariant(value[i]));
                // Reading stops at the first character that is not a digit of the radix; 'B' in
                // radix 10 gives 11, which is past the limit.
                if (digit < 0 || digit >= radix)
                    break;
                result = result * radix + digit;
            }
            // Example: "  -1f" in radix 16 skips two spaces, reads the minus sign, gives 1 then
            // 1*16+15 = 31, and returns -31.
            return negative ? -result : result;
        }
    }

    /// <summary>Writes to the agent's trace object; without one every call is dropped.</summary>
    internal class TraceLog
    {
        /// <summary>
        /// Set by the constructor and cleared by DisPose; every member checks it before use.
        /// </summary>
        private ITrace trace;

        public TraceLog(ITrace trace)
        {
            this.trace = trace;
        }

        /// <summary>
        /// The two typed overloads cast their enums to int and end in the int,int overload.
        /// </summary>
        public void Trace(TraceFlag flag, TraceHelperId id, string format, params object[] args)
        {
            Trace((int)flag, (int)id, format, args);
        }

        public void Trace(TraceFlag flag, int id, string format, params object[] args)
        {
            Trace((int)flag, id, format, args);
        }

        /// <summary>
        /// With no args the format is written as is, so a message with literal braces does not
        /// reach string.Format and cannot raise FormatException there.
        /// </summary>
        public void Trace(int flag, int id, string format, params object[] args)
        {
            if (trace != null)
                trace.Trace(flag, id, args.Length == 0 ? format : string.Format(format, args));
        }

        /// <summary>
        /// Hands progress straight to ITrace.UpdateProgress; only the method name's casing differs.
        /// </summary>
        public void UpDateProgress(int activityId, string activity, long bytesDone, string item, int percentComplete, int status)
        {
            if (trace != null)
                trace.UpdateProgress(activityId, activity, bytesDone, item, percentComplete, status);
        }

        /// <summary>
        /// Passes the error unchanged to ITrace.OnError.
        /// </summary>
        public void OnError(int errorClass, string item, string message, int errorCode)
        {
            if (trace != null)
                trace.OnError(errorClass, item, message, errorCode);
        }

        /// <summary>
        /// Only forgets the ITrace reference; nothing is called on it.
        /// </summary>
        public void DisPose()
        {
            trace = null;
        }
    }
}
