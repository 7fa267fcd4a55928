/*
 * Writes timestamped, severity-tagged lines to a log file and a size-rotated trace file, and
 * publishes settings read from the HKLM registry. The static constructor reads the registry once,
 * writing an error-marker file if that fails. It then starts a background thread that re-reads the
 * registry after each sleep interval. Every read funnels into the shared s_ fields under
 * RegistryInformationMutex, and the public getters copy them out under the same mutex. The logging
 * methods all route through the private WriteFile, which picks the target file and threshold,
 * builds the line and hands it to the plain or rotating writer; both writers are serialized on
 * WriteFileLock.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Threading;
using Microsoft.Win32;

namespace ObmeLix.Agent.SPSO12
{
    //
    // Class "SPSO12Log"
    //
    public static class SPSO12Log
    {
        /// <summary>
        /// Runs before the first use of any static member, so file names and the debug level are
        /// set before the first line is written. The first registry read happens here,
        /// synchronously. The background thread only takes over later re-reads, and its first pass
        /// runs at once rather than after a sleep.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static SPSO12Log()
        {
            // Fixed marker file, written only when the startup registry read fails. Its first line
            // is the fixed text below and its second is the exception message, if there is one.
            string fileName_iisrestore_err = @"C:\SPSO12.err";
            string content_err = "Get SPSO12 Registry Failed";

            bool gotRegistryValue = false;
            string exceptionInformation = null;
            // Fills the ref results: gotRegistryValue is true only when every registry access in
            // the try block finished, and exceptionInformation otherwise holds the caught
            // exception's message. The settings are applied to the shared fields either way.
            RetrieveRegistryInformation(ref gotRegistryValue,
                                        ref exceptionInformation);
            if (!gotRegistryValue)
            {
                // Overwrites (no append), so the file holds only the latest startup failure. A
                // marker that cannot be written is skipped.
                try
                {
                    StreamWriter nlmesg_InitialRegistryValueError_SW = new StreamWriter(fileName_iisrestore_err);
                    nlmesg_InitialRegistryValueError_SW.WriteLine(content_err);
                    if (exceptionInformation != null)
                    {
                        nlmesg_InitialRegistryValueError_SW.WriteLine(exceptionInformation);
                    }
                    nlmesg_InitialRegistryValueError_SW.Close();
                }
                catch (Exception)
                {
                }
            }

            // Background thread with an endless loop: it ends with the process.
            RegistryMonitorProc = new Thread(new ThreadStart(RetrieveRegistryInformation));
            RegistryMonitorProc.IsBackground = true;
            RegistryMonitorProc.Start();
        }

        /// <summary>
        /// Body of the monitor thread: re-reads the registry forever, sleeping between passes for
        /// the interval just published, so a changed RegistryMonitorSleepInterval takes effect from
        /// the next pause. The ref results are discarded here, so a failing pass writes no marker
        /// file.
        /// </summary>
        private static void RetrieveRegistryInformation()
        {
            while (true)
            {
                bool gotRegistryValue = false;
                string exceptionInformation = null;
                RetrieveRegistryInformation(ref gotRegistryValue,
                                            ref exceptionInformation);
                // The interval is kept in seconds, so the default 60 becomes 60,000 ms.
                Thread.Sleep(getMonitorSleepInterval() * 1000);
            }
        }

        /// <summary>
        /// Reads every setting into locals first and touches the shared fields only afterwards,
        /// under RegistryInformationMutex, so no getter reads a field while the set is being
        /// replaced. The exception is s_AlterLogLocation. Values reached before a failure keep what
        /// was read, and the rest keep the fallbacks set up below.
        /// </summary>
        private static void RetrieveRegistryInformation(ref bool gotRegistryValue,
                                                        ref string exceptionInformation)
        {
            gotRegistryValue = false;
            exceptionInformation = null;

            // Fallbacks for anything the try block doesn't reach: an empty path (later replaced by
            // the default home path), debug level None, the default sleep interval, an empty
            // account, the three flags from their default constants, and 0 for both log size and
            // file count.
            string path = string.Empty;
            SPSO12MessageSeverity debugLevel = SPSO12MessageSeverity.None;
            int monitorSleepInverval = RegistryAgentInternalKeyRegistryMonitorSleepIntervalDefaultValue;
            string addtionalAccountForBackupRestoreSharedFolder = string.Empty;
            bool dumpRestoreXML = (RegistryAgentInternalKeyRegistryDumpRestoreXMLDefaultValue == 0 ? false : true);
            bool checkIntegrity = (RegistryAgentInternalKeyRegistryCheckIntegrityDefaultValue == 0 ? false : true);
            bool skipGetSQLServerServiceInfo = (RegistryAgentInternalKeyRegistrySkipGetSQLServerServiceInfoDefaultValue == 0 ? false : true);
            int dwMaxLogSize = 0;
            int dwMaxLogfiles = 0;

            try
            {
                // Two-step lookup: this key's RegistryLocation value names the subkey under the
                // agent prefix that holds Parameters and Internal. If this key or the Parameters
                // key is missing, OpenSubKey yields null and the next GetValue throws; the catch
                // below turns that into a failed read.
                using (RegistryKey UniversalClientAgentSPSO12LLocationKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryUniversalAgentSPSO12BranchLocation,
                                                                                                                             RegistryKeyPermissionCheck.ReadSubTree,
                                                                                                                             RegistryRights.ExecuteKey))
                {
                    string SPSO12Location = UniversalClientAgentSPSO12LLocationKey.GetValue(RegistryLocationField) as string;
                    // The path is prefix\location\Parameters; a null location leaves the middle
                    // part empty, since string concatenation treats null as empty.
                    using (RegistryKey parametersKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAgentPrefix + "\\" + SPSO12Location + "\\" + RegistryAgentParametersKey,
                                                                                                        RegistryKeyPermissionCheck.ReadSubTree,
                                                                                                        RegistryRights.ExecuteKey))
                    {
                        // Registry values are read as DWORDs, so a value stored with another type
                        // makes the (int) cast throw, which ends the read at that point. A missing
                        // value falls back to the given default, here 0.
                        int debugLevelFromRegistry = (int)parametersKey.GetValue(RegistryAgentParametersKeyDebugValue, RegistryAgentParametersKeyDebugDefaultValue);
                        // Maps the registry number to the trace threshold: 0 None, 1 Warning, 2
                        // Information, 3 Debug, and 4 or any other number, such as 7 or -1,
                        // Verbose.
                        switch (debugLevelFromRegistry)
                        {
                            case 0:
                                debugLevel = SPSO12MessageSeverity.None;
                                break;

                            case 1:
                                debugLevel = SPSO12MessageSeverity.Warning;
                                break;

                            case 2:
                                debugLevel = SPSO12MessageSeverity.Information;
                                break;

                            case 3:
                                debugLevel = SPSO12MessageSeverity.Debug;
                                break;

                            default:
                            case 4:
                                debugLevel = SPSO12MessageSeverity.Verbose;
                                break;
                        }
                        // Assigned straight to the shared field, outside the mutex taken further
                        // down. A missing value gives null, which the checks below treat like
                        // empty, so the files fall back to the home path.
                        s_AlterLogLocation = parametersKey.GetValue(RegistryAgentParametersKeyAlterLogLocationValue) as string;
                        path = parametersKey.GetValue(RegistryAgentParametersKeyPathValue) as string;
                        // MaxLogSize is in megabytes (default 200) and MaxFileNum counts rotated
                        // trace files (default 100); both are consumed by
                        // WriteFileAccordingtoMaxsize.
                        dwMaxLogSize = (int)parametersKey.GetValue(RegistryAgentParametersKeyMaxLogSizeValue, RegistryAgentParametersKeyMaxLogSizeDefaultValue);
                        dwMaxLogfiles = (int)parametersKey.GetValue(RegistryAgentParametersKeyMaxLogFileValue, RegistryAgentParametersKeyMaxLogFileDefaultValue);
                    }//using (RegistryKey parametersKey = Microsoft.Win32.Registry.LocalMachine...)

                    // The Internal key is optional: when OpenSubKey finds nothing, internalKey is
                    // null. The monitor interval, account and three flags then keep their
                    // fallbacks without failing the read.
                    using (RegistryKey internalKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAgentPrefix + "\\" + SPSO12Location + "\\" + RegistryAgentInternalKey,
                                                                                                      RegistryKeyPermissionCheck.ReadSubTree,
                                                                                                      RegistryRights.ExecuteKey))
                    {
                        if (internalKey != null)
                        {
                            monitorSleepInverval = (int)internalKey.GetValue(RegistryAgentInternalKeyRegistryMonitorSleepIntervalValue, RegistryAgentInternalKeyRegistryMonitorSleepIntervalDefaultValue);
                            addtionalAccountForBackupRestoreSharedFolder = internalKey.GetValue(RegistryAgentInternalKeyRegistryAddtionalAccountForBackupRestoreSharedFolderValue, string.Empty) as string;
                            // Each flag is stored as a DWORD where 0 means false and any other
                            // number, such as 1 or 5, means true.
                            int dumpRestoreXMLFlag = (int)internalKey.GetValue(RegistryAgentInternalKeyRegistryDumpRestoreXMLValue, RegistryAgentInternalKeyRegistryDumpRestoreXMLDefaultValue);
                            int checkIntegrityFlag = (int)internalKey.GetValue(RegistryAgentInternalKeyRegistryCheckIntegrityValue, RegistryAgentInternalKeyRegistryCheckIntegrityDefaultValue);
                            int skipGetSQLServerServiceInfoFlag = (int)internalKey.GetValue(RegistryAgentInternalKeyRegistrySkipGetSQLServerServiceInfoValue, RegistryAgentInternalKeyRegistrySkipGetSQLServerServiceInfoDefaultValue);
                            dumpRestoreXML = (dumpRestoreXMLFlag == 0 ? false : true);
                            checkIntegrity = (checkIntegrityFlag == 0 ? false : true);
                            skipGetSQLServerServiceInfo = (skipGetSQLServerServiceInfoFlag == 0 ? false : true);
                        }
                    }//using (RegistryKey internalKey = Microsoft.Win32.Registry.LocalMachine...)
                }//using (RegistryKey UniversalClientAgentSPSO12LLocationKey = Microsoft.Win32.Registry....)
                // Reached only when every step above completed without throwing.
                gotRegistryValue = true;
            }
            catch (Exception e)
            {
                // Only the message is kept, for the startup marker file; the partial values are
                // still published below.
                exceptionInformation = e.Message;
            }

            // Empty falls back to the default home path, and both directories get a trailing
            // backslash so file names can be appended directly. For example, D:\Agent becomes
            // D:\Agent\ and its trace file D:\Agent\SPSO12.trc.
            if (string.IsNullOrEmpty(path))
            {
                path = AgentHomePathDefault;
            }
            // Adjusted in place on the shared field, so the added backslash is what the block
            // below compares and publishes.
            if (!string.IsNullOrEmpty(s_AlterLogLocation))
            {
                if (!s_AlterLogLocation.EndsWith("\\"))
                {
                    s_AlterLogLocation += @"\";
                }
            }
            if (!path.EndsWith("\\"))
            {
                path += @"\";
            }

            //
            // Note that the following code affects critical session in WriteFile function, and 
            // they would be a trouble for each thread that calls WriteFile function. But
            // since it should block WriteFile function has no choice, and there is no need to 
            // create other Mutex variable. It should rather forecs the location and debug level 
            // changes immediately as possible.
            //
            RegistryInformationMutex.WaitOne();
            try
            {
                // Each field below ends equal to the value just read, so one pass replaces the
                // whole set.
                if (!s_AgentHomePath.Equals(path))
                {
                    s_AgentHomePath = path;
                }

                // With no alternate location configured, log and trace files go to the home path.
                // The next pass reads the registry value again and overwrites this fallback.
                if (string.IsNullOrEmpty(s_AlterLogLocation))
                {
                    s_AlterLogLocation = s_AgentHomePath;
                }

                // Both file names share one directory, the alternate location if set and else the
                // home path: D:\Logs\ gives D:\Logs\SPSO12.log and D:\Logs\SPSO12.trc.
                if (!s_LogFileFullName.Equals(s_AlterLogLocation + LogFileName))
                {
                    s_LogFileFullName = s_AlterLogLocation + LogFileName;
                }

                if (!s_TraceFileFullName.Equals(s_AlterLogLocation + TraceFileName))
                {
                    s_TraceFileFullName = s_AlterLogLocation + TraceFileName;
                }

                // A new debug level applies from the next trace write, since WriteFile reads it
                // through getDebugLevel on every call.
                if (s_DebugLevel != debugLevel)
                {
                    s_DebugLevel = debugLevel;
                }

                if (s_MonitorSleepInterval != monitorSleepInverval)
                {
                    s_MonitorSleepInterval = monitorSleepInverval;
                }

                if (!s_AddtionalAccountForBackupRestoreSharedFolder.Equals(addtionalAccountForBackupRestoreSharedFolder))
                {
                    s_AddtionalAccountForBackupRestoreSharedFolder = addtionalAccountForBackupRestoreSharedFolder;
                }

                if (s_DumpRestoreXML != dumpRestoreXML)
                {
                    s_DumpRestoreXML = dumpRestoreXML;
                }

                if (s_CheckIntegrity != checkIntegrity)
                {
                    s_CheckIntegrity = checkIntegrity;
                }

                if (s_SkipGetSQLServerServiceInfo != skipGetSQLServerServiceInfo)
                {
                    s_SkipGetSQLServerServiceInfo = skipGetSQLServerServiceInfo;
                }

                // The size and count limits are consumed by the trace rotation in
                // WriteFileAccordingtoMaxsize.
                if (s_dwMaxLogSize != dwMaxLogSize)
                {
                    s_dwMaxLogSize = dwMaxLogSize;
                }

                if (s_dwMaxLogFileNum != dwMaxLogfiles)
                {
                    s_dwMaxLogFileNum = dwMaxLogfiles;
                }
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Sends one message to both files. The localized content goes to the log, where the
        /// threshold is fixed at Information. The untranslated content goes to the trace, filtered
        /// by the current debug level. Content is passed as a format with no parameters, so a
        /// placeholder such as {0} in it makes the first format attempt throw and the
        /// brace-doubling fallback in WriteFile writes it literally.
        /// </summary>
        public static void Log(ISPSO12Message message)
        {
            WriteFile(SPSO12MessageDestination.ToLog,
                      message.Id,
                      message.Severity,
                      message.LocalizedContent);

            WriteFile(SPSO12MessageDestination.ToTrace,
                      message.Id,
                      message.Severity,
                      message.Content);
        }

        /// <summary>
        /// Trace-only at Verbose severity, tagged Success so no Id suffix is appended.
        /// </summary>
        public static void Verbose(string content,
                                   params object[] parameters)
        {
            WriteFile(SPSO12MessageDestination.ToTrace,
                      SPSO12MessageId.Success,
                      SPSO12MessageSeverity.Verbose,
                      content,
                      parameters);
        }

        /// <summary>
        /// Trace-only at Debug severity; like Verbose, it carries the Success id and gets no Id
        /// suffix.
        /// </summary>
        public static void Debug(string content,
                                 params object[] parameters)
        {
            WriteFile(SPSO12MessageDestination.ToTrace,
                      SPSO12MessageId.Success,
                      SPSO12MessageSeverity.Debug,
                      content,
                      parameters);
        }

        /// <summary>
        /// Trace-only at Information severity. Only the message's Id is used; its content is
        /// ignored in favour of the given format and parameters.
        /// </summary>
        public static void Information(ISPSO12Message message,
                                       string content,
                                       params object[] parameters)
        {
            WriteFile(SPSO12MessageDestination.ToTrace,
                      message.Id,
                      SPSO12MessageSeverity.Information,
                      content,
                      parameters);
        }

        /// <summary>
        /// Trace-only at Warning severity with the message's Id appended; the message's own
        /// severity is ignored.
        /// </summary>
        public static void Warning(ISPSO12Message message,
                                   string content,
                                   params object[] parameters)
        {
            WriteFile(SPSO12MessageDestination.ToTrace,
                      message.Id,
                      SPSO12MessageSeverity.Warning,
                      content,
                      parameters);
        }

        /// <summary>
        /// Trace-only, unlike Error(string, ...), which also writes to the log file.
        /// </summary>
        public static void Error(ISPSO12Message message,
                                 string content,
                                 params object[] parameters)
        {
            WriteFile(SPSO12MessageDestination.ToTrace,
                      message.Id,
                      SPSO12MessageSeverity.Error,
                      content,
                      parameters);
        }

        /// <summary>
        /// Trace-only, tagged with the Warning id, so an Id suffix is appended to the line.
        /// </summary>
        public static void Warning(string format,
                                   params Object[] parameters)
        {
            WriteFile(SPSO12MessageDestination.ToTrace,
                        SPSO12MessageId.Warning,
                        SPSO12MessageSeverity.Warning,
                        format,
                        parameters);
        }

        /// <summary>
        /// Writes the same text to the log first and then to the trace. Each write filters and
        /// formats on its own, so the two timestamps may differ slightly.
        /// </summary>
        public static void Error(string format,
                                 params Object[] parameters)
        {
            WriteFile(SPSO12MessageDestination.ToLog,
                        SPSO12MessageId.UnexpectedError,
                        SPSO12MessageSeverity.Error,
                        format,
                        parameters);

            WriteFile(SPSO12MessageDestination.ToTrace,
                        SPSO12MessageId.UnexpectedError,
                        SPSO12MessageSeverity.Error,
                        format,
                        parameters);
        }

        /// <summary>
        /// Picks the file and threshold from the destination: the log uses a fixed Information
        /// threshold and the trace uses the current debug level. It builds one tab-separated line
        /// of time, managed and native thread ids, module name, severity, text and an optional Id
        /// suffix. It then hands the line to the plain writer for the log or the rotating writer
        /// for the trace.
        /// </summary>
        private static void WriteFile(SPSO12MessageDestination messageDestintion,
                                      SPSO12MessageId id,
                                      SPSO12MessageSeverity messageSeverity,
                                      string format,
                                      params Object[] parameters)
        {
            string fileNameToWrite = null;
            SPSO12MessageSeverity messageSeverityKey = SPSO12MessageSeverity.None;

            if (messageDestintion == SPSO12MessageDestination.ToLog)
            {
                fileNameToWrite = getLogFileFullName();
                messageSeverityKey = SPSO12MessageSeverity.Information;
            }
            else if (messageDestintion == SPSO12MessageDestination.ToTrace)
            {
                fileNameToWrite = getTraceFileFullName();
                messageSeverityKey = getDebugLevel();
            }

            // fileNameToWrite stays null for any destination other than ToLog or ToTrace, which
            // then writes nothing. Severity is compared to the threshold by the enum's ordering,
            // and a message below it is dropped before any formatting.
            if (fileNameToWrite != null && messageSeverity >= messageSeverityKey)
            {
                string formatToWrite;
                string messageContent;
                // Time
                DateTime time = DateTime.Now;
                // Month/day/year with 24-hour time and seven fractional-second digits, independent
                // of culture, followed by a tab.
                formatToWrite = time.ToString(LogTimeFormat) + "\t";
                try
                {
                    // Thread ids are printed in hex, right-aligned in four columns: managed id 26
                    // gives [  1A], and a larger id simply widens the field. A failure anywhere in
                    // these three lines keeps the parts already appended and skips the rest.
                    formatToWrite += string.Format(LogThreadIdFormat, Thread.CurrentThread.ManagedThreadId) + "\t";
                    // The second bracket holds the operating-system thread id from
                    // GetCurrentThreadId, a separate number from the managed id above.
                    formatToWrite += string.Format(LogThreadIdFormat, GetCurrentThreadId()) + "\t";
                    formatToWrite += string.Format(ModuleNameFormat, GetCurrentModuleName()) + "\t";
                }
                catch
                {
                }
                // The severity name is left-justified in eleven characters, so a five-letter name
                // gets six trailing spaces and the text column lines up. Any value outside the
                // five named severities is written with the None name.
                switch (messageSeverity)
                {
                    case SPSO12MessageSeverity.Verbose:
                        formatToWrite += string.Format(LogSeverityFormat, SPSO12MessageSeverityString.Verbose);
                        break;

                    case SPSO12MessageSeverity.Debug:
                        formatToWrite += string.Format(LogSeverityFormat, SPSO12MessageSeverityString.Debug);
                        break;

                    case SPSO12MessageSeverity.Information:
                        formatToWrite += string.Format(LogSeverityFormat, SPSO12MessageSeverityString.Information);
                        break;

                    case SPSO12MessageSeverity.Warning:
                        formatToWrite += string.Format(LogSeverityFormat, SPSO12MessageSeverityString.Warning);
                        break;

                    case SPSO12MessageSeverity.Error:
                        formatToWrite += string.Format(LogSeverityFormat, SPSO12MessageSeverityString.Error);
                        break;

                    default:
                    case SPSO12MessageSeverity.None:
                        formatToWrite += string.Format(LogSeverityFormat, SPSO12MessageSeverityString.None);
                        break;
                }
                // This tab plus the one put before the message text leaves two tabs between
                // severity and text.
                formatToWrite += "\t";

                messageContent = format;
                // The first try formats the text with the parameters. If that throws, as with 'use
                // {x}', or '{1}' with one parameter, every brace is doubled and the text is
                // formatted again. The text is then written literally and the parameters are left
                // out, so 'use {x}' prints as use {x}.
                try
                {
                    messageContent = "\t" + string.Format(messageContent, parameters);
                }
                catch (Exception)
                {
                    messageContent = format;
                    messageContent = messageContent.Replace("{", "{{");
                    messageContent = messageContent.Replace("}", "}}");
                    messageContent = "\t" + string.Format(messageContent, parameters);
                }

                formatToWrite += messageContent;
                // Success is the no-error id; every other id adds a tab and '(Id: ...)' at the end
                // of the line.
                if (id != SPSO12MessageId.Success)
                {
                    formatToWrite += "\t" + "(Id: " + id + ")";
                }

                // Only the trace file rotates; the log file grows without a size limit.
                if (messageDestintion == SPSO12MessageDestination.ToLog)
                {
                    WriteFile(fileNameToWrite, formatToWrite);
                }
                else if (messageDestintion == SPSO12MessageDestination.ToTrace)
                {
                    WriteFileAccordingtoMaxsize(fileNameToWrite, formatToWrite);
                }
            }
        }

        /// <summary>
        /// Retrieve Max LogSize to write SPSO12.trc
        /// </summary>
        /// <param name="dwMaxLogSize">size of per trc file</param>
        private static void getMaxLogInfo(ref int dwMaxLogSize, ref int dwMaxLogfiles)
        {
            // Copies both limits under the registry mutex, so they come from the same registry
            // pass.
            RegistryInformationMutex.WaitOne();
            dwMaxLogSize = s_dwMaxLogSize;
            dwMaxLogfiles = s_dwMaxLogFileNum;
            RegistryInformationMutex.ReleaseMutex();
        }
        /// <summary>
        /// Opens, appends and closes per line, so no handle stays open between writes. Serialized
        /// with the trace writer through WriteFileLock. As there, a line that cannot be written is
        /// dropped and the caller goes on.
        /// </summary>
        private static void WriteFile(string fileName,
                                      string content)
        {
            lock (WriteFileLock)
            {
                StreamWriter sw = null;
                try
                {
                    sw = new StreamWriter(fileName, true);
                    sw.WriteLine(content);
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Appends one line to the trace file, first rotating it when it has grown past MaxLogSize
        /// megabytes. Rotation and append run together under WriteFileLock, so concurrent writers
        /// can't both rotate or write into a file being moved. Any exception, from the registry,
        /// the rename or the write, is swallowed and the line is lost.
        /// </summary>
        private static void WriteFileAccordingtoMaxsize(string fileName,
                                                       string content)
        {
            try
            {
                int dwMaxLogSize = 0;
                int dwMaxFiles = 0;
                // The limits are fetched and the mutex released before WriteFileLock is taken, so
                // this method never holds both at once.
                getMaxLogInfo(ref dwMaxLogSize, ref dwMaxFiles);
                lock (WriteFileLock)
                {
                    if (File.Exists(fileName))
                    {
                        FileInfo fileInfo = new FileInfo(fileName);
                        // The threshold is in bytes: the default 200 MB is 200 × 1024 × 1024 =
                        // 209,715,200, and a file must be strictly larger to rotate.
                        if (fileInfo.Length > s_dwMaxLogSize * 1024 * 1024)
                        {
                            int curFileNum;
                            // The rotation counter lives in the Parameters key as CurrentFileNum,
                            // so numbering carries on across process restarts. This is why the key
                            // is opened with write rights.
                            using (RegistryKey UniversalClientAgentSPSO12LLocationKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryUniversalAgentSPSO12BranchLocation,
                                                                                                                                         RegistryKeyPermissionCheck.ReadSubTree,
                                                                                                                                         RegistryRights.ExecuteKey))
                            {
                                string SPSO12Location = UniversalClientAgentSPSO12LLocationKey.GetValue(RegistryLocationField) as string;

                                using (RegistryKey parametersKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAgentPrefix + "\\" + SPSO12Location + "\\" + RegistryAgentParametersKey,
                                                                                                                    RegistryKeyPermissionCheck.ReadWriteSubTree,
                                                                                                                    RegistryRights.QueryValues | RegistryRights.SetValue | RegistryRights.CreateSubKey |
                                                                                                                    RegistryRights.EnumerateSubKeys | RegistryRights.Notify | RegistryRights.ReadPermissions))
                                {

                                    curFileNum = (int)parametersKey.GetValue(RegistryAgentParametersKeyCurrentFileNumValue, RegistryAgentParametersKeyCurrentFileNumDefaultValue);
                                    // Advances cyclically through 1..MaxFileNum: with the default
                                    // 100, a stored 0 gives 1, 57 gives 58 and 100 gives 1 again.
                                    curFileNum = curFileNum % dwMaxFiles + 1;
                                    // Stored before the rename, so the number is consumed even if
                                    // the move below fails.
                                    parametersKey.SetValue(RegistryAgentParametersKeyCurrentFileNumValue, curFileNum);
                                }
                            }
                            // The number goes before the last dot, so D:\Logs\SPSO12.trc with
                            // number 3 becomes D:\Logs\SPSO12_3.trc.
                            string newLogFileName = fileName.Insert(fileName.LastIndexOf('.'), string.Format("_{0}", curFileNum));
                            // An older file with the same number is removed first, so each number
                            // keeps only the newest rotated file.
                            if (File.Exists(newLogFileName))
                            {
                                File.Delete(newLogFileName);
                            }
                            // After the move, the append below creates a fresh trace file under
                            // the original name.
                            File.Move(fileName, newLogFileName);
                        }
                    }

                    // There is no catch here: an open or write failure goes to the outer catch,
                    // which drops the line.
                    StreamWriter sw = null;
                    try
                    {
                        sw = new StreamWriter(fileName, true);
                        sw.WriteLine(content);
                    }
                    finally
                    {
                        if (sw != null)
                        {
                            sw.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Kernel32 call returning the current thread's operating-system id, printed in the second
        /// thread bracket.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private extern static UInt64 GetCurrentThreadId();

        /// <summary>
        /// Returns the simple name, up to its first dot, of the assembly whose method called this
        /// one, so A.B.C gives A. A name without a dot, or any exception, gives the fixed fallback
        /// name instead.
        /// </summary>
        private static string GetCurrentModuleName()
        {
            try
            {
                Assembly assembly = Assembly.GetCallingAssembly();
                AssemblyName assemblyName = assembly.GetName();
                string assemblyFullName = assemblyName.Name;
                int index = assemblyFullName.IndexOf('.');
                if (index != -1)
                {
                    return assemblyFullName.Substring(0, index);
                }
            }
            catch (Exception)
            {
            }

            return "SharePoint";
        }

        /// <summary>
        /// Each getter copies its shared field while holding RegistryInformationMutex, so the value
        /// comes from a finished registry pass. The mutex is released in finally even if the copy
        /// throws.
        /// </summary>
        public static string getAgentHomePath()
        {
            string agentHomePath = string.Empty;
            RegistryInformationMutex.WaitOne();
            try
            {
                agentHomePath = s_AgentHomePath;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return agentHomePath;
        }

        /// <summary>
        /// Full path of the plain log file: the alternate log directory if configured, else the
        /// home path, plus SPSO12.log.
        /// </summary>
        public static string getLogFileFullName()
        {
            string logFileFullName = string.Empty;
            RegistryInformationMutex.WaitOne();
            try
            {
                logFileFullName = s_LogFileFullName;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return logFileFullName;
        }

        /// <summary>
        /// Trace path, in the same directory as the log file, ending in SPSO12.trc.
        /// </summary>
        public static string getTraceFileFullName()
        {
            string traceFileFullName = string.Empty;
            RegistryInformationMutex.WaitOne();
            try
            {
                traceFileFullName = s_TraceFileFullName;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return traceFileFullName;
        }

        /// <summary>
        /// Threshold for trace writes; the log file ignores it and always uses Information.
        /// </summary>
        public static SPSO12MessageSeverity getDebugLevel()
        {
            SPSO12MessageSeverity debugLevel = SPSO12MessageSeverity.None;
            RegistryInformationMutex.WaitOne();
            try
            {
                debugLevel = s_DebugLevel;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return debugLevel;
        }

        /// <summary>
        /// Seconds the monitor thread sleeps between registry reads, 60 by default.
        /// </summary>
        public static int getMonitorSleepInterval()
        {
            int monitorSleepInterval = RegistryAgentInternalKeyRegistryMonitorSleepIntervalDefaultValue;
            RegistryInformationMutex.WaitOne();
            try
            {
                monitorSleepInterval = s_MonitorSleepInterval;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return monitorSleepInterval;
        }

        /// <summary>
        /// Value from the Internal key, empty when the value or the key is missing.
        /// </summary>
        public static string getAddtionalAccountForBackupRestoreSharedFolder()
        {
            string addtionalAccountForBackupRestoreSharedFolder = string.Empty;
            RegistryInformationMutex.WaitOne();
            try
            {
                addtionalAccountForBackupRestoreSharedFolder = s_AddtionalAccountForBackupRestoreSharedFolder;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return addtionalAccountForBackupRestoreSharedFolder;
        }

        /// <summary>
        /// False by default, since its default constant is 0.
        /// </summary>
        public static bool getDumpRestoreXML()
        {
            bool dumpRestoreXML = (RegistryAgentInternalKeyRegistryDumpRestoreXMLDefaultValue == 0 ? false : true);
            RegistryInformationMutex.WaitOne();
            try
            {
                dumpRestoreXML = s_DumpRestoreXML;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return dumpRestoreXML;
        }

        /// <summary>
        /// True by default, since its default constant is 1.
        /// </summary>
        public static bool getCheckIntegrity()
        {
            bool checkIntegrity = (RegistryAgentInternalKeyRegistryCheckIntegrityDefaultValue == 0 ? false : true);
            RegistryInformationMutex.WaitOne();
            try
            {
                checkIntegrity = s_CheckIntegrity;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return checkIntegrity;
        }

        public static bool getSkipGetSQLServerServiceInfo()
        {
            bool skipGetSQLServerServiceInfo = (RegistryAgentInternalKeyRegistrySkipGetSQLServerServiceInfoDefaultValue == 0 ? false : true);
            RegistryInformationMutex.WaitOne();
            try
            {
                skipGetSQLServerServiceInfo = s_SkipGetSQLServerServiceInfo;
            }
            finally
            {
                RegistryInformationMutex.ReleaseMutex();
            }
            return skipGetSQLServerServiceInfo;
        }

        #region Data Members Definition
        //
        // Registry string constants
        //
        private static readonly string RegistryAgentPrefix =
            @"SOFTWARE\EvbeRex\ALROREN PellaRa Backup";
        /// <summary>
        /// Key whose RegistryLocation value names this agent's subkey under the prefix; it is read
        /// on each registry pass and on each trace rotation.
        /// </summary>
        private static readonly string RegistryUniversalAgentSPSO12BranchLocation =
            RegistryAgentPrefix + @"\UniversalClientAgent\Options\2000\2100";
        private static readonly string RegistryLocationField =
            @"RegistryLocation";
        private static readonly string RegistryAgentParametersKey =
            @"Parameters";
        private static readonly string RegistryAgentInternalKey =
            @"Internal";
        /// <summary>
        /// Parameters value for the trace threshold, 0 to 4 as mapped in the registry read.
        /// </summary>
        private static readonly string RegistryAgentParametersKeyDebugValue =
            @"Debug";
        private static readonly int RegistryAgentParametersKeyDebugDefaultValue =
            0;
        private static readonly string RegistryAgentParametersKeyPathValue =
            @"Path";
        /// <summary>
        /// Optional directory for the log and trace files, overriding the home path.
        /// </summary>
        private static readonly string RegistryAgentParametersKeyAlterLogLocationValue =
            @"AlterLogLocation";
        private static readonly string RegistryAgentParametersKeyMaxLogSizeValue = 
            @"MaxLogSize"; //unit Mb
        private static readonly int RegistryAgentParametersKeyMaxLogSizeDefaultValue = 200;
        /// <summary>
        /// Shared copies of the rotation limits, starting at 200 MB and 100 files until the first
        /// registry pass replaces them.
        /// </summary>
        private static int s_dwMaxLogSize = RegistryAgentParametersKeyMaxLogSizeDefaultValue;
        private static readonly string RegistryAgentParametersKeyMaxLogFileValue = 
        @"MaxFileNum";
        private static readonly int RegistryAgentParametersKeyMaxLogFileDefaultValue = 100; //the  maximum trc number 
        private static int s_dwMaxLogFileNum = RegistryAgentParametersKeyMaxLogFileDefaultValue;
        private static readonly string RegistryAgentParametersKeyCurrentFileNumValue = 
        @"CurrentFileNum";
        /// <summary>
        /// The rotation counter is kept in the registry, not in memory. It is 0 when absent, so the
        /// first rotation uses number 1.
        /// </summary>
        private static readonly int RegistryAgentParametersKeyCurrentFileNumDefaultValue = 0; //current trc number 
        private static readonly string RegistryAgentInternalKeyRegistryMonitorSleepIntervalValue =
            @"RegistryMonitorSleepInterval";
        private static readonly int RegistryAgentInternalKeyRegistryMonitorSleepIntervalDefaultValue =
            60;
        private static readonly string RegistryAgentInternalKeyRegistryAddtionalAccountForBackupRestoreSharedFolderValue =
            @"AddtionalAccountForBackupRestoreSharedFolder";
        private static readonly string RegistryAgentInternalKeyRegistryDumpRestoreXMLValue =
            @"DumpRestoreXML";
        private static readonly int RegistryAgentInternalKeyRegistryDumpRestoreXMLDefaultValue =
            0;
        private static readonly string RegistryAgentInternalKeyRegistryCheckIntegrityValue =
            @"CheckIntegrity";
        private static readonly int RegistryAgentInternalKeyRegistryCheckIntegrityDefaultValue =
            1;
        private static readonly string RegistryAgentInternalKeyRegistrySkipGetSQLServerServiceInfoValue =
            @"SkipGetSQLServerServiceInfo";
        private static readonly int RegistryAgentInternalKeyRegistrySkipGetSQLServerServiceInfoDefaultValue =
            0;
        //
        // Immediately changeable values in running time via changing registry
        //
        private static string s_AlterLogLocation = string.Empty;
        /// <summary>
        /// Shared settings written by each registry pass and read through the getters, all under
        /// RegistryInformationMutex except the direct writes to s_AlterLogLocation.
        /// </summary>
        private static string s_AgentHomePath = string.Empty;
        private static string s_LogFileFullName = string.Empty;
        private static string s_TraceFileFullName = string.Empty;
        private static SPSO12MessageSeverity s_DebugLevel = SPSO12MessageSeverity.None;
        private static int s_MonitorSleepInterval = RegistryAgentInternalKeyRegistryMonitorSleepIntervalDefaultValue;
        private static string s_AddtionalAccountForBackupRestoreSharedFolder = string.Empty;
        private static bool s_DumpRestoreXML = (RegistryAgentInternalKeyRegistryDumpRestoreXMLDefaultValue == 0 ? false : true);
        private static bool s_CheckIntegrity = (RegistryAgentInternalKeyRegistryCheckIntegrityDefaultValue == 0 ? false : true);
        private static bool s_SkipGetSQLServerServiceInfo = (RegistryAgentInternalKeyRegistrySkipGetSQLServerServiceInfoDefaultValue == 0 ? false : true);

        /// <summary>
        /// Home path used when the Parameters key has no Path value or the read fails before it.
        /// </summary>
        private static readonly string AgentHomePathDefault =
            @"C:\";
        private static readonly string LogFileName =
            "SPSO12.log";
        private static readonly string TraceFileName =
            "SPSO12.trc";

        //
        // Strings for format string
        // Do not set day with "dddd" format, which would set time relative to 
        // certain culture information.
        //
        private static readonly string LogTimeFormat =
            "[MM/dd/yyyy HH:mm:ss fffffff]";
        private static readonly string LogThreadIdFormat =
            "[{0,4:X}]";
        private static readonly string LogSeverityFormat =
            "[{0,-11}]";
        /// <summary>
        /// Background thread running the endless registry loop, kept only as a reference after it
        /// starts.
        /// </summary>
        private static Thread RegistryMonitorProc = null;
        /// <summary>
        /// Unnamed and created unowned, so it is local to this process. A mutex is owned by a
        /// thread, so each WaitOne must be paired with ReleaseMutex on the same thread.
        /// </summary>
        private static Mutex RegistryInformationMutex = new Mutex(false);
        private static readonly string ModuleNameFormat =
            "[{0}]";
        /// <summary>
        /// Serializes all file appends and the trace rotation within this process; separate
        /// processes are not coordinated by it.
        /// </summary>
        private static Object WriteFileLock = new Object();
        #endregion // Data Members Definition

    } // class SPSO12Log
    //
    // Class "SPSO12Log"
    //
} // namespace ObmeLix.Agent.SPSO12
