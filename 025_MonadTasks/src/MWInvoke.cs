/*
 * Exposes a COM-callable object that runs mail-server administration through PowerShell. Each
 * public method builds a cmdlet command line as text, runs it on a shared runspace, and turns the
 * outcome into an integer code; query methods also copy values out of the returned objects. Init
 * or Init2 must run before anything else, because they create the trace log and the runspaces that
 * every other method uses; SetTraceObject, if used, comes before them. A mailbox restore is
 * assembled across several calls: the filter and basic-info setters append switches to a shared
 * Params string, and RestoreMailbox consumes and clears it. Long-running commands execute on a
 * worker thread that the caller joins, with the command text and result code passed through
 * fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Management.Automation;
using System.Collections.ObjectModel;
using System.Collections;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Net;
using System.Text;
using System.Collections.Generic;
using EXCHTRACELib;
using System.Management.Automation.Host;
using System.Globalization;

namespace MonadTasks
{
    /// <summary>
    /// Registered for COM with a fixed GUID and no generated class interface, so clients reach it
    /// only through IMWInvoke and IMWInvoke2. Each instance keeps mutable per-session state: the
    /// accumulated restore switches, the mailbox paging position, and the worker command and
    /// result. Calls that touch these fields must not overlap on one instance.
    /// </summary>
    [Guid("8b3106d5-ddfa-4470-a011-5d6dbecb448c")]    
    [ClassInterface(ClassInterfaceType.None)]
    public class MWInvoke : IMWInvoke, IMWInvoke2
    {
        /// <summary>
        /// Index of the next page GetMailboxTable copies out of FullMBItems. It is reset to 0
        /// whenever a database name is supplied and advanced by one after every copy.
        /// </summary>
        int iCurrentMBPage = 0;

        /// <summary>
        /// Trace log wrapping m_ITrace. It stays null until Init or Init2 runs, and nearly every
        /// method traces through it without a null check, so one of those must be called first.
        /// </summary>
        TraceLog trc = null;
        /// <summary>
        /// Accumulated restore switches. SetFolderFilters, SetMessageFilters, SetMessageFiltersEx
        /// and SetBasicInfo only ever append to it; RestoreMailbox appends it to its own command
        /// and then resets it to empty.
        /// </summary>
        string Params = "";
        /// <summary>
        /// Full result of the last successful get-mailboxstatistics query. GetMailboxTable keeps it
        /// so later calls with an empty database name can page through it without running the
        /// cmdlet again.
        /// </summary>
        CMMailboxItem[] FullMBItems = null;

        /// <summary>
        /// Invoker on m_rspc, which runs nearly every command. CreateMailbox and CreateMailUser
        /// rely on its runspace keeping session variables between successive Invoke calls.
        /// </summary>
        RunspaceInvoke m_ri = null;
        /// <summary>
        /// Configuration that holds the admin snap-in. Init shares it between m_rspc and m_rspcRBL,
        /// and DisPose uses it again to remove the snap-in.
        /// </summary>
        RunspaceConfiguration m_rc = null;
        Runspace m_rspc = null;


        /// <summary>
        /// Short-lived runspace pieces that Init uses only to list registered snap-ins; they are
        /// disposed before the main runspaces are built.
        /// </summary>
        RunspaceInvoke m_riTemp = null;
        RunspaceConfiguration m_rcTemp = null;
        Runspace m_rspcTemp = null;

        /// <summary>
        /// Second runspace built on the same configuration as m_rspc but with the custom MyHost
        /// host. RestoreMailboxRoutine prefers its invoker whenever it has been set.
        /// </summary>
        Runspace m_rspcRBL = null;
        RunspaceInvoke m_riRBL = null;
        /// <summary>
        /// Maximum number of mailbox entries GetMailboxTable returns per call.
        /// </summary>
        private int MblPageSize = 1000;
        /// <summary>
        /// True once a session is ready. Both Init and Init2 return immediately with 0 when it is
        /// already set.
        /// </summary>
        bool m_bInit = false;
        /// <summary>
        /// Thread currently running RestoreMailboxRoutine, kept so CancelRestoreMailbox can abort
        /// it. It is null whenever no restore is in progress.
        /// </summary>
        Thread m_RestoreMailboxThread = null;
        /// <summary>
        /// Complete restore-mailbox command line, written by RestoreMailbox before it starts the
        /// worker thread and read by that thread.
        /// </summary>
        string m_restoreMailboxCmd = null;
        /// <summary>
        /// Result code written by the worker routines and read by the calling method after Join.
        /// MountDatabase and DismountDatabase also store MT_TIMEOUT or MT_INVALIDARG here directly.
        /// </summary>
        int m_ErrorCode = 0;
        /// <summary>
        /// Cleared together with Params each time RestoreMailbox builds a command.
        /// </summary>
        bool m_bRestoreToFolder = false;
        /// <summary>
        /// Trace interface supplied by SetTraceObject; Init and Init2 wrap it in a new TraceLog.
        /// </summary>
        ITrace m_ITrace = null;
        /// <summary>
        /// Custom host attached to m_rspcRBL. Only Init creates it; Init2 leaves it null.
        /// </summary>
        MyHost m_host = null;
        /// <summary>
        /// Command text for AsyncInvokeRoutine, set by MountDatabase and DismountDatabase just
        /// before they start the worker thread.
        /// </summary>
        string m_commonCmd = null;
        /// <summary>
        /// Name of the registered snap-in whose description matched in Init. When none matched it
        /// stays null, and a fixed snap-in name is used for both adding and removing.
        /// </summary>
        string m_ExchangeSnapAdmin = null;
        /// <summary>
        /// Does no work; all setup happens in Init or Init2.
        /// </summary>
        public MWInvoke()
        {
        }

        /// <summary>
        /// Only stores the interface; it takes effect at the next Init or Init2, which build trc
        /// from it. Always returns 0.
        /// </summary>
        public int SetTraceObject(ITrace iTrace)
        {
            m_ITrace = iTrace;
            return 0;
        }
        /// <summary>
        /// Builds a local session with the admin snap-in loaded. A temporary runspace lists the
        /// registered snap-ins and picks the one whose description matches; then a main runspace
        /// and a second one with the custom host are opened on a shared configuration. Returns 0 on
        /// success or when already initialized. A RuntimeException from any step yields
        /// MT_INIT_FAILED and leaves m_bInit false; exceptions of other types are not caught here.
        /// </summary>
        public int Init()
        {
            int iError = 0;
            string Tracer = "MWInvoke::Init";
            ICollection<PSObject> results = null;
            PSSnapInInfo info = null;

            if (m_bInit)
            {
                return iError;
            }
            // The flag is set only after every runspace has opened, so a failed attempt can be
            // retried.
            trc = new TraceLog(m_ITrace);
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            try
            {
                m_rcTemp = RunspaceConfiguration.Create();
                PSSnapInException warning = null;
                m_rspcTemp = RunspaceFactory.CreateRunspace(m_rcTemp);
                m_rspcTemp.Open();
                trc.Trace(TraceFlag.VERBOSE, 2, "[ MonadTasks ] RunspaceFactory Open");
                m_riTemp = new RunspaceInvoke(m_rspcTemp);
                // Lists every registered snap-in rather than only the loaded ones, so the match
                // below can find the admin snap-in by its description whatever name it was
                // registered under.
                results = m_riTemp.Invoke("Get-PSSnapin -registered");
                if (results != null)
                {
                    foreach (PSObject result in results)
                    {
                        if (result.BaseObject is PSSnapInInfo)
                        {
                            info = (PSSnapInInfo)result.BaseObject;
                            // An exact, culture-sensitive comparison of the whole description; the
                            // first matching snap-in wins and later ones are not examined.
                            if (info.Description.CompareTo("Admin Tasks for the Exchange Server") == 0)
                            {
                                m_ExchangeSnapAdmin = info.Name;
                                break;
                            }
                        }
                    }
                }
                // The temporary runspace is needed only for the lookup, so it is released before
                // the main runspaces open.
                if (m_riTemp != null)
                {
                    m_riTemp.Dispose();
                    m_riTemp = null;
                }
                if (m_rspcTemp != null)
                {
                    m_rspcTemp.Dispose();
                    m_rspcTemp.Close();
                }

                // A fresh configuration, so the snap-in is added only to the two runspaces built
                // below.
                m_rc = RunspaceConfiguration.Create();
                // Falls back to the fixed snap-in name when no registered description matched;
                // DisPose repeats the same choice when it removes the snap-in.
                if (m_ExchangeSnapAdmin != null)
                {
                    m_rc.AddPSSnapIn(m_ExchangeSnapAdmin, out warning);
                }
                else
                {
                    m_rc.AddPSSnapIn("Microsoft.Exchange.Management.PowerShell.Admin", out warning);
                }

                m_rspc = RunspaceFactory.CreateRunspace(m_rc);
                m_rspc.Open();
                trc.Trace(TraceFlag.VERBOSE, 2, "[ MonadTasks ] RunspaceFactory Open");
                m_ri = new RunspaceInvoke(m_rspc); 

                // MyHost receives the trace log by reference. The runspace created with it is the
                // one restore commands run on, so host interaction during a restore is handled by
                // this object.
                m_host = new MyHost(ref trc);
                m_rspcRBL = RunspaceFactory.CreateRunspace(m_host, m_rc);
                m_rspcRBL.Open();
                m_riRBL = new RunspaceInvoke(m_rspcRBL);
                m_bInit = true;
            }
            catch (RuntimeException e)
            {
                // Only failures that surface as RuntimeException are mapped to MT_INIT_FAILED.
                // Runspaces that had already opened stay in their fields, and DisPose releases
                // them.
                iError = (int)KnownErrors.MT_INIT_FAILED;
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }
        public int Init2([MarshalAs(UnmanagedType.LPWStr)] String DomainName, [MarshalAs(UnmanagedType.LPWStr)] String UserName, [MarshalAs(UnmanagedType.LPWStr)] String UserPass)
        {

            int iError = 0;
            string Tracer = "MWInvoke::Init2";
            if (m_bInit)
            {
                // trc still holds the log built by the call that succeeded, so tracing here is
                // possible.
                trc.Trace(TraceFlag.MESSAGE, 2, "Skip initialization, it was already initialized.");
                return iError;
            }
            trc = new TraceLog(m_ITrace);
            trc.Trace(TraceFlag.INFO,
                        TraceHelperId.IDS_TRACEID_METHODENTRY,
                        Tracer); try
            {
                // A runspace with the default configuration; the management cmdlets arrive later
                // through Import-PSSession rather than through a snap-in.
                m_rspc = RunspaceFactory.CreateRunspace();
                m_rspc.Open();
                m_ri = new RunspaceInvoke(m_rspc);
                // The connection URI always targets the machine this code runs on.
                string ExchServerName = Dns.GetHostName();
                string Cmd;
                // With an empty user name the session authenticates as the current process
                // identity, and DomainName and UserPass are not read.
                if (UserName.Length == 0)
                {
                    // Import-PSSession brings the remote session's commands into this runspace,
                    // which is why the other methods can call the management cmdlets through m_ri
                    // by name.
                    Cmd = "$Session = New-PSSession -ConfigurationName Microsoft.Exchange -ConnectionUri http://" + ExchServerName + "/PowerShell/ -Authentication Kerberos;" + "Import-PSSession $Session;";
                }
                else
                {
                    // UserName sets only the builder's initial capacity; the builder grows as
                    // needed to hold the password.
                    StringBuilder param = new StringBuilder(UserName.Length * 2);


                    // The password is placed inside a double-quoted PowerShell string, where a
                    // quote, backtick or dollar sign would end the string or start a substitution.
                    // Prefixing each of these characters with a backtick makes it literal; for
                    // example pa$s"w becomes pa`$s`"w.
                    foreach (char c in UserPass.ToCharArray())
                    {
                        if ((c == '"') || (c == '\'') || (c == '`') || (c == '$'))
                            param.Append('`');
                        param.Append(c);
                    }
                    Cmd = "$password = ConvertTo-SecureString -AsPlainText -Force -String \"" + param.ToString() + "\"; " + "$cred = New-Object -TypeName System.Management.Automation.PSCredential '" + HelpClass.wrapStringParamer(DomainName ?? "") + "\\" + HelpClass.wrapStringParamer(UserName) + "',$password; "
                        + "$Session = New-PSSession -ConfigurationName Microsoft.Exchange -ConnectionUri http://" + ExchServerName + "/PowerShell/ -Authentication Kerberos -Credential $cred; " + "Import-PSSession $Session;";
                }
                trc.Trace(TraceFlag.VERBOSE, 2, "[ MonadTasks ] Ready to Init.");

                // The condition allows a single attempt. Because m_bInit is also part of the
                // condition, the loop would stop as soon as an attempt succeeded.
                for (int i = 0; (i < 1) && (!m_bInit); i++)
                {
                    try
                    {
                        string info = string.Format("Initialize Remote Powershell: the {0} time.", i + 1);
                        trc.Trace(TraceFlag.VERBOSE, 2, info);
                        IList errList = null;
                        IEnumerable<PSObject> input = null;

                        try
                        {
                            // A failure here is formatted into info but never traced or returned,
                            // so initialization continues regardless.
                            m_ri.Invoke("Set-ExecutionPolicy -ExecutionPolicy RemoteSigned -force");
                        }
                        catch (Exception exec)
                        {
                            info = string.Format("Failed to set  ExecutionPolicy  for Powershell {0}", exec.Message);
                        }
                        m_ri.Invoke(Cmd, input, out errList);
                        // Success is judged only by the absence of error records: any record, even
                        // a non-terminating one, counts as failure and is traced.
                        if (errList != null && errList.Count > 0)
                        {
                            foreach (PSObject err in errList)
                            {
                                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_RETURNVALUE, err.ToString());
                            }
                            m_bInit = false;
                        }
                        else
                        {
                            m_bInit = true;
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures of any exception type are caught per attempt. The outer
                        // RuntimeException handler therefore only sees errors from opening the
                        // runspace or building the command.
                        m_bInit = false;
                        string errMsg = string.Format("Failed to initialize Remote Powershell: the {0} time, Exception:{1}", i+1, e.Message);
                        trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_RETURNVALUE, errMsg);

                    }
                }

                if (!m_bInit)
                {
                    iError = (int)KnownErrors.MT_INIT_FAILED;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "Failed to initialize Remote Powershell.");
                }
                else
                {
                    trc.Trace(TraceFlag.VERBOSE, 2, "[ MonadTasks ] Succeed to init RemotePowershell session.");
                }
            }
            catch (RuntimeException e)
            {
                iError = (int)KnownErrors.MT_INIT_FAILED;
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
            }
            trc.Trace(TraceFlag.INFO,
                        TraceHelperId.IDS_TRACEID_METHODEXIT,
                        Tracer);

            return iError;
        }
        /// <summary>
        /// Releases resources in order. The invokers go first, then the restore runspace and the
        /// main runspace are closed and disposed, then the snap-in is removed from the
        /// configuration, and finally the trace log is disposed. Each step is skipped when its
        /// field is null, so this can follow a partial Init or an Init2 that never created m_rc.
        /// The fields are not reset to null afterwards.
        /// </summary>
        public void DisPose()
        {
            PSSnapInException warning = null;
            if (null != m_ri)
            {
                m_ri.Dispose();
            }
            if (null != m_riRBL)
            {
                m_riRBL.Dispose();
            }
            if (null != m_rspcRBL)
            {
                m_rspcRBL.Close();
                m_rspcRBL.Dispose();
            }

            if (null != m_rspc)
            {
                m_rspc.Close();
                m_rspc.Dispose();
            }
            if (null != m_rc)
            {
                warning = null;
                // Mirrors the choice made in Init: the fixed name is removed when no registered
                // snap-in description matched.
                if (string.IsNullOrEmpty(m_ExchangeSnapAdmin))
                {
                    m_rc.RemovePSSnapIn("Microsoft.Exchange.Management.PowerShell.Admin", out warning);
                }
                else
                {
                    m_rc.RemovePSSnapIn(m_ExchangeSnapAdmin, out warning);
                }
            }

            if (null != trc)
            {
                trc.Trace(TraceFlag.INFO, 2, "[ MonadTasks ] Object destoryed");
                trc.DisPose();
            }
        }

        /// <summary>
        /// Appends an -IncludeFolders or -ExcludeFolders switch followed by the folders as a
        /// comma-separated list of single-quoted values; a null or empty array adds nothing. Calls
        /// accumulate, so two calls before a restore add two folder switches. For folders A and B
        /// with include set, the appended text is -IncludeFolders followed by 'A', 'B', each name
        /// having passed through wrapStringParamer. Always returns 0.
        /// </summary>
        public int SetFolderFilters(
        [MarshalAs(UnmanagedType.Bool)] bool bIncludeFolder,
        [MarshalAs(UnmanagedType.SafeArray)] string[] FolderFiltersArray)
        {
            string Tracer = "MWInvoke::SetFolderFilters";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            if (FolderFiltersArray != null && FolderFiltersArray.Length > 0)
            {
                if (bIncludeFolder)
                {
                    Params = Params + " -IncludeFolders ";
                }
                else
                {
                    Params = Params + " -ExcludeFolders ";
                }

                for (int i = 0; i < FolderFiltersArray.Length; i++)
                {
                    // The last element gets no trailing comma, so the values form a valid
                    // PowerShell array argument: " 'A'," followed by " 'B'" gives 'A', 'B'.
                    if (i == (FolderFiltersArray.Length - 1))
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(FolderFiltersArray[i]) + "'";
                    }
                    else
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(FolderFiltersArray[i]) + "'" + ",";
                    }
                }
            }
            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, Params);
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return 0;
        }

        /// <summary>
        /// Always appends -StartDate and -EndDate. It then adds subject, content and attachment
        /// keyword lists, each built the same way as the folder filters; null or empty arrays are
        /// skipped. Always returns 0.
        /// </summary>
        public int SetMessageFilters(
        [MarshalAs(UnmanagedType.SafeArray)] string[] SubjectKeywordsArray,
        [MarshalAs(UnmanagedType.SafeArray)] string[] ContentsKeywordsArray,
        [MarshalAs(UnmanagedType.SafeArray)] string[] AttachmentsKeywordsArray,
        [MarshalAs(UnmanagedType.U8)] long llStartTime,
        [MarshalAs(UnmanagedType.U8)] long llEndTime)
        {
            string Tracer = "MWInvoke::SetMessageFilters";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            // Both times arrive as FILETIME values, counted in 100-nanosecond intervals where
            // 10,000,000 is one second, and are converted to local time. A negative value makes
            // FromFileTime throw ArgumentOutOfRangeException, which is not caught here.
            DateTime ctime = DateTime.FromFileTime(llStartTime);
            DateTime etime = DateTime.FromFileTime(llEndTime);
            // Each DateTime is rendered with the current culture's default format inside single
            // quotes, so the cmdlet receives the date text in whatever format that culture
            // produces.
            Params = Params + " -StartDate" + " '" + ctime + "' " + " -EndDate" + " '" + etime + "' ";

            if (SubjectKeywordsArray != null && SubjectKeywordsArray.Length > 0)
            {
                Params = Params + " -SubjectKeywords ";
                for (int i = 0; i < SubjectKeywordsArray.Length; i++)
                {
                    if (i == (SubjectKeywordsArray.Length - 1))
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(SubjectKeywordsArray[i]) + "'";
                    }
                    else
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(SubjectKeywordsArray[i]) + "'" + ",";
                    }
                }
            }

            if (ContentsKeywordsArray != null && ContentsKeywordsArray.Length > 0)
            {
                Params = Params + " -ContentKeywords ";
                for (int i = 0; i < ContentsKeywordsArray.Length; i++)
                {
                    if (i == (ContentsKeywordsArray.Length - 1))
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(ContentsKeywordsArray[i]) + "'";
                    }
                    else
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(ContentsKeywordsArray[i]) + "'" + ",";
                    }
                }
            }

            if (AttachmentsKeywordsArray != null && AttachmentsKeywordsArray.Length > 0)
            {
                Params = Params + " -AttachmentFilenames ";
                for (int i = 0; i < AttachmentsKeywordsArray.Length; i++)
                {
                    if (i == (AttachmentsKeywordsArray.Length - 1))
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(AttachmentsKeywordsArray[i]) + "'";
                    }
                    else
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(AttachmentsKeywordsArray[i]) + "'" + ",";
                    }
                }

            }
            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, Params);
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return 0;

        }
        /// <summary>
        /// Adds everything SetMessageFilters does, then a -Locale switch when LocaleId names a
        /// known culture, then an optional all-content keyword list. An unknown LocaleId is traced
        /// and the locale is left out, but the other switches are still added. Always returns 0.
        /// </summary>
        public int SetMessageFiltersEx(
        [MarshalAs(UnmanagedType.SafeArray)] string[] SubjectKeywordsArray,
        [MarshalAs(UnmanagedType.SafeArray)] string[] ContentsKeywordsArray,
        [MarshalAs(UnmanagedType.SafeArray)] string[] AttachmentsKeywordsArray,
        [MarshalAs(UnmanagedType.SafeArray)] string[] AllContentsArray,
        int LocaleId,
        [MarshalAs(UnmanagedType.U8)] long llStartTime,
        [MarshalAs(UnmanagedType.U8)] long llEndTime)
        {

            string Tracer = "MWInvoke::SetMessageFiltersEx";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            // Its return value is not checked because it always returns 0.
            this.SetMessageFilters(SubjectKeywordsArray, ContentsKeywordsArray, AttachmentsKeywordsArray, llStartTime, llEndTime);
            try
            {
                // The CultureInfo is built only to validate the id; the number itself is what gets
                // appended, so an id of 1033 produces " -Locale 1033 ".
                CultureInfo info = new CultureInfo(LocaleId);
                Params = Params + " -Locale " + LocaleId + " ";
            }
            catch (ArgumentException)
            {
                // CultureNotFoundException derives from ArgumentException, so an unknown culture
                // id ends up here.
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "the %d is not a valid Locale Id", LocaleId);
            }

             if (AllContentsArray != null && AllContentsArray.Length > 0)
            {
                Params = Params + " -AllContentKeywords ";
                for (int i = 0; i < AllContentsArray.Length; i++)
                {
                    if (i == (AllContentsArray.Length - 1))
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(AllContentsArray[i]) + "'";
                    }
                    else
                    {
                        Params = Params + " '" + HelpClass.wrapStringParamer(AllContentsArray[i]) + "'" + ",";
                    }
                }
            }

            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, Params);
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return 0;

        }
        /// <summary>
        /// Appends optional switches for the global catalog, target folder, report file, bad-item
        /// limit, thread count and validate-only mode. Empty or null strings and non-positive
        /// numbers are skipped: a bad-item limit of 0 adds nothing, while 50 adds -BadItemLimit 50.
        /// Always returns 0.
        /// </summary>
        public int SetBasicInfo(
        [MarshalAs(UnmanagedType.LPWStr)] string GlobalCatalogServer,
        [MarshalAs(UnmanagedType.LPWStr)] string TargetFolder,
        [MarshalAs(UnmanagedType.LPWStr)] string ReportFile,
        int nBadItemLimits,
        int nMaxThread,
        [MarshalAs(UnmanagedType.Bool)] bool bValidateOnly
            )
        {

            string Tracer = "MWInvoke::SetBasicInfo";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            if (null != GlobalCatalogServer && GlobalCatalogServer != "")
            {
                Params = Params + " -GlobalCatalog '" + HelpClass.wrapStringParamer(GlobalCatalogServer) + "' ";
            }
            if (null != TargetFolder && TargetFolder != "")
            {
                Params = Params + " -TargetFolder '" + HelpClass.wrapStringParamer(TargetFolder) + "' ";
                // This flag makes the next RestoreMailbox add -RSGMailbox with the same
                // identity.
                m_bRestoreToFolder = true;
            }
            if (null != ReportFile && ReportFile != "")
            {
                Params = Params + " -ReportFile '" + HelpClass.wrapStringParamer(ReportFile) + "' ";
            }
            if (nBadItemLimits > 0)
            {
                // No space follows the number, which is safe because every switch appended later
                // begins with a space of its own.
                Params = Params + " -BadItemLimit " + nBadItemLimits;//<Number of bad items>
            }
            if (nMaxThread > 0)
            {
                Params = Params + " -MaxThreads " + nMaxThread;//<Number of threads>
            }
            if (bValidateOnly)
            {
                // The colon form binds the switch parameter to $true explicitly.
                Params = Params + " -ValidateOnly:" + "$true ";
            }

            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, Params);
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return 0;
        }
        /// <summary>
        /// Turns a cmdlet's error records into control flow. An empty list sets ErrorCode to 0 and
        /// returns. Otherwise ErrorCode becomes possibleError, the first record is traced, and a
        /// RuntimeException carrying its text is thrown. Every caller catches that exception and
        /// assigns its own code, so the caller's catch decides the code that is returned. errList
        /// must not be null.
        /// </summary>
        void CheckErrorList(IList errList, int possibleError, ref int ErrorCode)
        {
            ErrorCode = 0;
            if (errList.Count > 0)
            {
                ErrorCode = possibleError;
            }
            // The loop never reaches a second record, because the throw leaves on the first one.
            foreach (PSObject s in errList)
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, s.ToString());
                throw new RuntimeException(s.ToString());
            }
        }
        /// <summary>
        /// Runs mount-database on a worker thread and waits a fixed 300000 ms (five minutes);
        /// iTimeout is not read. The command travels to the worker through m_commonCmd, and the
        /// result comes back through m_ErrorCode, which AsyncInvokeRoutine resets and then sets. On
        /// timeout the result becomes MT_TIMEOUT and the worker is aborted. A null or empty name
        /// returns MT_INVALIDARG without running anything.
        /// </summary>
        public int MountDatabase(
        [MarshalAs(UnmanagedType.LPWStr)] string strDatabaseDN,
            int iTimeout)
        {
            m_ErrorCode = 0;
            string Tracer = "MWInvoke::MountDatabase";
            string commonCmd;
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            if (null == strDatabaseDN || ("" == strDatabaseDN))
            {
                m_ErrorCode = (int)KnownErrors.MT_INVALIDARG;
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "Database Name not provided");
            }
            else
            {
                commonCmd = "mount-database" + " '" + HelpClass.wrapStringParamer(strDatabaseDN) + "'";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                // The field must be set before Start, because the worker reads it as the command
                // to run.
                m_commonCmd = commonCmd;
                Thread workThread = new Thread(this.AsyncInvokeRoutine);
                workThread.Start();
                if (!workThread.Join(300000))
                {
                    m_ErrorCode = (int)KnownErrors.MT_TIMEOUT;
                    trc.Trace(TraceFlag.WARN, (int)TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "execute command {0} timeout", m_commonCmd);
                    workThread.Abort();
                }
            }

            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return m_ErrorCode;
        }

        /// <summary>
        /// Follows the same worker pattern as MountDatabase, but waits 30000 ms (30 seconds) and
        /// passes -confirm:$false so the cmdlet does not wait on a confirmation prompt; iTimeout is
        /// not read. The local iError is used only on the invalid-name path, where MT_INVALIDARG is
        /// copied into m_ErrorCode so the shared return statement reports it.
        /// </summary>
        public int DismountDatabase(
        [MarshalAs(UnmanagedType.LPWStr)] string strDatabaseDN,
            int iTimeout)
        {
            string commonCmd;
            int iError = 0;
            string Tracer = "MWInvoke::DismountDatabase";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            if (null == strDatabaseDN || ("" == strDatabaseDN))
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "Database Name not provided");
                iError = (int)KnownErrors.MT_INVALIDARG;
                m_ErrorCode = iError;
            }
            else
            {
                commonCmd = "dismount-database" + " '" + HelpClass.wrapStringParamer(strDatabaseDN) + "' " + "-confirm:$false";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                m_commonCmd = commonCmd;
                Thread workThread = new Thread(this.AsyncInvokeRoutine);
                workThread.Start();

                if (!workThread.Join(30000))
                {
                    m_ErrorCode = (int)KnownErrors.MT_TIMEOUT;

                    trc.Trace(TraceFlag.WARN, (int)TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "execute command {0} timeout", m_commonCmd);
                    workThread.Abort();
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return m_ErrorCode;

        }

        /// <summary>
        /// Returns mailbox statistics one page of at most MblPageSize entries at a time. A
        /// non-empty database name runs get-mailboxstatistics again, refills FullMBItems and
        /// restarts at page 0; a null or empty name continues from the stored results.
        /// ERROR_MORE_DATA means more pages remain. With 2500 mailboxes, the first call copies
        /// entries 0-999 and returns ERROR_MORE_DATA; a call with an empty name then copies
        /// 1000-1999 and returns ERROR_MORE_DATA again; the next copies 2000-2499 and returns 0.
        /// </summary>
        public int GetMailboxTable(
        [MarshalAs(UnmanagedType.LPWStr)] string strMDBDN,
        out CMMailboxList MBList, int iTimeout)
        {
            string commonCmd;
            int iError = 0, ErrorCode = 0;
            string Tracer = "MWInvoke::GetMailboxTable";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            // A new list is built on every call, and its count starts at 0 so every early-exit
            // path reports an empty page.
            MBList = new CMMailboxList(1500);
            MBList.imbItemCount = 0;
            if (null != strMDBDN && ("" != strMDBDN))
            {
                commonCmd = "get-mailboxstatistics -Database" + " '" + HelpClass.wrapStringParamer(strMDBDN) + "'";
                iCurrentMBPage = 0;
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                ICollection<PSObject> results = null;
                try
                {
                 
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_MBXSTATUS,
                                        ref ErrorCode);
                }
                catch (RuntimeException e)
                {
                    ErrorCode = (int)KnownErrors.MT_MBXSTATUS;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                    trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                    return ErrorCode;
                }
                // The array is sized from the full result count. iError is reused here as the
                // write index into it.
                FullMBItems = new CMMailboxItem[results.Count];
                iError = 0;
                foreach (PSObject p in results)
                {
                    if ((null == (p.Members["DisplayName"]).Value))
                    {
                        continue;
                    }
                    FullMBItems[iError].sDisplayName = (p.Members["DisplayName"].Value).ToString();
                    FullMBItems[iError].sGuid = (p.Members["MailboxGuid"].Value).ToString();
                    FullMBItems[iError].ExtendedSize = HelpClass.StringToInt64((p.Members["TotalItemSize"].Value).ToString(), 10);
                    iError++;
                }
            }
            // FullMBItems is still null only when no query has ever succeeded on this object, for
            // example when the first call passes an empty name; a failed query has already
            // returned above.
            if (null == FullMBItems)
            {
                ErrorCode = (int)KnownErrors.MT_MBXSTATUS;
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "FullMBItems is NULL");
            }
            else
            {
                // The page count is whatever remains after the pages already handed out, capped at
                // MblPageSize. With 2500 items on page 2 that is min(2500 - 2000, 1000) = 500.
                MBList.imbItemCount = FullMBItems.GetLength(0) - iCurrentMBPage * MblPageSize > MblPageSize ? MblPageSize : FullMBItems.GetLength(0) - iCurrentMBPage * MblPageSize;
                trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODPARMETER, "MBList.imbItemCount = {0}", MBList.imbItemCount);
                // i walks the source array from the page's first index while j fills the output
                // list from 0.
                for (int i = iCurrentMBPage * MblPageSize, j = 0; i < iCurrentMBPage * MblPageSize + MBList.imbItemCount; i++, j++)
                {
                    MBList.cmmbItem[j].sDisplayName = FullMBItems[i].sDisplayName;
                    MBList.cmmbItem[j].sGuid = FullMBItems[i].sGuid;
                    MBList.cmmbItem[j].ExtendedSize = FullMBItems[i].ExtendedSize;

                }
                // The comparison is strict, so a result that ends exactly on a page boundary
                // returns 0 on its last page: with 2000 items, the second call copies 1000-1999
                // and returns 0.
                if (iCurrentMBPage * MblPageSize + MBList.imbItemCount < FullMBItems.GetLength(0))
                {
                    //Page not over yet
                    ErrorCode = (int)KnownErrors.ERROR_MORE_DATA;
                }
                // Advanced on every page, including the last one.
                iCurrentMBPage++;
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return ErrorCode;
        }

        /// <summary>
        /// Runs new-storagegroup with -Recovery:$true on the given server, adding the log and
        /// system folder paths only when they are non-empty. A null group name returns 5 and a null
        /// server returns MT_NO_DATA; empty strings are not rejected and are passed to the cmdlet.
        /// Any error record or RuntimeException gives MT_CREATEGROUP. iTimeout is not read.
        /// </summary>
        public int CreateRSGGroup(
        [MarshalAs(UnmanagedType.LPWStr)] string strRSGName,
        [MarshalAs(UnmanagedType.LPWStr)] string strServer,
        [MarshalAs(UnmanagedType.LPWStr)] string strLogFolder,
        [MarshalAs(UnmanagedType.LPWStr)] string strSystemFolder,
            int iTimeout)
        {
            string commonCmd;
            int iError = 0;
            string Tracer = "MWInvoke::CreateRSGGroup";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            if (null == strRSGName)
            {
                iError = 5;
            }
            else
                if (null == strServer)
                {
                    iError = (int)KnownErrors.MT_NO_DATA;
                }
                else
                {
                    // Each user-supplied value passes through wrapStringParamer and is then placed
                    // inside single quotes, the same pattern every command builder in this class
                    // follows.
                    commonCmd = "new-storagegroup " + "-Recovery:$true " + "-server " + "'" + HelpClass.wrapStringParamer(strServer) + "'" + " -Name " + "'" + HelpClass.wrapStringParamer(strRSGName) + "'";
                    if (null != strLogFolder && "" != strLogFolder) commonCmd = commonCmd + " -LogFolder '" + HelpClass.wrapStringParamer(strLogFolder) + "' ";
                    if (null != strSystemFolder && "" != strSystemFolder) commonCmd = commonCmd + " -SystemFolderPath '" + HelpClass.wrapStringParamer(strSystemFolder) + "' ";
                    trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);

                    //Invoke the command.
                    ICollection<PSObject> results = null;
                    try
                    {
                        IList errList;
                        IEnumerable<PSObject> input = null;

                        results = m_ri.Invoke(commonCmd, input, out errList);
                        CheckErrorList(errList, (int)KnownErrors.MT_CREATEGROUP,
                                            ref iError);
                    }
                    catch (RuntimeException e)
                    {
                        iError = (int)KnownErrors.MT_CREATEGROUP;
                        trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                    }
                }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }
        /// <summary>
        /// Removes a mailbox database without a confirmation prompt. A null name returns 5, errors
        /// map to MT_REMOVEDB, and the returned objects are not inspected. iTimeout is not read.
        /// </summary>
        public int RemoveDatabase(
        [MarshalAs(UnmanagedType.LPWStr)] string strDBDN,
        int iTimeout)
        {
            string commonCmd;
            int iError = 0;
            string Tracer = "MWInvoke::RemoveDatabase";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            if (null == strDBDN)
            {
                iError = 5;
            }
            else
            {
                commonCmd = "remove-mailboxdatabase -confirm:$false" + " '" + HelpClass.wrapStringParamer(strDBDN) + "' ";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_REMOVEDB,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_REMOVEDB;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }

        /// <summary>
        /// Creates a mailbox database in the given storage group, linked through
        /// -MailboxDatabaseToRecover to the database being recovered, optionally at a given EDB
        /// path. A null name, source database or group gives MT_INVALIDARG. Failures report
        /// MT_CREATEGROUP, the same code CreateRSGGroup uses, so a caller cannot tell the two apart
        /// by code.
        /// </summary>
        public int CreateRSGDB(
        [MarshalAs(UnmanagedType.LPWStr)] string strRSGDBName,
        [MarshalAs(UnmanagedType.LPWStr)] string strDBDNtoRecover,
        [MarshalAs(UnmanagedType.LPWStr)] string strRSGGroupDN,
        [MarshalAs(UnmanagedType.LPWStr)] string strEDBPath,
        int iTimeout)
        {
            string commonCmd;
            int iError = 0;
            string Tracer = "MWInvoke::CreateRSGDB";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            if (null == strDBDNtoRecover || (null == strRSGDBName) || (null == strRSGGroupDN))
            {
                iError = (int)KnownErrors.MT_INVALIDARG;
            }
            else
            {
                commonCmd = "new-mailboxdatabase -Name " + "'" + HelpClass.wrapStringParamer(strRSGDBName) + "'" + " -MailboxDatabaseToRecover " + "'" + HelpClass.wrapStringParamer(strDBDNtoRecover) + "'" + " " + " -StorageGroup " + "'" + HelpClass.wrapStringParamer(strRSGGroupDN) + "' ";
                if (null != strEDBPath && "" != strEDBPath) commonCmd = commonCmd + " -EDBFilePath " + "'" + HelpClass.wrapStringParamer(strEDBPath) + "'";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_CREATEGROUP,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_CREATEGROUP;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }
        /// <summary>
        /// Removes a storage group by identity without a confirmation prompt. CheckErrorList first
        /// maps an error record to MT_REMOVEGROUP, but the exception it throws lands in the catch
        /// below, so the caller sees MT_INVOKEFAILED for both error records and thrown failures.
        /// </summary>
        public int RemoveRSGGroup(
        [MarshalAs(UnmanagedType.LPWStr)] string RSGDN)
        {
            string commonCmd;
            int iError = 0;
            string Tracer = "MWInvoke::RemoveRSGGroup";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            if (null == RSGDN)
            {
                iError = (int)KnownErrors.MT_INVALIDARG;
            }
            else
            {
                commonCmd = "remove-storagegroup -confirm:$false " + "-identity " + "'" + HelpClass.wrapStringParamer(RSGDN) + "' ";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_REMOVEGROUP,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_INVOKEFAILED;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }

        /// <summary>
        /// Has effect only while RestoreMailbox is blocked in Join on another thread. Aborting the
        /// worker ends RestoreMailboxRoutine through its ThreadAbortException handler, which
        /// reports MT_RESTOREMB through trc.OnError, and Join then returns. Does nothing when no
        /// restore is running.
        /// </summary>
        public void CancelRestoreMailbox()
        {
            if (null != m_RestoreMailboxThread)
            {
                m_RestoreMailboxThread.Abort();
            }
        }

        //Async procedure for normal invoke with timeout pattern
        void AsyncInvokeRoutine()
        {
            // Worker body for MountDatabase and DismountDatabase. It runs m_commonCmd on m_ri and
            // publishes its result only through m_ErrorCode, which is reset first so a code left
            // by an earlier call is not reported. Error records and RuntimeExceptions give
            // MT_INVOKEFAILED and are also passed to trc.OnError; an abort is only traced.
            int iError = 0;
            string Tracer = "MWInvoke::AsyncInvokeRoutine";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            m_ErrorCode = 0;
            ICollection<PSObject> results = null;
            try
            {
                IList errList;
                IEnumerable<PSObject> input = null;

                results = m_ri.Invoke(m_commonCmd, input, out errList);
                CheckErrorList(errList, (int)KnownErrors.MT_INVOKEFAILED,
                                    ref iError);
            }
            catch (RuntimeException e)
            {
                iError = (int)KnownErrors.MT_INVOKEFAILED;
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                trc.OnError(0, "", e.Message, iError);
            }
            catch (ThreadAbortException e)
            {
                iError = (int)KnownErrors.MT_INVOKEFAILED;
                trc.Trace(TraceFlag.WARN, TraceHelperId.IDS_TRACEID_SIMPLEMSG, " caught ThreadAbortException ");
                trc.Trace(TraceFlag.WARN, TraceHelperId.IDS_TRACEID_SIMPLEMSG, e.Message);
            }
            m_ErrorCode = iError;
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
        }

        //Async procedure for restore mailboxes pattern
        void RestoreMailboxRoutine()
        {
            // Worker body for RestoreMailbox. It runs m_restoreMailboxCmd and reports through
            // m_ErrorCode, which is reset to 0 at the start. Error records, RuntimeExceptions and
            // an abort all become MT_RESTOREMB, and each is also passed to trc.OnError.
            int iError = 0;
            string Tracer = "MWInvoke::RestoreMailboxRoutine";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            m_ErrorCode = 0;

            ICollection<PSObject> results = null;
            try
            {
                IList errList;
                IEnumerable<PSObject> input = null;

                // An error record is mapped to MT_CREATEGROUP by CheckErrorList, but because it
                // throws, the catch below replaces that with MT_RESTOREMB.
                // Init2 leaves m_riRBL unset; the remote session runspace is used then.
                results = (m_riRBL ?? m_ri).Invoke(m_restoreMailboxCmd, input, out errList);
                CheckErrorList(errList, (int)KnownErrors.MT_CREATEGROUP,
                                    ref iError);
            }
            catch (RuntimeException e)
            {
                iError = (int)KnownErrors.MT_RESTOREMB;
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                trc.OnError(0, "", e.Message, iError);
            }
            catch (ThreadAbortException e)
            {
                iError = (int)KnownErrors.MT_RESTOREMB;
                trc.Trace(TraceFlag.WARN, TraceHelperId.IDS_TRACEID_SIMPLEMSG, " caught ThreadAbortException ");
                trc.Trace(TraceFlag.WARN, TraceHelperId.IDS_TRACEID_SIMPLEMSG, e.Message);
                trc.OnError(0, "", e.Message, iError);
            }

            m_ErrorCode = iError;
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
        }

        /// <summary>
        /// Builds the restore command for one mailbox and runs it on a dedicated thread, blocking
        /// until that thread finishes with no time limit; iTimeout is not read. A null or empty
        /// mailbox GUID returns 4 before anything is built, which leaves Params and the folder flag
        /// in place for the next call. Only strMailboxGuid is checked; strRSGDN is used as given.
        /// </summary>
        public int RestoreMailbox(
        [MarshalAs(UnmanagedType.LPWStr)] string strMailboxGuid,
        [MarshalAs(UnmanagedType.LPWStr)] string strRSGDN,
        int iTimeout)
        {
            string Tracer = "MWInvoke::RestoreMailbox";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            if (null == strMailboxGuid || ("" == strMailboxGuid))
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "MailboxName is empty");
                return 4;
            }
            m_restoreMailboxCmd = "restore-mailbox" + " -confirm:$false " + "-identity " + "'" + HelpClass.wrapStringParamer(strMailboxGuid) + "'" + " -RSGDatabase " + "'" + HelpClass.wrapStringParamer(strRSGDN) + "'";
            // m_bRestoreToFolder is set by SetBasicInfo when a target folder was given.
            if (m_bRestoreToFolder) m_restoreMailboxCmd = m_restoreMailboxCmd + " -RSGMailbox '" + HelpClass.wrapStringParamer(strMailboxGuid) + "' ";
            // Params holds every switch added by the Set*Filters and SetBasicInfo calls made since
            // the last restore. Both are cleared here, so the next restore carries only its own.
            m_restoreMailboxCmd += Params;
            Params = "";
            m_bRestoreToFolder = false;
            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, m_restoreMailboxCmd);
            // The thread is stored in the field before Start so CancelRestoreMailbox can reach it,
            // and cleared after Join so a later cancel does nothing.
            m_RestoreMailboxThread = new Thread(this.RestoreMailboxRoutine);
            m_RestoreMailboxThread.Start();
            // Join has no timeout: only completion of the command or CancelRestoreMailbox from
            // another thread ends the wait.
            m_RestoreMailboxThread.Join();
            m_RestoreMailboxThread = null;

            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return m_ErrorCode;
        }
        /// <summary>
        /// Returns 0 when the copy status reads Healthy and MT_INVALID_SGCOPYSTATUS otherwise; a
        /// null name or a failed command gives MT_ERR_SGNOTFOUND. Each returned object overwrites
        /// the code, so with several objects only the last one's status counts. iTimeout is not
        /// read.
        /// </summary>
        public int GetStorageGroupCopyStatus(
        [MarshalAs(UnmanagedType.LPWStr)] string StorageGroupDN,
        int iTimeout)
        {
            string commonCmd;
            int iError = 0;
            string Tracer = "MWInvoke::GetStorageGroupCopyStatus";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            if (null == StorageGroupDN)
            {
                iError = (int)KnownErrors.MT_ERR_SGNOTFOUND;
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "Storage Group name or DN not provided");
            }
            else
            {
                commonCmd = "get-storagegroupcopystatus " + "'" + HelpClass.wrapStringParamer(StorageGroupDN) + "'";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_ERR_SGNOTFOUND,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_ERR_SGNOTFOUND;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                }

                // results is assigned before CheckErrorList throws, so objects the cmdlet returned
                // alongside error records are still examined here and can replace
                // MT_ERR_SGNOTFOUND with 0 or MT_INVALID_SGCOPYSTATUS.
                if (null != results)
                {
                    foreach (PSObject p in results)
                    {
                        trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, (p.Members["SummaryCopyStatus"].Value).ToString());
                        // An exact, case-sensitive comparison against the string form of the
                        // status value.
                        if ((p.Members["SummaryCopyStatus"].Value).ToString() == "Healthy")
                        {
                            iError = 0;
                        }
                        else
                        {
                            iError = (int)KnownErrors.MT_INVALID_SGCOPYSTATUS;
                        }
                    }
                }

            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }
        /// <summary>
        /// Looks up one server and copies its Domain property into ExchInfo.sDomain. ExchInfo is
        /// always a new object and keeps its default values on an invalid name (MT_INVALIDARG) or a
        /// failed command (MT_INVOKEFAILED). With several results, the last one's domain is kept.
        /// </summary>
        public int GetExchangeServerInfo(
        [MarshalAs(UnmanagedType.LPWStr)] string ServerName,
        out CExchangeServerInfo ExchInfo)
        {
            string commonCmd;
            int iError = 0;
            ExchInfo = new CExchangeServerInfo();
            string Tracer = "MWInvoke::GetExchangeServerInfo";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);
            if (null == ServerName || ("" == ServerName))
            {
                iError = (int)KnownErrors.MT_INVALIDARG;
            }
            else
            {
                commonCmd = "get-ExchangeServer -identity " + "'" + HelpClass.wrapStringParamer(ServerName) + "'";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_INVOKEFAILED,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_INVOKEFAILED;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                    trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                    return iError;
                }
                foreach (PSObject p in results)
                {
                    ExchInfo.sDomain = (p.Members["Domain"].Value).ToString();
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }
        /// <summary>
        /// Looks up a mailbox by identity, restricted to user mailboxes, and copies its Database
        /// and DisplayName into mailboxInfo; the last result wins. Invalid input gives
        /// MT_INVALIDARG and any command failure gives MT_INVOKEFAILED, with mailboxInfo left at
        /// its defaults.
        /// </summary>
        public int GetUserMailboxInfo(
        [MarshalAs(UnmanagedType.LPWStr)] string userLegacy,
        out CMailboxInfo mailboxInfo)
        {
            string commonCmd;
            int iError = 0;
            mailboxInfo = new CMailboxInfo();
            string Tracer = "MWInvoke::GetUserMailboxInfo";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            if (null == userLegacy || ("" == userLegacy))
            {
                iError = (int)KnownErrors.MT_INVALIDARG;
            }
            else
            {
                commonCmd = "get-Mailbox" + " -identity " + "'" + HelpClass.wrapStringParamer(userLegacy) + "'" + "-RecipientType UserMailbox";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_INVOKEFAILED,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_INVOKEFAILED;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                    trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                    return iError;
                }
                foreach (PSObject p in results)
                {
                    mailboxInfo.sMDBname = (p.Members["Database"].Value).ToString();
                    mailboxInfo.sDisplayName = (p.Members["DisplayName"].Value).ToString();
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }

        /// <summary>
        /// Private first step of GetPublicMailBoxInfo that resolves a public folder identity to the
        /// value of its ContentMailBoxName property. publicMailboxName is empty on every error path
        /// and otherwise takes the last result's value. If the cmdlet returns no objects, the name
        /// stays empty while the code is 0.
        /// </summary>
        int GetMailBoxNameFromPublicFolderName(
                string userLegacy, out string publicMailboxName)
        {
            string commonCmd;
            int iError = 0;
            string Tracer = "MWInvoke::GetMailBoxNameFromPublicFolderName";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);


            publicMailboxName = "";

            if (null == userLegacy || ("" == userLegacy))
            {
                iError = (int)KnownErrors.MT_INVALIDARG;
            }
            else
            {
                commonCmd = "Get-PublicFolder " + " -Identity " + "'" + HelpClass.wrapStringParamer(userLegacy) + "'";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_INVOKEFAILED,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_INVOKEFAILED;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                    trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                    return iError;
                }
                foreach (PSObject p in results)
                {
                    publicMailboxName = (p.Members["ContentMailBoxName"].Value).ToString();
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }

        /// <summary>
        /// Performs two lookups in sequence: first the public folder's content mailbox name, then
        /// Get-Mailbox -public on that name, whose Database, DisplayName, ExchangeGuid and
        /// ServerName fill publicMailboxInfo. A non-zero code from the first step is returned
        /// unchanged. Trace entries appear under the name CPublicMailBoxInfo rather than the
        /// method's own name.
        /// </summary>
        public int GetPublicMailBoxInfo(
        [MarshalAs(UnmanagedType.LPWStr)] string userLegacy,
        out CPublicMailBoxInfo publicMailboxInfo)
        {
            string commonCmd;
            int iError = 0;
            publicMailboxInfo = new CPublicMailBoxInfo();
            string Tracer = "MWInvoke::CPublicMailBoxInfo";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);


            if (null == userLegacy || ("" == userLegacy))
            {
                iError = (int)KnownErrors.MT_INVALIDARG;
            }
            else
            {
                string publicMailboxName = "";
                iError = GetMailBoxNameFromPublicFolderName(userLegacy, out publicMailboxName);
                if (iError != 0)
                {
                    trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                    return iError;
                }
                // An empty name from the first step, which happens when no folder matched and no
                // error record was produced, is still passed on to this command.
                commonCmd = "Get-Mailbox -public" + " -identity " + "'" + HelpClass.wrapStringParamer(publicMailboxName) + "'";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_INVOKEFAILED,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_INVOKEFAILED;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                    trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                    return iError;
                }
                foreach (PSObject p in results)
                {
                    publicMailboxInfo.sMDBname = (p.Members["Database"].Value).ToString();
                    publicMailboxInfo.sDisplayName = (p.Members["DisplayName"].Value).ToString();
                    publicMailboxInfo.sGuid = (p.Members["ExchangeGuid"].Value).ToString();
                    publicMailboxInfo.sServerName = (p.Members["ServerName"].Value).ToString();
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }

        /// <summary>
        /// Creates a user and mailbox with New-Mailbox. Name, Database, OrganizationUnit, password
        /// and UserPrincpleName are required; a null or empty value in any of them gives
        /// MT_INVALIDARG. Other text fields are added only when non-empty, and
        /// -ResetPasswordOnNextLogon is always sent as either $true or $false. Failures give
        /// MT_CREATEMB.
        /// </summary>
        public int CreateMailbox(
        [MarshalAs(UnmanagedType.LPWStr)] string Name,
            [MarshalAs(UnmanagedType.LPWStr)] string Database,
            [MarshalAs(UnmanagedType.LPWStr)] string OrganizationUnit,
            [MarshalAs(UnmanagedType.LPWStr)] string password,
            [MarshalAs(UnmanagedType.LPWStr)] string UserPrincpleName,

            [MarshalAs(UnmanagedType.LPWStr)] string Alias,
            [MarshalAs(UnmanagedType.LPWStr)] string DisplayName,
            [MarshalAs(UnmanagedType.LPWStr)] string LastName,
            [MarshalAs(UnmanagedType.LPWStr)] string FirstName,
            [MarshalAs(UnmanagedType.LPWStr)] string Initials,
        [MarshalAs(UnmanagedType.Bool)] bool ResetPasswordOnLogon,
            [MarshalAs(UnmanagedType.LPWStr)] string samAccountName)
        {
            string cmd = "", newSecureStringCmd, setPasswordCmd, appendPasswordCmd;
            int iError = 0;
            string Tracer = "MWInvoke::CreateMailbox";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);


            if (null == Name || ("" == Name)

                || null == Database || ("" == Database)
                || null == OrganizationUnit || ("" == OrganizationUnit)
                || null == password || ("" == password)
                || null == UserPrincpleName || ("" == UserPrincpleName)
                    )
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO,
                                                                "Madatory fileds can't be empty");
                return (int)KnownErrors.MT_INVALIDARG; ;
            }
            SecureString securePassword = new SecureString();
            foreach (char c in password.ToCharArray())
            {
                securePassword.AppendChar(c);
            }



            // The password reaches the cmdlet as a SecureString built inside the runspace by three
            // scripts: create $secureString, set $password to the quoted text, then append each
            // character. Session variables persist across Invoke calls on the same runspace, which
            // is what lets the final command refer to $secureString.
            newSecureStringCmd = "$secureString = new-object System.Security.SecureString";
            setPasswordCmd = "$password='" + HelpClass.wrapStringParamer(password) + "'";
            appendPasswordCmd = "foreach($char in $password.ToCharArray()) {   $secureString.AppendChar($char) }";

            cmd = "New-Mailbox -Name" + " '" + HelpClass.wrapStringParamer(Name) + "'" + " -UserPrincipalName " + "'" + HelpClass.wrapStringParamer(UserPrincpleName) + "'" + " -OrganizationalUnit " + "'" + HelpClass.wrapStringParamer(OrganizationUnit) + "'" + " -Database " + "'" + HelpClass.wrapStringParamer(Database) + "'" + " -password $secureString";
            if (null != Alias && "" != Alias)
            {
                cmd = cmd + " -alias " + "'" + HelpClass.wrapStringParamer(Alias) + "' ";
            }

            if (null != DisplayName && "" != DisplayName)
            {
                cmd = cmd + " -DisplayName " + "'" + HelpClass.wrapStringParamer(DisplayName) + "' ";
            }
            if (null != LastName && "" != LastName)
            {
                cmd = cmd + " -LastName " + "'" + HelpClass.wrapStringParamer(LastName) + "' ";
            }
            if (null != FirstName && "" != FirstName)
            {
                cmd = cmd + " -FirstName " + "'" + HelpClass.wrapStringParamer(FirstName) + "' ";
            }
            if (null != Initials && "" != Initials)
            {
                cmd = cmd + " -Initials " + "'" + HelpClass.wrapStringParamer(Initials) + "' ";
            }
            if (ResetPasswordOnLogon)
            {

                cmd = cmd + " -ResetPasswordOnNextLogon $true";
            }
            else
            {

                cmd = cmd + " -ResetPasswordOnNextLogon $false";
            }
            if (null != samAccountName && "" != samAccountName)
            {
                cmd = cmd + " -samAccountName " + "'" + HelpClass.wrapStringParamer(samAccountName) + "' ";
            }
            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, cmd);
            //Invoke the command.
            ICollection<PSObject> results = null;
            try
            {
                IList errList;
                IEnumerable<PSObject> input = null;

                // errList is overwritten by each call, so only error records from the final
                // New-Mailbox call reach CheckErrorList. The three setup scripts affect the
                // outcome only if they throw or cause the final command to fail.
                m_ri.Invoke(newSecureStringCmd, input, out errList);
                m_ri.Invoke(setPasswordCmd, input, out errList);
                m_ri.Invoke(appendPasswordCmd, input, out errList);

                results = m_ri.Invoke(cmd, input, out errList);
                CheckErrorList(errList, (int)KnownErrors.MT_CREATEMB,
                                    ref iError);
            }
            catch (RuntimeException e)
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                iError = (int)KnownErrors.MT_CREATEMB;
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }

        /// <summary>
        /// Creates a mail-enabled user with an external address, but only when Get-User returns
        /// nothing for the UPN; if a user already exists it returns 0 without changing anything.
        /// Required fields are checked as in CreateMailbox. FirstName, when given, is sent as
        /// -DisplayName. Failures give MT_CREATEMAILUSER, or MT_INVOKEFAILED if the existence check
        /// throws.
        /// </summary>
        public int CreateMailUser(
        [MarshalAs(UnmanagedType.LPWStr)] string UserName,
        [MarshalAs(UnmanagedType.LPWStr)] string FirstName,
        [MarshalAs(UnmanagedType.LPWStr)] string Password,
        [MarshalAs(UnmanagedType.LPWStr)] string ExternalEmailAddress,
        [MarshalAs(UnmanagedType.LPWStr)] string UserPrincpalName,
        [MarshalAs(UnmanagedType.LPWStr)] string OrganizationalUni,
        [MarshalAs(UnmanagedType.LPWStr)] string Alias)
        {
            string cmd = "", newSecureStringCmd, setPasswordCmd, appendPasswordCmd;
            int iError = 0;
            string Tracer = "MWInvoke::CreateMailUser";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            if (null == UserName || ("" == UserName)

                || null == Password || ("" == Password)
                || null == ExternalEmailAddress || ("" == ExternalEmailAddress)
                || null == UserPrincpalName || ("" == UserPrincpalName)
                || null == OrganizationalUni || ("" == OrganizationalUni)
                    )
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO,
                                                                "Madatory fields can't be empty");
                return (int)KnownErrors.MT_INVALIDARG; ;
            }

            /* Ex. Get-User -Identity user1   */
            /* If account doesnt exist, proceed */

            string tempCmd;
            ICollection<PSObject> results = null;
            tempCmd = "Get-User" + " -Identity " + "'" + HelpClass.wrapStringParamer(UserPrincpalName) + "'";
            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, tempCmd);
            try
            {
                IList errList;

                IEnumerable<PSObject> input = null;
                // errList from this lookup is not checked. Only the number of returned objects
                // decides whether creation proceeds, so an empty result, for any reason, lets it
                // continue.
                results = m_ri.Invoke(tempCmd, input, out errList);
            }
            catch (RuntimeException e)
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                iError = (int)KnownErrors.MT_INVOKEFAILED;
                trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                return iError;
            }

            // Any count above zero, not just exactly one match, counts as an existing user.
            if (results.Count.Equals(0))
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_METHODPARMETER, "User doesn't exist. Creating MailUser..");
            }
            else
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_METHODPARMETER, "User exists.");
                trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                return iError;
            }

            /* end check for existence of account */

            newSecureStringCmd = "$secureString = new-object System.Security.SecureString";
            setPasswordCmd = "$password='" + HelpClass.wrapStringParamer(Password) + "'";
            appendPasswordCmd = "foreach($char in $password.ToCharArray()) {   $secureString.AppendChar($char) }";

            cmd = "New-MailUser -Name" + " '" + HelpClass.wrapStringParamer(UserName) + "'" + " -ExternalEmailAddress " + "'" + HelpClass.wrapStringParamer(ExternalEmailAddress) + "'" + " -UserPrincipalName" + " '" + HelpClass.wrapStringParamer(UserPrincpalName) + "'" + " -OrganizationalUnit" + " '" + HelpClass.wrapStringParamer(OrganizationalUni) + "'" + " -Password $secureString";

            if (null != Alias && "" != Alias)
            {
                cmd = cmd + " -alias " + "'" + HelpClass.wrapStringParamer(Alias) + "' ";
            }
            if (null != FirstName && "" != FirstName)
            {
                cmd = cmd + " -DisplayName " + "'" + HelpClass.wrapStringParamer(FirstName) + "' ";
            }

            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, cmd);
            //Invoke the command.
            try
            {
                IList errList;
                IEnumerable<PSObject> input = null;

                // As in CreateMailbox, only the errList of the final New-MailUser call is checked,
                // and its returned objects are discarded.
                m_ri.Invoke(newSecureStringCmd, input, out errList);
                m_ri.Invoke(setPasswordCmd, input, out errList);
                m_ri.Invoke(appendPasswordCmd, input, out errList);

                m_ri.Invoke(cmd, input, out errList);
                CheckErrorList(errList, (int)KnownErrors.MT_CREATEMAILUSER,
                                    ref iError);
            }
            catch (RuntimeException e)
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                iError = (int)KnownErrors.MT_CREATEMAILUSER;
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }

        /// <summary>
        /// Turns an existing mail user into a mailbox user. It runs Disable-MailUser on UserName
        /// without a confirmation prompt, then Enable-Mailbox on UserPrincpleName in the given
        /// database, with an optional alias. Database, UserPrincpleName and UserName are required,
        /// and failures give MT_ENABLEMB.
        /// </summary>
        public int EnableMailbox(
        [MarshalAs(UnmanagedType.LPWStr)] string Database,
        [MarshalAs(UnmanagedType.LPWStr)] string UserPrincpleName,
        [MarshalAs(UnmanagedType.LPWStr)] string UserName,
        [MarshalAs(UnmanagedType.LPWStr)] string Alias)
        {
            string cmd = "", mailrouting;
            int iError = 0;
            string Tracer = "MWInvoke::EnableMailbox";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);


            if (null == Database ||
                ("" == Database)
                || null == UserPrincpleName || ("" == UserPrincpleName)
                || null == UserName || ("" == UserName)
                    )
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO,
                                                                "Madatory fields can't be empty");
                return (int)KnownErrors.MT_INVALIDARG; ;
            }
            mailrouting = "Disable-MailUser -Identity " + "'" + HelpClass.wrapStringParamer(UserName) + "'" + " -confirm:$false";
            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, mailrouting);

            /* Ex. Enable-Mailbox -Identity user1 -Database "sg1-mdb1" -alias "User1"   */

            cmd = "Enable-Mailbox -Identity " + "'" + HelpClass.wrapStringParamer(UserPrincpleName) + "'" + " -Database " + "'" + HelpClass.wrapStringParamer(Database) + "'";

            if (null != Alias && "" != Alias)
            {
                cmd = cmd + " -alias " + "'" + HelpClass.wrapStringParamer(Alias) + "' ";
            }
            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, cmd);

            //Invoke the command.
            ICollection<PSObject> results = null;
            try
            {
                IList errList;
                IEnumerable<PSObject> input = null;
                // Error records from this first step are discarded when the next Invoke reassigns
                // errList, so enabling proceeds even if UserName was not a mail user; only a
                // thrown exception stops the method here.
                m_ri.Invoke(mailrouting, input, out errList);

                results = m_ri.Invoke(cmd, input, out errList);
                CheckErrorList(errList, (int)KnownErrors.MT_ENABLEMB,
                                    ref iError);
            }
            catch (RuntimeException e)
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                iError = (int)KnownErrors.MT_ENABLEMB;
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }
        /// <summary>
        /// Reads status information for a public-folder or mailbox database and fills DBStatus from
        /// the first returned object only. Mounted and BackupInProgress come from the text of their
        /// properties through Convert.ToBoolean. The last full and incremental backup times are
        /// converted to FILETIME values and stay 0 when the member is absent or its text is empty.
        /// </summary>
        public int GetDatabaseStatus(
        [MarshalAs(UnmanagedType.LPWStr)] string strDBDN,
        [MarshalAs(UnmanagedType.Bool)] bool bPublicDatabase,
        out DatabaseStatus DBStatus)
        {
            string commonCmd;
            int iError = 0;
            DBStatus = new DatabaseStatus();
            // These defaults are returned unchanged on invalid input or when the cmdlet returns no
            // object.
            DBStatus.BackupInProgress = DBStatus.Mounted = false;
            DBStatus.LastFullBackupTime = DBStatus.LastIncrBackupTime = 0;
            string Tracer = "MWInvoke::GetDatabaseStatus";
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODENTRY, Tracer);

            if (null == strDBDN || ("" == strDBDN))
            {
                iError = (int)KnownErrors.MT_INVALIDARG;
            }
            else
            {
                if (bPublicDatabase)
                {
                    commonCmd = "get-publicFolderDatabase ";
                }
                else
                {
                    commonCmd = "get-MailboxDatabase ";
                }

                commonCmd = commonCmd + " -identity " + "'" + HelpClass.wrapStringParamer(strDBDN) + "'" +
                    " -status ";
                trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER, commonCmd);
                //Invoke the command.
                ICollection<PSObject> results = null;
                try
                {
                    IList errList;
                    IEnumerable<PSObject> input = null;

                    results = m_ri.Invoke(commonCmd, input, out errList);
                    CheckErrorList(errList, (int)KnownErrors.MT_INVOKEFAILED,
                                        ref iError);
                }
                catch (RuntimeException e)
                {
                    iError = (int)KnownErrors.MT_INVOKEFAILED;
                    trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                    trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
                    return iError;
                }
                foreach (PSObject p in results)
                {
                    try
                    {

                        trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER,
                                                "mounted:{0}",
                                                    (p.Members["mounted"].Value).ToString());
                        // Convert.ToBoolean accepts only the texts True or False, in any letter
                        // case and with surrounding whitespace. Any other text throws
                        // FormatException, which the catch below turns into MT_INVOKEFAILED.
                        if (null != (p.Members["mounted"].Value).ToString() && ((p.Members["mounted"].Value).ToString() != ""))
                        {
                            DBStatus.Mounted =
                                        System.Convert.ToBoolean((p.Members["mounted"].Value).ToString());
                        }


                        trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER,
                                                "backupinprogress:{0}",
                                                (p.Members["backupinprogress"].Value).ToString());
                        if (null != ((p.Members["backupinprogress"].Value)).ToString() && (((p.Members["backupinprogress"].Value).ToString()) != ""))
                        {
                            DBStatus.BackupInProgress =
                                        System.Convert.ToBoolean(((p.Members["backupinprogress"].Value)).ToString());
                        }

                        // For the backup times, the member itself may be missing, so both the
                        // member and its value are checked before use.
                        if ((null != (p.Members["lastfullbackup"])) &&
                              ((p.Members["lastfullbackup"].Value) != null))
                        {
                            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER,
                                                "lastfullbackup:{0}",
                                                (p.Members["lastfullbackup"].Value).ToString());
                            if (((p.Members["lastfullbackup"].Value).ToString()) != "")
                            {
                                // The property's text is parsed again with the current culture.
                                // ToFileTime then treats the resulting time, whose kind is
                                // unspecified, as local and converts it to 100-nanosecond FILETIME
                                // ticks.
                                DateTime dDateTime =
                                     System.Convert.ToDateTime(((p.Members["lastfullbackup"].Value).ToString()));
                                DBStatus.LastFullBackupTime = dDateTime.ToFileTime();
                            }
                        }
                        if ((null != (p.Members["lastincrmentalbackup"])) &&
                            ((p.Members["lastincrmentalbackup"].Value) != null))
                        {
                            trc.Trace(TraceFlag.VERBOSE, TraceHelperId.IDS_TRACEID_METHODPARMETER,
                                                "lastincrmentalbackup:{0}",
                                                (p.Members["lastincrmentalbackup"].Value).ToString());
                            if ((((p.Members["lastincrmentalbackup"].Value).ToString())) != "")
                            {
                                DateTime dDateTime =
                                     System.Convert.ToDateTime(((p.Members["lastincrmentalbackup"].Value).ToString()));
                                DBStatus.LastIncrBackupTime = dDateTime.ToFileTime();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any parse or conversion failure stops processing with MT_INVOKEFAILED;
                        // fields already set before the failure keep their values.
                        iError = (int)KnownErrors.MT_INVOKEFAILED;
                        break;
                    }
                    // Only the first object is read; when several databases match, the rest are
                    // ignored.
                    break;
                }
            }
            trc.Trace(TraceFlag.INFO, TraceHelperId.IDS_TRACEID_METHODEXIT, Tracer);
            return iError;
        }






        /// <summary>
        /// Runs Test-MAPIConnectivity against one mailbox. Returns 0 when the test produces no
        /// error records and MT_INIT_FAILED otherwise, including for an empty name. Unlike most
        /// methods here, it writes no entry or exit traces.
        /// </summary>
        public int InitNewCreateMailbox([MarshalAs(UnmanagedType.LPWStr)] string MailboxName)
        {
            string commonCmd = "Test-MAPIConnectivity";
            ICollection<PSObject> results = null;
            int iError = 0;

            if (MailboxName.Length == 0)
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO,
                                                                "Madatory Mailbox Name fields can't be empty");
                return (int)KnownErrors.MT_INIT_FAILED; ;
            }

            commonCmd += " ";
            commonCmd += "'" + HelpClass.wrapStringParamer(MailboxName) + "'";

            try
            {
                IList errList;
                IEnumerable<PSObject> input = null;
                results = m_ri.Invoke(commonCmd, input, out errList);
                CheckErrorList(errList, (int)KnownErrors.MT_INIT_FAILED, ref iError);
            }
            catch (RuntimeException e)
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, e.Message);
                iError = (int)KnownErrors.MT_INIT_FAILED;
            }
            return iError;
        }

        /// <summary>
        /// Reads AutoDiscoverServiceInternalUri from Get-ClientAccessServer and accepts it only
        /// when exactly one server is returned. With zero or several servers it traces and still
        /// returns 0 if the command itself succeeded, leaving DiscoveryUri null, so callers must
        /// check DiscoveryUri as well as the code. Any exception gives
        /// ERROR_GET_AUTODISCOVERY_URL_FAILED.
        /// </summary>
        public int GetExchangeDiscoveryURI(out string DiscoveryUri)
        {
            string commonCmd = "Get-ClientAccessServer";

            int ErrorCode = 0;
            Collection<PSObject> resultColl = null;
            DiscoveryUri = null;

            try
            {
                IList errList;
                IEnumerable<PSObject> input = null;
                resultColl = m_ri.Invoke(commonCmd, input, out errList);
                CheckErrorList(errList, (int)KnownErrors.ERROR_GET_AUTODISCOVERY_URL_FAILED, ref ErrorCode);
            }
            catch (Exception)
            {
                ErrorCode = (int)KnownErrors.ERROR_GET_AUTODISCOVERY_URL_FAILED;
                return ErrorCode;
            }

            if (resultColl.Count == 1)
            {
                foreach (System.Management.Automation.PSObject p in resultColl)
                {
                    // A single server with no internal URI also leaves DiscoveryUri null while the
                    // code stays 0.
                    if (null != p.Members["AutoDiscoverServiceInternalUri"].Value)
                    {
                        DiscoveryUri = (p.Members["AutoDiscoverServiceInternalUri"].Value).ToString();
                    }
                    break;
                }
            }
            else
            {
                trc.Trace(TraceFlag.ERROR, TraceHelperId.IDS_TRACEID_ERRORIFNONZERO, "More than one CAS server found Please configure AutoDiscovery.xml with appropriate URL");
            }

            return ErrorCode;
        }

        /// <summary>
        /// Lists mailbox servers and finds the one whose name matches ExchangeServerName, ignoring
        /// letter case. On a match IsMemberServerOfDAG becomes 1, and sDAGName becomes the group
        /// name in upper case when the server has one. The flag depends on the name match alone. A
        /// failed listing returns ERROR_GET_AUTODISCOVERY_URL_FAILED with the flag left at 0.
        /// </summary>
        public int GetDatabaseAvailabilityGroup(
        out DAGInfo CurrentDAGInfo,
        [MarshalAs(UnmanagedType.LPWStr)] string ExchangeServerName)
        {
            string commonCmd = "Get-MailboxServer";
            string serverName = null;
            int ErrorCode = 0;
            Collection<PSObject> permutations = null;
            CurrentDAGInfo = new DAGInfo();
            CurrentDAGInfo.IsMemberServerOfDAG = 0;

            try
            {
                IList errList;
                IEnumerable<PSObject> input = null;
                permutations = m_ri.Invoke(commonCmd, input, out errList);
                CheckErrorList(errList, (int)KnownErrors.ERROR_GET_AUTODISCOVERY_URL_FAILED, ref ErrorCode);
            }
            catch (Exception)
            {
                ErrorCode = (int)KnownErrors.ERROR_GET_AUTODISCOVERY_URL_FAILED;
                return ErrorCode;
            }

            foreach (System.Management.Automation.PSObject p in permutations)
            {
                if (null != p.Members["name"].Value)
                {
                    serverName = (p.Members["name"].Value).ToString();
                    serverName = serverName.ToUpper();
                    // Both sides are upper-cased with the current culture before comparing, and
                    // the break makes the first matching server win.
                    if (serverName.CompareTo(ExchangeServerName.ToUpper()) == 0)
                    {
                        CurrentDAGInfo.IsMemberServerOfDAG = 1;
                        if (null != p.Members["DatabaseAvailabilityGroup"].Value)
                        {
                            CurrentDAGInfo.sDAGName = (p.Members["DatabaseAvailabilityGroup"].Value).ToString().ToUpper();
                        }
                        break;
                    }
                }
            }

            return ErrorCode;
        }
    }
}
