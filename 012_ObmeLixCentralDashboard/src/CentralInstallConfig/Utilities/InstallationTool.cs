/*
 * Configures, migrates, upgrades and removes a central dashboard installation on one machine. It
 * creates or reuses the central SQL Server database and the per-branch table sets, registers this
 * machine as a branch through a TCP remoting endpoint on the same host, exports the local asdb
 * data, and turns the related Windows services on or off. An interactive install runs
 * worker_DoWork on a BackgroundWorker. Whenever that worker needs a dialog, it hands a
 * ThreadSyncObject to ReportProgress and blocks on syncEvent until worker_ProgressChanged has run
 * the delegate on the UI thread and set the event. A silent install calls worker_DoWork directly,
 * shows no dialogs and prints progress to the console. Outcomes are reported as exit codes through
 * SetReturnValue, and much of the database work opens its connections inside
 * SyncSecurity.Impersonate, with settings read from CentralConfiguration.Current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ObmeLix.CentralDashboard.RemotingService;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Windows;
using System.ServiceProcess;
using ObmeLix.CentralDashboard.CentralManager.Utilities;
using System.Windows.Threading;
using System.Management;
using ObmeLix.CentralDashboard.CentralInstallConfig.Windows;
using ALROREN.CentralManager.CentralInstallConfig.Resources;
using BranchCFG;
using PellaRaInfo = ObmeLix.CentralDashboard.CentralManager.Utilities.PellaRaInfo;
using System.Windows.Media;
using System.Data;
using System.Data.SqlClient;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    /// <summary>
    /// Implements the installer interface. The fields below hold the state that the UI thread and
    /// the background worker share during one operation. Install creates the worker, the event and
    /// the progress window afresh each time it runs, while the remaining entry points work
    /// synchronously on the calling thread.
    /// </summary>
    class InstallationTool : ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces.IInstallTool
    {
        #region Private Members

        /// <summary>
        /// Becomes true when an existing central database is to be kept: either the user answers
        /// Yes in CheckUseOldDatabase, or a silent run finds the database already present.
        /// PrepareDB then returns at once without touching the database. worker_DoWork also skips
        /// registration if LocalBranchExist finds this branch already recorded.
        /// </summary>
        private bool useOldCentralDB = false         ;
        /// <summary>
        /// Owner of the progress window. Install does nothing when it is null.
        /// worker_RunWorkerCompleted casts it to MainWindow to report the finish and shows it
        /// again.
        /// </summary>
        private Window parentWindow                  ;
        /// <summary>
        /// Created only by Install, so it stays null for a silent run. ReportProgress therefore
        /// checks it before forwarding anything.
        /// </summary>
        private BackgroundWorker worker              ;
        /// <summary>
        /// Progress window shown while the worker runs. The dialog delegates CheckUseOldDatabase,
        /// ShowWarningMessage and ShowErrorMessage also use it as their owner.
        /// </summary>
        private WndProgress installationProgress     ;
        /// <summary>
        /// Manual-reset event the worker blocks on after it hands a dialog request to the UI
        /// thread; worker_ProgressChanged sets it once the delegate has returned. Only Install
        /// creates it, so every WaitOne in worker_DoWork is guarded by a check of the silent flag.
        /// </summary>
        private EventWaitHandle syncEvent            ;
        /// <summary>
        /// Silent flag, read throughout worker_DoWork and ReportProgress. When true, no dialog is
        /// shown, an unreachable SQL Server aborts the install at once, an existing central
        /// database is kept, and progress goes to the console instead of a window.
        /// </summary>
        public bool Sielent                        = false;

        #endregion
        /// <summary>
        /// Structure for install result.
        /// </summary>
        private class InstallResult
        {
            /// <summary>
            /// Zero means success. CheckServices and CheckOneService start from 0 and test
            /// ErrorCode != 0, and worker_DoWork compares the value with ReturnValue.Succ.
            /// </summary>
            public int ErrorCode { get; set; }
            /// <summary>
            /// User-facing text for the failure, built from an Installation resource string with
            /// the service name inserted, or taken from an exception message.
            /// </summary>
            public string ErrorMessage { get; set; }
        }
        /// <summary>
        /// Constructor of InstallationTool.
        /// </summary>
        /// <param name="parentWindow">The parent window of installation status window.</param>
        public InstallationTool(Window parentWindow)
        {
            // Only the owner is stored here. The worker, the event and the progress window exist
            // only after Install has run.
            this.parentWindow = parentWindow;
        }
        /// <summary>
        /// True only while Migrate runs. PrepareDB reads it to put the new database files under
        /// ASDBFilePath instead of DBFilePath. Migrate sets it back to false before each of its
        /// return statements.
        /// </summary>
        public bool DoMigrating
        {
            get;
            set;
        }
        /// <summary>
        /// Begin install.
        /// </summary>
        public void Install()
        {
            // Without an owner window there is nothing to hide and restore later, so the call is
            // ignored without any error or exit code.
            if (parentWindow == null)
                return;

            // Created unsignalled before the worker starts, because worker_DoWork may Reset it and
            // wait on it as soon as it needs its first dialog.
            syncEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

            // The progress window is shown, owned by the parent, and the parent is hidden.
            // worker_RunWorkerCompleted later closes the progress window and shows the parent
            // again.
            installationProgress = new WndProgress();
            installationProgress.ShowInTaskbar = true;
            installationProgress.WindowState = WindowState.Normal;
            installationProgress.Owner = parentWindow;
            installationProgress.Show();
            parentWindow.Hide();

            installationProgress.SetTitle(Installation.Header_ConfigurationProgress);
            installationProgress.SetMessage(Installation.Message_PrepareConfig);
            // The BackgroundWorker is created on the UI thread, so its ProgressChanged and
            // RunWorkerCompleted handlers run back on that thread. This is what lets worker_DoWork
            // delegate message boxes to the UI through ReportProgress.
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            // Progress reporting has to be enabled before RunWorkerAsync, because
            // BackgroundWorker.ReportProgress throws InvalidOperationException when
            // WorkerReportsProgress is false.
            worker.WorkerReportsProgress = true;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Entry point that can run without UI. A non-silent call goes through Install(), which
        /// needs a parent window. A silent call runs worker_DoWork synchronously on the calling
        /// thread with no worker at all, so a failure reaches this caller as a thrown
        /// CentralInstallException rather than through RunWorkerCompleted.
        /// </summary>
        public void Install(bool silent)
        {
            // Stored before branching, because worker_DoWork and ReportProgress read the field and
            // not a parameter.
            Sielent = silent;

            if (!silent)
            {
                Install();
                return;
            }
            else
            {
                // A new DoWorkEventArgs with a null argument is passed. The Result that
                // worker_DoWork writes to it is not read here.
                worker_DoWork(null, new DoWorkEventArgs(null));
                return;
            }
        }
        /// <summary>
        /// Uninstall local Branch. 
        /// </summary>
        public void Uninstall(bool showMsgLogIfDBDown, bool silent)
        {            
            // Removes the central setup. Config files and the ODBC entry go first, then the three
            // dashboard services are stopped and disabled, then the journal objects and, on
            // request, the central database are cleaned if SQL Server answers. Last, leftover
            // files are deleted and the controller services restarted. showMsgLogIfDBDown lets the
            // user retry an unreachable server, and silent suppresses every prompt as well as the
            // database drop. The log goes to the TEMP folder.
            Logger.Current.InitNormalLog("CentralInstallConfig", Environment.GetEnvironmentVariable("TEMP"));
            
            Logger.Current.WriteLog("CentralInstallConfig -- Uninstall(), remove CentralManagerConfig.xml.", LogLevel.WARNING);
            CentralConfiguration.Current.DeleteConfigFile();
            
            Logger.Current.WriteLog("CentralInstallConfig -- Uninstall(), remove ODBC.", LogLevel.WARNING);
            CentralConfiguration.Current.DeleteODBC();

            Logger.Current.WriteLog("CentralInstallConfig -- Uninstall(), remove Config.xml.", LogLevel.WARNING);
            Helper.DeleteFile(CentralConfiguration.Current.InstallationPath + "\\Config.xml", false);

            // Each dashboard service is stopped first and then given the disabled start type, so
            // none of them starts again at the next boot. Demote and the SQLE branch of Migrate
            // use the same sequence.
            Helper.StopService("CA_PellaRa_RemotingServer");
            Helper.StopService("CADashboardSync");
            Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");

            Service.ChangeServiceStartType("CA_PellaRa_RemotingServer", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);
            Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);
            Service.ChangeServiceStartType("ALROREN PellaRa Communication Foundation (Global)", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);

            // Only removeDatabase == false leads to the database cleanup below. A cluster node, a
            // silent run without a reachable server, a No answer and showMsgLogIfDBDown == false
            // all set it to true, and the cleanup is then skipped.
            bool removeDatabase = false;
            if (PellaRaInfo.IsCluster() == true)
            {
                //if in cluster, don't remove database
                removeDatabase = true;
            }
            else
            {
                //In some cases, we may have no access to sql server, so we cannot delete asdb_central
                //In general procedure we must do it for successfully unregister.
                //So we need minimize appearance of this error.
                while (IsSQLServerReady() == false)
                {
                    // The loop keeps testing a connection to the asdb catalog. Only a Yes from the
                    // prompt repeats the test; every other outcome leaves the loop with cleanup
                    // skipped and the rest of the uninstall still carried out.
                    Logger.Current.WriteLog("CentralInstallConfig -- Uninstall(), Cannot connect to SQL Server.", LogLevel.WARNING);
                    // A silent caller gives up on database cleanup after the first failed test, so
                    // it never blocks on a dialog.
                    if (silent)
                    {
                        removeDatabase = true;
                        break;
                    }
                    if (showMsgLogIfDBDown == true)
                    {
                        // Yes tests the connection again. No abandons only the database cleanup;
                        // the file, service and controller steps after the loop still run.
                        MessageBoxResult res = MessageBox.Show(Installation.Message_UninstallSQLServerNotReady, Installation.MessageBox_CaptionWarning, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                        if (res == MessageBoxResult.Yes)
                        {

                            Logger.Current.WriteLog("CentralInstallConfig -- Uninstall(), retry to connect to SQL Server.", LogLevel.WARNING);
                            continue;
                        }
                        else if (res == MessageBoxResult.No)
                        {
                            Logger.Current.WriteLog("CentralInstallConfig -- Uninstall(), ignore database cleaning.", LogLevel.WARNING);
                            removeDatabase = true;
                            break;
                        }
                    }
                    else
                    {
                        removeDatabase = true;
                        break;
                    }
                }
            }

            if (removeDatabase == false)
            {
                Logger.Current.WriteLog("CentralInstallConfig -- Uninstall(), clean asdb database.", LogLevel.WARNING);
                // The two calls below collect any error text in errMsg, but nothing checks it.
                // Both run regardless of each other's outcome, and the central database question
                // follows either way.
                string errMsg = "";

                //1. Drop journal triggers and journal table.
                DropTriggers(ref errMsg);
                // Drops the branch log table and the event log objects in the asdb catalog. A
                // failure there does not stop the database drop that follows.
                DropJournalTable(ref errMsg);

                //2. Drop DB.
                if (DbExist(CentralConfiguration.Current.DBSetting.DBName) == true && silent == false)
                {
                    // The central database is dropped only interactively and only after an
                    // explicit Yes. A borderless, transparent, topmost 1x1 window is shown to own
                    // the message box, so the box is centred and stays in front even when the
                    // tool's own windows are hidden.
                    Window tempParent = new Window()
                                       {
                                           WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                           ResizeMode = ResizeMode.NoResize,
                                           Height = 1,
                                           Width = 1,
                                           ShowActivated = true,
                                           ShowInTaskbar = false,
                                           WindowStyle = WindowStyle.None,
                                           AllowsTransparency = true,
                                           BorderBrush = Brushes.Transparent,
                                           Background = Brushes.Transparent,
                                           Foreground = Brushes.Transparent,
                                           Topmost = true
                                       };
                    tempParent.Show();

                    if (MessageBox.Show(
                             tempParent
                           , Installation.Message_ConfirmDeleteCentralDB
                           , Installation.MessageBox_CaptionWarning
                           , MessageBoxButton.YesNo
                           , MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        // The result of DeleteCentralDB is ignored. A failed drop leaves the
                        // database in place, and the uninstall carries on.
                        DeleteCentralDB(ref errMsg);
                    }

                    // Closed whatever the answer was, so the helper window never outlives the
                    // prompt.
                    tempParent.Close();
                }
            }

            //3. Delete temp files, do not care whether successed,
            //   For their location have been fixed.
            DeleteUselessFiles();

            //4. Services
            Helper.StopService("CASUnivDomainSvr");
            // Both controller services are stopped before either is started again. Demote,
            // Migrate, worker_DoWork and DoUpgradeWork repeat the same four calls.
            Helper.StopService("CASSvcControlSvr");
            Helper.StartService("CASUnivDomainSvr");
            Helper.StartService("CASSvcControlSvr");

            // Reaching this line reports success, even when database cleanup was skipped or
            // failed. During a rollback from worker_DoWork this runs before the
            // CentralInstallException is thrown, and on the interactive path
            // worker_RunWorkerCompleted later overwrites it with the error code.
            SetReturnValue((int)ReturnValue.Succ);

        }
        /// <summary>
        /// Upgrade local branch.
        /// </summary>
        public void Upgrade()
        {
            // Runs the upgrade on the calling thread and turns any exception into an exit code. An
            // UpgradeException supplies its own ErrorCode, and anything else becomes
            // Report_Upgrade_Other_Error. On success DoUpgradeWork has already set ERROR_NONE.
            try
            {
                this.DoUpgradeWork();
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(ex.Message, LogLevel.ERROR);

                if (ex is UpgradeException)
                {
                    SetReturnValue((int)((UpgradeException)ex).ErrorCode);
                }
                else
                {
                    SetReturnValue((int)ReturnValue.Report_Upgrade_Other_Error);
                }
            }
            // The application shuts down on both the success and the failure path, so control does
            // not go back to any window after an upgrade.
            App.Current.Shutdown();
        }
        /// <summary>
        /// Like Uninstall, but without the ODBC removal, the database cleanup or the temporary-file
        /// cleanup. It removes the two config files, stops and disables the three dashboard
        /// services and restarts the controller pair, then reports success unconditionally.
        /// </summary>
        public void Demote()
        {
            Logger.Current.InitNormalLog("CentralInstallConfig", Environment.GetEnvironmentVariable("TEMP"));

            Logger.Current.WriteLog("InstallationTool.Demote(), entered", LogLevel.DEBUG);
            
            // delete configuration file of central manager
            try
            {
                // A failure deleting either file is swallowed. If the first delete throws, the
                // branch Config.xml is not deleted, because both calls share one try block.
                CentralConfiguration.Current.DeleteConfigFile();
                // delete configuration file of branch
                Helper.DeleteFile(string.Format(@"{0}\Config.xml", CentralConfiguration.Current.InstallationPath), false);
            }
            catch
            {
            }

            // stop services
            Helper.StopService("CA_PellaRa_RemotingServer");
            Helper.StopService("CADashboardSync");
            Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");

            Service.ChangeServiceStartType("CA_PellaRa_RemotingServer", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);
            Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);
            Service.ChangeServiceStartType("ALROREN PellaRa Communication Foundation (Global)", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);

            // restart service controller
            Helper.StopService("CASUnivDomainSvr");
            Helper.StopService("CASSvcControlSvr");
            Helper.StartService("CASUnivDomainSvr");
            Helper.StartService("CASSvcControlSvr");

            SetReturnValue((int)ReturnValue.Succ);
        }
        /// <summary>
        /// Moves the central role onto a fresh database. When the configured server type is SQLE,
        /// it only tears the setup down, much as Demote does, and also removes the ODBC entry.
        /// Otherwise it needs a reachable server, drops and recreates the central database, copies
        /// branch data from the old ODBC source, then repoints ODBC and restarts services.
        /// </summary>
        public void Migrate()
        {
            // Set first, so that PrepareDB, reached further down, places the new database files
            // under ASDBFilePath.
            DoMigrating = true;
            Logger.Current.InitNormalLog("CentralInstallConfig", Environment.GetEnvironmentVariable("TEMP"));

            if (GlobalConfiguration.SQLServerType == ObmeLix.CentralDashboard.CentralManager.Utilities.ASDB.ServerType.SQLE)
            {
                Logger.Current.WriteLog("InstallationTool.Migrate(), migrate to SQLE, disable all services.", LogLevel.DEBUG);

                //if change to SQLE, do like demote, just remove all
                CentralConfiguration.Current.DeleteConfigFile();
                Logger.Current.WriteLog("CentralInstallConfig -- Migrate(), remove ODBC.", LogLevel.WARNING);
                CentralConfiguration.Current.DeleteODBC();

                Logger.Current.WriteLog("CentralInstallConfig -- Uninstall(), remove Config.xml.", LogLevel.WARNING);
                Helper.DeleteFile(CentralConfiguration.Current.InstallationPath + "\\Config.xml", false);
            
                Helper.StopService("CA_PellaRa_RemotingServer");
                Helper.StopService("CADashboardSync");
                Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");

                Service.ChangeServiceStartType("CA_PellaRa_RemotingServer", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);
                Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);
                Service.ChangeServiceStartType("ALROREN PellaRa Communication Foundation (Global)", Win32Methods.SERVICE_START_TYPE.SERVICE_DISABLED);

                //3. Services
                Helper.StopService("CASUnivDomainSvr");
                Helper.StopService("CASSvcControlSvr");
                Helper.StartService("CASUnivDomainSvr");
                Helper.StartService("CASSvcControlSvr");

                SetReturnValue((int)ReturnValue.Succ);
                DoMigrating = false;
                return;
            }

            // Nothing is changed when the server cannot be reached. The exit code tells the caller
            // the database was unavailable, and the configuration is left as it was.
            if (!IsSQLServerReady())
            {
                Logger.Current.WriteLog("InstallationTool.Migrate(), SQL Server is not ready", LogLevel.DEBUG);

                SetReturnValue((int)ReturnValue.Install_DB_NotAvailable);
                DoMigrating = false;
                return;
            }

            Logger.Current.WriteLog("InstallationTool.Migrate(), SQL Server is ready", LogLevel.DEBUG);

            string errMsg = string.Empty;
            // An existing central database is dropped so that PrepareDB can build it from scratch.
            // The outcome of the drop is not checked here.
            if (DbExist(CentralConfiguration.Current.DBSetting.DBName))
            {
                DeleteCentralDB(ref errMsg);
            }

            // This is checked again after the drop. If the database still exists because the drop
            // failed, PrepareDB is skipped and the existing database is used as it is. DbExist
            // also returns false when it cannot connect, and in that case PrepareDB runs and fails
            // on its own connection.
            if (!DbExist(CentralConfiguration.Current.DBSetting.DBName))
            {
                if (!PrepareDB(ref errMsg))
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.Migrate(), prepare the database environment failed, error message: {0}.", errMsg), LogLevel.DEBUG);
                    SetReturnValue((int)ReturnValue.Install_DB_NotAvailable);
                    DoMigrating = false;
                    return;
                }
            }
            Logger.Current.WriteLog("InstallationTool.Migrate(), asdb_central is ready to use.", LogLevel.DEBUG);

            // MigrateBranchInfo sets its own exit code on most of its failures. The case of an old
            // source on SQLE returns false without one.
            if (!MigrateBranchInfo(ref errMsg))
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.Migrate(), MigrateBranchInfo() failed, error message: {0}.", errMsg), LogLevel.DEBUG);
                DoMigrating = false;
                return;
            }

            Logger.Current.WriteLog("InstallationTool.Migrate(), migrate success.", LogLevel.DEBUG);
            // ODBC is repointed only after all data has been copied, so a failed migration leaves
            // the previous data source configured.
            CentralConfiguration.Current.UpdateODBC();
            Logger.Current.WriteLog("InstallationTool.Migrate(), after update ODBC.", LogLevel.DEBUG);

            // The local and the global communication-foundation services are both stopped before
            // either is started again.
            Helper.StopService("ALROREN PellaRa Communication Foundation");
            Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");
            Helper.StartService("ALROREN PellaRa Communication Foundation");
            Helper.StartService("ALROREN PellaRa Communication Foundation (Global)");

            //3. Services
            Helper.StopService("CASUnivDomainSvr");
            Helper.StopService("CASSvcControlSvr");
            Helper.StartService("CASUnivDomainSvr");
            Helper.StartService("CASSvcControlSvr");

            SetReturnValue((int)ReturnValue.Succ);
          DoMigrating  = false;
        }


        /// <summary>
        /// Migrate branch information
        /// </summary>
        private bool MigrateBranchInfo(ref string errMsg)
        {
            // Reads the previous central database connection details from the stored ODBC
            // settings. It then copies branch sites, branch configs, per-branch table sets, views
            // and groups into the new central database, in that order. Sites come first because
            // their IDs decide which per-branch table sets CreateASDBSchemas creates.
            PellaRaInfo info = PellaRaInfo.GetPellaRaInfo();
            ODBCInfo oldODBC = info.GetOldODBCInfo();
            // Without the old ODBC details there is nothing to copy from. The exit code becomes
            // Report_Upgrade_Invalid_Auth, and errMsg is left untouched.
            if (oldODBC == null)
            {
                SetReturnValue((int)ReturnValue.Report_Upgrade_Invalid_Auth);
                Logger.Current.WriteLog(string.Format("InstallationTool.MigrateBranchInfo(), get old ODBC info failed "), LogLevel.DEBUG);
                return false;
            }
            // A source database on SQLE is refused. This path returns false without setting an
            // exit code or errMsg.
            if (oldODBC.DatabaseType == ObmeLix.CentralDashboard.CentralManager.Utilities.ASDB.ServerType.SQLE)
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.MigrateBranchInfo(), Invalid database type: SQLE "), LogLevel.DEBUG);
                return false;
            }
            StringBuilder strBuilder = new StringBuilder();
            // Windows authentication uses Integrated Security; otherwise the stored user and
            // password go into the string. For example, instance SRV\INST with timeout 60 gives
            // "Data Source=SRV\INST;Initial Catalog=asdb_central;Integrated Security=True;
            // connection timeout=60".
            if (oldODBC.AuthType == ASDB.AuthenticationType.Windows)
            {
                strBuilder.AppendFormat("Data Source={0};Initial Catalog=asdb_central;Integrated Security=True; connection timeout={1}",
                                        oldODBC.DBInstanceName,
                                        oldODBC.TimeOut);
            }
            else
            {
                strBuilder.AppendFormat("Data Source={0};Initial Catalog=asdb_central;User ID={1};Password={2}; connection timeout={3}",
                                        oldODBC.DBInstanceName,
                                        oldODBC.DBUserAcount,
                                        oldODBC.DBPassword,
                                        oldODBC.TimeOut);
            }

            string oldConnStr = strBuilder.ToString();
            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), old ODBC data source: " + oldODBC.DBInstanceName, LogLevel.DEBUG);

            // The target is the connection string of the current configuration, which names the
            // database PrepareDB has just created.
            string newConnStr = CentralConfiguration.Current.DBSetting.ConnectionString;
            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), new ODBC data source: " + CentralConfiguration.Current.DBSetting.SqlServer, LogLevel.DEBUG);

            // MigrateBranches fills this with every copied site ID, and the list then decides
            // which table sets CreateASDBSchemas creates.
            List<long> branchIDs = new List<long>();
            if (!MigrateBranches(oldConnStr, newConnStr, ref branchIDs, ref errMsg))
            {
                Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), migrate branches failed: " + errMsg, LogLevel.DEBUG);
                SetReturnValue((int)ReturnValue.Upgrade_Branch);
                return false;
            }
            // Branch configs follow the sites. Up to and including schema creation, each failure
            // is fatal and sets Upgrade_Branch as the exit code.
            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), branches were migrated.", LogLevel.DEBUG);

            //migrate branch configs in dash_branchconfig table
            if (!MigrateBranchesCfgs(oldConnStr, newConnStr, ref errMsg))
            {
                Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), migrate branche configurations failed: " + errMsg, LogLevel.DEBUG);
                SetReturnValue((int)ReturnValue.Upgrade_Branch);
                return false;
            }
            // CreateASDBSchemas runs CreateTables4Branch.sql once per copied site ID, all inside
            // one transaction, so a failure there rolls back the tables of every branch in this
            // run.
            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), branches configurations were migrated.", LogLevel.DEBUG);

            //create db for branches
            if (!CreateASDBSchemas(newConnStr, branchIDs, false, ref errMsg))
            {
                Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), create asdb schemas failed: " + errMsg, LogLevel.DEBUG);
                SetReturnValue((int)ReturnValue.Upgrade_Branch);
                return false;
            }

            //create all views after all branch tables from remote branches are created.
            UpdateViews();

            //migrate branch groups
            if (!MigrateBranchGroups(oldConnStr, newConnStr, ref errMsg))
            {
                //forgivable
                Logger.Current.WriteLog("InstallationTool.MigrateBranchGroups(), migrate branch group failed: " + errMsg, LogLevel.DEBUG);
            }

            // This is also reached when the group copy failed, because that failure is only
            // logged. The caller sees success.
            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), branches asdb schemas were migrated.", LogLevel.DEBUG);

            return true;
        }
        /// <summary>
        /// Create asdb_###...
        /// </summary>
        private bool CreateASDBSchemas(string newConnStr, List<long> branchIDs, bool updateView, ref string errMsg)
        {
            // Creates the per-branch table set for each ID on one connection and in one
            // transaction. Any failure rolls all of them back, is logged, and ends up as false
            // with the message in errMsg. The ID is zero-padded to three digits before
            // substitution, so 7 becomes "007" while 1234 stays "1234".
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection sqlConn = new SqlConnection(newConnStr))
                    {
                        sqlConn.Open();

                        SqlTransaction trans = null;
                        try
                        {
                            trans = sqlConn.BeginTransaction();

                            foreach (long id in branchIDs)
                            {
                                ExecuteSQLFile(@"ObmeLix.CentralDashboard.CentralInstallConfig.CreateTables4Branch.sql",
                                    String.Format("{0:D3}", id),
                                    sqlConn,
                                    trans);
                            }

                            // Views are rebuilt inside the same transaction only when asked. Both
                            // callers in this file pass false and rebuild the views separately
                            // through UpdateViews.
                            if (updateView)
                            {
                                UpdateViewUtil.Update(sqlConn, trans);
                            }

                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.WriteLog("CreateASDBSchemas(): " + ex.Message, LogLevel.ERROR);
                            if (trans != null)
                            {
                                try
                                {
                                    // A failing rollback is swallowed, so the exception that is
                                    // rethrown and reported is the original one.
                                    trans.Rollback();
                                }
                                catch
                                {
                                }
                            }
                            // Rethrown to the outer handler, which stores the message in errMsg
                            // and returns false.
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.CreateASDBSchemas(), create asdb schemas failed: " + ex.Message, LogLevel.DEBUG);
                errMsg = ex.Message;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Execute SQL file.
        /// </summary>
        /// <param name="connection">The parameter for connection string.</param>
        /// <param name="sqlFileName">The parameter for the name of SQL file.</param>
        private static void ExecuteSQLFile(string sqlFileName, string parameterString, SqlConnection connection, SqlTransaction transaction)
        {
            // Runs an embedded script resource batch by batch on the caller's connection and
            // transaction. A line that is exactly GO, ignoring case and surrounding spaces, ends a
            // batch, and other lines accumulate. When parameterString is non-empty, each batch
            // goes through string.Format, so {0} in the script becomes the branch suffix and any
            // literal brace in such a script must be doubled.
            Logger.Current.WriteLog("Enter ExecuteSQLFile() sqlFileName = " + sqlFileName, LogLevel.INFO);
            // One command is reused for every batch. Its transaction must belong to the same
            // connection, otherwise ExecuteNonQuery throws.
            SqlCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

            // The full manifest resource name must be passed. GetManifestResourceStream returns
            // null for an unknown name, and the StreamReader constructor then throws
            // ArgumentNullException.
            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(sqlFileName);
            StreamReader tr = new StreamReader(stream);

            StringBuilder lines = new StringBuilder();
            string line = "";
            // For example, the lines "create table t_{0} (...)", "go", "insert ..." with suffix
            // "005" first run "create table t_005 (...)" as one batch. The insert is then run
            // after the loop as the trailing batch.
            while ((line = tr.ReadLine()) != null)
            {
                if (line.Trim().ToUpper() != "GO")
                {
                    lines.AppendLine(line);
                }
                else
                {
                    // Two GO lines in a row leave the buffer empty, and an empty buffer is skipped
                    // instead of sent.
                    if (lines.Length > 0)
                    {
                        if (parameterString.Length > 0)
                        {
                            command.CommandText = string.Format(lines.ToString(), parameterString);
                        }
                        else
                        {
                            command.CommandText = lines.ToString();
                        }
                        Logger.Current.WriteLog(command.CommandText, LogLevel.DEBUG);
                        command.ExecuteNonQuery();
                        // Clearing the buffer starts the next batch; the command object keeps its
                        // transaction and timeout.
                        lines.Remove(0, lines.Length);
                    }
                }
            }

            // Text after the last GO, or the whole file when it has no GO line, runs here as the
            // final batch with the same substitution rule.
            if (lines.Length > 0)
            {
                command.CommandText = lines.ToString();

                if (parameterString.Length > 0)
                {
                    command.CommandText = string.Format(lines.ToString(), parameterString);
                }
                else
                {
                    command.CommandText = lines.ToString();
                }
                Logger.Current.WriteLog(command.CommandText, LogLevel.DEBUG);
                command.ExecuteNonQuery();
            }

            Logger.Current.WriteLog("Leave ExecuteSQLFile()", LogLevel.INFO);
        }

        /// <summary>
        /// Copies every dash_branchconfig row from the old central database into the new one inside
        /// one transaction on the new connection, keeping all five column values. If either
        /// connection fails to open, the method logs, returns false and leaves errMsg untouched.
        /// Any later exception is caught by the outer handler, which stores its message.
        /// </summary>
        private bool MigrateBranchesCfgs(string oldConnStr, string newConnStr, ref string errMsg)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection oldConn = new SqlConnection(oldConnStr))
                    using (SqlConnection newConn = new SqlConnection(newConnStr))
                    {
                        try
                        {
                            oldConn.Open();
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), open old db failed: " + ex.Message, LogLevel.DEBUG);
                            return false;
                        }

                        try
                        {
                            newConn.Open();
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), open old db failed: " + ex.Message, LogLevel.DEBUG);
                            return false;
                        }

                        // Every insert runs in this transaction. If an insert throws, Commit is
                        // never reached, and disposing the connection rolls the open transaction
                        // back.
                        SqlTransaction trans = newConn.BeginTransaction();

                        SqlCommand oldCommand = oldConn.CreateCommand();
                        oldCommand.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        oldCommand.CommandText = "select * from dash_branchconfig";

                        DataTable configTable = new DataTable("dash_branchconfig");
                        // The whole source table is loaded into memory before the first insert, so
                        // reading and writing do not overlap.
                        configTable.Load(oldCommand.ExecuteReader());

                        foreach (DataRow r in configTable.Rows)
                        {
                            SqlCommand newCommand = newConn.CreateCommand();
                            newCommand.Transaction = trans;
                            // Each insert uses the new connection's connect timeout as its command
                            // timeout, while the read above uses the configured database timeout.
                            newCommand.CommandTimeout = newConn.ConnectionTimeout;
                            newCommand.CommandText =
                                "insert into dbo.dash_branchconfig(BranchID, SyncTime, MaxRetryCount, RetryInterval, State) \r\n" +
                                "                                Values(@BranchID, @SyncTime, @MaxRetryCount, @RetryInterval, @State)";

                            AddParameter(newCommand, "@BranchID", SqlDbType.BigInt, r["BranchID"]);
                            AddParameter(newCommand, "@SyncTime", SqlDbType.DateTime, r["SyncTime"]);
                            AddParameter(newCommand, "@MaxRetryCount", SqlDbType.Int, r["MaxRetryCount"]);
                            AddParameter(newCommand, "@RetryInterval", SqlDbType.Int, r["RetryInterval"]);
                            AddParameter(newCommand, "@State", SqlDbType.Int, r["State"]);

                            newCommand.ExecuteNonQuery();
                        }

                        try
                        {
                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                            throw;
                        }

                        newConn.Close();
                        oldConn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Migrate branch group members
        /// </summary>
        private bool MigrateBranchGroups(string oldConnStr, string newConnStr, ref string errMsg)
        {
            // Copies dash_group and then dash_groupmap, each in its own transaction on the new
            // connection. Groups keep their original IDs through identity insert, so the GroupID
            // values copied unchanged into the map rows still match them. If the map copy fails,
            // the groups already committed stay, and MigrateBranchInfo only logs the failure.
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection oldConn = new SqlConnection(oldConnStr))
                    using (SqlConnection newConn = new SqlConnection(newConnStr))
                    {
                        try
                        {
                            oldConn.Open();
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.WriteLog("InstallationTool.MigrateBranchGroups(), open old db failed: " + ex.Message, LogLevel.DEBUG);
                            return false;
                        }

                        try
                        {
                            newConn.Open();
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.WriteLog("InstallationTool.MigrateBranchGroups(), open old db failed: " + ex.Message, LogLevel.DEBUG);
                            return false;
                        }

                        //************* group **************
                        {
                            SqlTransaction trans = newConn.BeginTransaction();

                            SqlCommand oldCommand = oldConn.CreateCommand();
                            oldCommand.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                            oldCommand.CommandText = "select * from dash_group";

                            DataTable configTable = new DataTable("dash_group");
                            configTable.Load(oldCommand.ExecuteReader());

                            // IDENTITY_INSERT is a per-session setting, so it is switched on with
                            // the same connection and transaction that carry the inserts.
                            if (SetIdentityInsertSwitch(newConn, trans, "dash_group", true) == false)
                            {
                                throw new Exception("InstallationTool.MigrateBranchGroups(), SetIdentityIsertOn() failed.");
                            }

                            //insert
                            foreach (DataRow r in configTable.Rows)
                            {
                                SqlCommand newCommand = newConn.CreateCommand();
                                newCommand.Transaction = trans;
                                newCommand.CommandTimeout = newConn.ConnectionTimeout;
                                newCommand.CommandText =
                                    "insert into dbo.dash_group(ID, GroupName, Description) \r\n" +
                                    "                                Values(@ID, @GroupName, @Description)";

                                AddParameter(newCommand, "@ID", SqlDbType.BigInt, r["ID"]);
                                AddParameter(newCommand, "@GroupName", SqlDbType.NVarChar, r["GroupName"]);
                                AddParameter(newCommand, "@Description", SqlDbType.NVarChar, r["Description"]);

                                newCommand.ExecuteNonQuery();
                            }

                            // Switched off again before the commit. SQL Server allows
                            // IDENTITY_INSERT on for only one table per session at a time, and
                            // MigrateBranches follows the same on, insert, off pattern.
                            if (SetIdentityInsertSwitch(newConn, trans, "dash_group", false) == false)
                            {
                                throw new Exception("InstallationTool.MigrateBranchGroups(), SetIdentityIsertOn() failed.");
                            }

                            try
                            {
                                trans.Commit();
                            }
                            catch
                            {
                                trans.Rollback();
                                throw;
                            }
                        }
                        //************* groupmap **************
                        {
                            SqlTransaction trans = newConn.BeginTransaction();

                            SqlCommand oldCommand = oldConn.CreateCommand();
                            oldCommand.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                            oldCommand.CommandText = "select * from dash_groupmap";

                            DataTable configTable = new DataTable("dash_groupmap");
                            configTable.Load(oldCommand.ExecuteReader());

                            //insert
                            foreach (DataRow r in configTable.Rows)
                            {
                                SqlCommand newCommand = newConn.CreateCommand();
                                newCommand.Transaction = trans;
                                newCommand.CommandTimeout = newConn.ConnectionTimeout;
                                newCommand.CommandText =
                                    "insert into dbo.dash_groupmap(GroupID, BranchID) \r\n" +
                                    "                                Values(@GroupID, @BranchID)";

                                AddParameter(newCommand, "@GroupID", SqlDbType.BigInt, r["GroupID"]);
                                AddParameter(newCommand, "@BranchID", SqlDbType.BigInt, r["BranchID"]);

                                newCommand.ExecuteNonQuery();
                            }
                            try
                            {
                                trans.Commit();
                            }
                            catch
                            {
                                trans.Rollback();
                                throw;
                            }
                        }

                        newConn.Close();
                        oldConn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Switch ON/OFF identity insert.
        /// </summary>
        private bool SetIdentityInsertSwitch(SqlConnection conn, SqlTransaction trans, string tableName, bool on)
        {
            // Toggles IDENTITY_INSERT for tableName inside the given transaction. For example,
            // ("dash_group", true) runs "SET IDENTITY_INSERT dash_group  ON;". A failure is logged
            // and returned as false, and every caller in this file turns false into an exception.
            try
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = conn.ConnectionTimeout;
                cmd.Transaction = trans;
                cmd.CommandText = "SET IDENTITY_INSERT " + tableName + (on ? "  ON;" : "  OFF;");
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.SetIdentityInsertSwitch() failed: " + ex.Message, LogLevel.DEBUG);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Migrate branch site table.
        /// </summary>
        /// <returns></returns>
        private bool MigrateBranches(string oldConnStr, string newConnStr, ref List<long> branchIDs, ref string errMsg)
        {
            // Copies every dash_branchsite row with its original ID, so the per-branch table
            // suffixes built from those IDs match the old setup. Status, LastConnection and
            // LastSyncID are not copied but reset. Each ID is also added to branchIDs; if a later
            // insert fails, the list may hold uncommitted IDs, but the method then returns false
            // and MigrateBranchInfo stops.
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection oldConn = new SqlConnection(oldConnStr))
                    using (SqlConnection newConn = new SqlConnection(newConnStr))
                    {
                        try
                        {
                            oldConn.Open();
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), open old db failed: " + ex.Message, LogLevel.DEBUG);
                            return false;
                        }

                        try
                        {
                            newConn.Open();
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.WriteLog("InstallationTool.MigrateBranchInfo(), open old db failed: " + ex.Message, LogLevel.DEBUG);
                            return false;
                        }

                        SqlTransaction trans = newConn.BeginTransaction();

                        // Identity insert is switched on before the source rows are read. It only
                        // affects the new connection, inside this transaction.
                        if (SetIdentityInsertSwitch(newConn, trans, "dash_branchsite", true) == false)
                        {
                            throw new Exception("InstallationTool.MigrateBranchInfo(), SetIdentityIsertOn() failed.");
                        }

                        SqlCommand oldCommand = oldConn.CreateCommand();
                        oldCommand.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        oldCommand.CommandText = "select * from dash_branchsite";

                        DataTable configTable = new DataTable("dash_branchsite");
                        configTable.Load(oldCommand.ExecuteReader());

                        foreach (DataRow r in configTable.Rows)
                        {
                            SqlCommand newCommand = newConn.CreateCommand();
                            newCommand.Transaction = trans;
                            newCommand.CommandTimeout = newConn.ConnectionTimeout;

                            newCommand.CommandText =
                                "insert into dbo.dash_branchsite(ID, UUID, BranchName, Status, ServerName, Location, Contact," +
                                " Description, Comments, LastConnection, LastSyncID, Email, IP, UTCOffset)" +
                                " Values(@ID, @UUID, @BranchName, @Status, @ServerName, @Location, @Contact," +
                                " @Description, @Comments, @LastConnection, @LastSyncID, @Email, @IP, @UTCOffset)";

                            AddParameter(newCommand, "@ID", SqlDbType.BigInt, r["ID"]);
                            // The ID is parsed from its text form. A DBNull ID turns into an empty
                            // string, Int64.Parse throws, and the whole copy is aborted.
                            branchIDs.Add(Int64.Parse(r["ID"].ToString()));

                            AddParameter(newCommand, "@UUID", SqlDbType.UniqueIdentifier, r["UUID"]);
                            AddParameter(newCommand, "@BranchName", SqlDbType.VarChar, r["BranchName"]);
                            // Every migrated branch starts as BranchStatus.Ready, with
                            // LastConnection set to the moment of migration and LastSyncID 0,
                            // instead of the values stored in the old database.
                            AddParameter(newCommand, "@Status", SqlDbType.Int, BranchStatus.Ready);
                            AddParameter(newCommand, "@ServerName", SqlDbType.VarChar, r["ServerName"]);
                            AddParameter(newCommand, "@Location", SqlDbType.VarChar, r["Location"]);
                            AddParameter(newCommand, "@Contact", SqlDbType.VarChar, r["Contact"]);
                            AddParameter(newCommand, "@Description", SqlDbType.VarChar, r["Description"]);
                            AddParameter(newCommand, "@Comments", SqlDbType.VarChar, r["Comments"]);
                            AddParameter(newCommand, "@LastConnection", SqlDbType.DateTime, DateTime.Now);
                            AddParameter(newCommand, "@LastSyncID", SqlDbType.BigInt, 0);
                            AddParameter(newCommand, "@Email", SqlDbType.VarChar, r["Email"]);
                            AddParameter(newCommand, "@IP", SqlDbType.VarChar, r["IP"]);
                            AddParameter(newCommand, "@UTCOffset", SqlDbType.Int, r["UTCOffset"]);

                            newCommand.ExecuteNonQuery();
                        }
                        if (SetIdentityInsertSwitch(newConn, trans, "dash_branchsite", false) == false)
                        {
                            throw new Exception("InstallationTool.MigrateBranchInfo(), SetIdentityInsertSwitch(false) failed.");
                        }

                        try
                        {
                            trans.Commit();
                        }
                        catch
                        {
                            trans.Rollback();
                            throw;
                        }

                        newConn.Close();
                        oldConn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return true;
        }

        private static void AddParameter(SqlCommand command, string parameterName, SqlDbType parameterType, object parameterValue)
        {
            SqlParameter para = command.CreateParameter();

            para.ParameterName = parameterName;

            para.SqlDbType = parameterType;


            para.SqlValue = parameterValue;

            command.Parameters.Add(para);
        }

        /// <summary>
        /// Best-effort cleanup of the installation folder: CentralConfig.xml, the top-level *.log
        /// files, the three InitDB* folders and the LOG folder, each folder removed recursively.
        /// Every item has its own try block, so one failure, such as a locked log file, does not
        /// stop the others. Nothing is reported back.
        /// </summary>
        private void DeleteUselessFiles()
        {
            try
            {
                if (File.Exists(CentralConfiguration.Current.InstallationPath + "\\CentralConfig.xml"))
                {
                    File.Delete(CentralConfiguration.Current.InstallationPath + "\\CentralConfig.xml");
                }
            }
            catch
            {
            }
            try
            {
                //Logs
                string[] files = Directory.GetFiles(CentralConfiguration.Current.InstallationPath, "*.log");

                foreach (string f in files)
                {
                    try
                    {
                        File.Delete(f);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            //Bulk copy temals.
            try
            {
                if (Directory.Exists(CentralConfiguration.Current.InstallationPath + "\\InitDBDumpFiles"))
                {
                    Directory.Delete(CentralConfiguration.Current.InstallationPath + "\\InitDBDumpFiles", true);
                }
            }
            catch
            {
            }

            try
            {
                if (Directory.Exists(CentralConfiguration.Current.InstallationPath + "\\InitDBDumpFiles_Central"))
                {
                    Directory.Delete(CentralConfiguration.Current.InstallationPath + "\\InitDBDumpFiles_Central", true);
                }
            }
            catch
            {
            }

            try
            {
                if (Directory.Exists(CentralConfiguration.Current.InstallationPath + "\\InitDBFormatFiles"))
                {
                    Directory.Delete(CentralConfiguration.Current.InstallationPath + "\\InitDBFormatFiles", true);
                }
            }
            catch
            {
            }

            try
            {
                if (Directory.Exists(CentralConfiguration.Current.InstallationPath + "\\LOG"))
                {
                    Directory.Delete(CentralConfiguration.Current.InstallationPath + "\\LOG", true);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Set the return value for the application.
        /// </summary>
        /// <param name="val"></param>
        private void SetReturnValue(int val)
        {
            (Application.Current as App).ExitValue = val;
        }

        /// <summary>
        /// Copy files.
        /// </summary>
        private void CopyFiles()
        {
            // Keeps a .bak copy of the Dashboard.Bridge.dll found in the parent folder, then
            // copies this folder's version over it. RestoreFiles copies the .bak back to the
            // parent folder and deletes it.
            Helper.CopyFile(CentralConfiguration.Current.InstallationPath + "\\..\\Dashboard.Bridge.dll", CentralConfiguration.Current.InstallationPath + "\\Dashboard.Bridge.dll.bak", true, false);
            Helper.CopyFile(CentralConfiguration.Current.InstallationPath + "\\Dashboard.Bridge.dll", CentralConfiguration.Current.InstallationPath + "\\..\\Dashboard.Bridge.dll", true, true);
        }

        /// <summary>
        /// Restore files.
        /// </summary>
        private void RestoreFiles()
        {
            Helper.CopyFile(CentralConfiguration.Current.InstallationPath + "\\Dashboard.Bridge.dll.bak", CentralConfiguration.Current.InstallationPath + "\\..\\Dashboard.Bridge.dll", true, false);
            Helper.DeleteFile(CentralConfiguration.Current.InstallationPath + "\\Dashboard.Bridge.dll.bak", false);
        }

        /// <summary>
        /// Check whether the SQL server is running.
        /// </summary>
        /// <returns>Return true if SQL server is running, otherwise return false.</returns>
        private bool IsSQLServerReady()
        {
            // Ready means a connection to the asdb catalog on the configured server opens within
            // 30 seconds, using the configured authentication. Any failure, including a missing
            // asdb catalog or a failed impersonation, yields false, and callers either loop or
            // give up on that basis.
            StringBuilder strBuilder = new StringBuilder();
            if (CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows)
            {
                strBuilder.AppendFormat("Data Source={0};Initial Catalog=asdb;Integrated Security=True; connection timeout=30", CentralConfiguration.Current.DBSetting.SqlServer);
            }
            else
            {
                strBuilder.AppendFormat("Data Source={0};Initial Catalog=asdb;User ID={1};Password={2}; connection timeout=30", CentralConfiguration.Current.DBSetting.SqlServer, CentralConfiguration.Current.DBSetting.UserName, CentralConfiguration.Current.DBSetting.Password);
            }

            string testConnString = strBuilder.ToString();
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection conn = new SqlConnection(testConnString))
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
        /// Builds the central database environment in three stages, each run only if the previous
        /// one succeeded. First the central database is created, then CreateASDBCentral.sql and the
        /// branch table script with suffix 000 run against it, then the journal objects are
        /// recreated. When the old database is being reused, it returns true without doing
        /// anything. On failure errMsg holds the message of the stage that failed.
        /// </summary>
        private bool PrepareDB(ref string errMsg)
        {
            if (this.useOldCentralDB == true)
            {
                //Use old database.
                return true;
            }
            //Create ASDB ASDB ASDB ASDB ASDB
            bool isErr = false;
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    // The create statement runs on the asdb catalog connection, because the
                    // central database it creates does not exist yet.
                    SqlConnection sqlConn = new SqlConnection(CentralConfiguration.Current.DBSetting.ASDBConnString);
                    try
                    {
                        sqlConn.Open();

                        SqlCommand cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

                        string collation = CentralConfiguration.Current.DBSetting.ASDBCollation;
                        // An empty or missing collation setting falls back to
                        // SQL_Latin1_General_CP1_CI_AS.
                        if (String.IsNullOrEmpty(collation))
                            collation = "SQL_Latin1_General_CP1_CI_AS";

                        // The file title is chosen so that no existing .mdf in the target folder
                        // is reused. The same folder is then passed to the create script:
                        // ASDBFilePath during a migration, otherwise DBFilePath.
                        string central_DBName = NegotiateDBFileTitle(
                                                                     this.DoMigrating? CentralConfiguration.Current.DBSetting.ASDBFilePath:CentralConfiguration.Current.DBSetting.DBFilePath
                                                                     , CentralConfiguration.Current.DBSetting.DBName);

                        // CreateCentralDB is formatted with {0} the database name, {1} the folder,
                        // {2} the negotiated file title and {3} the collation, in that order.
                        cmd.CommandText = String.Format(
                                                        SQLScripts.CreateCentralDB,
                                                        CentralConfiguration.Current.DBSetting.DBName,
                                                        this.DoMigrating? CentralConfiguration.Current.DBSetting.ASDBFilePath:CentralConfiguration.Current.DBSetting.DBFilePath,
                                                        central_DBName,
                                                        collation
                                                       );

                        cmd.ExecuteNonQuery();

                        sqlConn.Close();
                    }
                    catch (Exception ex)
                    {
                        errMsg = ex.Message;
                        isErr = true;
                    }
                    finally
                    {
                        // The finally block closes the connection only if it is still open, which
                        // covers the error path where the Close above was never reached.
                        if (sqlConn != null && sqlConn.State != ConnectionState.Closed)
                        {
                            sqlConn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                isErr = true;
            }

            if (!isErr)
            {
                //asdb_### asdb_### asdb_### asdb_### asdb_### asdb_###
                try
                {
                    //Create asdb_000 database for remote branches.
                    Helper.ExecuteSQLFile(CentralConfiguration.Current.DBSetting.ConnectionString, CentralConfiguration.Current.DBSetting.TimeOut, "ObmeLix.CentralDashboard.CentralInstallConfig", "CreateASDBCentral.sql");
                    // The branch table script runs with suffix "000". This is the same table set
                    // that UpgradeASDBTables treats as ID 0 and recreates in full.
                    Helper.ExecuteSQLFileWithParameter(CentralConfiguration.Current.DBSetting.ConnectionString, CentralConfiguration.Current.DBSetting.TimeOut, "ObmeLix.CentralDashboard.CentralInstallConfig", "CreateTables4Branch.sql", "000");
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                    isErr = true;
                }
            }
            if (!isErr)
            {
                //Create temple table for branches.
                isErr = !CreateJournalTable(ref errMsg);
            }
            return !isErr;
        }

        /// <summary>
        /// Find legal DBName for new DB
        /// </summary>
        private String NegotiateDBFileTitle(String filePath, String DBName)
        {
            // Finds a file title with no .mdf of that name yet in filePath. For example, with
            // DBName asdb_central: if asdb_central.mdf exists, asdb_central_00000 is tried next,
            // then asdb_central_00001, and so on. The counter is appended to the original name
            // each time, not to the previous candidate, and with no clash the name comes back
            // unchanged.
            String result = DBName;
            int nRenameCounter = 0;
            //mdf
            while (File.Exists(filePath + "\\" + result + ".mdf"))
            {
                result = DBName + "_" + nRenameCounter.ToString("D5");
                ++nRenameCounter;
            }
            return result;
        }

        /// <summary>
        /// Delete central DB.
        /// </summary>
        private bool DeleteCentralDB(ref string errMsg)
        {
            // Drops the configured central database through the asdb connection using
            // SQLScripts.DeleteDB, and returns false with errMsg filled on any error. Only
            // failures outside the inner try, such as in impersonation, are also written to the
            // log.
            bool isErr = false;
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    SqlConnection sqlConn = new SqlConnection(CentralConfiguration.Current.DBSetting.ASDBConnString);
                    try
                    {
                        sqlConn.Open();

                        SqlCommand cmd = sqlConn.CreateCommand();
                        cmd.CommandText = String.Format(SQLScripts.DeleteDB, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        errMsg = ex.Message;
                        isErr = true;
                    }
                    finally
                    {
                        // Close also runs when Open failed; closing a SqlConnection that never
                        // opened does nothing.
                        sqlConn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.DeleteCentralDB(): delete central DB failed, error message: " + ex.Message, LogLevel.ERROR);
                errMsg = ex.Message;
                isErr = true;
            }

            return !isErr;
        }

        /// <summary>
        /// Execute SQL file.
        /// </summary>
        /// <param name="connString">The parameter for connection string.</param>
        /// <param name="sqlFileName">The parameter for the name of SQL file.</param>
        private void ExecuteSQLFile(string connString, string sqlFileName)
        {
            // Opens its own connection from connString and runs an embedded script whose resource
            // name is this assembly's namespace prefix plus sqlFileName. Batches split on GO lines
            // as in the static overload, but no placeholder substitution is done and no
            // transaction is used, so batches already run stay applied if a later one fails.
            // Exceptions are logged and rethrown, and the finally block closes the connection.
            Logger.Current.WriteLog("Enter ExecuteSQLFile() sqlFileName = " + sqlFileName, LogLevel.DEBUG);
            using (SyncSecurity.Impersonate())
            {
                SqlConnection conn = null;
                try
                {
                    string connectionString = connString;

                    conn = new SqlConnection(connectionString);

                    SqlCommand command = conn.CreateCommand();
                    command.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

                    conn.Open();

                    Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ObmeLix.CentralDashboard.CentralInstallConfig." + sqlFileName);
                    StreamReader tr = new StreamReader(stream);

                    StringBuilder lines = new StringBuilder();
                    string line = "";
                    while ((line = tr.ReadLine()) != null)
                    {
                        if (line.Trim().ToUpper() != "GO")
                        {
                            lines.AppendLine(line);
                        }
                        else
                        {
                            command.CommandText = lines.ToString();

                            command.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

                            command.ExecuteNonQuery();

                            lines.Remove(0, lines.Length);
                        }
                    }

                    if (lines.Length > 0)
                    {
                        command.CommandText = lines.ToString();

                        Logger.Current.WriteLog(command.CommandText, LogLevel.DEBUG);

                        command.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog(ex.Message, LogLevel.ERROR);
                    throw ex;
                }
                finally
                {
                    if (conn != null && conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the delete scripts for the branch log table and then for the event log and its
        /// functions against the asdb catalog. If the first script throws, the second is not run;
        /// the message goes to errMsg and false is returned. The same connection-string
        /// construction is repeated in the journal and trigger helpers below.
        /// </summary>
        private bool DropJournalTable(ref string errMsg)
        {
            Logger.Current.WriteLog("Enter DropJournalTable", LogLevel.INFO);

            string connString = "";
            if (CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows)
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True", CentralConfiguration.Current.DBSetting.SqlServer);
            }
            else
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}", CentralConfiguration.Current.DBSetting.SqlServer, CentralConfiguration.Current.DBSetting.UserName, CentralConfiguration.Current.DBSetting.Password);
            }

            bool bRet = true;
            try
            {
                ExecuteSQLFile(
                    connString,
                    "SQL_Delete_BranchLogTable.sql"
                    );
                ExecuteSQLFile(
                  connString,
                  "SQL_Delete_EventLog&Functions.sql"
                  );
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                bRet = false;
            }

            Logger.Current.WriteLog("Leave DropJournalTable", LogLevel.INFO);

            return bRet;
        }

        /// <summary>
        /// Drops the journal objects first, ignoring that call's result, then creates the event log
        /// functions before the branch log table, the reverse of the drop order. It can therefore
        /// run on a database that already has the objects. errMsg may still hold a message from the
        /// drop even when creation succeeds and true is returned.
        /// </summary>
        private bool CreateJournalTable(ref string errMsg)
        {
            Logger.Current.WriteLog("Enter CreateJournalTable", LogLevel.INFO);

            string connString = "";
            if (CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows)
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True", CentralConfiguration.Current.DBSetting.SqlServer);
            }
            else
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}", CentralConfiguration.Current.DBSetting.SqlServer, CentralConfiguration.Current.DBSetting.UserName, CentralConfiguration.Current.DBSetting.Password);
            }

            bool bRet = true;
            try
            {
                //2. Delete Table & Trigger
                DropJournalTable(ref errMsg);
                //3. Create Table & Trigger
                ExecuteSQLFile(
                    connString,
                    "SQL_Create_EventLog&Functions.sql"
                    );
                ExecuteSQLFile(
                    connString,
                    "SQL_Create_BranchLogTable.sql"
                    );
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                bRet = false;
            }

            Logger.Current.WriteLog("Leave CreateJournalTable", LogLevel.INFO);

            return bRet;
        }

        /// <summary>
        /// Runs SQL_Create_Trigger.sql against asdb. Most callers here run DropTriggers just before
        /// it; PrepareCentralDatabase calls it right after CreateJournalTable instead.
        /// </summary>
        private bool CreateTriggers(ref string errMsg)
        {
            Logger.Current.WriteLog("Enter CreateTriggers", LogLevel.INFO);

            string connString = "";
            if (CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows)
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True", CentralConfiguration.Current.DBSetting.SqlServer);
            }
            else
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}", CentralConfiguration.Current.DBSetting.SqlServer, CentralConfiguration.Current.DBSetting.UserName, CentralConfiguration.Current.DBSetting.Password);
            }

            bool bRet = true;
            try
            {
                //3. Create Triggers
                ExecuteSQLFile
                    (
                      connString
                    , "SQL_Create_Trigger.sql"
                    );
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                bRet = false;
            }

            Logger.Current.WriteLog("Leave CreateTriggers", LogLevel.INFO);

            return bRet;
        }

        /// <summary>
        /// Runs SQL_Delete_Trigger.sql against asdb and reports failure through errMsg and the
        /// return value. worker_DoWork and FullSyncForLocalBranch drop the triggers before
        /// exporting data and recreate them afterwards.
        /// </summary>
        private bool DropTriggers(ref string errMsg)
        {
            Logger.Current.WriteLog("Enter CreateTriggers", LogLevel.INFO);

            string connString = "";
            if (CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows)
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True", CentralConfiguration.Current.DBSetting.SqlServer);
            }
            else
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}", CentralConfiguration.Current.DBSetting.SqlServer, CentralConfiguration.Current.DBSetting.UserName, CentralConfiguration.Current.DBSetting.Password);
            }

            bool bRet = true;
            try
            {
                ExecuteSQLFile(
                    connString,
                    "SQL_Delete_Trigger.sql"
                    );
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                bRet = false;
            }

            Logger.Current.WriteLog("Leave CreateTriggers", LogLevel.INFO);

            return bRet;
        }

        /// <summary>
        /// Get offset minutes between current timezone and UTC time
        /// </summary>
        /// <returns></returns>
        private int GetOffsetMinutesToUTC()
        {
            // Returns the local zone's UTC offset in minutes as it applies on 1 January 2000, so
            // the value does not depend on the date the install runs. A zone at UTC+08:00 gives
            // 480, and one at UTC-05:00 gives -300.
            System.TimeZone localZone = System.TimeZone.CurrentTimeZone;
            System.DateTime dtTicks = new DateTime(2000, 1, 1);
            System.DateTime localDateTime = localZone.ToLocalTime(dtTicks);
            TimeSpan diff = localZone.GetUtcOffset(localDateTime);
            return (int)(diff.TotalMinutes);
        }

        /// <summary>
        /// Check whether the Local Branch already exist or not.
        /// </summary>
        /// <returns>true if exist, else return false.</returns>
        private bool LocalBranchExist()
        {
            // Looks up dash_branchsite by the configured local branch name, excluding rows whose
            // Status is 6, and returns true if any row matches. The UUID of the first match is
            // then stored in CentralConfiguration.Current.LocalBranchUUID, where ClearBranchDB and
            // SaveBranchConfigs pick it up. Errors are logged and rethrown, and worker_DoWork
            // turns them into a rollback.
            bool bExist = false;

            using (SyncSecurity.Impersonate())
            {
                SqlConnection sqlConn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString);
                try
                {
                    sqlConn.Open();


                    SqlCommand cmd = sqlConn.CreateCommand();
                    cmd.CommandText = "select * from dash_branchsite where BranchName = @BranchName and Status != 6";
                    // A null local branch name is sent as an empty string, which can only match
                    // rows whose name is empty.
                    AddParameter(cmd, "@BranchName", SqlDbType.VarChar, CentralConfiguration.LOCAL_BRANCH_NAME ?? string.Empty);
                    cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                    DataTable dtBranchInfo = new DataTable("dash_branchsite");

                    dtBranchInfo.Load(cmd.ExecuteReader());
                    bExist = (dtBranchInfo.Rows.Count > 0);

                    if (dtBranchInfo.Rows.Count > 0)
                    {
                        CentralConfiguration.Current.LocalBranchUUID = dtBranchInfo.Rows[0]["UUID"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog("InstallationTool.LocalBranchExist(), exception message = " + ex.Message, LogLevel.DEBUG);
                    throw;
                }
                finally
                {
                    if (sqlConn != null && sqlConn.State != ConnectionState.Closed)
                    {
                        sqlConn.Close();
                    }
                }
            }
            return bExist;
        }

        /// <summary>
        /// Register local Branch.
        /// </summary>
        /// <returns>Return true if register successfully, else return false.</returns>
        private bool RegisterLocalBranch(ref string errMsg)
        {
            // Describes this machine as a branch and registers it through the remoting endpoint on
            // this same machine at the configured service port. The returned UUID is stored in the
            // configuration, and each failure result listed in the switch maps to a resource
            // message in errMsg and returns false. Result values not listed, including Success,
            // return true.
            BranchSiteInfoEx branch = new BranchSiteInfoEx();
            branch.BranchName = CentralConfiguration.LOCAL_BRANCH_NAME;
            branch.Comments = CentralConfiguration.LOCAL_BRANCH_COMMENTS;
            branch.Contact = CentralConfiguration.LOCAL_BRANCH_CONTACT;
            branch.Description = CentralConfiguration.LOCAL_BRANCH_DESCRIPTION;
            branch.Location = CentralConfiguration.LOCAL_BRANCH_LOCATION;
            branch.ServerName = Environment.MachineName;
            branch.Email = "";
            branch.hostName = Environment.MachineName;

            // The offset is sent inside the branch record. The offset the service returns through
            // the out parameter is only logged.
            branch.OffsetMinutesToUTC = GetOffsetMinutesToUTC();

            PellaRaVersionInfo versionInfo = Helper.GetServerVersion();
            branch.MajorVersion = versionInfo.MajorVersion;
            branch.MinorVersion = versionInfo.MinorVersion;
            // The service pack is sent as 0 in every case, as UpdateLocalBranchVersion and
            // UpdateLocalBranchVersionInfo also do.
            branch.ServicePack = 0;
            branch.BuildNumber = versionInfo.BuildNumber;

            int nOffsetMinutesToUTC = 0;


            string refId = "";
            long branchId = -1;

            //Get service port.
            int servicePort = 0;
            servicePort = CentralConfiguration.Current.ServicePort;

            string svcUri = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", Environment.MachineName, servicePort);

            RegisterResult result = RegisterResult.Success;

            Assembly remotingAssembly = typeof(RemotingWrapper).Assembly;
            Logger.Current.WriteLog(remotingAssembly.ToString(), LogLevel.DEBUG);

            try
            {
                // Activator.GetObject only builds a proxy; no connection is made until the first
                // call. Connection errors therefore surface from RegisterBranchSiteEx and land in
                // the catch below as errMsg.
                RemotingWrapper syncSrv =
                    (RemotingWrapper)
                    Activator.GetObject(typeof(RemotingWrapper), svcUri);

                IDictionary props = System.Runtime.Remoting.Channels.ChannelServices.GetChannelSinkProperties(syncSrv);
                Logger.Current.WriteLog("Domain: " + Environment.MachineName + ", user name: AS_CDASH_USR", LogLevel.DEBUG);

                // Channel credentials go into the proxy's sink properties: the local account
                // AS_CDASH_USR on this machine, with the password configured for it, which
                // worker_DoWork uses when it creates the account.
                props["domain"] = Environment.MachineName;
                
                props["username"] = "AS_CDASH_USR";
                props["password"] = CentralConfiguration.Current.WindowUserPwd;

                nOffsetMinutesToUTC = 0;

                result = syncSrv.RegisterBranchSiteEx(ref branch, out refId, out nOffsetMinutesToUTC, out branchId);
                // The UUID is stored before the result is checked, so a failed registration still
                // overwrites LocalBranchUUID with whatever the service returned.
                CentralConfiguration.Current.LocalBranchUUID = refId;

                Logger.Current.WriteLog(String.Format("Branch UUID: {0}, Branch ID: {1}, offset minutes: {2}", refId, branchId, nOffsetMinutesToUTC), LogLevel.INFO);

                switch (result)
                {
                    case RegisterResult.BranchAlreadyExist:
                        Logger.Current.WriteLog("Branch name already exist.", LogLevel.ERROR);
                        errMsg = Installation.Message_BranchAlreadyExist;
                        return false;

                    case RegisterResult.CannotCreateDB:
                        Logger.Current.WriteLog("Create central database failed, please contact to central administrator!", LogLevel.ERROR);
                        errMsg = Installation.Message_CreateCentralDBFailed;
                        return false;

                    case RegisterResult.CannotCreateDBTable:
                        Logger.Current.WriteLog("Create table in central database failed, please contact to central administrator!", LogLevel.ERROR);
                        errMsg = Installation.Message_CreateTableInCentralDBFailed;
                        return false;

                    case RegisterResult.GeneralError:
                        Logger.Current.WriteLog("General failed, please contact to central administrator!", LogLevel.ERROR);
                        errMsg = Installation.Message_CentralGeneralError;
                        return false;

                    case RegisterResult.InsertBranchRecordFailed:
                        Logger.Current.WriteLog("Insert branch record failed, please contact to central administrator!", LogLevel.ERROR);
                        errMsg = Installation.Message_InsertBranchRecordFailed;
                        return false;

                    case RegisterResult.InvalidAuth:
                        Logger.Current.WriteLog("Password is incorrect, please input again!", LogLevel.ERROR);
                        errMsg = Installation.Message_PwdIsIncorrect;
                        return false;

                    case RegisterResult.UpdateViewInCentralFailed:
                        Logger.Current.WriteLog("Update view failed, please contact to central administrator!", LogLevel.ERROR);
                        errMsg = Installation.Message_UpdateViewInCentralFailed;
                        return false;
                }


            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Installs each of the three dashboard services that does not exist yet and stops at the
        /// first failure, returning Install_Services with a message. The remoting server and the
        /// global service must report Running right after installation, while the sync service's
        /// status is not checked. Services that already exist are left untouched, and any exception
        /// also maps to Install_Services with its message.
        /// </summary>
        private InstallResult InstallServices()
        {
            InstallResult result = new InstallResult();
            result.ErrorCode = 0;

            try
            {
                //"CA_PellaRa_RemotingServer", ALROREN PellaRa Central Remoting Server
                if (!Helper.ServiceExist("CA_PellaRa_RemotingServer"))
                {
                    string exeFile = CentralConfiguration.Current.InstallationPath + "\\CentralService.exe";

                    if (!Helper.InstallService(exeFile, "CA_PellaRa_RemotingServer", "ALROREN PellaRa Central Remoting Server", "Provides functions for branch to invoke"))
                    {
                        //Install service failed !
                        result.ErrorCode = (int)ReturnValue.Install_Services;
                        result.ErrorMessage = String.Format(Installation.Message_InstallWindowsServiceFailed, "CA_PellaRa_RemotingServer");
                        return result;
                    }

                    // The status is read once, right after installation, with no wait for a start
                    // that may still be pending.
                    ServiceController serviceCtrl = new ServiceController("CA_PellaRa_RemotingServer");

                    if (serviceCtrl.Status != ServiceControllerStatus.Running)
                    {
                        result.ErrorCode = (int)ReturnValue.Install_Services;
                        result.ErrorMessage = String.Format(Installation.Message_CannotStartService, "CA_PellaRa_RemotingServer");
                        return result;
                    }
                }

                //"CADashboardSync", ALROREN PellaRa Dashboard Sync Service
                if (!Helper.ServiceExist("CADashboardSync"))
                {
                    string exeFile = CentralConfiguration.Current.InstallationPath + "\\BranchService.exe";
                    // The sync service is installed through Service.InstallService with an
                    // explicit automatic start type; the other two services go through
                    // Helper.InstallService.
                    if (!Service.InstallService(exeFile, "CADashboardSync", "ALROREN PellaRa Dashboard Sync Service", "Provide Synchronization to central database", Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START, false))
                    {
                        //Install service failed !
                        result.ErrorCode = (int)ReturnValue.Install_Services;
                        result.ErrorMessage = String.Format(Installation.Message_InstallWindowsServiceFailed, "CADashboardSync");
                        return result;
                    }
                }

                //"ALROREN PellaRa Communication Foundation (Global)"
                if (!Helper.ServiceExist("ALROREN PellaRa Communication Foundation (Global)"))
                {
                    // The global service's executable lives in a GlobalDashboard subfolder of the
                    // home path. A backslash is appended only when missing, so C:\App and C:\App\
                    // both lead to C:\App\GlobalDashboard\.
                    string exeFile = Helper.GetBABHomePath();
                    if (!exeFile.EndsWith("\\"))
                        exeFile += "\\";
                    exeFile += "GlobalDashboard\\";

                    if (!Helper.InstallService(exeFile + "ObmeLix.CommunicationFoundation.WindowsService.exe", "ALROREN PellaRa Communication Foundation (Global)", "ALROREN PellaRa Communication Foundation (Global)", "Provides data used by ALROREN PellaRa Central Dashboard."))
                    {
                        //Install service failed !
                        result.ErrorCode = (int)ReturnValue.Install_Services;
                        result.ErrorMessage = String.Format(Installation.Message_InstallWindowsServiceFailed, "ALROREN PellaRa Communication Foundation (Global)");
                        return result;
                    }


                    ServiceController serviceCtrl = new ServiceController("ALROREN PellaRa Communication Foundation (Global)");

                    if (serviceCtrl.Status != ServiceControllerStatus.Running)
                    {
                        result.ErrorCode = (int)ReturnValue.Install_Services;
                        result.ErrorMessage = String.Format(Installation.Message_CannotStartService, "ALROREN PellaRa Communication Foundation (Global)");
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrorCode = (int)ReturnValue.Install_Services;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Checks the remoting server, then the global service, then the sync service, and returns
        /// the first failure. Unlike InstallServices, it never installs anything, so a missing
        /// service is an error. When all three pass, a fresh result with code 0 and an empty
        /// message is returned.
        /// </summary>
        private InstallResult CheckServices()
        {
            InstallResult result = CheckOneService("CA_PellaRa_RemotingServer");
            if (result.ErrorCode != 0)
            {
                return result;
            }

            result = CheckOneService("ALROREN PellaRa Communication Foundation (Global)");
            if (result.ErrorCode != 0)
            {
                return result;
            }

            result = CheckOneService("CADashboardSync");
            if (result.ErrorCode != 0)
            {
                return result;
            }

            InstallResult res = new InstallResult();
            res.ErrorCode = 0;
            res.ErrorMessage = "";

            return res;
        }

        /// <summary>
        /// A service passes when it exists, its configuration can be queried, and its start type is
        /// automatic or can be changed to automatic. Services left disabled by Uninstall or Demote
        /// are switched back here. Each failure is logged and returned as Install_Services, with a
        /// resource message naming the service.
        /// </summary>
        private InstallResult CheckOneService(string serviceName)
        {
            InstallResult res = new InstallResult();
            res.ErrorCode = 0;

            if (!Helper.ServiceExist(serviceName))
            {
                Logger.Current.WriteLog(String.Format("CheckOneService(), service {0} doesn't exist.", serviceName), LogLevel.ERROR);
                res.ErrorCode = (int)ReturnValue.Install_Services;
                res.ErrorMessage = String.Format(Installation.Message_ServiceNotExist, serviceName);
                return res;
            }

            Win32Methods.QUERY_SERVICE_CONFIG config = Service.GetServiceConfig(serviceName);
            if (config == null)
            {
                Logger.Current.WriteLog(String.Format("CheckOneService(), query service {0} failed.", serviceName), LogLevel.ERROR);
                res.ErrorCode = (int)ReturnValue.Install_Services;
                res.ErrorMessage = String.Format(Installation.Message_QueryServiceFailed, serviceName);
                return res;
            }

            if (config.dwStartType != (uint)Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START)
            {
                if (false == Service.ChangeServiceStartType(serviceName, Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START))
                {
                    Logger.Current.WriteLog(String.Format("CheckOneService(), set service {0} auto start failed.", serviceName), LogLevel.ERROR);
                    res.ErrorCode = (int)ReturnValue.Install_Services;
                    res.ErrorMessage = String.Format(Installation.Message_SetServiceAutoStartTypeFailed, serviceName);
                    return res;
                }
            }
            return res;
        }

        /// <summary>
        /// Clear local Branch database.
        /// </summary>
        private void ClearBranchDB()
        {
            // Uses this machine's name as the channel domain, together with the password and UUID
            // held in the central configuration. During an install, the UUID was set by
            // RegisterLocalBranch or LocalBranchExist.
            ClearBranchDB(Environment.MachineName, CentralConfiguration.Current.WindowUserPwd, CentralConfiguration.Current.LocalBranchUUID);
        }

        /// <summary>
        /// Asks the local remoting endpoint to clear the central copy of the branch identified by
        /// branchUUID. centralServer only fills the channel's domain property, and the URI always
        /// points at this machine. Transport errors are logged and rethrown. A result with a mapped
        /// message becomes an Exception carrying that text, while Success and unlisted results
        /// return normally.
        /// </summary>
        private void ClearBranchDB(string centralServer, string userPwd, string branchUUID)
        {
            string svcUri = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", Environment.MachineName, CentralConfiguration.Current.ServicePort);

            ClearDBResult result = ClearDBResult.Success;
            try
            {
                RemotingWrapper syncSrv =
                    (RemotingWrapper)
                    Activator.GetObject(typeof(RemotingWrapper), svcUri);

                IDictionary props = System.Runtime.Remoting.Channels.ChannelServices.GetChannelSinkProperties(syncSrv);
                props["domain"] = centralServer;
                props["username"] = "AS_CDASH_USR";
                props["password"] = userPwd;

                result = syncSrv.ClearBranchSiteDB(branchUUID);
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(ex.Message, LogLevel.ERROR);
                throw ex;
            }

            string msg = string.Empty;
            switch (result)
            {
                case ClearDBResult.SetBranchStatusFailed:
                    msg = "Set branch status failed, please contact to central administrator!";
                    break;
                case ClearDBResult.InvalidBranchUUID:
                    msg = "Invalid branch UUID, please contact to central administrator!";
                    break;
                case ClearDBResult.InvalidAuth:
                    msg = "Password is incorrect, please reset it!";
                    break;
                case ClearDBResult.GeneralError:
                    msg = "General failed, please contact to central administrator!";
                    break;
                case ClearDBResult.CannotFindDB:
                    msg = "Can not find branch database, please contact to central administrator!";
                    break;
                case ClearDBResult.ClearDBFailed:
                    msg = "Clear branch database failed, please contact to central administrator!";
                    break;
            }
            if (msg.Length > 0)
            {
                Logger.Current.WriteLog(msg, LogLevel.ERROR);
                throw new Exception(msg);
            }
        }


        /// <summary>
        /// Stop PellaRa services.
        /// </summary>
        private void StopPellaRaServices()
        {
            // Runs net.exe with a hidden window to stop the database engine service named in the
            // arguments, and blocks until it exits. The exit code is not read, so the caller
            // continues whether or not the stop succeeded.
            ProcessStartInfo si = new ProcessStartInfo();
            si.FileName = "net.exe";
            si.Arguments = "stop CASDbEngine";
            si.CreateNoWindow = false;
            si.WindowStyle = ProcessWindowStyle.Hidden;

            Process p = new Process();
            p.StartInfo = si;
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// Start PellaRa services.
        /// </summary>
        private void StartPellaRaServices()
        {
            // Same as the stop helper, but starts the same service and again waits for net.exe to
            // return without reading its exit code.
            ProcessStartInfo si = new ProcessStartInfo();
            si.FileName = "net.exe";
            si.Arguments = "start CASDbEngine";
            si.CreateNoWindow = false;
            si.WindowStyle = ProcessWindowStyle.Hidden;

            Process p = new Process();
            p.StartInfo = si;
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// Synchronize PellaRa ASDB into central database.
        /// </summary>
        private bool SyncUpData(ref string errMsg)
        {
            // Runs a full synchronisation of the local asdb database through TotalSynchronizerSQL,
            // with InitDBDumpFiles under the installation path as working folder and the
            // configured server and credentials. On any failure the working folder is deleted,
            // ignoring errors, and false is returned. Known SyncException codes map to resource
            // messages, while an unlisted code leaves errMsg as it was.
            string connString = "";
            bool bRet = true;

            if (CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows)
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Integrated Security=True", CentralConfiguration.Current.DBSetting.SqlServer);
            }
            else
            {
                connString = String.Format("Data Source={0};Initial Catalog=asdb;Persist Security Info=True;User ID={1};PWD={2}", CentralConfiguration.Current.DBSetting.SqlServer, CentralConfiguration.Current.DBSetting.UserName, CentralConfiguration.Current.DBSetting.Password);
            }

            string initFolder = CentralConfiguration.Current.InstallationPath + "\\InitDBDumpFiles";

            try
            {
                //Sync up
                TotalSynchronizer syncher = new TotalSynchronizerSQL(connString, Logger.Current.RealLogger);
                syncher.Synchronize(
                    initFolder
                  , "ObmeLix.CentralDashboard.CentralInstallConfig"
                  , CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows
                  , CentralConfiguration.Current.DBSetting.SqlServer
                  , CentralConfiguration.Current.DBSetting.UserName
                  , CentralConfiguration.Current.DBSetting.Password
                  );

            }
            catch (SyncException syncEx)
            {
                try
                {
                    Directory.Delete(initFolder, true);
                }
                catch
                {
                }

                switch (syncEx.ErrorCode)
                {
                    case SyncErrorCode.CreateDirFailed:
                        errMsg = String.Format(Installation.Message_CreateDirFailed, syncEx.ExtraData);
                        break;

                    case SyncErrorCode.CannotOverwriteExistingFile:
                        errMsg = String.Format(Installation.Message_CannotOverwriteExistingDataFile, syncEx.ExtraData);
                        break;

                    case SyncErrorCode.CannotFindBCPFile:
                        errMsg = Installation.Message_CannotFindBCPFile;
                        break;

                    case SyncErrorCode.ExportTableFailed:
                        errMsg = String.Format(Installation.Message_CannotExportTableData, syncEx.ExtraData);
                        break;
                }

                bRet = false;
            }
            catch (Exception ex)
            {
                try
                {
                    Directory.Delete(initFolder, true);
                }
                catch
                {
                }

                errMsg = ex.Message;
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Save branch configurations.
        /// </summary>
        private void SaveBranchConfigs()
        {
            // Writes the branch-side configuration XML from scratch and overwrites
            // BranchConfigFile. The layout is Configuration/ASDB/Timeout; Configuration/BranchSite
            // with name, comments, contact, an empty email, description, location and bcp path;
            // Configuration/CentralManager with address, password, port, protocol and branch UUID;
            // and Configuration/Sync/SyncFlag set to 1. The central address is this machine's
            // name, the same host the registration URI uses.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            System.Xml.XmlElement rootNode = doc.CreateElement("Configuration");

            System.Xml.XmlElement asdbNode = doc.CreateElement("ASDB");
            rootNode.AppendChild(asdbNode);
            System.Xml.XmlElement timeoutNode = doc.CreateElement("Timeout");
            timeoutNode.InnerText = CentralConfiguration.Current.DBSetting.TimeOut.ToString();
            asdbNode.AppendChild(timeoutNode);

            System.Xml.XmlElement branchNode = doc.CreateElement("BranchSite");
            rootNode.AppendChild(branchNode);
            System.Xml.XmlElement childElement = null;

            childElement = doc.CreateElement("BranchOfficeID");
            childElement.InnerText = CentralConfiguration.LOCAL_BRANCH_NAME;
            branchNode.AppendChild(childElement);

            childElement = doc.CreateElement("Comments");
            childElement.InnerText = CentralConfiguration.LOCAL_BRANCH_COMMENTS;
            branchNode.AppendChild(childElement);

            childElement = doc.CreateElement("Contact");
            childElement.InnerText = CentralConfiguration.LOCAL_BRANCH_CONTACT;
            branchNode.AppendChild(childElement);

            childElement = doc.CreateElement("Email");
            childElement.InnerText = "";
            branchNode.AppendChild(childElement);

            childElement = doc.CreateElement("Description");
            childElement.InnerText = CentralConfiguration.LOCAL_BRANCH_DESCRIPTION;
            branchNode.AppendChild(childElement);

            childElement = doc.CreateElement("Location");
            childElement.InnerText = CentralConfiguration.LOCAL_BRANCH_LOCATION;
            branchNode.AppendChild(childElement);

            childElement = doc.CreateElement("SQLServerBCPFilePath");
            childElement.InnerText = CentralConfiguration.Current.SqlBCPFilePath;
            branchNode.AppendChild(childElement);

            System.Xml.XmlElement centralNode = doc.CreateElement("CentralManager");
            rootNode.AppendChild(centralNode);
            childElement = null;

            childElement = doc.CreateElement("CentralAddress");
            childElement.InnerText = Environment.MachineName;
            centralNode.AppendChild(childElement);

            childElement = doc.CreateElement("Password");
            // Only the password and the branch UUID are stored encrypted. LocalBranchUUID must
            // already be set, either by registration or by LocalBranchExist, before this runs.
            childElement.InnerText = Common.Utilities.Security.Encrypt(CentralConfiguration.Current.WindowUserPwd);
            centralNode.AppendChild(childElement);

            childElement = doc.CreateElement("Port");
            childElement.InnerText = CentralConfiguration.Current.ServicePort.ToString();
            centralNode.AppendChild(childElement);

            childElement = doc.CreateElement("Protocol");
            childElement.InnerText = CentralConfiguration.Current.ServiceProtocol;
            centralNode.AppendChild(childElement);

            childElement = doc.CreateElement("BranchUUID");
            childElement.InnerText = Common.Utilities.Security.Encrypt(CentralConfiguration.Current.LocalBranchUUID);
            centralNode.AppendChild(childElement);


            System.Xml.XmlElement syncNode = doc.CreateElement("Sync");
            rootNode.AppendChild(syncNode);
            childElement = null;

            childElement = doc.CreateElement("SyncFlag");
            childElement.InnerText = "1";
            syncNode.AppendChild(childElement);

            // The root element is attached to the document last, and Save then writes the whole
            // tree in one go.
            doc.AppendChild(rootNode);

            doc.Save(CentralConfiguration.Current.BranchConfigFile);
        }

        /// <summary>
        /// Drops every database named in the DBName column of asdb_branchsite. Each drop first
        /// clears the database's backup history, then forces single-user mode with ROLLBACK
        /// IMMEDIATE so open sessions are disconnected and cannot block the drop. Errors are not
        /// thrown: the first failure ends the loop, its message goes to errMsg and a log line is
        /// written.
        /// </summary>
        private void DeleteBranchDBs(ref string errMsg)
        {
            using (SyncSecurity.Impersonate())
            {
                SqlConnection con = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString);
                try
                {
                    con.Open();

                    //1. Get
                    SqlCommand cmd = con.CreateCommand();
                    cmd.CommandText = "select * from asdb_branchsite";
                    cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                    DataTable dtBranchInfo = new DataTable("asdb_branchsite");

                    dtBranchInfo.Load(cmd.ExecuteReader());

                    foreach (DataRow r in dtBranchInfo.Rows)
                    {
                        string DBName = r["DBName"].ToString();
                        // Rows with an empty DBName are skipped. A DBNull cell gives an empty
                        // string from ToString, so the length test is what catches it.
                        if (DBName == null || DBName.Length == 0) continue;

                        SqlCommand deleteDBCmd = con.CreateCommand();
                        deleteDBCmd = con.CreateCommand();
                        // The name appears twice. It goes in as the @DBName parameter for the
                        // existence check and the history cleanup, and in bracket-quoted form in
                        // the ALTER and DROP statements, where each "]" is doubled; for example
                        // a]b becomes [a]]b].
                        deleteDBCmd.CommandText = String.Format(@"
                                            if exists (select * from sys.databases where name=@DBName)
                                            begin
                                                EXEC msdb.dbo.sp_delete_database_backuphistory @database_name = @DBName
                                                ALTER DATABASE [{0}] SET  SINGLE_USER WITH ROLLBACK IMMEDIATE
                                                ALTER DATABASE [{0}] SET  SINGLE_USER 
                                                drop database [{0}]
                                            end", DBName.Replace("]", "]]"));
                        AddParameter(deleteDBCmd, "@DBName", SqlDbType.NVarChar, DBName);
                        deleteDBCmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        deleteDBCmd.ExecuteNonQuery();
                    }

                    con.Close();
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                    //Just pass
                    Logger.Current.WriteLog("InstallationTool.DeleteBranchDBs(), exception occurred when delete Branch Databases.", LogLevel.ERROR);
                }
                finally
                {
                    if (con != null && con.State == System.Data.ConnectionState.Open)
                    {
                        con.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Add the configuration node into PellaRaMgr.exe.config
        /// </summary>
        private void AddNodeIntoPellaRaConfig()
        {
            // Adds an assemblyBinding element under the first runtime element of the manager's
            // .exe.config in the home path, with one dependentAssembly per library that maps its
            // name to a codeBase under GlobalDashboard/. Nothing changes if the file or a runtime
            // element is missing, or if that runtime element already holds any assemblyBinding, so
            // running it twice adds nothing. All errors are swallowed.
            try
            {
                string babHome = Helper.GetBABHomePath();

                if (!babHome.EndsWith("\\"))
                    babHome += "\\";

                string cfgFile = babHome + "PellaRaMgr.exe.config";

                //No configuration file
                if (!File.Exists(cfgFile))
                    return;

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // A null XmlResolver stops Load from fetching external DTDs or entities the file
                // may reference.
                doc.XmlResolver = null;
                doc.Load(cfgFile);

                System.Xml.XmlNodeList runTimeNodeList = doc.GetElementsByTagName("runtime");
                //No runtime node
                if (runTimeNodeList == null || runTimeNodeList.Count == 0)
                    return;

                System.Xml.XmlElement element = runTimeNodeList[0] as System.Xml.XmlElement;
                if(element == null)
                    return;


                System.Xml.XmlNodeList assemblyList = element.GetElementsByTagName("assemblyBinding");
                if (assemblyList != null && assemblyList.Count > 0)
                    //node existed
                    return;

                // Every block below has the same shape: a dependentAssembly holding an
                // assemblyIdentity with the library name and a codeBase whose href is a relative
                // path, which the runtime resolves against the application folder.
                System.Xml.XmlElement assElem = doc.CreateElement("assemblyBinding");
                element.AppendChild(assElem);


                System.Xml.XmlAttribute nsAttr = doc.CreateAttribute("xmlns");
                nsAttr.Value = "urn:schemas-microsoft-com:asm.v1";
                assElem.Attributes.Append(nsAttr);

                //
                //  Dashboard.dll
                //
                System.Xml.XmlElement dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                System.Xml.XmlElement assidElem = doc.CreateElement("assemblyIdentity");
                System.Xml.XmlAttribute nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "Dashboard";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                System.Xml.XmlElement codebaseElem = doc.CreateElement("codeBase");
                System.Xml.XmlAttribute hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/Dashboard.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);

                //
                //  Common.Utilities.dll
                //
                dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                assidElem = doc.CreateElement("assemblyIdentity");
                nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "Common.Utilities";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                codebaseElem = doc.CreateElement("codeBase");
                hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/Common.Utilities.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);

                //
                //  Dashboard.WPF.Resource.dll
                //
                dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                assidElem = doc.CreateElement("assemblyIdentity");
                nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "Dashboard.WPF.Resource";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                codebaseElem = doc.CreateElement("codeBase");
                hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/Dashboard.WPF.Resource.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);


                //
                //  ObmeLix.CommunicationFoundation.Client.dll
                //
                dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                assidElem = doc.CreateElement("assemblyIdentity");
                nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "ObmeLix.CommunicationFoundation.Client";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                codebaseElem = doc.CreateElement("codeBase");
                hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/ObmeLix.CommunicationFoundation.Client.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);


                //
                //  ObmeLix.CommunicationFoundation.Contract.dll
                //
                dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                assidElem = doc.CreateElement("assemblyIdentity");
                nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "ObmeLix.CommunicationFoundation.Contract";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                codebaseElem = doc.CreateElement("codeBase");
                hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/ObmeLix.CommunicationFoundation.Contract.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);

                //
                //  ObmeLix.CommunicationFoundation.TransferObject.dll
                //
                dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                assidElem = doc.CreateElement("assemblyIdentity");
                nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "ObmeLix.CommunicationFoundation.TransferObject";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                codebaseElem = doc.CreateElement("codeBase");
                hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/ObmeLix.CommunicationFoundation.TransferObject.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);
                
                //
                //  Dashboard.UIControl.dll
                //
                dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                assidElem = doc.CreateElement("assemblyIdentity");
                nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "Dashboard.UIControl";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                codebaseElem = doc.CreateElement("codeBase");
                hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/Dashboard.UIControl.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);

                //
                //  Infragistics3.Wpf.Chart.v8.1.dll
                //
                dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                assidElem = doc.CreateElement("assemblyIdentity");
                nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "Infragistics3.Wpf.Chart.v8.1";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                codebaseElem = doc.CreateElement("codeBase");
                hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/Infragistics3.Wpf.Chart.v8.1.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);

                //
                //  Infragistics3.Wpf.v8.1.dll
                //
                dependentElem = doc.CreateElement("dependentAssembly");
                assElem.AppendChild(dependentElem);

                //assemblyIdentity
                assidElem = doc.CreateElement("assemblyIdentity");
                nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "Infragistics3.Wpf.v8.1";
                assidElem.Attributes.Append(nameAttr);
                dependentElem.AppendChild(assidElem);
                //below codebase
                codebaseElem = doc.CreateElement("codeBase");
                hrefAttr = doc.CreateAttribute("href");
                hrefAttr.Value = "GlobalDashboard/Infragistics3.Wpf.v8.1.dll";
                codebaseElem.Attributes.Append(hrefAttr);
                dependentElem.AppendChild(codebaseElem);

                doc.Save(cfgFile);
            }
            catch (Exception)
            {
                //Forgive error!
            }
        }

       
        /// <summary>
        /// Remove the configuration node form PellaRaMgr.exe.config
        /// </summary>
        private void RemoveNodeFromPellaRaConfig()
        {
            // Removes every assemblyBinding element under each runtime element, including any that
            // AddNodeIntoPellaRaConfig did not add, then saves the file. A missing file returns
            // early, and any error, including a failed save, is swallowed.
            try
            {
                string babHome = Helper.GetBABHomePath();

                if (!babHome.EndsWith("\\"))
                    babHome += "\\";

                string cfgFile = babHome + "PellaRaMgr.exe.config";

                //No configuration file
                if (!File.Exists(cfgFile))
                    return;

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.Load(cfgFile);

                System.Xml.XmlNodeList runTimeNodeList = doc.GetElementsByTagName("runtime");
                for (int i = 0; i < runTimeNodeList.Count; ++i)
                {

                    System.Xml.XmlElement element = runTimeNodeList[i] as System.Xml.XmlElement;
                    if (element != null)
                    {
                        System.Xml.XmlNodeList assemblyList = element.GetElementsByTagName("assemblyBinding");

                        // The list is queried again after each removal and its first element
                        // removed, until no assemblyBinding is left under that runtime element.
                        while (assemblyList != null && assemblyList.Count > 0)
                        {
                            //node existed
                            element.RemoveChild(assemblyList[0]);
                            assemblyList = element.GetElementsByTagName("assemblyBinding");
                        }
                    }
                }

                //Save
                doc.Save(cfgFile);
            }
            catch (Exception)
            {
                //Forgive error!
            }
        }

        #region -- Sync Methods --

        /// <summary>
        /// Runs on the UI thread. A ThreadSyncObject payload is a dialog request from the worker:
        /// the delegate runs with CallParam passed by reference, the possibly changed value is
        /// written back, and syncEvent is set to release the waiting worker. Any other payload is a
        /// status text, shown together with the percentage.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ThreadSyncObject syncObj = e.UserState as ThreadSyncObject;
            if (syncObj != null)
            {
                object param = syncObj.CallParam;
                syncObj.ThreadSyncCall(ref param);
                // The value is written back before Set, because the worker reads CallParam as soon
                // as WaitOne returns.
                syncObj.CallParam = param;

                syncEvent.Set();
            }
            else
            {
                installationProgress.SetMessage(e.UserState.ToString());
                installationProgress.SetCurrentValue(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// Runs on the UI thread once worker_DoWork has ended. It closes the progress window, tells
        /// the main window whether an error occurred, shows the parent again and reports the
        /// outcome by message box and exit code. A CentralInstallException supplies its own
        /// ErrorCode, and any other exception maps to Install_Other_Error.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            installationProgress.Close();

            //Let main wnd fetch the result.
            (parentWindow as MainWindow).SetFinished(e.Error != null);

            parentWindow.Show();

            if (e.Error != null)
            {
                MessageBox.Show(
                    parentWindow
                  , e.Error.Message
                  , Installation.MessageBox_CaptionError
                  , MessageBoxButton.OK
                  , MessageBoxImage.Error);

                if (e.Error is CentralInstallException)
                {
                    SetReturnValue(((CentralInstallException)e.Error).ErrorCode);
                }
                else
                {
                    SetReturnValue((int)ReturnValue.Install_Other_Error);
                }
            }
            else
            {
                MessageBox.Show(
                     parentWindow
                   , Installation.Message_ConfigureFinished
                   , Installation.MessageBox_CaptionSucc
                   , MessageBoxButton.OK
                   , MessageBoxImage.Information);

                SetReturnValue((int)ReturnValue.Succ);
            }
        }


        /// <summary>
        /// Performs the whole install, on the worker thread or, in silent mode, on the caller's
        /// thread. In order: save the configuration, make sure the service account exists, wait for
        /// SQL Server and decide whether to reuse an existing central database, prepare the
        /// database, check services, register the branch, clear its central copy, export local data
        /// with the engine stopped, restore triggers, then start and restart services. Any
        /// exception leads to rollback through Uninstall(false, true) and a CentralInstallException
        /// carrying retVal.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Logger.Current.WriteLog("InstallationTool.worker_DoWork(), start to install.", LogLevel.DEBUG);
                

            // retVal starts as success and is set just before each throw that has a specific
            // cause. The catch below replaces a value still equal to UpgradeException.ERROR_NONE
            // with Install_Other_Error.
            int retVal = (int)ReturnValue.Succ;
            // The catch below sets rollBack for every exception. A PrepareDB failure also sets it
            // directly, just before throwing.
            bool rollBack = false;
            string errMsg = "";

            try
            {
                //1. Save config items
                int step = 1;
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, saving configurations.", step), LogLevel.DEBUG);
                ReportProgress(10, Installation.Message_SavingConfig);
                // The bcp location is resolved before Save, so it is stored with the rest of the
                // configuration and later written into the branch XML by SaveBranchConfigs.
                CentralConfiguration.Current.SqlBCPFilePath = TotalSynchronizer.GetBCPPath();

                CentralConfiguration.Current.Save();
                CentralConfiguration.Current.UpdateODBC();

                step++;
                Thread.Sleep(1000);

                //2. Create windows user "AS_CDASH_USR"
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, checking windows user.", step), LogLevel.DEBUG);
                ReportProgress(20, Installation.Message_CheckWindowsUser);
                // The local account is created only when it is missing, with the configured
                // password. An existing account is kept and its password is not touched here,
                // although RegisterLocalBranch and ClearBranchDB send the configured password for
                // it.
                if (!Helper.WindowsUserExist("AS_CDASH_USR"))
                {
                    if (!Helper.CreateWindowsUser("AS_CDASH_USR", CentralConfiguration.Current.WindowUserPwd, "", ref errMsg))
                    {
                        retVal = (int)ReturnValue.Install_Windows_User_Creation_Failed;
                        throw new Exception(errMsg);
                    }

                    CentralConfiguration.Current.WindowUserExist = true;
                }
                step++;
                //3. Check SQL Server
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, checking SQL server.", step), LogLevel.DEBUG);
                ReportProgress(25, Installation.Message_CheckSQLServer);
                // One ThreadSyncObject serves every dialog request of the main flow. Each request
                // sets ThreadSyncCall and, where the dialog needs input, CallParam.
                ThreadSyncObject syncObj = new ThreadSyncObject();
                while (!IsSQLServerReady())
                {
                    if (Sielent)
                    {
                        retVal = (int)ReturnValue.Install_DB_NotAvailable;
                        throw new Exception(Installation.Message_SQLServerNotReady);
                    }
                    // The handshake works like this: Reset clears the event, ReportProgress queues
                    // the delegate for the UI thread, and WaitOne blocks until
                    // worker_ProgressChanged has run it and set the event. Reset comes before
                    // ReportProgress so that a Set left over from an earlier request cannot
                    // release this wait early.
                    syncObj.ThreadSyncCall = new ThreadSyncObject.SyncDelegate(SQLServerNotReadyWarning);
                    syncEvent.Reset();
                    ReportProgress(25, syncObj);
                    syncEvent.WaitOne();

                    // SQLServerNotReadyWarning writes 1 when the user answers No, which ends the
                    // install through the rollback path. 0 means the server is tested again.
                    if (syncObj.CallParam != null && syncObj.CallParam is int && (int)syncObj.CallParam == 1)
                    {
                        throw new Exception(Installation.Message_InstallationCanceld);
                    }
                }

                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, check central database exist.", step), LogLevel.DEBUG);
                // An existing central database leads to a question, handled by
                // CheckUseOldDatabase, about whether to keep it. A silent run keeps it without
                // asking. Declining leaves useOldCentralDB false, and PrepareDB then runs its
                // create script for the same database name.
                if (DbExist(CentralConfiguration.Current.DBSetting.DBName) == true)
                {
                    string msg =
                        String.Format(Installation.MessageWithFormat_DBExistIfUseTheOld
                            , CentralConfiguration.Current.DBSetting.DBName);

                    Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, central database exist.", step), LogLevel.DEBUG);
                    if (Sielent == false)
                    {
                        syncObj.ThreadSyncCall = new ThreadSyncObject.SyncDelegate(CheckUseOldDatabase);
                        syncObj.CallParam = msg;
                        syncEvent.Reset();
                        ReportProgress(25, syncObj);
                        syncEvent.WaitOne();
                    }
                    else
                    {
                        this.useOldCentralDB = true;
                    }

                }

                //4. Create ASDB and install central tables.
                step++;
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, prepare the database environment.", step), LogLevel.DEBUG);
                ReportProgress(30, Installation.Message_PreparingDB);
                // Skipped entirely when the old database is kept; its tables, journal and triggers
                // are then used as they are.
                if (!this.useOldCentralDB)
                {
                    rollBack = !PrepareDB(ref errMsg);
                    if (rollBack)
                    {
                        Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, prepare the database environment failed, error message: {1}.", step, errMsg), LogLevel.DEBUG);
                        retVal = (int)ReturnValue.Install_DB_NotAvailable;
                        throw new Exception(Installation.Message_PrepareDBFailed + "\n" + errMsg);
                    }
                }

                //5. Check Services.
                step++;
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, check services.", step), LogLevel.DEBUG);
                ReportProgress(40, Installation.Message_CheckingWindowsService);

                try
                {
                    // A failure to create the LOG folder is only logged and does not stop the
                    // install.
                    if (!Directory.Exists(CentralConfiguration.Current.InstallationPath + "\\LOG"))
                    {
                        Directory.CreateDirectory(CentralConfiguration.Current.InstallationPath + "\\LOG");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, create LOG folder failed, error message = ", step) + ex.Message, LogLevel.DEBUG);
                }

                // CheckServices never installs anything. A missing service fails this step, and
                // its code is kept in retVal.
                InstallResult result = CheckServices();
                if (result.ErrorCode != (int)ReturnValue.Succ)
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, check services failed: ", step) + result.ErrorMessage, LogLevel.ERROR);
                    retVal = result.ErrorCode;
                    throw new Exception(result.ErrorMessage);
                }


                // The remoting server must be running before the registration and ClearBranchDB
                // calls below, which both reach it over TCP on this machine.
                if (!Helper.StartService("CA_PellaRa_RemotingServer"))
                {
                    //Install service failed !
                    Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, check services failed: ", step) + result.ErrorMessage, LogLevel.ERROR);
                    retVal = (int)ReturnValue.Install_Services;
                    throw new Exception(String.Format(Installation.Message_InstallWindowsServiceFailed, "CA_PellaRa_RemotingServer"));
                }

                //6. Register Local Branch
                step++;
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, register local Branch.", step), LogLevel.DEBUG);
                ReportProgress(45, Installation.Message_RegisterLocalBranch);

                bool doRegisterLocalBranch = true;
                // When the database is reused, an existing record for this branch name means the
                // earlier registration is kept. LocalBranchExist has already loaded its UUID into
                // the configuration.
                if (this.useOldCentralDB == true)
                {
                    if (LocalBranchExist() == true)
                    {
                        //Do not need to register local branch.
                        doRegisterLocalBranch = false;
                        Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, local Branch exists, should not register.", step), LogLevel.DEBUG);
                    }
                }

                if (doRegisterLocalBranch == true && !RegisterLocalBranch(ref errMsg))
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, register local branch failed, error message: {1}", step, errMsg), LogLevel.DEBUG);
                    retVal = (int)ReturnValue.Install_Register_Local_Branch;
                    throw new Exception(errMsg);
                }


                //7. Stop Sync Service
                step++;
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, stopping Synchronization service.", step), LogLevel.DEBUG);
                ReportProgress(50, Installation.Message_StoppingSyncService);
                // The sync service stays stopped from here until the export has finished and the
                // branch XML has been written.
                Helper.StopService("CADashboardSync");

                //8. Check bcp 
                string bcpPath = TotalSynchronizer.GetBCPPath();
                // A missing bcp.exe only produces a warning. The flow continues, and any resulting
                // export failure surfaces later from SyncUpData.
                if (bcpPath == null
                    || bcpPath == string.Empty
                    || !Directory.Exists(bcpPath)
                    || !File.Exists(bcpPath + @"\bcp.exe")
                   )
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, cannot find BCP.EXE file path in the system.", step), LogLevel.WARNING);
                }

                //8. Start to Synchronize PellaRa ASDB to local Branch
                step++;
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, launch data Sync-up for lcoal Branch.", step), LogLevel.DEBUG);

                ReportProgress(55, Installation.Message_PrepareToSyncUpData);
                try
                {
                    // The central copy of this branch's data is cleared before the new export. A
                    // failure here aborts the install and leads to rollback.
                    ClearBranchDB();
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, clear branch DB failed, error message: {1}.", step, ex.Message), LogLevel.DEBUG);
                    // The exception is rethrown to the outer catch, which decides the exit code
                    // from retVal and starts the rollback.
                    e.Result = (int)ReturnValue.Install_Clear_Local_Branch;
                    throw;
                }
                step++;

                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, stopping PellaRa services.", step), LogLevel.DEBUG);
                ReportProgress(60, Installation.Message_StoppingPellaRaService);
                // The database engine service is stopped for the duration of the export and
                // started again after the triggers are restored.
                StopPellaRaServices();
                step++;

                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, exporting PellaRa database.", step), LogLevel.DEBUG);
                ReportProgress(65, Installation.Message_ExportSyncUpData);

                string errorMessage = "";
                // Triggers and journal are removed, and the journal is recreated empty, before the
                // export. The results of these three calls are not checked.
                this.DropTriggers(ref errorMessage);
                this.DropJournalTable(ref errorMessage);
                this.CreateJournalTable(ref errorMessage);
                // A failed export is not fatal: the user is warned unless the run is silent, the
                // flow continues, and the triggers are still restored below.
                if (!SyncUpData(ref errMsg))
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, error occurred when sync-up data, error message: ", step) + errMsg, LogLevel.DEBUG);

                    syncObj.ThreadSyncCall = new ThreadSyncObject.SyncDelegate(ShowWarningMessage);
                    syncObj.CallParam = 
                        new MsgBoxParam()
                        {
                            Caption = Installation.MessageBox_CaptionWarning,
                            Message = string.Format(Installation.Message_ErrorDuringSyncup, errMsg),
                        }
                        ;
                    if (!Sielent)
                    {
                        syncEvent.Reset();
                        ReportProgress(65, syncObj);
                        syncEvent.WaitOne();
                    }
                }
                ReportProgress(80, Installation.Message_ExportSyncUpData);

                //Restore the journal triggers.
                DropTriggers(ref errorMessage);
                // The triggers are dropped once more and recreated whether or not the export
                // succeeded.
                CreateTriggers(ref errorMessage);

                step++;
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, Starting PellaRa services.", step), LogLevel.DEBUG);
                ReportProgress(85, Installation.Message_StartingPellaRaService);
                StartPellaRaServices();
                
                step++;
                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, Starting Synchronization service.", step), LogLevel.DEBUG);
                ReportProgress(90, Installation.Message_StartingSyncService);
                // The branch XML, including the UUID obtained during registration, is written just
                // before the sync service is started again.
                SaveBranchConfigs();
                Helper.StartService("CADashboardSync");
                step++;


                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, restart Central Dashboard service.", step), LogLevel.DEBUG);
                ReportProgress(92, Installation.Message_RestartCentralDashboardService);
                Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");

                ReportProgress(95, Installation.Message_RestartCentralDashboardService);
                Helper.StartService("ALROREN PellaRa Communication Foundation (Global)");
                step++;

                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, restart Services Controller service.", step), LogLevel.DEBUG);
                Helper.StopService("CASUnivDomainSvr");
                Helper.StopService("CASSvcControlSvr");
                Helper.StartService("CASUnivDomainSvr");
                Helper.StartService("CASSvcControlSvr");
                step++;

                // On a cluster node the three dashboard services end up stopped and set to manual
                // start, instead of running with the automatic start set earlier by CheckServices.
                if (PellaRaInfo.IsCluster() == true)
                {
                    //cluster
                    Helper.StopService("CA_PellaRa_RemotingServer");
                    Helper.StopService("CADashboardSync");
                    Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");

                    Service.ChangeServiceStartType("CA_PellaRa_RemotingServer", Win32Methods.SERVICE_START_TYPE.SERVICE_DEMAND_START);
                    Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_DEMAND_START);
                    Service.ChangeServiceStartType("ALROREN PellaRa Communication Foundation (Global)", Win32Methods.SERVICE_START_TYPE.SERVICE_DEMAND_START);
                }
            }
            catch (Exception ex)
            {
                // A failure before any specific code was assigned becomes Install_Other_Error,
                // while a code set by a step is kept. The message is kept for the final report.
                if (retVal == (int)UpgradeException.ERROR_NONE)
                {
                    retVal = (int)ReturnValue.Install_Other_Error;
                }

                errMsg = ex.Message;
                rollBack = true;

                Logger.Current.WriteLog(
                    "InstallationTool.worker_DoWork(), exception occurred, message = " + ex.Message + "."
                  , LogLevel.ERROR);
            }


            if (rollBack == true)
            {
                Logger.Current.WriteLog("InstallationTool.worker_DoWork(), cancel the installation after error.", LogLevel.DEBUG);

                ThreadSyncObject msgObj = new ThreadSyncObject();

                // A cancellation code shows a warning with the error text, and any other failure
                // shows the generic rollback error. Both boxes are skipped in silent mode, where
                // syncEvent was never created.
                if (retVal == (int)ReturnValue.Canceled)
                {
                    msgObj.ThreadSyncCall = new ThreadSyncObject.SyncDelegate(ShowWarningMessage);
                    msgObj.CallParam = new MsgBoxParam()
                    {
                        Caption = Installation.MessageBox_CaptionWarning,
                        Message = errMsg,
                    };
                    if (!Sielent)
                    {
                        syncEvent.Reset();
                        ReportProgress(65, msgObj);
                        syncEvent.WaitOne();
                    }
                    ReportProgress(90, Installation.Message_UserCanceledInstallAndRoolback);
                }
                else
                {
                    msgObj.ThreadSyncCall = new ThreadSyncObject.SyncDelegate(ShowErrorMessage);
                    msgObj.CallParam =
                        new MsgBoxParam()
                        {
                            Caption = Installation.MessageBox_CaptionError,
                            Message = Installation.Message_ErrorDuringConfigToRollback
                        }
                        ;
                    if (!Sielent)
                    {
                        syncEvent.Reset();
                        ReportProgress(65, msgObj);
                        syncEvent.WaitOne();
                    }
                    ReportProgress(90, Installation.Message_ErrorOccurredDuringConfiguration);
                }

                // The rollback reuses Uninstall in silent mode, so there are no prompts and the
                // central database itself is not dropped, although the journal objects are removed
                // if SQL Server answers. Uninstall also sets the exit code to success; the
                // exception thrown next carries the real code.
                Uninstall(false, true);

                if (retVal == (int)ReturnValue.Canceled)
                {
                    ReportProgress(100, Installation.Message_UserCanceledInstallAndRoolback);
                }
                else
                {
                    ReportProgress(100, Installation.Message_Header_ErrorOccurred + errMsg);
                }

                // Thrown on the worker thread, this reaches worker_RunWorkerCompleted as e.Error.
                // In silent mode it propagates to whoever called Install(true).
                throw new CentralInstallException(errMsg, retVal);
            }
            else
            {
                ReportProgress(100, Installation.Message_SyncingUpData);
            }

            Logger.Current.WriteLog("InstallationTool.worker_DoWork(), configure successfully.", LogLevel.DEBUG);
            e.Result = (int)ReturnValue.Succ;


        }

        /// <summary>
        /// Forwards to the BackgroundWorker when one exists and, in silent mode, also writes the
        /// percentage and state to the console. For example, 25 becomes 0.25 and prints as 25%
        /// under an English culture. A ThreadSyncObject state is printed through its ToString.
        /// </summary>
        private void ReportProgress(int Percent, object userState)
        {
            if (worker != null)
            {
                worker.ReportProgress(Percent, userState);
            }
            if (Sielent == true)
            {
                Console.WriteLine("{0:P0} Complete, Status:{1}", Percent / 100d, userState);
            }
        }

        /// <summary>
        /// Dialog delegate run on the UI thread. Yes keeps waiting for SQL Server by writing 0, and
        /// No cancels the install by writing 1. Whatever CallParam held before is replaced.
        /// </summary>
        private void SQLServerNotReadyWarning(ref object param)
        {
            int res = 0;//0->continue, 1->cancel
            MessageBoxResult ret = MessageBox.Show(
                                    Installation.Message_SQLServerNotReady,
                                    Installation.MessageBox_CaptionWarning,
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Warning);
            if (ret == MessageBoxResult.No)
            {
                Logger.Current.WriteLog("InstallationTool.SQLServerNotReadyWarning(), check SQL server canceled.", LogLevel.DEBUG);

                res = 1;
            }

            param = res;
        }

        /// <summary>
        /// Shows the question text passed in param, owned by the progress window. Only Yes changes
        /// state, by setting useOldCentralDB; param is left holding the message.
        /// </summary>
        private void CheckUseOldDatabase(ref object param)
        {
            MessageBoxResult ret = MessageBox.Show(
                                    installationProgress,
                                    param as string,
                                    Installation.MessageBox_CaptionQuestion,
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Question);
            if (ret == MessageBoxResult.Yes)
            {
                this.useOldCentralDB = true;
            }
        }

        /// <summary>
        /// Expects a MsgBoxParam in param. The box is modal and owned by the progress window, so
        /// the worker stays blocked until the user dismisses it.
        /// </summary>
        private void ShowWarningMessage(ref object param)
        {
            MsgBoxParam msgBoxParam = param as MsgBoxParam;

            MessageBox.Show(installationProgress, msgBoxParam.Message, msgBoxParam.Caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Same as ShowWarningMessage, but with an error icon; worker_DoWork uses it for the
        /// rollback notice.
        /// </summary>
        private void ShowErrorMessage(ref object param)
        {
            MsgBoxParam msgBoxParam = param as MsgBoxParam;

            MessageBox.Show(installationProgress, msgBoxParam.Message, msgBoxParam.Caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }


        #endregion

        /// <summary>
        /// Judge DB is exist.
        /// </summary>
        private bool DbExist(string dbName)
        {
            // Checks sys.databases for the exact name through the asdb connection. Any error, such
            // as an unreachable server, is swallowed and reported as false, so callers cannot tell
            // an absent database from one that could not be checked. A null name is sent as an
            // empty string.
            using (SyncSecurity.Impersonate())
            {
                SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ASDBConnString);
                try
                {
                    conn.Open();

                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "select * from sys.databases where name=@name";
                    AddParameter(cmd, "@name", SqlDbType.NVarChar, dbName ?? string.Empty);
                    cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                    DataTable dtDatabase = new DataTable("Databases");

                    dtDatabase.Load(cmd.ExecuteReader());

                    return (dtDatabase.Rows.Count > 0);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Close runs on both the success and the error path, after the return value
                    // has been computed.
                    conn.Close();
                }
            }
            return false;
        }


        #region -- Upgrade methods --

        /// <summary>
        /// Full upgrade
        /// </summary>
        private void DoUpgradeWork()
        {
            // Upgrade sequence: load the branch XML, stop the three dashboard services, upgrade
            // tables, rebuild views and run a full sync for the local branch. The finally block
            // runs on success and on failure. On a cluster node it stops the services and sets
            // them to manual start; otherwise it sets them to automatic, starts them and restarts
            // the global service. Then it restarts the controller pair, and any exception is
            // rethrown afterwards.
            Logger.Current.WriteLog("InstallationTool.DoUpgradeWork(), start to install.", LogLevel.DEBUG);

            int step = 1;
            try
            {
                // Loaded first, because GetLocalBranchId, UpdateLocalBranchVersion and
                // FullSyncForLocalBranch take the branch UUID and password from it.
                BranchConfig.Instance.Load();

                Logger.Current.WriteLog(String.Format("InstallationTool.DoUpgradeWork(), step {0}, stopping services.", step), LogLevel.DEBUG);
                Helper.StopService("CA_PellaRa_RemotingServer");
                Helper.StopService("CADashboardSync");
                Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");

                step++;

                Logger.Current.WriteLog(String.Format("InstallationTool.DoUpgradeWork(), step {0}, Update data tables.", step), LogLevel.DEBUG);
                UpgradeDataTables();

                step++;

                Logger.Current.WriteLog(String.Format("InstallationTool.DoUpgradeWork(), step {0}, Update views.", step), LogLevel.DEBUG);
                UpdateViews();

                step++;

                Logger.Current.WriteLog(String.Format("InstallationTool.DoUpgradeWork(), step {0}, Do full-sync for local Branch.", step), LogLevel.DEBUG);
                FullSyncForLocalBranch();
                step++;

                // Reached only if every step succeeded. On failure, Upgrade sets the exit code
                // from the exception instead.
                SetReturnValue((int)UpgradeException.ERROR_NONE);
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.DoUpgradeWork(), error occurred: " + ex.Message, LogLevel.ERROR);

                throw;
            }
            finally
            {
                Logger.Current.WriteLog(String.Format("InstallationTool.DoUpgradeWork(), step {0}, start services.", step), LogLevel.DEBUG);
                if (PellaRaInfo.IsCluster() == true)
                {
                    Helper.StopService("CA_PellaRa_RemotingServer");
                    Helper.StopService("CADashboardSync");
                    Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");

                    Service.ChangeServiceStartType("CA_PellaRa_RemotingServer", Win32Methods.SERVICE_START_TYPE.SERVICE_DEMAND_START);
                    Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_DEMAND_START);
                    Service.ChangeServiceStartType("ALROREN PellaRa Communication Foundation (Global)", Win32Methods.SERVICE_START_TYPE.SERVICE_DEMAND_START);
                }
                else
                {
                    Service.ChangeServiceStartType("ALROREN PellaRa Communication Foundation (Global)", Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START);
                    Service.ChangeServiceStartType("CA_PellaRa_RemotingServer", Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START);
                    Service.ChangeServiceStartType("CADashboardSync", Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START);
                    Helper.StartService("CA_PellaRa_RemotingServer");
                    Helper.StartService("CADashboardSync");
                    // The global service is stopped and started again, not only started, so it
                    // restarts even if it was still running.
                    Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");
                    Helper.StartService("ALROREN PellaRa Communication Foundation (Global)");
                }

                step++;

                Logger.Current.WriteLog(String.Format("InstallationTool.worker_DoWork(), step {0}, restart Services Controller service.", step), LogLevel.DEBUG);
                Helper.StopService("CASUnivDomainSvr");
                Helper.StopService("CASSvcControlSvr");
                Helper.StartService("CASUnivDomainSvr");
                Helper.StartService("CASSvcControlSvr");
            }
            Logger.Current.WriteLog("InstallationTool.DoUpgradeWork(), exit nomally.", LogLevel.DEBUG);
        }

        /// <summary>
        /// Completion handler for running the upgrade on a BackgroundWorker. It shows the outcome
        /// in a message box owned by the progress window and sets the exit code: an
        /// UpgradeException's own code on failure, Report_Upgrade_Other_Error for other errors,
        /// ERROR_NONE on success. It then closes the progress window.
        /// </summary>
        private void worker_RunWorkerUpgradeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Current.WriteLog(e.Error.Message, LogLevel.ERROR);

                MessageBox.Show(
                    installationProgress
                  , e.Error.Message
                  , Installation.MessageBox_CaptionWarning
                  , MessageBoxButton.OK
                  , MessageBoxImage.Warning);

                if (e.Error is UpgradeException)
                {
                    SetReturnValue((int)((UpgradeException)e.Error).ErrorCode);
                }
                else
                {
                    SetReturnValue((int)ReturnValue.Report_Upgrade_Other_Error);
                }
            }
            else
            {
                MessageBox.Show(
                     installationProgress
                   , Installation.Message_UpgradeFinished
                   , Installation.MessageBox_CaptionSucc
                   , MessageBoxButton.OK
                   , MessageBoxImage.Information);

                SetReturnValue((int)UpgradeException.ERROR_NONE);
            }

            installationProgress.Close();
        }

        /// <summary>
        /// Creates an empty database named dbName from CreateCentralDB, with dbName also used as
        /// file title and DBFilePath as folder. Unlike PrepareDB, no free file title is negotiated.
        /// Any failure becomes an UpgradeException with ERROR_BACKUP_FAILED.
        /// </summary>
        private void CreateBackupDatabase(string dbName)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection sqlConn = new SqlConnection(CentralConfiguration.Current.DBSetting.ASDBConnString))
                    {
                        sqlConn.Open();

                        SqlCommand cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

                        string collation = CentralConfiguration.Current.DBSetting.ASDBCollation;
                        if (String.IsNullOrEmpty(collation))
                            collation = "SQL_Latin1_General_CP1_CI_AS";

                        string central_DBName = CentralConfiguration.Current.DBSetting.DBName;

                        cmd.CommandText = String.Format(
                                                        SQLScripts.CreateCentralDB,
                                                        dbName,
                                                        CentralConfiguration.Current.DBSetting.DBFilePath,
                                                        dbName,
                                                        collation
                                                       );

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.CreateBackupDatabase(), exception: " + ex.Message, LogLevel.DEBUG);
                throw new UpgradeException(
                    Installation.Message_BackupDataFailed
                  , (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
        }

        /// <summary>
        /// Drops dbName only when DbExist finds it, so an unreachable server makes this return
        /// quietly. A failed drop becomes an UpgradeException with ERROR_BACKUP_FAILED.
        /// </summary>
        private void RemovebackupDataBase(string dbName)
        {
            if (!DbExist(dbName))
            {
                return;
            }

            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection sqlConn = new SqlConnection(CentralConfiguration.Current.DBSetting.ASDBConnString))
                    {
                        sqlConn.Open();

                        SqlCommand cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

                        cmd.CommandText = String.Format(SQLScripts.DeleteDB, dbName);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.RemovebackupDataBase(), exception: " + ex.Message, LogLevel.DEBUG);
                throw new UpgradeException(
                    Installation.Message_RemoveBackupDataFailed
                  , (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
        }

        /// <summary>
        /// Copies nine dash_* tables from the central database into bkDbName with SELECT ... INTO,
        /// which creates each target table. bkDbName must therefore exist and must not already
        /// contain those tables. Three-part names are used, so both databases must be on the same
        /// server. A failure stops at that table, leaves earlier copies in place, and becomes an
        /// UpgradeException.
        /// </summary>
        private void BackupCentralData(String bkDbName)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    StringBuilder strBuilder = new StringBuilder();
                    if (CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows)
                    {
                        strBuilder.AppendFormat("Data Source={0};Initial Catalog={1};Integrated Security=True; connection timeout={2}"
                                                , CentralConfiguration.Current.DBSetting.SqlServer
                                                , CentralConfiguration.Current.DBSetting.DBName
                                                , CentralConfiguration.Current.DBSetting.TimeOut);
                    }
                    else
                    {
                        strBuilder.AppendFormat("Data Source={0};Initial Catalog={1};User ID={2};Password={3}; connection timeout={4}"
                                                , CentralConfiguration.Current.DBSetting.SqlServer
                                                , CentralConfiguration.Current.DBSetting.DBName
                                                , CentralConfiguration.Current.DBSetting.UserName
                                                , CentralConfiguration.Current.DBSetting.Password
                                                , CentralConfiguration.Current.DBSetting.TimeOut);
                    }

                    using (SqlConnection sqlConn = new SqlConnection(strBuilder.ToString()))
                    {

                        sqlConn.Open();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), Export dash_branchsite", LogLevel.DEBUG);
                        SqlCommand cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_branchsite] from [{1}].[dbo].[dash_branchsite]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), ", LogLevel.DEBUG);
                        cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_branchconfig] from [{1}].[dbo].[dash_branchconfig]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), ", LogLevel.DEBUG);
                        cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_emailreport] from [{1}].[dbo].[dash_emailreport]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), dash_group", LogLevel.DEBUG);
                        cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_group] from [{1}].[dbo].[dash_group]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), dash_groupmap", LogLevel.DEBUG);
                        cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_groupmap] from [{1}].[dbo].[dash_groupmap]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), dash_logmessage", LogLevel.DEBUG);
                        cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_logmessage] from [{1}].[dbo].[dash_logmessage]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), dash_logs", LogLevel.DEBUG);
                        cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_logs] from [{1}].[dbo].[dash_logs]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), dash_schedule", LogLevel.DEBUG);
                        cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_schedule] from [{1}].[dbo].[dash_schedule]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();

                        Logger.Current.WriteLog("InstallationTool.BackupCentralData(), dash_scheduleemail", LogLevel.DEBUG);
                        cmd = sqlConn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(
                            "select * into [{0}].[dbo].[dash_scheduleemail] from [{1}].[dbo].[dash_scheduleemail]", bkDbName, CentralConfiguration.Current.DBSetting.DBName);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.BackupCentralData(), exception: " + ex.Message, LogLevel.DEBUG);
                throw new UpgradeException(
                    Installation.Message_BackupDataFailed
                  , (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
        }

        /// <summary>
        /// Drops the central database if it exists, then the journal objects, then the triggers.
        /// Each failure throws an UpgradeException with ERROR_BACKUP_FAILED. After all three it
        /// waits five seconds.
        /// </summary>
        private void RemoveCurrentCentralDatabases()
        {
            string errMsg = string.Empty;
            if (DbExist(CentralConfiguration.Current.DBSetting.DBName))
            {
                if (!DeleteCentralDB(ref errMsg))
                {
                    Logger.Current.WriteLog("InstallationTool.RemoveCurrentCentralDatabase(), delete central database failed: " + errMsg, LogLevel.ERROR);
                    throw new UpgradeException(errMsg, (int)UpgradeException.ERROR_BACKUP_FAILED);
                }
            }

            if (!DropJournalTable(ref errMsg))
            {
                Logger.Current.WriteLog("InstallationTool.RemoveCurrentCentralDatabase(), delete journal table failed: " + errMsg, LogLevel.ERROR);
                throw new UpgradeException(errMsg, (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
            if (!DropTriggers(ref errMsg))
            {
                Logger.Current.WriteLog("InstallationTool.RemoveCurrentCentralDatabase(), remove triggers failed: " + errMsg, LogLevel.ERROR);
                throw new UpgradeException(errMsg, (int)UpgradeException.ERROR_BACKUP_FAILED);
            }

            Thread.Sleep(5000);
        }

        /// <summary>
        /// Reads every table name listed in information_schema for the central database, then drops
        /// each one that sysobjects lists as a user table in dbo. The names are collected first and
        /// the reader is closed before any drop, because the connection cannot run another command
        /// while the reader is open.
        /// </summary>
        private void RemoveCentralDbTables()
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {

                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = conn.ConnectionTimeout;
                        cmd.CommandText = "select [TABLE_NAME] from [information_schema].[tables]";
                        SqlDataReader reader = cmd.ExecuteReader();
                        List<String> tablenames = new List<string>();
                        while (reader.Read())
                        {
                            String name = (String)Helper.GetDBFieldValueString(reader, "TABLE_NAME", String.Empty);
                            if (!String.IsNullOrEmpty(name))
                            {
                                tablenames.Add(name);
                            }
                        }
                        reader.Close();

                        foreach (String name in tablenames)
                        {
                            cmd = conn.CreateCommand();
                            cmd.CommandTimeout = conn.ConnectionTimeout;
                            cmd.CommandText = String.Format(@"IF  EXISTS (SELECT * FROM [dbo].[sysobjects] WHERE [name]='{0}' and [xtype]='U')
                                DROP TABLE [dbo].[{0}]", name);
                            cmd.ExecuteNonQuery();
                        }

                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.RemoveCentralDbTables(), exception: " + ex.Message, LogLevel.DEBUG);
                throw new UpgradeException(
                    Installation.Message_BackupDataFailed
                  , (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
        }

        /// <summary>
        /// Retries PrepareDB up to 50 times with two seconds between attempts, which is about 100
        /// seconds of waiting in total (50 x 2000 ms). Exceptions from PrepareDB count as failed
        /// attempts. Afterwards the journal and triggers are created again, and any failure throws
        /// an UpgradeException carrying the last message.
        /// </summary>
        private void PrepareCentralDatabase()
        {
            string errMsg = String.Empty;
            int tryCount = 50;
            bool preparDB_Result = true;
            while (tryCount > 0)
            {
                try
                {
                    preparDB_Result = PrepareDB(ref errMsg);
                    if (preparDB_Result == true)
                    {
                        break;
                    }
                }
                catch
                {
                }
                Thread.Sleep(2000);
                tryCount--;
            }

            if (!preparDB_Result)
            {
                Logger.Current.WriteLog("InstallationTool.RemoveCurrentCentralDatabase(), create central database failed: " + errMsg, LogLevel.ERROR);
                throw new UpgradeException(errMsg, (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
            if (!CreateJournalTable(ref errMsg))
            {
                Logger.Current.WriteLog("InstallationTool.RemoveCurrentCentralDatabase(), create journal table failed: " + errMsg, LogLevel.ERROR);
                throw new UpgradeException(errMsg, (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
            if (!CreateTriggers(ref errMsg))
            {
                Logger.Current.WriteLog("InstallationTool.RemoveCurrentCentralDatabase(), create triggers failed: " + errMsg, LogLevel.ERROR);
                throw new UpgradeException(errMsg, (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
        }

        /// <summary>
        /// Opens the new central database and the backup side by side and copies nine tables back,
        /// sites first and schedule e-mails last. Identity insert is used for the sites, e-mail
        /// reports, groups and schedules. Only the dash_logs import tolerates a failed commit. Any
        /// other failure becomes an UpgradeException with Message_ImportBackupDataFailed.
        /// </summary>
        private void ImportDataFromBackpDatabase(String bkDbName)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    StringBuilder strBuilder = new StringBuilder();
                    if (CentralConfiguration.Current.DBSetting.AuthType == AuthenticationType.Windows)
                    {
                        strBuilder.AppendFormat("Data Source={0};Initial Catalog={1};Integrated Security=True; connection timeout={2}",
                                                CentralConfiguration.Current.DBSetting.SqlServer,
                                                bkDbName,
                                                CentralConfiguration.Current.DBSetting.TimeOut);
                    }
                    else
                    {
                        strBuilder.AppendFormat("Data Source={0};Initial Catalog={1};User ID={2};Password={3}; connection timeout={4}",
                                                CentralConfiguration.Current.DBSetting.SqlServer,
                                                bkDbName,
                                                CentralConfiguration.Current.DBSetting.UserName,
                                                CentralConfiguration.Current.DBSetting.Password,
                                                CentralConfiguration.Current.DBSetting.TimeOut);
                    }

                    using (SqlConnection connNewDatabase = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    using (SqlConnection connBackupDatabase = new SqlConnection(strBuilder.ToString()))
                    {

                        connNewDatabase.Open();
                        connBackupDatabase.Open();

                        //Branch Site
                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_branchsite", this.GetBranchSiteColumns(), SQLScripts.SQLInsertBranchSiteForUpgrade, true, false);

                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_branchconfig", this.GetBranchConfigColumns(), SQLScripts.SQLInsertBranchSiteConfigForUpgrade, false, false);

                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_emailreport", this.GetEmailReportColumns(), SQLScripts.SQLInsertEmailReportForUpgrade, true, false);

                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_group", this.GetGroupColumns(), SQLScripts.SQLInsertGroupForUpgrade, true, false);

                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_groupmap", this.GetGroupMapColumns(), SQLScripts.SQLInsertGroupMapForUpgrade, false, false);

                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_logmessage", this.GetLogMessageColumns(), SQLScripts.SQLInsertLogMessageForUpgrade, false, false);

                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_logs", this.GetLogColumns(), SQLScripts.SQLInsertLogForUpgrade, false, true);

                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_schedule", this.GetScheduleColumns(), SQLScripts.SQLInsertScheduleForUpgrade, true, false);

                        ImportTableFromBackupDatabase(connNewDatabase, connBackupDatabase
                            , "dash_scheduleemail", this.GetScheduleEmailColumns(), SQLScripts.SQLInsertScheduleEmailForUpgrade, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.ImportDataFromBackpDatabase(), exception: " + ex.Message, LogLevel.DEBUG);
                throw new UpgradeException(
                    Installation.Message_ImportBackupDataFailed
                  , (int)UpgradeException.ERROR_BACKUP_FAILED);
            }
        }

        /// <summary>
        /// Writes the server's major, minor and build numbers, with service pack 0, into the row of
        /// [asdb_central].[dbo].[dash_branchsite] whose UUID is stored in the branch XML. All
        /// errors are only logged, including a malformed UUID that the Guid constructor rejects.
        /// </summary>
        private void UpdateLocalBranchVersionInfo()
        {
            try
            {
                PellaRaVersionInfo info = Helper.GetServerVersion();
                BranchConfig.Instance.Load();

                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText =
                              "UPDATE [asdb_central].[dbo].[dash_branchsite] SET "
                            + "[MajorVersion] = @MajorVersion, "
                            + "[MinorVersion] = @MinorVersion, "
                            + "[ServicePack] = 0, "
                            + "[BuildNumber] = @BuildNumber WHERE [UUID] = @UUID";

                        AddParameter(cmd, "@MajorVersion", SqlDbType.Int, info.MajorVersion);
                        AddParameter(cmd, "@MinorVersion", SqlDbType.Int, info.MinorVersion);
                        AddParameter(cmd, "@BuildNumber", SqlDbType.Int, info.BuildNumber);
                        AddParameter(cmd, "@UUID", SqlDbType.UniqueIdentifier, new Guid(BranchConfig.Instance.Central.BranchUUID));

                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.UpdateLocalBranchVersionInfo(), exception: " + ex.Message, LogLevel.DEBUG);
            }
        }

        /// <summary>
        /// Creates the per-branch table set for every ID in dash_branchsite and rebuilds the views,
        /// all in one transaction. The reader is closed before the transaction starts, because the
        /// connection allows only one active reader. A failure becomes an UpgradeException with
        /// ERROR_CREATE_DB_FOR_BRANCH_FAILED.
        /// </summary>
        private void CreateDatabaseForBranches()
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = "select ID from dash_branchsite";
                        SqlDataReader reader = cmd.ExecuteReader();
                        List<long> branchIds = new List<long>();
                        while (reader.Read())
                        {
                            branchIds.Add((long)Helper.GetDBFieldValueInt64(reader, "ID", (Int64)0));
                        }
                        reader.Close();

                        SqlTransaction trans = conn.BeginTransaction();
                        foreach (long id in branchIds)
                        {
                            ExecuteSQLFile(
                                "ObmeLix.CentralDashboard.CentralInstallConfig.CreateTables4Branch.sql",
                                String.Format("{0:D3}", id),
                                conn,
                                trans);
                        }

                        UpdateViewUtil.Update(conn, trans);
                        trans.Commit();

                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.CreateDatabaseForBranches(), exception: " + ex.Message, LogLevel.DEBUG);
                throw new UpgradeException(
                    Installation.Message_CreateDbForBranchesFailed
                  , (int)UpgradeException.ERROR_CREATE_DB_FOR_BRANCH_FAILED);
            }
        }

        /// <summary>
        /// Streams rows from the backup connection and inserts each one on the new connection
        /// inside one transaction, with identity insert around the inserts when requested. The
        /// reader can stay open during the inserts because they go through a different connection.
        /// ignoreException only covers a failed commit; a failing insert or identity switch
        /// propagates at once without a commit.
        /// </summary>
        private void ImportTableFromBackupDatabase(SqlConnection connNew, SqlConnection connBackup, string tableName, ColumnForUpgrade[] columns, string sqlScript, bool needIdentityInsert, bool ignoreException)
        {
            SqlCommand cmd = connBackup.CreateCommand();
            cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
            cmd.CommandText = String.Format("select * from {0}", tableName);
            SqlDataReader reader = cmd.ExecuteReader();

            SqlTransaction trans = connNew.BeginTransaction();
            if (needIdentityInsert)
            {
                if (false == SetIdentityInsertSwitch(connNew, trans, tableName, true))
                {
                    throw new UpgradeException(
                    "InstallationTool.ImportTableFromBackupDatabase(), SetIdentityIsertOn() failed."
                  , 412);
                }
            }
            //insert
            while (reader.Read())
            {
                InsertOneRecordForUpgrade(reader, connNew, trans, sqlScript, columns);
            }
            reader.Close();

            if (needIdentityInsert)
            {
                if (false == SetIdentityInsertSwitch(connNew, trans, tableName, false))
                {
                    throw new UpgradeException(
                    "InstallationTool.ImportTableFromBackupDatabase(), SetIdentityIsertOn() failed."
                  , 412);
                }
            }
            try
            {
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                Logger.Current.WriteLog("InstallationTool.ImportTableFromBackupDatabase(), exception: " + ex.Message, LogLevel.DEBUG);
                if (ignoreException == false)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds one insert from sqlScript, with one parameter per column named "@" plus the
        /// column name, so the script's placeholders must use exactly those names. A column flagged
        /// UseDefaultValue takes DefaultValue; the others read the old row through GetDBValue, with
        /// DefaultValue as fallback.
        /// </summary>
        private void InsertOneRecordForUpgrade(SqlDataReader oldRecord, SqlConnection connNew, SqlTransaction trans, string sqlScript, ColumnForUpgrade[] columns)
        {
            SqlCommand cmd = connNew.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandTimeout = connNew.ConnectionTimeout;
            cmd.CommandText = sqlScript;

            foreach (ColumnForUpgrade c in columns)
            {
                AddParameter(cmd, "@" + c.ColumnName, c.DatabaseType, c.UseDefaultValue ? c.DefaultValue : c.GetDBValue(oldRecord, c.ColumnName, c.DefaultValue));
            }

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Column map for dash_branchsite. Status and LastSyncID are never read from the backup, so
        /// every restored branch is set to BranchStatus.Ready with LastSyncID 0, as MigrateBranches
        /// also does. All other columns come from the backup, falling back to the defaults given
        /// below.
        /// </summary>
        private ColumnForUpgrade[] GetBranchSiteColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();
            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ID",
                DatabaseType = SqlDbType.BigInt,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt64),
                UseDefaultValue = false,
                DefaultValue = (long)0
            });

            // Guid.NewGuid runs once, when this list is built, so every row imported with this
            // array shares the same fallback UUID.
            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "UUID",
                DatabaseType = SqlDbType.UniqueIdentifier,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueGuid),
                UseDefaultValue = false,
                DefaultValue = Guid.NewGuid()
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "BranchName",
                DatabaseType = SqlDbType.VarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            // With UseDefaultValue true and GetDBValue null, InsertOneRecordForUpgrade never calls
            // the reader delegate for this column.
            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Status",
                DatabaseType = SqlDbType.Int,
                GetDBValue = null,
                UseDefaultValue = true,
                DefaultValue = (int)BranchStatus.Ready
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ServerName",
                DatabaseType = SqlDbType.VarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Location",
                DatabaseType = SqlDbType.VarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Contact",
                DatabaseType = SqlDbType.VarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Description",
                DatabaseType = SqlDbType.VarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Comments",
                DatabaseType = SqlDbType.VarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            // DateTime fallbacks use 1 January 1900, the base date of SQL Server's datetime type.
            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "LastConnection",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "LastSyncID",
                DatabaseType = SqlDbType.BigInt,
                GetDBValue = null,
                UseDefaultValue = true,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Email",
                DatabaseType = SqlDbType.VarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "IP",
                DatabaseType = SqlDbType.VarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "UTCOffset",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "MajorVersion",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 12
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "MinorVersion",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 5
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ServicePack",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "BuildNumber",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 5854
            });

            return columns.ToArray();
        }

        /// <summary>
        /// Column map for dash_branchconfig. A missing State value falls back to
        /// BranchConfigState.Disabled, and the other columns to 0 or 1 January 1900.
        /// </summary>
        private ColumnForUpgrade[] GetBranchConfigColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "BranchID",
                DatabaseType = SqlDbType.BigInt,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt64),
                UseDefaultValue = false,
                DefaultValue = (long)0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "SyncTime",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "MaxRetryCount",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "RetryInterval",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "State",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = (int)BranchConfigState.Disabled
            });

            return columns.ToArray();
        }

        /// <summary>
        /// Column map for dash_emailreport, imported with identity insert so the report IDs are
        /// kept. ReportParam is bound as NText.
        /// </summary>
        private ColumnForUpgrade[] GetEmailReportColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ID",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "EmailID",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ReportID",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ReportParam",
                DatabaseType = SqlDbType.NText,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            return columns.ToArray();
        }

        /// <summary>
        /// Column map for dash_group, imported with identity insert so the group IDs stay unchanged
        /// for the dash_groupmap rows imported afterwards.
        /// </summary>
        private ColumnForUpgrade[] GetGroupColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ID",
                DatabaseType = SqlDbType.BigInt,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt64),
                UseDefaultValue = false,
                DefaultValue = (long)0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "GroupName",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Description",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            return columns.ToArray();
        }

        /// <summary>
        /// Column map for dash_groupmap: two BigInt keys copied as they are, with 0 as fallback.
        /// </summary>
        private ColumnForUpgrade[] GetGroupMapColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "GroupID",
                DatabaseType = SqlDbType.BigInt,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt64),
                UseDefaultValue = false,
                DefaultValue = (long)0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "BranchID",
                DatabaseType = SqlDbType.BigInt,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt64),
                UseDefaultValue = false,
                DefaultValue = (long)0
            });

            return columns.ToArray();
        }

        /// <summary>
        /// Column map for dash_logmessage: user, level, source, time and message, imported without
        /// identity insert.
        /// </summary>
        private ColumnForUpgrade[] GetLogMessageColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "UserID",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Level",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Source",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Time",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Message",
                DatabaseType = SqlDbType.NText,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            return columns.ToArray();
        }

        /// <summary>
        /// Column map for dash_logs, the only table whose failed commit ImportDataFromBackpDatabase
        /// tolerates.
        /// </summary>
        private ColumnForUpgrade[] GetLogColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "BranchID",
                DatabaseType = SqlDbType.BigInt,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt64),
                UseDefaultValue = false,
                DefaultValue = (long)0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Severity",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Message",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "DateTime",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });

            return columns.ToArray();
        }

        /// <summary>
        /// Column map for dash_schedule, imported with identity insert so the IDs are kept for the
        /// dash_scheduleemail rows imported last, whose ScheduleID values are copied unchanged.
        /// </summary>
        private ColumnForUpgrade[] GetScheduleColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ID",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Name",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Description",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ActionType",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ScheduleType",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ScheduleParam",
                DatabaseType = SqlDbType.NText,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ActionTime",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });


            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "RepeatFrom",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "RepeatType",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "RepeatParam",
                DatabaseType = SqlDbType.NText,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "LastActionTime",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });


            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ActedTimes",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "UserID",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "CreatedAt",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "LastModifiedAt",
                DatabaseType = SqlDbType.DateTime,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueDateTime),
                UseDefaultValue = false,
                DefaultValue = new DateTime(1900, 1, 1)
            });


            return columns.ToArray();
        }

        /// <summary>
        /// Column map for dash_scheduleemail. Every column is read from the backup, with
        /// empty-string or zero fallbacks.
        /// </summary>
        private ColumnForUpgrade[] GetScheduleEmailColumns()
        {
            List<ColumnForUpgrade> columns = new List<ColumnForUpgrade>();

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ScheduleID",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "SenderName",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "FromAddress",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "ToAddresses",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "CCAddresses",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "Priority",
                DatabaseType = SqlDbType.Int,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueInt32),
                UseDefaultValue = false,
                DefaultValue = 0
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "MailSubject",
                DatabaseType = SqlDbType.NVarChar,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            columns.Add(new ColumnForUpgrade()
            {
                ColumnName = "MailComment",
                DatabaseType = SqlDbType.NText,
                GetDBValue = new ColumnForUpgrade.GetDBFieldValue(Helper.GetDBFieldValueString),
                UseDefaultValue = false,
                DefaultValue = String.Empty
            });

            return columns.ToArray();
        }


        /// <summary>
        /// Upgrade tables
        /// </summary>
        private void UpgradeDataTables()
        {
            // The dash_* schema and the local branch version are upgraded first, then the
            // per-branch tables, then the triggers and the journal. UpgradeASDBTables depends on
            // GetLocalBranchId, which reads dash_branchsite.
            UpgradeDashTables();

            UpgradeASDBTables();

            UpgradeTriggers();

            UpgradeJournalTable();
        }

        /// <summary>
        /// Update all views.
        /// </summary>
        private void UpdateViews()
        {
            // Rebuilds all views in one transaction on the central database, and logs and rethrows
            // any error. MigrateBranchInfo calls it once all branch tables exist, and
            // DoUpgradeWork calls it after the table upgrade.
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();

                        SqlTransaction trans = conn.BeginTransaction();
                        UpdateViewUtil.Update(conn, trans);
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.UpgradeDashTables(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }


        /// <summary>
        /// Do full-sync for local Branch.
        /// </summary>
        private void FullSyncForLocalBranch()
        {
            // Upgrade-time counterpart of the clear, export and restore part of worker_DoWork. It
            // makes the remoting server start automatically and starts it, clears the central copy
            // of the local branch, stops the database engine, rebuilds the journal and exports the
            // data. Failures are logged and not rethrown, so DoUpgradeWork still reports success.
            int step = 1;
            try
            {
                Service.ChangeServiceStartType("CA_PellaRa_RemotingServer", Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START);
                //Start Remote Services.
                Helper.StartService("CA_PellaRa_RemotingServer");

                try
                {
                    // The password and UUID here come from the branch XML loaded by DoUpgradeWork,
                    // not from CentralConfiguration as during an install.
                    ClearBranchDB(Environment.MachineName, BranchConfig.Instance.Central.Password, BranchConfig.Instance.Central.BranchUUID);
                }
                catch (Exception ex)
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.FullSyncForLocalBranch(), step {0},  clear branch DB failed, error message: {1}.", step, ex.Message), LogLevel.DEBUG);
                    throw;
                }
                step++;
                Logger.Current.WriteLog(String.Format("InstallationTool.FullSyncForLocalBranch(), step {0}, stopping PellaRa services.", step), LogLevel.DEBUG);
                StopPellaRaServices();
                step++;

                Logger.Current.WriteLog(String.Format("InstallationTool.FullSyncForLocalBranch(), step {0}, exporting PellaRa database.", step), LogLevel.DEBUG);

                string errorMessage = String.Empty;
                this.DropTriggers(ref errorMessage);
                this.DropJournalTable(ref errorMessage);
                this.CreateJournalTable(ref errorMessage);
                string errMsg = string.Empty;
                if (!SyncUpData(ref errMsg))
                {
                    Logger.Current.WriteLog(String.Format("InstallationTool.FullSyncForLocalBranch(), step {0}, error occurred when sync-up data, error message: ", step) + errMsg, LogLevel.DEBUG);
                    throw new Exception(errMsg);
                }
                step++;

            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(String.Format("InstallationTool.FullSyncForLocalBranch(), step {0}, failed, error message: {1}.", step, ex.Message), LogLevel.DEBUG);
            }
            finally
            {
                // The triggers are set up again whether the sync-up succeeded or failed.
                string restoreMessage = String.Empty;
                this.DropTriggers(ref restoreMessage);
                this.CreateTriggers(ref restoreMessage);
                Logger.Current.WriteLog(String.Format("InstallationTool.FullSyncForLocalBranch(), step {0}, Starting PellaRa services.", step), LogLevel.DEBUG);
                StartPellaRaServices();
            }
        }

        /// <summary>
        /// Runs SQLCheckColumnExist formatted with the table and then the column, and looks only at
        /// the first row's IfExist field. "yes" in any letter case means true, anything else or no
        /// row at all means false, and "yes" is the fallback passed to GetDBFieldValueString.
        /// Errors are logged and rethrown.
        /// </summary>
        private bool CheckColumnExist(String colName, String tableName)
        {
            bool result = false;
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();
                        SqlCommand command = conn.CreateCommand();
                        command.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        command.CommandText = String.Format(SQLScripts.SQLCheckColumnExist, tableName, colName);
                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            string ifExist = Helper.GetDBFieldValueString(reader, "IfExist", "yes").ToString();
                            if (String.Compare(ifExist, "yes", true) == 0)
                            {
                                result = true;
                            }
                            else
                            {
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.UpgradeDashTables(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Upgrade dash_* tables if necessary.
        /// </summary>
        private void UpgradeDashTables()
        {
            // three steps:
            // step 1: add fields into existing table.
            if (CheckColumnExist("MajorVersion", "dash_branchsite") == false)
            {

                // The MajorVersion column acts as the marker. When it is absent, the columns are
                // added and their defaults set; once it exists, later runs skip both steps.
                this.AddColumnsForBranchSiteTable();

                //step 2: set the default value for the new fields.
                this.SetNewColumnDefaultValuesForBranch();
            }

            //step 3: update local branch version.
            this.UpdateLocalBranchVersion();
        }

        /// <summary>
        /// Add column for branch table.
        /// </summary>
        private void AddColumnsForBranchSiteTable()
        {
            // Runs SQLAddR14ColumnsForBranchSite against the central database. Errors are logged
            // and rethrown to DoUpgradeWork.
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = SQLScripts.SQLAddR14ColumnsForBranchSite;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.AddFieldsForBranchSiteTable(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// Set the default values.
        /// </summary>
        private void SetNewColumnDefaultValuesForBranch()
        {
            // Runs SQLSetR125ValueForBranchSite right after the new columns are added. Errors are
            // logged and rethrown.
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = SQLScripts.SQLSetR125ValueForBranchSite;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.SetNewFieldsDefaultValues(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// Update local branch version.
        /// </summary>
        private void UpdateLocalBranchVersion()
        {
            // Formats SQLSetLocalBranchVersion with major, minor, service pack 0, build and the
            // local branch ID. GetLocalBranchId opens its own connection and returns 0 when the
            // UUID is not found, in which case the update targets ID 0.
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

                        PellaRaVersionInfo info = Helper.GetServerVersion();
                        cmd.CommandText = String.Format(
                                              SQLScripts.SQLSetLocalBranchVersion,
                                              info.MajorVersion,
                                              info.MinorVersion,
                                              0,
                                              info.BuildNumber,
                                              GetLocalBranchId()
                                              );
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.UpdateLocalBranchVersion(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// Returns 0 followed by every ID in dash_branchsite. The leading 0 stands for the table
        /// set PrepareDB creates with suffix 000, and an ID 0 stored in dash_branchsite would
        /// appear twice.
        /// </summary>
        private IList<long> GetAllBranchIDs()
        {
            System.Collections.Generic.List<long> ids = new List<long>();
            ids.Add(0);
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = "SELECT ID FROM [dbo].[dash_branchsite]";
                        SqlDataReader reader = cmd.ExecuteReader();

                        while (reader.Read())
                        {
                            ids.Add((long)Helper.GetDBFieldValueInt64(reader, "ID", (Int64)0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.SetNewFieldsDefaultValues(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
            return ids;
        }

        /// <summary>
        /// Upgrade asdb_* tables.
        /// <para>All tables for local Branch need be recreated,</para>
        /// <para>New tables need be created for other Branches</para>
        /// </summary>
        private void UpgradeASDBTables()
        {
            // IDs equal to the local branch or to 0 go through the full CreateTables4Branch.sql
            // script. Every other branch is upgraded in place: missing tables created, missing
            // columns added, a column renamed, and the license table rebuilt if it lacks a column.
            // Each step commits on its own, so a failure stops the loop with earlier branches
            // already changed.
            long localBranchID = GetLocalBranchId();
            IList<long> branchIDs = GetAllBranchIDs();

            foreach (long id in branchIDs)
            {
                if (id == localBranchID || id == 0)
                {
                    this.ReCreateAllTablesForBranch(id);
                }
                else
                {
                    //R14-table
                    this.AddNewTablesForBranch(id);


                    //R14-column
                    this.AddNewColumnsIfNotExistForBranch(id);


                    //R125-column
                    this.RenameColumnsIfNeededForBranch(id);

                    this.ReCreateTablesForBranch(id);

                }
            }
        }

        /// <summary>
        /// Get the ID of local Branch.
        /// </summary>
        private long GetLocalBranchId()
        {
            // Looks up the dash_branchsite ID for the UUID stored in the branch XML, returning the
            // first match or 0 when there is none. A malformed UUID makes the Guid constructor
            // throw, and that exception is logged and rethrown like a database error.
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format("SELECT ID FROM dash_branchsite WHERE UUID = @UUID");
                        AddParameter(cmd, "@UUID", SqlDbType.UniqueIdentifier, new Guid(BranchConfig.Instance.Central.BranchUUID));

                        SqlDataReader reader = cmd.ExecuteReader();

                        while (reader.Read())
                        {
                            return (long)Helper.GetDBFieldValueInt64(reader, "ID", (Int64)0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.CreateTable(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
            return 0;
        }

        /// <summary>
        /// Wraps CreateASDBSchemas for a single ID, without the view update, and turns a false
        /// result into an exception carrying errMsg.
        /// </summary>
        private void ReCreateAllTablesForBranch(long branchId)
        {
            List<long> ids = new List<long>();
            ids.Add(branchId);

            String errMsg = String.Empty;
            if (!CreateASDBSchemas(CentralConfiguration.Current.DBSetting.ConnectionString, ids, false, ref errMsg))
            {
                Logger.Current.WriteLog("InstallationTool.ReCreateAllTablesForBranch(), faled: " + errMsg, LogLevel.ERROR);
                throw new System.Exception(errMsg);
            }
        }

        /// <summary>
        /// Runs sixteen table-creation scripts for one branch in a single transaction. If one
        /// fails, the exception leaves before Commit, and disposing the connection rolls back the
        /// tables created so far.
        /// </summary>
        private void AddNewTablesForBranch(long branchId)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();

                        SqlTransaction trans = conn.BeginTransaction();

                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_astpdrv, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_astpdrv_ext, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_as_custom_group, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_as_custom_group_map, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_asstaging, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_as_ex_exchangeinfo, conn, trans);

                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_appTrending, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_cpuTrending, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_memTrending, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_nicTrending, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_phydskTrending, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_swInfo, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_swpatchInfo, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_unchgfile_info, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_unchgfile_policy, conn, trans);
                        this.AddNewTableForBranch(branchId, SQLScripts.SQLCreateTable_branch_tbl_wcf_volTrending, conn, trans);

                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.AddNewTablesForBranch(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// Each script gets the three-digit suffix, so branch 42 and a script containing
        /// branch_{0}_astpdrv produce branch_042_astpdrv.
        /// </summary>
        private void AddNewTableForBranch(long branchId, String sqlScript, SqlConnection conn, SqlTransaction trans)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
            cmd.CommandText = String.Format(sqlScript, String.Format("{0:D3}", branchId));
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds deviceflag (int) to branch_NNN_astpdrv and grpname (nvarchar, length 64) to
        /// branch_NNN_astpses when they are missing. Each check and each ALTER opens its own
        /// connection, so a second run adds nothing.
        /// </summary>
        private void AddNewColumnsIfNotExistForBranch(long branchId)
        {
            string tableName = String.Format("branch_{0}_astpdrv", String.Format("{0:D3}", branchId));
            if (this.CheckColumnExist("deviceflag", tableName) == false)
            {
                this.AddNewColumnForTable("deviceflag", tableName, "int");
            }

            tableName = String.Format("branch_{0}_astpses", String.Format("{0:D3}", branchId));
            if (this.CheckColumnExist("grpname", tableName) == false)
            {
                this.AddNewCharColumnForTable("grpname", tableName, "nvarchar", 64);
            }
        }

        /// <summary>
        /// SQLAddNewCharColumn is formatted with table, column, type name and length, in that
        /// order; errors are logged and rethrown.
        /// </summary>
        private void AddNewCharColumnForTable(String colName, String tableName, String typeName, int length)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;

                        cmd.CommandText = String.Format(SQLScripts.SQLAddNewCharColumn, tableName, colName, typeName, length);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.AddNewColumnForTable(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// SQLAddNewColumn is formatted with table, column and type name; errors are logged and
        /// rethrown.
        /// </summary>
        private void AddNewColumnForTable(String colName, String tableName, String typeName)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(SQLScripts.SQLAddNewColumn, tableName, colName, typeName);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.AddNewColumnForTable(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// Renames deviceflag to devicestatus in branch_NNN_astpdrv_ext unless devicestatus already
        /// exists, so a second run does nothing.
        /// </summary>
        private void RenameColumnsIfNeededForBranch(long branchId)
        {
            string tableName = String.Format("branch_{0}_astpdrv_ext", String.Format("{0:D3}", branchId));
            if (this.CheckColumnExist("devicestatus", tableName) == false)
            {
                this.RenameColumnForTable("deviceflag", "devicestatus", tableName);
            }
        }
        /// <summary>
        /// SQLRenameColumn placeholders are {0} table, {1} old name and {2} new name.
        /// </summary>
        private void RenameColumnForTable(String fromColName, String toColName, String tableName)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmd.CommandText = String.Format(SQLScripts.SQLRenameColumn, tableName, fromColName, toColName);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.RenameColumnForTable(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// If the component-to-license table lacks any of the four license columns, it is dropped
        /// and created again from SQLCreateLicenseToComponentTable, and the rows it held are lost.
        /// </summary>
        private void ReCreateTablesForBranch(long branchId)
        {
            String tablename = String.Format("branch_{0}_tbl_wcf_component2license", String.Format("{0:D3}", branchId));
            if (this.CheckColumnExist("TotalLicenses", tablename) == false
            || this.CheckColumnExist("usedLicenses", tablename) == false
            || this.CheckColumnExist("unusedLicenses", tablename) == false
            || this.CheckColumnExist("minLicensesNeed", tablename) == false)
            {
                this.DeleteTable(tablename);
                this.CreateTable(String.Format(SQLScripts.SQLCreateLicenseToComponentTable, String.Format("{0:D3}", branchId)));
            }
        }

        /// <summary>
        /// SQLDeleteTable is formatted with the full table name and run on its own connection;
        /// errors are logged and rethrown.
        /// </summary>
        private void DeleteTable(String tableName)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection sqlConn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        sqlConn.Open();
                        SqlCommand cmdDeleteTable = sqlConn.CreateCommand();
                        cmdDeleteTable.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmdDeleteTable.CommandText = String.Format(SQLScripts.SQLDeleteTable, tableName);
                        cmdDeleteTable.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.DeleteTable(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// Runs an already formatted create script on its own connection; errors are logged and
        /// rethrown.
        /// </summary>
        private void CreateTable(String sqlScript)
        {
            try
            {
                using (SyncSecurity.Impersonate())
                {

                    using (SqlConnection sqlConn = new SqlConnection(CentralConfiguration.Current.DBSetting.ConnectionString))
                    {
                        sqlConn.Open();
                        SqlCommand cmdCreateTable = sqlConn.CreateCommand();
                        cmdCreateTable.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmdCreateTable.CommandText = sqlScript;
                        cmdCreateTable.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("InstallationTool.CreateTable(), exception: " + ex.Message, LogLevel.DEBUG);
                throw;
            }
        }

        /// <summary>
        /// Upgrade Journal Triggers.
        /// </summary>
        private void UpgradeTriggers()
        {
            // Drops and recreates the journal triggers. A failure is logged and the message
            // cleared, but nothing is thrown, so the upgrade continues either way.
            string errorMessage = string.Empty;

            if (!this.DropTriggers(ref errorMessage))
            {
                Logger.Current.WriteLog("InstallationTool.UpgradeTriggers() failed: " + errorMessage, LogLevel.ERROR);
                errorMessage = string.Empty;
            }

            if (!this.CreateTriggers(ref errorMessage))
            {
                Logger.Current.WriteLog("InstallationTool.CreateTriggers() failed: " + errorMessage, LogLevel.ERROR);
                errorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Upgrade journal table.
        /// </summary>
        private void UpgradeJournalTable()
        {
            // Same pattern for the journal objects. CreateJournalTable drops them once more before
            // creating, so the delete scripts run twice in a row here.
            string errorMessage = string.Empty;

            if (!this.DropJournalTable(ref errorMessage))
            {
                Logger.Current.WriteLog("InstallationTool.DropJournalTable() failed: " + errorMessage, LogLevel.ERROR);
                errorMessage = string.Empty;
            }

            if (!this.CreateJournalTable(ref errorMessage))
            {
                Logger.Current.WriteLog("InstallationTool.CreateJournalTable() failed: " + errorMessage, LogLevel.ERROR);
                errorMessage = string.Empty;
            }
        }

        #endregion
    }
}
