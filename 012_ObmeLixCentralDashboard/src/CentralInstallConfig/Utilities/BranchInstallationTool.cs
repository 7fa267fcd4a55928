/*
 * Configures a branch server to report to a central dashboard server, and can also upgrade,
 * uninstall, demote and migrate that setup. Install shows a progress window and runs worker_DoWork
 * on a BackgroundWorker. The worker checks versions and the license, then registers the branch
 * with the central server over .NET remoting. It then rebuilds the journal objects in the local
 * asdb database from embedded SQL scripts and can clear central data and run a full sync; on error
 * it rolls back through Uninstall. The worker reaches the UI thread by passing a ThreadSyncObject
 * through ReportProgress and then blocking on syncEvent until worker_ProgressChanged has run the
 * callback and set it, so each exchange needs syncEvent.Reset first. Upgrade, Uninstall, Demote
 * and Migrate run on the caller's thread and report through App.ExitValue, and nearly every method
 * reads the shared BranchConfig.Instance settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO;
using System.Diagnostics;
using ALROREN.CentralManager.CentralInstallConfig.Resources;
using ObmeLix.CentralDashboard.CentralManager.Utilities;
using ObmeLix.CentralDashboard.RemotingService;
using PellaRaInfo = ObmeLix.CentralDashboard.CentralManager.Utilities.PellaRaInfo;
using BranchCFG;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.ComponentModel;
using ObmeLix.CentralDashboard.CentralInstallConfig.Windows;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities {
    /// <summary>
    /// Branch-side install tool. One instance holds the parent window, the worker, the progress
    /// window and the wait handle for the worker/UI handshake. Install creates the last three; the
    /// other entry points use only BranchConfig.Instance and the central server.
    /// </summary>
    class BranchInstallationTool : Interfaces.IInstallTool {
        public BranchInstallationTool(Window parentWnd)
        {
            // Install returns at once when this is null. Upgrade, Uninstall, Demote and Migrate
            // never read it.
            this.parentWindow = parentWnd;
        }

        /// <summary>
        /// Install hides this window while the worker runs and shows it again in
        /// worker_RunWorkerCompleted. That handler casts it to MainWindow to call SetFinished, so
        /// the window passed in is expected to be a MainWindow.
        /// </summary>
        private Window parentWindow;
        /// <summary>
        /// Created anew by each Install call. worker_DoWork reports through this field rather than
        /// through its sender argument.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Owner of every message box shown by the UI-thread callbacks. Its scale runs 0 to 100,
        /// matching the percentages that worker_DoWork passes to ReportProgress.
        /// </summary>
        private WndProgress installationProgress;

        /// <summary>
        /// Returned by RegisterBranch. worker_DoWork turns Failed into
        /// RESULT_INVALID_ADMIN_PASSWORD and Canceled into RESULT_USER_CANCELED, then throws.
        /// </summary>
        enum RegResult {
            Success         = 0,
            Canceled        = 1,
            Failed          = 2
        };

        /// <summary>
        /// Returned by ClearCentralDB. Skip is returned only when the server stays busy and the
        /// user declines to keep retrying; callers then carry on without the full sync.
        /// </summary>
        enum DBClearResult {
            Success = 0,        // DB is clear
            Skip = 1,           // user canceled the clearing process
            Failed = 2          // failed to clear DB
        };

        /// <summary>
        /// Handshake between the worker and the UI thread. The worker calls Reset, posts a
        /// ThreadSyncObject with ReportProgress and waits on WaitOne; worker_ProgressChanged sets
        /// it after the callback returns. Install creates it, so RegisterBranch with a non-null
        /// worker depends on Install having run first.
        /// </summary>
        private EventWaitHandle syncEvent;



        #region Interface implementations
        /// <summary>
        /// Starts the interactive configuration and returns before any work is done. The result
        /// arrives later in worker_RunWorkerCompleted, which sets the exit value and reshows the
        /// parent window.
        /// </summary>
        public void Install()
        {
            // With no parent window nothing is set up and no exit value is written.
            if (parentWindow == null)
            {
                return;
            }

            // Manual reset keeps the handle signaled after Set until someone calls Reset. That is
            // why each handshake in the worker resets it before posting. Without the reset, a
            // later WaitOne could return before the UI callback had run.
            syncEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

            installationProgress = new WndProgress();
            installationProgress.Owner = parentWindow;
            installationProgress.ShowInTaskbar = true;
            // The parent is hidden for the whole run and shown again only in
            // worker_RunWorkerCompleted.
            parentWindow.Hide();
            installationProgress.Show();
            installationProgress.WindowState = WindowState.Normal;

            installationProgress.SetTitle(Installation.Header_ConfigurationProgress);
            installationProgress.SetMessage(Installation.Message_PrepareConfig);
            // One hundred steps, so every ReportProgress percentage in worker_DoWork, from 5 to
            // 100, maps directly onto the progress bar.
            installationProgress.SetTotalSteps(100);

            // All three handlers are attached before RunWorkerAsync. WorkerReportsProgress must be
            // true, because BackgroundWorker.ReportProgress throws InvalidOperationException
            // otherwise, and every handshake depends on it.
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.WorkerReportsProgress = true;
            worker.RunWorkerAsync();
        }

        public void Install(bool silent)
        {
            // not implemented
            return;
        }

        /// <summary>
        /// Removes the branch setup: it drops the triggers and journal objects in asdb, stops and
        /// disables the sync service, and deletes the config file and leftover files. It ends by
        /// setting the success exit value whatever happened to the database and service steps.
        /// worker_DoWork calls it with both flags false as its rollback.
        /// </summary>
        public void Uninstall(bool showMsgLogIfDBDown, bool silent)
        {
            string errMsg = string.Empty;

            // Re-initializes the shared logger to write into the TEMP folder, so later log lines
            // in the same process go there too.
            Logger.Current.InitNormalLog("BranchInstallConfig", Environment.GetEnvironmentVariable("TEMP"));
            Logger.Current.WriteLog("BranchInstallConfig.Uninstall() entered, silent = " + ( silent ? "true" : "false" ), LogLevel.DEBUG);

            bool skipDBCleaning = false;
            // In cluster mode every database step is skipped; the service and file cleanup still
            // run.
            if (PellaRaInfo.IsCluster() == true)
            {
                // Cluster mode
                skipDBCleaning = true;
            }

            #region Step 1 - Drop triggers
            if (!skipDBCleaning)
            {
                // Loops only while the user answers Yes. If silent is set, or prompting is off,
                // the first failed readiness check sets skipDBCleaning and leaves the loop.
                // Example: silent true with the SQL Server down logs one warning and goes on to
                // the service step.
                while (!IsSQLServerReady())
                {
                    Logger.Current.WriteLog("BranchInstallConfig -- Uninstall(), Cannot connect to SQL Server.", LogLevel.WARNING);
                    if (silent)
                    {
                        skipDBCleaning = true;
                        break;
                    }
                    else
                    {
                        // The rollback in worker_DoWork passes false here, so this message box is
                        // never shown from the worker thread; a down server just skips the
                        // cleaning.
                        if (showMsgLogIfDBDown)
                        {
                            // Shown without an owner window on the calling thread. Yes repeats the
                            // readiness check; any other answer gives up on the database cleaning.
                            MessageBoxResult result = MessageBox.Show(Installation.Message_UninstallSQLServerNotReady,
                                                                        Installation.MessageBox_CaptionWarning,
                                                                        MessageBoxButton.YesNo,
                                                                        MessageBoxImage.Warning);
                            if (result == MessageBoxResult.Yes)
                            {
                                Logger.Current.WriteLog("BranchInstallConfig -- Uninstall(), retry to connect to SQL Server.", LogLevel.WARNING);
                                continue;
                            }
                            else
                            {
                                Logger.Current.WriteLog("BranchInstallConfig -- Uninstall(), ignore database cleaning.", LogLevel.WARNING);
                                skipDBCleaning = true;
                                break;
                            }
                        }
                        else
                        {
                            skipDBCleaning = true;
                            break;
                        }
                    }
                }
            }
            if (!skipDBCleaning)
            {
                // Both results are ignored. errMsg is cleared between the calls because each
                // method writes it only on failure, so a trigger error would otherwise linger into
                // the journal call.
                DropTriggers(ref errMsg);
                errMsg = string.Empty;
                DropJournalTable(ref errMsg);
            }
            #endregion

            #region Step 2 - Stop sync-up service
            // if sync service exists
            try
            {
                // The service is killed and set to disabled so it does not start again at boot.
                // Exceptions are swallowed so the file cleanup below still runs.
                if (Service.IsServiceInstalled("CADashboardSync"))
                {
                    Service.KillService("CADashboardSync");
                    Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);
                }
            }
            catch (Exception)
            {
            }
            #endregion

            // Config deletion and file cleanup run even when the database and service steps were
            // skipped or failed.
            BranchConfig.Instance.DeleteConfigFile();
            DeleteUselessFiles();
            SetReturnValue((int)Result.RESULT_SUCCESSED);
        }

        /// <summary>
        /// Upgrades an existing branch on the caller's thread. It checks that the central server is
        /// at least as new as the local server, pushes the new version to the central server,
        /// clears the branch's central data, and then rebuilds the journal, resyncs and recreates
        /// the triggers. Every path ends by setting the success exit value and shutting the
        /// application down.
        /// </summary>
        public void Upgrade()
        {
            try
            {
                // Used only to number the debug log lines.
                int stepIdx = 1;

                #region Step 0 - Get Central Server Version, compare with PellaRa version
                // GetCentralVersion makes up to 10 attempts with a 2-second sleep after each
                // failure, so an unreachable server costs about 20 seconds before this branch is
                // taken.
                CentralVersionInfo centralVersionInfo = GetCentralVersion();
                if (centralVersionInfo == null)
                {
                    Logger.Current.WriteLog("BranchInstallationTool.Upgrade() cannot get Central Version.", LogLevel.ERROR);
                    BranchDBLogWriter.AddBranchDBLog(SyncLogSeverity.LS_ERROR, Installation.BranchDBLog_CannotGetCentralVersionInfo);
                    goto ERROR_RETURN;
                }
                Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), Central version: {0}.{1}.{2}.", centralVersionInfo.MajorVersion, centralVersionInfo.MinorVersion, centralVersionInfo.BuildNumber), LogLevel.ERROR);

                PellaRaVersionInfo version = Helper.GetServerVersion();
                if (version == null)
                {
                    Logger.Current.WriteLog("BranchInstallationTool.Upgrade() cannot get PellaRa Version.", LogLevel.ERROR);
                    goto ERROR_RETURN;
                }
                Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), Local version: {0}.{1}.{2}.", version.MajorVersion, version.MinorVersion, version.BuildNumber), LogLevel.ERROR);

                // Ordered comparison on major, then minor, then build; the upgrade needs central
                // >= local. Example: central 3.1.5 with local 3.2.0 fails on minor, 1 < 2. Central
                // 3.2.0 with local 3.1.9 passes at the minor test. The service pack is not
                // compared.
                if (centralVersionInfo.MajorVersion < version.MajorVersion ||
                   (centralVersionInfo.MajorVersion == version.MajorVersion && centralVersionInfo.MinorVersion < version.MinorVersion) ||
                   (centralVersionInfo.MajorVersion == version.MajorVersion && centralVersionInfo.MinorVersion == version.MinorVersion && centralVersionInfo.BuildNumber < version.BuildNumber))
                {
                    Logger.Current.WriteLog("BranchInstallationTool.Upgrade() Central Server has not been upgraded.", LogLevel.ERROR);
                    BranchDBLogWriter.AddBranchDBLog(SyncLogSeverity.LS_ERROR, Installation.BranchDBLog_CentralNotUpgraded);
                    goto ERROR_RETURN;
                }
                #endregion

                #region 0.5. Update Branch Version to Global Dashboard
                // UpdateBranchVersion makes up to 21 attempts. A failure aborts the upgrade before
                // any service or database step is run.
                if (!UpdateBranchVersion())
                {
                    BranchDBLogWriter.AddBranchDBLog(SyncLogSeverity.LS_ERROR, Installation.BranchDBLog_FullSyncFailedDuringUpgrade);
                    goto ERROR_RETURN;
                }
                #endregion

                #region 1 - Stop sync service
                // The sync service is stopped, but its start type is set to automatic, so it will
                // come back at the next boot even if this method never restarts it.
                if (Service.IsServiceInstalled("CADashboardSync"))
                {
                    Helper.StopService("CADashboardSync");
                    Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START);
                }
                #endregion

                #region 2 - Stop PellaRa services
                Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), step {0}, stopping PellaRa services.", stepIdx), LogLevel.DEBUG);
                #endregion

                #region 3 - Clear-up DB
                string errMsg = string.Empty;
                // Up to 20 silent busy retries of 2 seconds each, about 40 seconds, before the
                // user is asked. The clear runs on this thread, so that prompt appears here with
                // no owner window.
                DBClearResult result = ClearCentralDB(ref errMsg, 20);
                switch (result)
                {
                    // A skipped clear leaves the switch and reaches SUCCESS_RETURN through the
                    // goto after the try. The sync flag and the services are left as they are.
                    case DBClearResult.Skip:
                        break;
                    case DBClearResult.Success:
                        {
                            stepIdx++;
                            Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), step {0}, stopping PellaRa services.", stepIdx), LogLevel.DEBUG);
                            // Runs net stop and blocks until it exits, so the database engine is
                            // down before the triggers and journal are touched.
                            StopPellaRaServices();

                            #region 4 - Stop sync-up service
                            stepIdx++;
                            Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), step {0}, stopping sync-up service.", stepIdx), LogLevel.DEBUG);
                            // The sync service is killed as well, so it cannot write into the
                            // journal while the journal is rebuilt.
                            Service.KillService("CADashboardSync");
                            #endregion

                            #region 5 - Drop triggers, drop journal, create journal
                            stepIdx++;
                            bool failed = false;
                            errMsg = "";
                            // If the triggers cannot be dropped, the journal is not rebuilt and
                            // the sync steps are skipped. The PellaRa services are still
                            // restarted.
                            if (!DropTriggers(ref errMsg))
                            {
                                failed = true;
                                Logger.Current.WriteLog(string.Format(Installation.Message_DBErrorDuingInstall, errMsg), LogLevel.DEBUG);
                            }

                            errMsg = "";
                            if (!failed)
                            {
                                // The result is ignored. CreateJournalTable drops the same objects
                                // again before creating them, so a failure here is not fatal.
                                DropJournalTable(ref errMsg);                                   // drop first, will retry later
                            }

                            errMsg = "";
                            // Runs only when the triggers were dropped. Its error text goes into a
                            // resource format string, so a trailing period is stripped first.
                            if (!failed && !CreateJournalTable(ref errMsg))
                            {
                                if (errMsg.EndsWith("."))
                                {
                                    errMsg = errMsg.TrimEnd('.');
                                }
                                Logger.Current.WriteLog(string.Format(Installation.Message_DBErrorDuingInstall, errMsg), LogLevel.ERROR);
                                failed = true;
                            }
                            #endregion

                            #region 6 - Launch sync-up
                            errMsg = "";
                            if (!failed)
                            {
                                Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), step {0}, launch sync-up.", stepIdx), LogLevel.DEBUG);
                                // A sync failure is only logged: failed stays false, so the
                                // triggers are still created and the sync service is still started
                                // with the flag set.
                                if (!Sync(ref errMsg))
                                {
                                    Logger.Current.WriteLog("BranchInstallationTool.Upgrade(), step 10, error occurred when sync-up data, error message: " + errMsg, LogLevel.DEBUG);
                                }
                                stepIdx++;
                            }
                            #endregion

                            #region 7 - Create trigger
                            if (!failed)
                            {
                                Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), step {0}, Create table trigger.", stepIdx), LogLevel.DEBUG);
                                // Dropping first lets the create script run against a schema with
                                // no triggers left over from the sync. The drop result is ignored,
                                // and errMsg is overwritten only if CreateTriggers itself fails.
                                DropTriggers(ref errMsg);                                   // call this anyway
                                if (!CreateTriggers(ref errMsg))
                                {
                                    Logger.Current.WriteLog(string.Format(Installation.Message_DBErrorDuingInstall, errMsg), LogLevel.DEBUG);
                                }
                                stepIdx++;
                            }
                            #endregion

                            #region 6 - Start PellaRa services
                            {
                                Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), step {0}, start PellaRa services.", stepIdx), LogLevel.DEBUG);
                                // Runs whether or not an earlier step failed, so the database
                                // engine stopped above is always started again on this branch of
                                // the switch.
                                StartPellaRaServices();
                                stepIdx++;
                            }
                            #endregion

                            #region 8 - Start sync-up service
                            if (!failed)
                            {
                                Logger.Current.WriteLog(string.Format("BranchInstallationTool.Upgrade(), step {0}, start sync-up service.", stepIdx), LogLevel.DEBUG);
                                // The flag is saved before the service starts. The goto skips
                                // ERROR_RETURN, which would otherwise clear the flag again.
                                BranchConfig.Instance.Sync.SyncFlag = 1;
                                BranchConfig.Instance.Save();
                                Service.RunService("CADashboardSync");
                                stepIdx++;
                                goto SUCCESS_RETURN;
                            }
                            #endregion
                            // Reached only when failed is true. ERROR_RETURN clears the sync flag
                            // and stops the sync service.
                            goto ERROR_RETURN;
                        }

                    // A failed clear is logged only, and the break falls through to
                    // SUCCESS_RETURN. No service was stopped at this point and the sync flag is
                    // unchanged.
                    default:
                        if (errMsg.EndsWith("."))
                        {
                            errMsg = errMsg.TrimEnd('.');
                        }
                        Logger.Current.WriteLog(string.Format(Installation.Message_ClearDBFailed, errMsg), LogLevel.ERROR);
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including one from the remoting calls or the service helpers,
                // leads to ERROR_RETURN.
                Logger.Current.WriteLog("BranchInstallationTool.Upgrade(), Exception occurred, message: " + ex.Message, LogLevel.DEBUG);
                goto ERROR_RETURN;
            }
            goto SUCCESS_RETURN;

        // Saves a cleared sync flag and stops the sync service, then falls through into
        // SUCCESS_RETURN. Both paths therefore log "finished", set the success exit value and shut
        // down.
        ERROR_RETURN:
            Logger.Current.WriteLog("BranchInstallationTool.Upgrade(), Upgrade with error, clear sync-flag.", LogLevel.DEBUG);
            BranchConfig.Instance.Sync.SyncFlag = 0;
            BranchConfig.Instance.Save();
            Helper.StopService("CADashboardSync");
        SUCCESS_RETURN:
            Logger.Current.WriteLog("BranchInstallationTool.Upgrade(), Upgrade finished.", LogLevel.DEBUG);
            SetReturnValue((int)Result.RESULT_SUCCESSED);
            // Ends the WPF application from the calling thread. Callers get no return value apart
            // from App.ExitValue.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Detaches the branch from sync: it kills and disables the sync service and drops the
        /// triggers. It leaves the journal objects, the config file and the central registration in
        /// place. No SQL readiness check is made, and the trigger drop result is ignored.
        /// </summary>
        public void Demote()
        {
            try
            {
                if (Service.IsServiceInstalled("CADashboardSync"))
                {
                    Service.KillService("CADashboardSync");
                    Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);
                }
            }
            catch (Exception)
            {
            }

            string errMsg = string.Empty;
            DropTriggers(ref errMsg);

            SetReturnValue((int)Result.RESULT_SUCCESSED);
        }

        /// <summary>
        /// Marks the branch config as migrated and saves it. Any exception from setting or saving
        /// maps to RESULT_BUSYING_OR_ERROR instead of propagating.
        /// </summary>
        public void Migrate()
        {
            try
            {
                BranchConfig.Instance.Migrated = true;
                BranchConfig.Instance.Save();

                SetReturnValue((int)Result.RESULT_SUCCESSED);
            }
            catch
            {
                SetReturnValue((int)Result.RESULT_BUSYING_OR_ERROR);
            }
        }
        #endregion

        #region Other helper methods
        /// <summary>
        /// Best-effort removal of files the branch setup leaves under InstallPath. Each removal has
        /// its own empty catch, so one locked file or folder does not stop the others.
        /// </summary>
        private void DeleteUselessFiles()
        {
            try
            {
                // Paths are built by appending a backslash and name to InstallPath, so InstallPath
                // is expected without a trailing separator.
                if (File.Exists(BranchConfig.Instance.InstallPath + "\\CentralConfig.xml"))
                {
                    File.Delete(BranchConfig.Instance.InstallPath + "\\CentralConfig.xml");
                }
            }
            catch
            {
            }

            try
            {
                // GetFiles without a search option looks in the top folder only, so log files in
                // subfolders stay unless the LOG folder removal below takes them.
                string[] logFiles = Directory.GetFiles(BranchConfig.Instance.InstallPath, "*.log");
                foreach (string file in logFiles)
                {
                    try
                    {
                        // Per-file catch: a log still held open by another process is skipped and
                        // the loop continues.
                        File.Delete(file);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            try
            {
                if (Directory.Exists(BranchConfig.Instance.InstallPath + "\\InitDBDumpFiles"))
                {
                    // Recursive delete of the dump folder that Sync writes its export files into.
                    Directory.Delete(BranchConfig.Instance.InstallPath + "\\InitDBDumpFiles", true);
                }
            }
            catch
            {
            }

            try
            {
                if (Directory.Exists(BranchConfig.Instance.InstallPath + "\\LOG"))
                {
                    // Recursive delete of the LOG folder that worker_DoWork creates in its
                    // sync-service step.
                    Directory.Delete(BranchConfig.Instance.InstallPath + "\\LOG", true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Application.Current must be an App; the value is the process result read after shutdown.
        /// worker_RunWorkerCompleted may overwrite a value set earlier in the same run.
        /// </summary>
        private void SetReturnValue(int val)
        {
            (Application.Current as App).ExitValue = val;
        }

        /// <summary>
        /// Local offset from UTC in minutes at a fixed reference date, not at the current moment,
        /// so it does not follow today's daylight-saving state. Example: a zone at UTC+8 without
        /// DST yields 480; a zone at UTC-5 yields -300.
        /// </summary>
        private Int32 GetOffsetMinutesToUTC()
        {
            TimeZone localTimeZone = TimeZone.CurrentTimeZone;

            DateTime d = new DateTime(2000, 1, 1);

            // The DateTime has Unspecified kind, so TimeZone.ToLocalTime treats it as UTC and
            // converts it to local time. The offset is then read at that local instant.
            DateTime t = localTimeZone.ToLocalTime(d);

            // The cast to int drops fractional minutes; normal zone offsets are whole minutes.
            return (int)localTimeZone.GetUtcOffset(t).TotalMinutes;
        }

        /// <summary>
        /// Resolves a host name through DNS and returns the first address as text. Any failure,
        /// including an entry with an empty address list, yields an empty string rather than an
        /// exception.
        /// </summary>
        public string GetIPByHostName(string hostName)
        {
            try
            {
                System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry(hostName);
                return host.AddressList[0].ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Builds a remoting proxy for the central syncer object from the configured server and
        /// port. Unlike the other call sites, it sets no domain, user or password on the channel
        /// sink properties.
        /// </summary>
        private RemotingWrapper GetRemotingObject()
        {
            RemotingWrapper cash = null;

            try
            {
                string URI = string.Format("tcp://{0}:{1}/CDASHSyncer.rem",
                                                BranchConfig.Instance.Central.CentralManager,
                                                BranchConfig.Instance.Central.Port);

                // Activator.GetObject only creates a transparent proxy and does not contact the
                // server. Connection errors therefore usually appear on the first method call,
                // outside this try.
                cash = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), URI);
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(string.Format("Create remoting object failed: {0}", ex.Message), LogLevel.ERROR);
                // The original exception text goes only to the log; callers see a generic
                // localized license-check message.
                throw new Exception(BranchDBLogMessage.LicenseCheck_CheckServerError);
            }
            return cash;
        }


        /// <summary>
        /// Registers a license for this branch office with the central server. It returns at once
        /// when the local configuration is a Central server. A non-success result throws with the
        /// text from DashboardLicenseManager.ResultToString. worker_DoWork calls it outside its try
        /// block, so a failure here ends the run without rollback.
        /// </summary>
        private void CheckLicense()
        {
            if (GlobalConfiguration.ConfigServerType == ConfigType.Central)
            {
                return;
            }

            PellaRaVersionInfo version = Helper.GetServerVersion();
            RemotingService.BranchVersionInfo verInfo = new RemotingService.BranchVersionInfo();
            verInfo.BuildNumber = version.BuildNumber;
            verInfo.MajorVersion = version.MajorVersion;
            verInfo.MinorVersion = version.MinorVersion;
            // Service pack is always sent as 0 here and in RegisterBranch and UpdateBranchVersion.
            verInfo.ServicePack = 0;

            LicenseCheckResults result = GetRemotingObject().CheckLicenseEx(BranchConfig.Instance.Branch.BranchOfficeID, LicCheckOperation.CHKOP_REGISTER, string.Empty, verInfo);
            if (result != LicenseCheckResults.CHKRES_SUCCESSED)
            {
                throw new Exception(DashboardLicenseManager.ResultToString(result));
            }
        }

        /// <summary>
        /// Releases the branch office's license on the central server; it is a no-op for a Central
        /// configuration. It is called only from the rollback in worker_DoWork. A failure throws,
        /// and that exception then replaces the BranchInstallException the rollback would have
        /// thrown.
        /// </summary>
        private void RemoveLicense()
        {
            if (GlobalConfiguration.ConfigServerType == ConfigType.Central)
            {
                return;
            }
            LicenseCheckResults result = GetRemotingObject().RemoveLicense(BranchConfig.Instance.Branch.BranchOfficeID);
            if (result != LicenseCheckResults.CHKRES_SUCCESSED)
            {
                throw new Exception(DashboardLicenseManager.ResultToString(result));
            }
        }

        /// <summary>
        /// Registers the branch site with the central server and stores the returned UUID in
        /// BranchConfig, in memory only; worker_DoWork's save step persists it. The loop retries
        /// silently when the server is busy, up to retryTimesWithoutAlert times. It asks the user
        /// when the name exists or the server stays busy. With bkWorker set, prompts go through the
        /// UI-thread handshake; with null, they are shown directly on the calling thread. Any
        /// remoting exception or error result returns Failed with errMsg set.
        /// </summary>
        private RegResult RegisterBranch(ref string errMsg, int retryTimesWithoutAlert, BackgroundWorker bkWorker )
        {
            BranchSiteInfoEx info = new BranchSiteInfoEx();
            info.BranchName = BranchConfig.Instance.Branch.BranchOfficeID;
            info.Comments = BranchConfig.Instance.Branch.Comments;
            info.Contact = BranchConfig.Instance.Branch.Contact;
            info.Description = BranchConfig.Instance.Branch.Description;
            info.Location = BranchConfig.Instance.Branch.Location;
            info.ServerName = Environment.MachineName;
            info.OffsetMinutesToUTC = GetOffsetMinutesToUTC();
            info.hostName = System.Environment.MachineName;
            info.Email = BranchConfig.Instance.Branch.Email;
            PellaRaVersionInfo version = Helper.GetServerVersion();
            info.MajorVersion = version.MajorVersion;
            info.MinorVersion = version.MinorVersion;
            info.ServicePack = 0;
            info.BuildNumber = version.BuildNumber;
            // customData and offsetMinutesToCentral are filled by the server call but not read
            // afterwards; offsetMinutesToCentral starts at -1.
            int port = 0;
            int customData = 0;
            string branchUUID = "";
            long offsetMinutesToCentral = -1L;
            RemotingWrapper cash;
            try
            {
                // The port is parsed once before the loop. A non-numeric port fails registration
                // with the parse error text and makes no network call.
                port = Int32.Parse(BranchConfig.Instance.Central.Port);
            }
            catch (Exception pe)
            {
                errMsg = pe.Message;
                return RegResult.Failed;
            }

            try
            {
                // Open-ended loop: i counts only the silent busy retries. Prompted retries and
                // rename retries do not advance it, so those repeat for as long as the user keeps
                // answering Yes.
                for (int i = 0; ; )
                {
                    // Reset on every pass, so after a rename the branch office ID accepted by the
                    // user is what is sent. The ref call may have overwritten info.BranchName with
                    // the server's suggestion.
                    info.BranchName = BranchConfig.Instance.Branch.BranchOfficeID;
                    bool retry = false;

                    string URI = string.Format("tcp://{0}:{1}/CDASHSyncer.rem",
                                                BranchConfig.Instance.Central.CentralManager,
                                                port);


                    RegisterResult result = RegisterResult.REG_SUCCESSED;
                    try
                    {
                        typeof(RemotingWrapper).Assembly.ToString();
                        cash = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), URI);
                        // The channel sink properties of this proxy carry the central domain, user
                        // name and password that the TCP channel uses to authenticate. They are
                        // set on each new proxy before the call.
                        IDictionary dict = ChannelServices.GetChannelSinkProperties(cash);
                        dict["domain"] = BranchConfig.Instance.Central.Domain;
                        dict["username"] = BranchConfig.Instance.Central.UserName;
                        dict["password"] = BranchConfig.Instance.Central.Password;
                        // The server fills the three out arguments. branchUUID is
                        // stored in config only after the loop exits with success.
                        result = cash.RegisterBranchSiteEx(ref info, out branchUUID, out customData, out offsetMinutesToCentral);
                    }
                    catch (Exception reme)
                    {
                        // Any transport or server exception returns Failed at once, with no retry.
                        errMsg = reme.Message;

                        return RegResult.Failed;
                    }
                    switch (result)
                    {
                        // The server reports a name clash and returns a proposed name in
                        // info.BranchName. The prompt shows the current ID and that proposal; Yes
                        // adopts it into the config and loops to register again.
                        case RegisterResult.REG_BRANCH_ALREADY_EXISTS:
                            // A non-null worker means this runs on the worker thread. The prompt
                            // is posted to the UI thread, and the wait lasts until
                            // ShowWarningMessageNeedResult has filled param.Result and
                            // worker_ProgressChanged has set syncEvent.
                            if( bkWorker != null )
                            {
                                ThreadSyncObject syncObj = new ThreadSyncObject();
                                syncObj.ThreadSyncCall = ShowWarningMessageNeedResult;
                                MsgBoxParam param = new MsgBoxParam();
                                param.Caption = Installation.MessageBox_CaptionError;
                                param.Message = string.Format(Installation.Message_Question_BranchExistAndRecommendation, BranchConfig.Instance.Branch.BranchOfficeID, info.BranchName);
                                syncObj.CallParam = param;

                                // Reset must come before ReportProgress. Otherwise a signal left
                                // by an earlier exchange would let WaitOne return before the user
                                // has answered.
                                syncEvent.Reset();
                                bkWorker.ReportProgress( 0, syncObj );
                                syncEvent.WaitOne();

                                if (param.Result != MessageBoxResult.Yes)
                                {
                                    return RegResult.Failed;
                                }
                                else
                                {
                                    BranchConfig.Instance.Branch.BranchOfficeID = info.BranchName;
                                    retry = true;
                                }
                                
                            }
                            else 
                            {
                                 if (MessageBox.Show(string.Format(Installation.Message_Question_BranchExistAndRecommendation,
                                        BranchConfig.Instance.Branch.BranchOfficeID, info.BranchName),

                                        Installation.MessageBox_CaptionWarning,
                                        MessageBoxButton.YesNo,
                                        MessageBoxImage.Warning) == MessageBoxResult.Yes)
                                {
                                    BranchConfig.Instance.Branch.BranchOfficeID = info.BranchName;
                                    retry = true;
                                }
                                else
                                {
                                    return RegResult.Failed;
                                }
                            }
                            break;
                        case RegisterResult.REG_ERROR_CREATE_CENTRALDB:
                            errMsg = Installation.Message_RegBranchCreateCentralDBFailed;
                            return RegResult.Failed;

                        case RegisterResult.REG_ERROR_CREATE_CENTRALDB_TABLE:
                            errMsg = Installation.Message_RegBranchCreateCentralTableFailed;
                            return RegResult.Failed;

                        case RegisterResult.REG_ERROR_INTERNAL:
                            errMsg = Installation.Message_GeneralError;
                            return RegResult.Failed;

                        case RegisterResult.REG_ERROR_INSERTBRANCH:
                            errMsg = Installation.Message_RegBranchInsertBranchRecordFailed;
                            return RegResult.Failed;

                        case RegisterResult.REG_ERROR_INVALID_ADMIN_PASSWORD:
                            errMsg = Installation.Message_RegBranchPasswordIncorrect;
                            return RegResult.Failed;

                        case RegisterResult.REG_ERROR_UPDATE_VIEWDEFS:
                            errMsg = Installation.Message_RegBranchUpdateViewFailed;
                            return RegResult.Failed;

                        case RegisterResult.REG_ERROR_SERVER_BUSY:
                            // Example with retryTimesWithoutAlert 10, as worker_DoWork passes: ten
                            // busy replies are retried silently with 2-second sleeps, about 20
                            // seconds. The eleventh and every later busy reply asks the user.
                            if (i < retryTimesWithoutAlert)
                            {
                                retry = true;
                                Thread.Sleep(2000);
                                i++;
                            }
                            else
                            {
                                if (bkWorker != null)
                                {
                                    ThreadSyncObject syncObj = new ThreadSyncObject();
                                    syncObj.ThreadSyncCall = ShowWarningMessageNeedResult;
                                    MsgBoxParam param = new MsgBoxParam();
                                    param.Caption = Installation.MessageBox_CaptionError;
                                    param.Message = Installation.Message_ServerBusyWhenRegister;
                                    syncObj.CallParam = param;

                                    syncEvent.Reset();
                                    bkWorker.ReportProgress(0, syncObj);
                                    syncEvent.WaitOne();

                                    if (param.Result == MessageBoxResult.Yes)
                                    {
                                        retry = true;
                                    }
                                    else
                                    {
                                        errMsg = Installation.Message_CentralServerBusy;
                                        // Declining to retry a busy server is reported as
                                        // Canceled, not Failed. worker_DoWork then uses
                                        // RESULT_USER_CANCELED and shows the cancel messages.
                                        return RegResult.Canceled;
                                    }
                                }
                                else
                                {

                                    if (MessageBox.Show(Installation.Message_ServerBusyWhenRegister,
                                                    Installation.MessageBox_CaptionWarning,
                                                    MessageBoxButton.YesNo,
                                                    MessageBoxImage.Warning) == MessageBoxResult.Yes)
                                    {
                                        retry = true;
                                    }
                                    else
                                    {
                                        errMsg = Installation.Message_CentralServerBusy;
                                        return RegResult.Canceled;
                                    }
                                }
                            }
                            break;
                        // Any result not listed, including new server codes, fails with a generic
                        // unknown-error message. The case order inside the switch has no effect.
                        default:
                            errMsg = Installation.Message_RegisterBranchUnknownError;
                            return RegResult.Failed;

                        case RegisterResult.REG_SUCCESSED:
                            // retry is reset at the top of every pass, so a success reply always
                            // reaches EXIT_FUNC.
                            if (!retry)
                            {
                                goto EXIT_FUNC;
                            }
                            break;
                    }
                }
            EXIT_FUNC:;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return RegResult.Failed;
            }
            // Reached only through EXIT_FUNC. The UUID lives only in the in-memory config until
            // BranchConfig.Instance.Save is called.
            BranchConfig.Instance.Central.BranchUUID = branchUUID;
            
            return RegResult.Success;
        }

        // update global_branch
        private bool UpdateBranchVersion()
        {
            string errMsg = string.Empty;

            PellaRaVersionInfo version = Helper.GetServerVersion();
            BranchVersionInfo info = new BranchVersionInfo();
            info.BuildNumber = version.BuildNumber;
            info.MajorVersion = version.MajorVersion;
            info.MinorVersion = version.MinorVersion;
            info.ServicePack = 0;

            int port = 0;
            try
            {
                // Unlike RegisterBranch, a bad port does not fail here; it is logged and replaced
                // by 10081.
                port = Int32.Parse(BranchConfig.Instance.Central.Port);
            }
            catch (Exception pe)
            {
                Logger.Current.WriteLog(string.Format("BranchInstallationTool.UpdateBranchVersion(), parse port number failed: ",pe.Message), LogLevel.INFO);
                port = 10081;
            }
            string URI = string.Format("tcp://{0}:{1}/CDASHSyncer.rem",
                                         BranchConfig.Instance.Central.CentralManager,
                                         port);

            // retryCnt runs from 0 to 20 inclusive, 21 attempts in all. There is no sleep, so a
            // down server exhausts them quickly.
            for (int retryCnt = 0; retryCnt <= 20; retryCnt++)
            {
                UpdateBranchVersionResult updateResult = UpdateBranchVersionResult.VERSION_UPDATE_SUCCESS;
             #region calling remoting method 
                try
                {
                    RemotingWrapper cash = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), URI);
                    IDictionary dict = ChannelServices.GetChannelSinkProperties(cash);
                    dict["domain"] = BranchConfig.Instance.Central.Domain;
                    dict["username"] = BranchConfig.Instance.Central.UserName;
                    dict["password"] = BranchConfig.Instance.Central.Password;
                    updateResult = cash.UpdateBranchVersion(BranchConfig.Instance.Central.BranchUUID, info);
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog(string.Format("Working.UpdateBranchVersion(), parse port number failed: ", ex.Message), LogLevel.INFO);
                    // A transport exception skips the result handling and moves straight to the
                    // next attempt.
                    continue;
                }      
             #endregion

                if (updateResult == UpdateBranchVersionResult.VERSION_UPDATE_SUCCESS)
                   return true;

                // Result values not named in the switch leave fatal false and are retried like the
                // soft errors.
                bool fatal = false;
                switch (updateResult)
                {
                    case UpdateBranchVersionResult.VERSION_UPDATE_AUTH_FAILED:
                        errMsg = "Invalid Branch password.";
                        fatal = true;
                        break;

                    case UpdateBranchVersionResult.VERSION_UPDATE_INVALID_ID:
                        errMsg = "Invalid Branch UUID";
                        fatal = true;
                        break;

                    case UpdateBranchVersionResult.VERSION_UPDATE_SUSPENDED:
                        errMsg = "The Branch was suspended";
                        fatal = true;
                        break;

                    case UpdateBranchVersionResult.VERSION_UPDATE_DELETED:
                        errMsg = "The Branch was deleted";
                        fatal = true;
                        break;

                    case UpdateBranchVersionResult.VERSION_UPDATE_GENERIC_ERROR:
                    case UpdateBranchVersionResult.VERSION_UPDATE_PENDING:
                    case UpdateBranchVersionResult.VERSION_UPDATE_SERVER_BUSY:
                    case UpdateBranchVersionResult.VERSION_UPDATE_UNKNOWN_ERROR:
                        break;
                }
                if (fatal == true)
                {
                    Logger.Current.WriteLog(string.Format("BranchInstallationTool.UpdateBranchVersion() failed: {0}", errMsg), LogLevel.ERROR);
                    return false;
                }
            }
            // Reached only after every attempt ended in an exception or a retryable result.
            errMsg = "Update version failed.";
            Logger.Current.WriteLog(string.Format("BranchInstallationTool.UpdateBranchVersion() failed after retry: {0}", errMsg), LogLevel.ERROR);
            return false;
        }

        /// <summary>
        /// Minutes to add to local time to get central time, given central's offset from UTC. It
        /// uses the same fixed-reference-date offset as GetOffsetMinutesToUTC. Example: central at
        /// 480 (UTC+8) and a local offset of 60 (UTC+1) give 480 - 60 = 420.
        /// </summary>
        private Int32 ComputeOffsetMinutesToCentral(Int32 centralToUTC)
        {
            TimeZone localTimeZone = TimeZone.CurrentTimeZone;

            DateTime d = new DateTime(2000, 1, 1);

            DateTime t = localTimeZone.ToLocalTime(d);
            TimeSpan utcOffset = localTimeZone.GetUtcOffset(t);
            return centralToUTC - (int)utcOffset.TotalMinutes;
        }

        /// <summary>
        /// Runs an embedded SQL script against the given connection. The resource name is the
        /// assembly namespace prefix plus sqlFileName, for example
        /// "ObmeLix.CentralDashboard.CentralInstallConfig.SQL_Create_Trigger.sql". Lines are
        /// collected into a batch until a line that is just GO, and each batch runs with
        /// ExecuteNonQuery. Everything runs inside SyncSecurity.Impersonate. Any error is logged
        /// and rethrown, and the Create/Drop/Journal helpers turn it into errMsg.
        /// </summary>
        private void ExecuteSQLFile(string connString, string sqlFileName)
        {
            Logger.Current.WriteLog("Enter ExecuteSQLFile() sqlFileName = " + sqlFileName, LogLevel.DEBUG);

            System.Data.SqlClient.SqlConnection conn = null;
            #region Impersonate
            using (System.Security.Principal.WindowsImpersonationContext wic = SyncSecurity.Impersonate())
            {
                try
                {
                    string sqlconn = connString;
                    conn = new System.Data.SqlClient.SqlConnection(sqlconn);
                    System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();
                    // The command timeout takes the connection's timeout from the connection
                    // string, so a long script batch is limited to that many seconds.
                    cmd.CommandTimeout = conn.ConnectionTimeout;
                    conn.Open();

                    // GetManifestResourceStream returns null for an unknown name; the StreamReader
                    // constructor then throws, and the catch below logs and rethrows that.
                    Stream fs = Assembly.GetExecutingAssembly().GetManifestResourceStream("ObmeLix.CentralDashboard.CentralInstallConfig." + sqlFileName);
                    StreamReader bReader = new StreamReader(fs);

                    StringBuilder sqlSB = new StringBuilder();
                    String sqlSingleLine = "";

                    while ((sqlSingleLine = bReader.ReadLine()) != null)
                    {
                        // Trimmed and upper-cased, so "go", " GO " and "Go" all end a batch. A
                        // line such as "GO 5" does not match and is sent to the server as script
                        // text.
                        if (sqlSingleLine.Trim().ToUpper() != "GO")
                        {
                            sqlSB.AppendLine(sqlSingleLine);
                        }
                        else
                        {
                            cmd.CommandText = sqlSB.ToString();
                            cmd.ExecuteNonQuery();
                            // Clears the builder so the next batch starts empty after the previous
                            // one has run.
                            sqlSB.Remove(0, sqlSB.Length);
                        }
                    }
                    // A script whose last batch has no closing GO still runs; only this final
                    // batch is written to the debug log.
                    if (sqlSB.Length > 0)
                    {
                        cmd.CommandText = sqlSB.ToString();
                        Logger.Current.WriteLog(cmd.CommandText, LogLevel.DEBUG);
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog(ex.Message, LogLevel.ERROR);
                    throw ex;
                }
                finally
                {
                    // Closes the connection on both success and failure; the impersonation context
                    // is released by the enclosing using.
                    if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
            #endregion Impersonate
        }

        /// <summary>
        /// Returns whether a connection to the named database on the configured instance can be
        /// opened under impersonation. Windows auth uses integrated security; other auth types use
        /// the configured user and password. Any failure, including one in impersonation, returns
        /// false, and each failed check can take up to the configured timeout.
        /// </summary>
        private bool IsDBReady(string dbName)
        {
            String connString = String.Empty;

            if (BranchConfig.Instance.ASDB.AuthType == ASDB.AuthenticationType.Windows)
            {
                connString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True; connection timeout={2}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    dbName,
                                    BranchConfig.Instance.ASDB.Timeout);
            }
            else
            {
                connString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};PWD={3}; connection timeout={4}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    dbName,
                                    BranchConfig.Instance.ASDB.Username,
                                    BranchConfig.Instance.ASDB.Password,
                                    BranchConfig.Instance.ASDB.Timeout);
            }

            try
            {
                using (System.Security.Principal.WindowsImpersonationContext wic = SyncSecurity.Impersonate())
                {
                    using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connString))
                    {
                        try
                        {
                            conn.Open();
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The SQLE server type is checked through asdb alone. Other types need asdb, aspath and
        /// aslog, and &amp;&amp; stops at the first failure. Example: with aspath down, asdb is
        /// opened, aspath fails and aslog is never tried.
        /// </summary>
        private bool IsSQLServerReady()
        {
            String connString = String.Empty;

            if (BranchConfig.Instance.ASDB.SQLServerType == ASDB.ServerType.SQLE)
            {
                return IsDBReady("asdb");
            }
            else
            {
                return IsDBReady("asdb") &&
                            IsDBReady("aspath") &&
                            IsDBReady("aslog");
            }
        }

        /// <summary>
        /// Creates the asdb triggers from the embedded create script for the server type. The SQLE
        /// and full types use different files; the authentication type changes only the connection
        /// string. On failure it logs, puts the exception text in errMsg and returns false; on
        /// success errMsg is left untouched.
        /// </summary>
        private bool CreateTriggers(ref string errMsg)
        {
            Logger.Current.WriteLog("InstallationTool.CreateTriggers(), entered", LogLevel.DEBUG);
            String connString,
                    fileName;
            bool succ = true;

            if (BranchConfig.Instance.ASDB.AuthType == ASDB.AuthenticationType.Windows)
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True; connection timeout={1}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Timeout);

                if (BranchConfig.Instance.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    fileName = "SQLE_Create_Trigger.sql";
                }
                else
                {
                    fileName = "SQL_Create_Trigger.sql";
                }
            }
            else
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}; connection timeout={3}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Username,
                                    BranchConfig.Instance.ASDB.Password,
                                    BranchConfig.Instance.ASDB.Timeout);
                if (BranchConfig.Instance.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    fileName = "SQLE_Create_Trigger.sql";
                }
                else
                {
                    fileName = "SQL_Create_Trigger.sql";
                }
            }
            try
            {
                ExecuteSQLFile(connString, fileName);
            }
            catch (Exception dce)
            {
                errMsg = dce.Message;
                Logger.Current.WriteLog("InstallationTool.CreateTriggers(), " + Installation.Message_Header_ExecuteSQLFailed + errMsg, LogLevel.ERROR);
                succ = false;
            }

            if (!succ)
            {
                return false;
            }
            Logger.Current.WriteLog("InstallationTool.CreateTriggers(), leave", LogLevel.DEBUG);
            return true;
        }

        /// <summary>
        /// Drops the asdb triggers with the delete script for the server type, mirroring
        /// CreateTriggers. Callers often run it before CreateTriggers and ignore its result, so it
        /// is expected to be harmless when no triggers exist.
        /// </summary>
        private bool DropTriggers(ref string errMsg)
        {
            Logger.Current.WriteLog("InstallationTool.DropTriggers() entered", LogLevel.DEBUG);

            String connString,
                    fileName;
            bool succ = true;

            if (BranchConfig.Instance.ASDB.AuthType == ASDB.AuthenticationType.Windows)
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True; connection timeout={1}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Timeout);

                if (BranchConfig.Instance.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    fileName = "SQLE_Delete_Trigger.sql";
                }
                else
                {
                    fileName = "SQL_Delete_Trigger.sql";
                }
            }
            else
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}; connection timeout={3}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Username,
                                    BranchConfig.Instance.ASDB.Password,
                                    BranchConfig.Instance.ASDB.Timeout);
                if (BranchConfig.Instance.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    fileName = "SQLE_Delete_Trigger.sql";
                }
                else
                {
                    fileName = "SQL_Delete_Trigger.sql";
                }
            }
            try
            {
                ExecuteSQLFile(connString, fileName);
            }
            catch (Exception dce)
            {
                errMsg = dce.Message;
                Logger.Current.WriteLog("InstallationTool.DropTriggers(), " + Installation.Message_Header_ExecuteSQLFailed + errMsg, LogLevel.ERROR);
                succ = false;
            }

            if (!succ)
            {
                return false;
            }
            Logger.Current.WriteLog("InstallationTool.DropTriggers(), leave", LogLevel.DEBUG);
            return true;
        }

        /// <summary>
        /// Runs the full data synchronizer for the branch database. It first opens and closes a
        /// test connection so a connection error can be reported with its own message. It then
        /// picks the synchronizer class by server type and lets it write its dump files under
        /// InstallPath\InitDBDumpFiles. On failure the dump folder is deleted and errMsg is set.
        /// </summary>
        private bool Sync(ref string errMsg)
        {
            Logger.Current.WriteLog("InstallationTool.Sync(), entered", LogLevel.DEBUG);
            String connString;
            bool succ = true;

            if (BranchConfig.Instance.ASDB.AuthType == ASDB.AuthenticationType.Windows)
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True; connection timeout={1}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Timeout);
            }
            else
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}; connection timeout={3}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Username,
                                    BranchConfig.Instance.ASDB.Password,
                                    BranchConfig.Instance.ASDB.Timeout);
            }

            // This test connection is opened without SyncSecurity.Impersonate, unlike
            // ExecuteSQLFile and IsDBReady.
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connString);
            try
            {
                conn.Open();
            }
            catch (Exception e)
            {
                errMsg = Installation.Message_Header_ConnectDBError + e.Message;
                Logger.Current.WriteLog("InstallationTool.Sync(), " + errMsg, LogLevel.ERROR);
                succ = false;
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            if (succ)
            {
                BranchCFG.TotalSynchronizer synchronizer = null;

                // The SQLE type gets TotalSynchronizerE and every other type gets
                // TotalSynchronizerSQL; both take the same connection string and the shared
                // logger.
                if (BranchConfig.Instance.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    synchronizer = new BranchCFG.TotalSynchronizerE(connString, Logger.Current.RealLogger);
                }
                else
                {
                    synchronizer = new BranchCFG.TotalSynchronizerSQL(connString, Logger.Current.RealLogger);
                }

                // The dump folder stays after a successful sync; DeleteUselessFiles removes it
                // during Uninstall.
                string path = BranchConfig.Instance.InstallPath + "\\InitDBDumpFiles";
                try
                {
                    // Besides the folder and the connection string given to the constructor, the
                    // synchronizer receives the assembly namespace and the instance and
                    // credentials separately. The authentication type is passed as a bool.
                    synchronizer.Synchronize(path,
                                                "ObmeLix.CentralDashboard.CentralInstallConfig",
                                                BranchConfig.Instance.ASDB.AuthType == ASDB.AuthenticationType.Windows,
                                                BranchConfig.Instance.ASDB.Instance,
                                                BranchConfig.Instance.ASDB.Username,
                                                BranchConfig.Instance.ASDB.Password);
                }
                catch (BranchCFG.SyncException se)
                {
                    try
                    {
                        // Best-effort cleanup of partial dump files. A failure here is swallowed
                        // so the original error is the one reported.
                        Directory.Delete(path, true);
                    }
                    catch
                    {
                    }
                    // Codes not listed leave errMsg as it was on entry, so callers may get an
                    // empty message with a false result.
                    switch (se.ErrorCode)
                    {
                        case BranchCFG.SyncErrorCode.CreateDirFailed:
                            errMsg = string.Format(Installation.Message_CreateDirFailed, se.ExtraData);
                            break;
                        case BranchCFG.SyncErrorCode.CannotOverwriteExistingFile:
                            errMsg = string.Format(Installation.Message_CannotOverwriteExistingDataFile, se.ExtraData);
                            break;
                        case BranchCFG.SyncErrorCode.CannotFindBCPFile:
                            errMsg = Installation.Message_CannotFindBCPFile;
                            break;
                        case BranchCFG.SyncErrorCode.ExportTableFailed:
                            errMsg = string.Format(Installation.Message_CannotExportTableData, se.ExtraData);
                            break;
                    }
                    succ = false;
                }
                catch (Exception ex)
                {
                    try
                    {
                        Directory.Delete(path, true);
                    }
                    catch
                    {
                    }
                    errMsg = ex.Message;
                    succ = false;
                }
            }

            if (!succ)
            {
                return false;
            }
            Logger.Current.WriteLog("InstallationTool.Sync(), leave", LogLevel.DEBUG);
            return true;
        }

        /// <summary>
        /// Drops the journal objects with two scripts, the event log and functions first, then the
        /// branch log table. If the first script throws, the second is not run and errMsg holds the
        /// first error.
        /// </summary>
        private bool DropJournalTable(ref string errMsg)
        {
            Logger.Current.WriteLog("InstallationTool.DropJournalTable(), entered", LogLevel.INFO);
            String connString,
                   fileName,
                   fileName2;
            bool succ = true;

            if (BranchConfig.Instance.ASDB.AuthType == ASDB.AuthenticationType.Windows)
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True; connection timeout={1}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Timeout);
            }
            else
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}; connection timeout={3}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Username,
                                    BranchConfig.Instance.ASDB.Password,
                                    BranchConfig.Instance.ASDB.Timeout);
            }

            if (BranchConfig.Instance.ASDB.SQLServerType == ASDB.ServerType.SQLE)
            {
                fileName = "SQLE_Delete_EventLog&Functions.sql";
                fileName2 = "SQLE_Delete_BranchLogTable.sql";
            }
            else
            {
                fileName = "SQL_Delete_EventLog&Functions.sql";
                fileName2 = "SQL_Delete_BranchLogTable.sql";
            }

            try
            {
                ExecuteSQLFile(connString, fileName);
                ExecuteSQLFile(connString, fileName2);
            }
            catch (Exception dce)
            {
                errMsg = dce.Message;
                Logger.Current.WriteLog("InstallationTool.DropJournalTable(), " + Installation.Message_Header_ExecuteSQLFailed + errMsg, LogLevel.ERROR);
                succ = false;
            }

            if (!succ)
            {
                return false;
            }
            Logger.Current.WriteLog("InstallationTool.DropJournalTable(), leave", LogLevel.INFO);
            return true;
        }

        /// <summary>
        /// Rebuilds the journal from scratch: it drops the log table and the event log with its
        /// functions, then creates them in reverse order. Because of the drops it can be rerun over
        /// an existing journal. The first failing script stops the rest and sets errMsg.
        /// </summary>
        private bool CreateJournalTable(ref string errMsg)
        {
            string connString = string.Empty;

            if (BranchConfig.Instance.ASDB.AuthType == ASDB.AuthenticationType.Windows)
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True; connection timeout={1}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Timeout);
            }
            else
            {
                connString = string.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}; connection timeout={3}",
                                    BranchConfig.Instance.ASDB.Instance,
                                    BranchConfig.Instance.ASDB.Username,
                                    BranchConfig.Instance.ASDB.Password,
                                    BranchConfig.Instance.ASDB.Timeout);
            }
            bool succ = true;

            try
            {
                if (BranchConfig.Instance.ASDB.SQLServerType == ASDB.ServerType.SQLE)
                {
                    ExecuteSQLFile(connString, "SQLE_Delete_BranchLogTable.sql");
                    ExecuteSQLFile(connString, "SQLE_Delete_EventLog&Functions.sql");
                    ExecuteSQLFile(connString, "SQLE_Create_EventLog&Functions.sql");
                    ExecuteSQLFile(connString, "SQLE_Create_BranchLogTable.sql");
                }
                else
                {
                    ExecuteSQLFile(connString, "SQL_Delete_BranchLogTable.sql");
                    ExecuteSQLFile(connString, "SQL_Delete_EventLog&Functions.sql");
                    ExecuteSQLFile(connString, "SQL_Create_EventLog&Functions.sql");
                    ExecuteSQLFile(connString, "SQL_Create_BranchLogTable.sql");
                }
            }
            catch (Exception dce)
            {
                errMsg = dce.Message;
                Logger.Current.WriteLog("InstallationTool.CreateJournalTable(), " + Installation.Message_Header_ExecuteSQLFailed + errMsg, LogLevel.ERROR);
                succ = false;
            }

            if (!succ)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the central server for its version. It makes up to 10 attempts with a 2-second
        /// sleep after each exception, about 20 seconds of waiting in the worst case. It returns
        /// null when all attempts fail. The port string from the config goes into the URI as is,
        /// without parsing.
        /// </summary>
        private CentralVersionInfo GetCentralVersion()
        {
            string URI = string.Format("tcp://{0}:{1}/CDASHSyncer.rem",
                                         BranchConfig.Instance.Central.CentralManager,
                                         BranchConfig.Instance.Central.Port);

            int retries = 0;
            while (retries < 10)
            {
                RemotingWrapper cash;
                CentralVersionInfo result;
                try
                {
                    cash = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), URI);
                    IDictionary dict = ChannelServices.GetChannelSinkProperties(cash);
                    dict["domain"] = BranchConfig.Instance.Central.Domain;
                    dict["username"] = BranchConfig.Instance.Central.UserName;
                    dict["password"] = BranchConfig.Instance.Central.Password;
                    // A reply that is itself null is returned as is, without a retry, and callers
                    // treat it like total failure.
                    result = cash.GetCentralVersion();
                }
                catch (Exception e)
                {
                    Logger.Current.WriteLog("BranchInstallationTool.GetCentralVersion() failed: " + e.Message, LogLevel.ERROR);
                    Thread.Sleep(2000);
                    retries++;
                    continue;
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Asks the central server to clear the data it holds for this branch UUID. Specific error
        /// codes set globalErrMsg and jump to EXIT_FUNC, giving Failed. A busy server is retried
        /// silently retryTimesWithoutAlert times, then the user is asked on the calling thread;
        /// declining gives Skip. A remoting exception gives Failed at once.
        /// </summary>
        private DBClearResult ClearCentralDB(ref string errMsg, int retryTimesWithoutAlert)
        {
            string globalErrMsg = string.Empty;
            string URI = string.Format("tcp://{0}:{1}/CDASHSyncer.rem",
                                       BranchConfig.Instance.Central.CentralManager,
                                       BranchConfig.Instance.Central.Port);
            bool retry = false;

            for (int retryCnt = 0; ; )
            {
                // retry is cleared on each pass, so a success reply always exits through
                // EXIT_FUNC.
                retry = false;
                ClearDBResult result = ClearDBResult.CLEAR_DB_SUCCESS;

                try
                {
                    RemotingWrapper cash = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), URI);
                    IDictionary dict = ChannelServices.GetChannelSinkProperties(cash);
                    dict["domain"] = BranchConfig.Instance.Central.Domain;
                    dict["username"] = BranchConfig.Instance.Central.UserName;
                    dict["password"] = BranchConfig.Instance.Central.Password;
                    result = cash.ClearBranchSiteDB(BranchConfig.Instance.Central.BranchUUID);
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                    return DBClearResult.Failed;
                }
                switch (result)
                {
                    case ClearDBResult.CLEAR_DB_CREATE_ERROR_LOG_FILE:
                        globalErrMsg = Installation.Message_ClearDBError_Failed;
                        goto EXIT_FUNC;

                    case ClearDBResult.CLEAR_DB_ERROR_NO_BRANCH_DB:
                        globalErrMsg = Installation.Message_ClearDBError_CannotFindBranchDB;
                        goto EXIT_FUNC;

                    case ClearDBResult.CLEAR_DB_GENERAL_ERROR:
                        globalErrMsg = Installation.Message_ClearDBError_GeneralError;
                        goto EXIT_FUNC;

                    case ClearDBResult.CLEAR_DB_INVALID_PASSWD:
                        globalErrMsg = Installation.Message_ClearDBError_InvalidPassword;
                        goto EXIT_FUNC;

                    case ClearDBResult.CLEAR_DB_INVALID_UUID:
                        globalErrMsg = Installation.Message_ClearDBError_InvalidBranchUUID;
                        goto EXIT_FUNC;

                    case ClearDBResult.CLEAR_DB_INVALID_STATUS:
                        globalErrMsg = Installation.Message_ClearDBError_SetBranchStatusFailed;
                        goto EXIT_FUNC;

                    case ClearDBResult.CLEAR_DB_BUSY:
                        // Example with retryTimesWithoutAlert 20, as Upgrade passes: twenty busy
                        // replies are retried 2 seconds apart, about 40 seconds. After that every
                        // busy reply shows this prompt again.
                        if (retryCnt < retryTimesWithoutAlert)
                        {
                            retry = true;
                            Thread.Sleep(2000);
                            retryCnt++;
                        }
                        else
                        {
                            // Shown with no owner window directly on the calling thread. When
                            // worker_DoWork calls this, that is the worker thread, not the UI
                            // handshake.
                            if (MessageBox.Show(Installation.Message_ServerBusyWhenSyncupDuringInstall,
                                                                        Installation.MessageBox_CaptionWarning,
                                                                        MessageBoxButton.YesNo,
                                                                        MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            {
                                retry = true;
                            }
                            else
                            {
                                errMsg = globalErrMsg = Installation.Message_CentralServerBusy;
                                return DBClearResult.Skip;
                            }
                        }
                        break;

                    // Unknown result codes fail at once with their own message and skip EXIT_FUNC.
                    default:
                        errMsg = Installation.Message_ClearDBUnknownError;
                        return DBClearResult.Failed;

                    case ClearDBResult.CLEAR_DB_SUCCESS:
                        if (!retry)
                        {
                            goto EXIT_FUNC;
                        }
                        break;
                }
            }

        // Success only when no error code set globalErrMsg. Otherwise that message is copied to
        // errMsg so the caller can show it.
        EXIT_FUNC:
            if (globalErrMsg.Length > 0)
            {
                errMsg = globalErrMsg;
                return DBClearResult.Failed;
            }
            return DBClearResult.Success;
        }

        /// <summary>
        /// Stops the CASDbEngine Windows service by running net.exe with a hidden window and
        /// waiting for it to exit. The exit code is not checked, so a service that was already
        /// stopped, or that refused to stop, looks the same to the caller.
        /// </summary>
        private void StopPellaRaServices()
        {
            ProcessStartInfo pi = new ProcessStartInfo();
            pi.FileName = "net.exe";
            pi.Arguments = "stop CASDbEngine";
            pi.WorkingDirectory = BranchConfig.Instance.PellaRaHome;
            pi.CreateNoWindow = false;
            pi.WindowStyle = ProcessWindowStyle.Hidden;

            Process process = new Process();
            process.StartInfo = pi;
            process.Start();

            process.WaitForExit();
        }

        /// <summary>
        /// Starts CASDbEngine the same way, blocking until net.exe exits and ignoring its exit
        /// code.
        /// </summary>
        private void StartPellaRaServices()
        {
            ProcessStartInfo pi = new ProcessStartInfo();
            pi.FileName = "net.exe";
            pi.Arguments = "start CASDbEngine";
            pi.WorkingDirectory = BranchConfig.Instance.PellaRaHome;
            pi.CreateNoWindow = false;
            pi.WindowStyle = ProcessWindowStyle.Hidden;

            Process process = new Process();
            process.StartInfo = pi;
            process.Start();

            process.WaitForExit();
        }

        /// <summary>
        /// File.Copy wrapper: errors are swallowed unless throwException is set, in which case they
        /// are rethrown unchanged.
        /// </summary>
        private void CopyFile(string sourceFile, string destFile, bool overwrite, bool throwException)
        {
            try
            {
                File.Copy(sourceFile, destFile, overwrite);
            }
            catch (Exception)
            {
                if (throwException)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// File.Delete wrapper with the same rule: errors are swallowed unless throwException is
        /// set.
        /// </summary>
        private void DeleteFile(string fileFullPath, bool throwException)
        {
            try
            {
                File.Delete(fileFullPath);
            }
            catch (Exception)
            {
                if (throwException)
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// When InstallPath holds Dashboard.Bridge.dll, this backs up the copy in InstallPath's
        /// parent to a .bak file in InstallPath, on a best-effort basis. It then overwrites the
        /// parent's copy with InstallPath's; a failure there propagates. It returns true only when
        /// that copy was attempted, and false when there is no source file.
        /// </summary>
        private bool CopyFiles()
        {
            if (File.Exists(BranchConfig.Instance.InstallPath + "\\Dashboard.Bridge.dll"))
            {
                CopyFile(BranchConfig.Instance.InstallPath + "\\..\\Dashboard.Bridge.dll",
                                    BranchConfig.Instance.InstallPath + "\\Dashboard.Bridge.dll.bak", true, false);
                try
                {
                    CopyFile(BranchConfig.Instance.InstallPath + "\\Dashboard.Bridge.dll",
                                        BranchConfig.Instance.InstallPath + "\\..\\Dashboard.Bridge.dll", true, true);
                }
                catch (Exception)
                {
                    throw;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Undoes CopyFiles: it copies the .bak back over the parent's Dashboard.Bridge.dll and
        /// deletes the .bak. Both steps are best effort, so a failed restore still removes the
        /// backup.
        /// </summary>
        private void RestoreFiles()
        {
            if (File.Exists(BranchConfig.Instance.InstallPath + "\\Dashboard.Bridge.dll.bak"))
            {
                CopyFile(BranchConfig.Instance.InstallPath + "\\Dashboard.Bridge.dll.bak",
                                    BranchConfig.Instance.InstallPath + "\\..\\Dashboard.Bridge.dll", true, false);

                DeleteFile(BranchConfig.Instance.InstallPath + "\\Dashboard.Bridge.dll.bak", false);
            }
        }


        /// <summary>
        /// Adds an assemblyBinding section to PellaRaMgr.exe.config in InstallPath's parent. The
        /// section maps nine dashboard assemblies to codeBase files in the GlobalDashboard
        /// subfolder. It runs only when the Dashboard.Bridge.dll.bak left by CopyFiles exists and
        /// the config file is present. Every error is swallowed, and the file is left unchanged if
        /// anything fails before the save.
        /// </summary>
        private void AddNodeIntoPellaRaConfig()
        {
            if (!File.Exists(BranchConfig.Instance.InstallPath + "\\Dashboard.Bridge.dll.bak"))
            {
                return;
            }
            try
            {
                string configFile = BranchConfig.Instance.InstallPath + "\\..\\PellaRaMgr.exe.config";
                if (!File.Exists(configFile))
                {
                    return;
                }

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(configFile);

                // Only the first runtime element is used. A config with no runtime element is left
                // untouched rather than given a new one.
                System.Xml.XmlNodeList list = doc.GetElementsByTagName("runtime");
                if (list == null || list.Count == 0)
                {
                    return;
                }

                System.Xml.XmlElement runtime = list[0] as System.Xml.XmlElement;
                if (runtime == null)
                {
                    return;
                }

                System.Xml.XmlNodeList ablist = runtime.GetElementsByTagName("assemblyBinding");
                // An existing assemblyBinding of any content makes the method return, so entries
                // are never merged or duplicated on a second run.
                if (ablist != null && ablist.Count > 0)
                {
                    return;
                }

                // Each of the nine dependentAssembly blocks below pairs an assemblyIdentity name
                // with a codeBase href. They are built in memory and written only by the final
                // Save.
                System.Xml.XmlElement ab = doc.CreateElement("assemblyBinding");
                runtime.AppendChild(ab);
                System.Xml.XmlAttribute att = doc.CreateAttribute("xmlns");
                att.Value = "urn:schemas-microsoft-com:asm.v1";
                ab.Attributes.Append(att);

                System.Xml.XmlElement relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                System.Xml.XmlElement relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "Dashboard";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                // codeBase paths are relative to the folder holding PellaRaMgr.exe.config, that
                // is, the parent of InstallPath.
                att.Value = "GlobalDashboard/Dashboard.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "Common.Utilities";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                att.Value = "GlobalDashboard/Common.Utilities.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "Dashboard.WPF.Resource";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                att.Value = "GlobalDashboard/Dashboard.WPF.Resource.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "ObmeLix.CommunicationFoundation.Client";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                att.Value = "GlobalDashboard/ObmeLix.CommunicationFoundation.Client.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "ObmeLix.CommunicationFoundation.Contract";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                att.Value = "GlobalDashboard/ObmeLix.CommunicationFoundation.Contract.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "ObmeLix.CommunicationFoundation.TransferObject";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                att.Value = "GlobalDashboard/ObmeLix.CommunicationFoundation.TransferObject.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "Dashboard.UIControl";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                att.Value = "GlobalDashboard/Dashboard.UIControl.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "Infragistics3.Wpf.Chart.v8.1";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                att.Value = "GlobalDashboard/Infragistics3.Wpf.Chart.v8.1.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssembly = doc.CreateElement("dependentAssembly");
                ab.AppendChild(relAssembly);

                relAssemblyInst = doc.CreateElement("assemblyIdentity");
                att = doc.CreateAttribute("name");
                att.Value = "Infragistics3.Wpf.v8.1";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                relAssemblyInst = doc.CreateElement("codeBase");
                att = doc.CreateAttribute("href");
                att.Value = "GlobalDashboard/Infragistics3.Wpf.v8.1.dll";
                relAssemblyInst.Attributes.Append(att);
                relAssembly.AppendChild(relAssemblyInst);

                // Saved only once every node has been built. An exception earlier means the file
                // on disk keeps its previous content.
                doc.Save(configFile);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Removes every assemblyBinding under every runtime element, including any not added by
        /// AddNodeIntoPellaRaConfig.
        /// </summary>
        private void RemoveNodeFromPellaRaConfig()
        {
            try
            {
                // Same config path as AddNodeIntoPellaRaConfig; a missing file means there is
                // nothing to remove.
                string configFile = BranchConfig.Instance.InstallPath + "\\..\\PellaRaMgr.exe.config";
                if (!File.Exists(configFile))
                {
                    return;
                }

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(configFile);

                System.Xml.XmlNodeList list = doc.GetElementsByTagName("runtime");
                // Unlike the add method, this visits every runtime element, not just the first.
                for (int i = 0; i < list.Count; i++)
                {
                    System.Xml.XmlElement runtime = list[i] as System.Xml.XmlElement;
                    if (runtime == null)
                    {
                        continue;
                    }
                    System.Xml.XmlNodeList ablist = runtime.GetElementsByTagName("assemblyBinding");
                    // The list is queried again after each removal, so the loop ends only when the
                    // element has no assemblyBinding left.
                    while (ablist != null && ablist.Count > 0)
                    {
                        runtime.RemoveChild(ablist[0]);
                        ablist = runtime.GetElementsByTagName("assemblyBinding");
                    }
                }

                // Save happens only if every removal succeeded; an exception leaves the file as it
                // was.
                doc.Save(configFile);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region BackgroundWorker Event Handler
        /// <summary>
        /// Raised on the thread that called RunWorkerAsync, the UI thread when Install is called
        /// from the window. A ThreadSyncObject runs its callback with CallParam by reference and
        /// then sets syncEvent so the waiting worker can continue. Any other state is treated as a
        /// status message with a percentage. Every ReportProgress in this class passes a non-null
        /// state, which the ToString call depends on.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ThreadSyncObject syncObj = e.UserState as ThreadSyncObject;
            if (syncObj != null)
            {
                object param = syncObj.CallParam;
                // The callback may replace the parameter itself, as SQLServerNotReadyWarning does
                // with a boxed int. The new value is copied back before the worker is released.
                syncObj.ThreadSyncCall(ref param );
                syncObj.CallParam = param;
                // Set comes only after CallParam is updated, so the worker never reads the answer
                // before it is stored.
                syncEvent.Set();
            }
            else
            {
                installationProgress.SetMessage(e.UserState.ToString());
                installationProgress.SetCurrentValue(e.ProgressPercentage);
            }
            return;
        }

        /// <summary>
        /// Closes the progress window, reports success or failure to MainWindow and shows the
        /// parent again. It then shows the outcome and sets the exit value. A
        /// BranchInstallException carries the code chosen in worker_DoWork. Any other exception
        /// gets RESULT_BUSYING_OR_ERROR: one thrown before the worker's try, such as a version or
        /// license error, or one from RemoveLicense in the rollback.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            installationProgress.Close();
            (parentWindow as MainWindow).SetFinished(e.Error != null);
            parentWindow.Show();
            if (e.Error != null)
            {
                MessageBox.Show(parentWindow, e.Error.Message, Installation.MessageBox_CaptionError, MessageBoxButton.OK, MessageBoxImage.Error);
                if (e.Error is BranchInstallException)
                {
                    SetReturnValue(((BranchInstallException)e.Error).ErrorCode);
                }
                else
                {
                    SetReturnValue((int)Result.RESULT_BUSYING_OR_ERROR);
                }
            }
            else
            {
                // The success text depends on SyncUpRightNow, the same flag that decided whether
                // worker_DoWork ran the immediate sync.
                MessageBox.Show(parentWindow,
                                    BranchConfig.Instance.SyncUpRightNow ?
                                        Installation.Message_BranchConfigureFinished :
                                        Installation.Message_ConfigureFinishedAndNeedSync,
                                    Installation.MessageBox_CaptionSucc,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Information);
                SetReturnValue((int)Result.RESULT_SUCCESSED);
            }
        }

        /// <summary>
        /// Runs the configuration steps on the worker thread. It compares versions and checks the
        /// license outside the try, so those failures skip rollback. Inside the try it waits for
        /// SQL Server, registers the branch, checks the sync service, rebuilds the journal, saves
        /// the config, optionally clears central data and syncs, then restarts the service
        /// controller services. An exception in the try leads to the rollback: messages, Uninstall
        /// and possibly RemoveLicense. It then throws BranchInstallException, which reaches
        /// worker_RunWorkerCompleted as e.Error.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Logger.Current.WriteLog("InstallationTool.worker_DoWork(), start to configure.", LogLevel.DEBUG);

            bool error = false;
            string errMsg = "";
            int errCode = 0;
            int stepIdx = 0;

            #region Step 0 - Get Central Server Version, compare with PellaRa version
            CentralVersionInfo centralVersionInfo = GetCentralVersion();
            if (centralVersionInfo == null)
            {
                Logger.Current.WriteLog("BranchInstallationTool.worker_DoWork() cannot get Central Version.", LogLevel.ERROR);
                throw new Exception(Installation.Message_CannotGetCentralVersion);
            }
            PellaRaVersionInfo version = Helper.GetServerVersion();
            if (version == null)
            {
                Logger.Current.WriteLog("BranchInstallationTool.worker_DoWork() cannot get PellaRa Version.", LogLevel.ERROR);
                throw new Exception(Installation.Message_CannotGetLocalVersionInfo);
            }
            // Same ordered version test as Upgrade: the central major.minor.build must not be
            // lower than the local one, or the run ends before anything is changed.
            if (centralVersionInfo.MajorVersion < version.MajorVersion ||
               (centralVersionInfo.MajorVersion == version.MajorVersion && centralVersionInfo.MinorVersion < version.MinorVersion) ||
               (centralVersionInfo.MajorVersion == version.MajorVersion && centralVersionInfo.MinorVersion == version.MinorVersion && centralVersionInfo.BuildNumber < version.BuildNumber))
            {
                Logger.Current.WriteLog("BranchInstallationTool.Upgrade() Central Server has not been upgraded.", LogLevel.ERROR);
                throw new Exception(Installation.Message_CentralVersionIsLow);
            }
            #endregion

            // Becomes true once registration has succeeded. The rollback calls RemoveLicense only
            // while it is still false, so a failure during the SQL check or registration releases
            // the license and a later failure keeps it.
            bool licenseChecked = false;
            // Cleared when the central clear is skipped or fails, so the service controller
            // restart at the end is left out in those cases.
            bool restartServiceController = true;

            #region 0. Check License
            Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, check license.", stepIdx), LogLevel.DEBUG);
            worker.ReportProgress(5, BranchDBLogMessage.Message_CheckLicense);
            // Outside the try, so a license failure goes straight to worker_RunWorkerCompleted
            // without Uninstall or RemoveLicense.
            CheckLicense();
            stepIdx++;
            #endregion

            #region 0.5 Check SQL Server
            try
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, Check SQL Server status.", stepIdx), LogLevel.DEBUG);
                worker.ReportProgress(10, Installation.Message_CheckSQLServer);
                // One ThreadSyncObject is reused for every later exchange in this try; each use
                // sets its callback and parameter before posting.
                ThreadSyncObject syncObj = new ThreadSyncObject();
                // Repeats until the database is reachable or the user answers No. Yes leaves
                // CallParam at 0 and checks again; No sets it to 1 and cancels.
                while (!IsSQLServerReady())
                {
                    syncObj.ThreadSyncCall = SQLServerNotReadyWarning;
                    syncEvent.Reset();
                    worker.ReportProgress(10, syncObj);
                    syncEvent.WaitOne();
                    if (syncObj.CallParam != null && syncObj.CallParam is int && (int)syncObj.CallParam == 1)
                    {
                        // errCode is still 0 here, so the catch maps this cancel to
                        // RESULT_BUSYING_OR_ERROR and the rollback shows the error messages, not
                        // the user-cancel ones.
                        throw new Exception(Installation.Message_InstallationCanceld);
                    }
                }
                Thread.Sleep(1000);
                #endregion

                #region 1 - Register branch site
                stepIdx++;
                Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, register Branch Site.", stepIdx), LogLevel.DEBUG);
                worker.ReportProgress(20, Installation.Message_RegisteringBranch);
                // Passes the worker so the name-clash and busy prompts go through the UI
                // handshake, with 10 silent busy retries first.
                RegResult result = RegisterBranch(ref errMsg, 10, worker);
                if (result == RegResult.Failed)
                {
                    // Every Failed result maps to this code, including transport errors and
                    // name-clash refusals; errMsg carries the real reason.
                    errCode = (int)Result.RESULT_INVALID_ADMIN_PASSWORD;
                    throw new Exception(Installation.Message_RegisterBranchFailed + errMsg);
                }
                else if (result == RegResult.Canceled)
                {
                    errCode = (int)Result.RESULT_USER_CANCELED;
                    throw new Exception(Installation.Message_InstallationCanceld);
                }
                stepIdx++;
                #endregion

                #region 2 - Check Sync Service
                {
                    licenseChecked = true;
                    Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, check sync-up service.", stepIdx), LogLevel.DEBUG);
                    worker.ReportProgress(25, Installation.Message_CheckingSyncService);

                    try
                    {
                        // The LOG folder under InstallPath is created if missing. A failure is
                        // only logged and does not stop the run.
                        if (!System.IO.Directory.Exists(BranchConfig.Instance.InstallPath + "\\LOG"))
                        {
                            System.IO.Directory.CreateDirectory(BranchConfig.Instance.InstallPath + "\\LOG");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, create LOG folder failed, error message = ", stepIdx) + ex.Message,
                            LogLevel.ERROR);
                    }

                    // The sync service must already be installed. A missing service, an unreadable
                    // config or a failed start-type change all map to
                    // RESULT_CREATE_SYNC_TASK_FAILED.
                    if (!Service.IsServiceInstalled("CADashboardSync"))
                    {
                        Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, check sync-up service failed.", stepIdx), LogLevel.ERROR);
                        errCode = (int)Result.RESULT_CREATE_SYNC_TASK_FAILED;
                        throw new Exception(Installation.Message_SyncServiceNotExist);
                    }

                    // query start type
                    Win32Methods.QUERY_SERVICE_CONFIG qsConfig = Service.GetServiceConfig("CADashboardSync");
                    if (qsConfig == null)
                    {
                        Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, check sync-up service failed, cannot get service configuration.", stepIdx), LogLevel.ERROR);
                        errCode = (int)Result.RESULT_CREATE_SYNC_TASK_FAILED;
                        throw new Exception(Installation.Message_QuerySyncServiceFailed);
                    }

                    // change start type
                    if (qsConfig.dwStartType != (uint)Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START &&
                            !Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START))
                    {
                        Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, check sync-up service failed, cannot set sync service to auto start.", stepIdx), LogLevel.ERROR);
                        errCode = (int)Result.RESULT_CREATE_SYNC_TASK_FAILED;
                        throw new Exception(Installation.Message_SetSyncServiceAutoStartTypeFailed);
                    }
                    stepIdx++;
                }
                #endregion

                #region 3 - Create Journal Table
                {
                    Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, Create journal table.", stepIdx), LogLevel.DEBUG);
                    worker.ReportProgress(30, Installation.Message_CreateJournalTable);
                    // Both results are ignored, so a journal that cannot be built here does not
                    // stop the run. CreateJournalTable also drops again before creating.
                    DropJournalTable(ref errMsg);
                    CreateJournalTable(ref errMsg);
                    Thread.Sleep(1000);
                    stepIdx++;
                }
                #endregion

                #region 4 - Save Configuration
                {
                    Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, saving configurations.", stepIdx), LogLevel.DEBUG);
                    worker.ReportProgress(50, Installation.Message_SavingConfig);
                    // Persists the BranchUUID set by RegisterBranch and any branch office ID
                    // renamed during registration.
                    BranchConfig.Instance.Save();
                    Thread.Sleep(1000);
                    stepIdx++;
                }
                #endregion

                #region 5. sync-up right now
                Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, Check if need sync-up data right now.", stepIdx), LogLevel.DEBUG);
                worker.ReportProgress(60, Installation.Message_CheckSyncUp);
                // Without SyncUpRightNow the whole clear and sync block is skipped and
                // restartServiceController stays true.
                if (BranchConfig.Instance.SyncUpRightNow)
                {
                    #region Step - Clear Central DB
                    stepIdx++;
                    string errorMessage = string.Empty;
                    // Ten silent busy retries before ClearCentralDB asks. That prompt is shown
                    // directly from this worker thread, not through syncEvent.
                    DBClearResult clearResult = ClearCentralDB(ref errorMessage, 10);
                    switch (clearResult)
                    {
                        case DBClearResult.Success:
                            {
                                #region Step - Stop PellaRa services
                                Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, stopping PellaRa services.", stepIdx), LogLevel.DEBUG);
                                worker.ReportProgress(65, Installation.Message_StopPellaRaServices);
                                StopPellaRaServices();

                                stepIdx++;
                                #endregion

                                #region Step - Stop sync-up service
                                Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, stopping sync-up service.", stepIdx), LogLevel.DEBUG);
                                worker.ReportProgress(70, Installation.Message_StopSyncUpService);
                                Service.KillService("CADashboardSync");
                                stepIdx++;
                                #endregion

                                #region Step - Drop triggers, drop journal, create journal
                                errorMessage = "";
                                // Results of both drops are ignored; errorMessage is cleared
                                // before each call so every call starts with an empty message.
                                DropTriggers(ref errorMessage);                                 // call this anyway
                                errorMessage = "";
                                DropJournalTable(ref errorMessage);                                   // drop first, will retry after create journal
                                errorMessage = "";
                                bool bDone = false;
                                // If the journal cannot be rebuilt, bDone skips the sync, the
                                // triggers and the sync service start. The PellaRa services are
                                // still restarted below.
                                if (!CreateJournalTable(ref errorMessage))
                                {
                                    if (errorMessage.EndsWith("."))
                                    {
                                        errorMessage = errorMessage.TrimEnd('.');
                                    }
                                    // ShowWarningMessage shows an OK-only box and writes nothing
                                    // back; the wait only keeps the worker paused until the user
                                    // closes it.
                                    syncObj.ThreadSyncCall = ShowWarningMessage;
                                    MsgBoxParam param = new MsgBoxParam();
                                    param.Caption = Installation.MessageBox_CaptionWarning;
                                    param.Message = string.Format(Installation.Message_DBErrorDuingInstall, errorMessage);
                                    syncObj.CallParam = param;

                                    syncEvent.Reset();
                                    worker.ReportProgress(70, syncObj);
                                    syncEvent.WaitOne();
                                    // no retry
                                    bDone = true;
                                }
                                #endregion

                                #region Step - sync-up
                                errorMessage = "";
                                if (!bDone)
                                {
                                    Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, launch sync-up.", stepIdx), LogLevel.DEBUG);
                                    worker.ReportProgress(70, Installation.Message_LaunchSyncUp);
                                    // A sync failure is shown in a message box opened directly
                                    // from the worker thread with no owner window. The run then
                                    // continues to the triggers.
                                    if (!Sync(ref errorMessage))
                                    {
                                        Logger.Current.WriteLog("InstallationTool.worker_DoWork(), step 10, error occurred when sync-up data, error message: " + errorMessage, LogLevel.DEBUG);
                                        MessageBox.Show( string.Format( Installation.Message_ErrorDuringSyncup, errorMessage ),
                                                            Installation.MessageBox_CaptionWarning,
                                                            MessageBoxButton.OK,
                                                            MessageBoxImage.Warning );
                                    }
                                    stepIdx++;

                                    #region Step - Create Table trigger
                                    Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, Create table trigger.", stepIdx), LogLevel.DEBUG);
                                    worker.ReportProgress(80, Installation.Message_CreateTriggers);
                                    // The drop result is ignored. errorMessage may still hold text
                                    // from Sync, but the warning below is shown only when
                                    // CreateTriggers fails, which replaces that text.
                                    DropTriggers(ref errorMessage);                                   // call this anyway
                                    if (!CreateTriggers(ref errorMessage))
                                    {
                                        syncObj.ThreadSyncCall = ShowWarningMessage;
                                        MsgBoxParam param = new MsgBoxParam();
                                        param.Caption = Installation.MessageBox_CaptionWarning;
                                        param.Message = string.Format(Installation.Message_DBErrorDuingInstall, errorMessage);
                                        syncObj.CallParam = param;

                                        syncEvent.Reset();
                                        worker.ReportProgress(80, syncObj);
                                        syncEvent.WaitOne();
                                    }
                                    stepIdx++;
                                    #endregion
                                }
                                #endregion

                                #region Step - Start PellaRa services
                                {
                                    Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, start PellaRa services.", stepIdx), LogLevel.DEBUG);
                                    worker.ReportProgress(85, Installation.Message_StartPellaRaServices);
                                    // Runs even when bDone is set, so the engine stopped earlier
                                    // is always started again on this path.
                                    StartPellaRaServices();
                                    stepIdx++;
                                }
                                #endregion

                                #region Step - Start sync-up service
                                if (!bDone)
                                {
                                    Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, start sync-up service.", stepIdx), LogLevel.DEBUG);
                                    worker.ReportProgress(95, Installation.Message_StartSyncUpService);
                                    // The flag is saved before the service starts, and only when
                                    // the journal was rebuilt.
                                    BranchConfig.Instance.Sync.SyncFlag = 1;
                                    BranchConfig.Instance.Save();
                                    Service.RunService("CADashboardSync");
                                    stepIdx++;
                                }
                                #endregion

                                break;
                            }

                        // A skipped clear still ends the run as a success; only the service
                        // controller restart is left out.
                        case DBClearResult.Skip:
                            {
                                restartServiceController = false;
                                break;
                            }
                        default:
                            {
                                // A failed clear is shown as a warning, and the run still finishes
                                // as a success without the restart step.
                                if (errorMessage.EndsWith("."))
                                {
                                    errorMessage = errorMessage.TrimEnd('.');
                                }
                                syncObj.ThreadSyncCall = ShowWarningMessage;
                                MsgBoxParam param = new MsgBoxParam();
                                param.Caption = Installation.MessageBox_CaptionWarning;
                                param.Message = string.Format(Installation.Message_ClearDBFailed, errorMessage);
                                syncObj.CallParam = param;

                                syncEvent.Reset();
                                worker.ReportProgress(60, syncObj);
                                syncEvent.WaitOne();
                                restartServiceController = false;
                                break;
                            }
                    }
                    #endregion
                }
                #endregion

                #region 5.7 Restart Service Controller Service
                // Stops both services and then starts both, each pair in the same order, so they
                // come up together with the saved configuration.
                if (restartServiceController)
                {
                    Logger.Current.WriteLog(string.Format("InstallationTool.worker_DoWork(), step {0}, restart Services Controller service.", stepIdx), LogLevel.DEBUG);
                    Helper.StopService("CASUnivDomainSvr");
                    Helper.StopService("CASSvcControlSvr");
                    Helper.StartService("CASUnivDomainSvr");
                    Helper.StartService("CASSvcControlSvr");
                    stepIdx++;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A step that threw without choosing a code leaves errCode at 0, which becomes
                // RESULT_BUSYING_OR_ERROR.
                if (errCode == 0)
                {
                    errCode = (int)Result.RESULT_BUSYING_OR_ERROR;
                }
                errMsg = ex.Message;
                error = true;
                Logger.Current.WriteLog("InstallationTool .worker_DoWork(), exception occurred, message = " + ex.Message + ".", LogLevel.ERROR);
            }

            #region Rollback
            if (error)
            {
                Logger.Current.WriteLog("InstallationTool .worker_DoWork(), cancel the installation after error.", LogLevel.DEBUG);
                ThreadSyncObject syncObj = new ThreadSyncObject();
                // Only a Canceled registration sets RESULT_USER_CANCELED; every other failure,
                // including the SQL-check cancel, gets the error messages.
                if (errCode == (int)Result.RESULT_USER_CANCELED)
                {
                    syncObj.ThreadSyncCall = ShowWarningMessage;
                    MsgBoxParam param = new MsgBoxParam();
                    param.Caption = Installation.MessageBox_CaptionWarning;
                    param.Message = Installation.Message_UserCanceledInstallation;
                    syncObj.CallParam = param;

                    syncEvent.Reset();
                    worker.ReportProgress(95, syncObj);
                    syncEvent.WaitOne();
                    worker.ReportProgress(95, Installation.Message_UserCanceledInstallAndRoolback);
                }
                else
                {
                    syncObj.ThreadSyncCall = ShowErrorMessage;
                    MsgBoxParam param = new MsgBoxParam();
                    param.Caption = Installation.MessageBox_CaptionError;
                    param.Message = Installation.Message_ErrorDuringConfigToRollback;
                    syncObj.CallParam = param;

                    syncEvent.Reset();
                    worker.ReportProgress(95, syncObj);
                    syncEvent.WaitOne();
                    worker.ReportProgress(95, Installation.Message_ErrorOccurredDuringConfiguration);
                }
                // No prompts and no silent skip, so a down SQL Server skips the database cleaning.
                // Uninstall also kills and disables the sync service and deletes the config file
                // and leftover files. It sets the success exit value, which
                // worker_RunWorkerCompleted replaces once the exception below arrives.
                Uninstall(false, false);

                Thread.Sleep(2000);
                if (errCode == (int)Result.RESULT_USER_CANCELED)
                {
                    worker.ReportProgress(100, Installation.Message_UserCanceledInstallAndRoolback);
                }
                else
                {
                    worker.ReportProgress(100, Installation.Message_Header_ErrorOccurred + errMsg);
                }
                // Still false means registration never succeeded, so the license taken by
                // CheckLicense is given back.
                if (!licenseChecked)
                {
                    RemoveLicense();
                }
                // Ends the worker with the message and code. worker_RunWorkerCompleted reads the
                // code from e.Error, and e.Result is not set on this path.
                throw new BranchInstallException(errMsg, errCode);
            }
            #endregion
            // all steps were success

            worker.ReportProgress( 100, Installation.Message_SyncingUpData );

            Logger.Current.WriteLog("InstallationTool .worker_DoWork(), configure successfully.", LogLevel.DEBUG);
            // worker_RunWorkerCompleted decides the exit value from e.Error alone; this result is
            // not read there.
            e.Result = (int)Result.RESULT_SUCCESSED;
        }

        /// <summary>
        /// UI-thread callback for the SQL readiness loop. It replaces the parameter with a boxed
        /// int: 1 when the user answers No (cancel), 0 for Yes (check again).
        /// </summary>
        private void SQLServerNotReadyWarning(ref object param)
        {

            int val = 0;
            if (MessageBoxResult.No == MessageBox.Show((Window)this.installationProgress, Installation.Message_SQLServerNotReady, Installation.MessageBox_CaptionWarning, MessageBoxButton.YesNo, MessageBoxImage.Warning))
            {
                Logger.Current.WriteLog("InstallationTool.SQLServerNotReadyWarning(), check SQL server canceled.", LogLevel.DEBUG);
                val = 1;
            }

            param = val;
        }

        /// <summary>
        /// The parameter must be a MsgBoxParam; an OK-only error box owned by the progress window,
        /// with nothing written back.
        /// </summary>
        private void ShowErrorMessage(ref object param)
        {
            MsgBoxParam pm = param as MsgBoxParam;
            MessageBox.Show((Window)this.installationProgress, pm.Message, pm.Caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Same as ShowErrorMessage with a warning icon; used where the worker only needs to pause
        /// until the user has read the text.
        /// </summary>
        private void ShowWarningMessage(ref object param)
        {
            MsgBoxParam pm = param as MsgBoxParam;
            MessageBox.Show((Window)this.installationProgress, pm.Message, pm.Caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Writes the Yes/No answer into the same MsgBoxParam instance the worker holds. The worker
        /// reads param.Result from its own reference after WaitOne returns.
        /// </summary>
        private void ShowWarningMessageNeedResult(ref object param)
        {
            MsgBoxParam pm = param as MsgBoxParam;
            pm.Result = MessageBox.Show((Window)this.installationProgress, pm.Message, pm.Caption, MessageBoxButton.YesNo, MessageBoxImage.Warning);
        }
        #endregion
    }
}
