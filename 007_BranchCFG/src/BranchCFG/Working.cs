/*
 * Runs a full resynchronization of the branch database with the central server on a
 * BackgroundWorker, behind a borderless progress form. Loading the form starts the worker, and
 * worker_DoWork runs a fixed sequence in order: report the branch version, check the license, wait
 * for the local SQL Server, stop the sync service, have the central server clear this branch's
 * data, stop the local engine service, rebuild the journal table, export data, recreate triggers,
 * and restart the engine. Each step sends a percentage and a message to the label and bar on the
 * UI thread. Any exception ends the sequence and is shown in worker_RunWorkerCompleted, which sets
 * DialogResult and closes the form. The shared Configuration supplies the central address,
 * credentials, database instance and paths, and on success the worker sets its sync flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using BranchCFG;
using ObmeLix.CentralDashboard.CentralManager.Utilities;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    /// <summary>
    /// The form reports its outcome only through DialogResult: OK when worker_DoWork returns
    /// normally, Abort when it throws.
    /// </summary>
    public class Working : Form, IMyForm
    {
        /// <summary>
        /// Read by the worker thread throughout worker_DoWork and written by it at the end through
        /// Sync.SyncFlag. Replacing it through Config while the worker runs would change the
        /// settings partway through the sequence.
        /// </summary>
        private Configuration m_cfg;

        // worker thread to execute the time consuming workload
        BackgroundWorker worker;

        // designer components
        private IContainer components = null;
        private Panel panel3;
        private Label txtInfo;
        private ProgressBar prog;

        // log writer
        static LogWriter logWriter = LogWriter.Current;

        // define the exception class
        private class WorkingException : Exception
        {
            /// <summary>
            /// Its message is resource text meant for the user, because worker_RunWorkerCompleted
            /// shows e.Error.Message as it is.
            /// </summary>
            public WorkingException(string message) : base (message)
            {
            }
        }

        // constructor
        public Working(Configuration cfg)
        {
            InitializeComponent();
            // The configuration is only stored here. Nothing reads it until Load starts the
            // worker.
            m_cfg = cfg;
        }

        // form load
        private void Working_Load(object sender, EventArgs e)
        {
            // prepare the background worker thread
            worker = new BackgroundWorker();
            // All handlers are attached before RunWorkerAsync. WorkerReportsProgress must be true,
            // because ReportProgress throws InvalidOperationException otherwise.
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.WorkerReportsProgress = true;

            // start the thread to do the work
            worker.RunWorkerAsync();
        }

        // progress notification
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, because the worker was started from the Load handler. Every
            // call in worker_DoWork passes a message string as UserState and a percentage from 5
            // to 95. No 100 is reported, since the form closes on completion.
            txtInfo.Text = e.UserState.ToString();
            prog.Value = e.ProgressPercentage;
        }

        // after thread completed
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown or rethrown in worker_DoWork arrives here as e.Error instead of
            // crashing the worker thread.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Abort;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }

            // close the form
            this.Close();
        }

        // worker thread
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            logWriter.Write("Working.worker_DoWork(), entered.", LogLevel.INFO);

            // The step counter only labels log lines. When the journal table cannot be created,
            // the export and trigger steps are skipped without incrementing it, so the later steps
            // log numbers two lower than on a normal run.
            int step = 0;

            try
            {
                string logMessage = string.Empty;

                // UpdateBranchVersion retries busy or connection failures on its own. A false
                // result means it has already put user-facing text into logMessage.
                if( !this.UpdateBranchVersion(ref logMessage))
                {
                    throw new WorkingException(logMessage);
                }
            
                // check license
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, Check license.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(5, BranchDBLogMessage.Message_CheckLicense);

                // Throws a plain Exception with readable license text if the central server
                // rejects the binding. The catch below rethrows it unchanged.
                this.CheckLicense();

                step++;

                // check SQL Server ready or not  
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, Check SQL Server status.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(10, Resources.Message_CheckSQLServer);

                // The dialog is shown from the worker thread. Retry checks the databases again.
                // Cancel aborts the whole sequence before anything has been stopped or cleared.
                while (!this.IsSQLServerReady())
                {
                    DialogResult rt = MessageBox.Show(Resources.Message_SQLServerNotReady, Resources.Message_Caption_Warning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                    if (rt != DialogResult.Retry)
                    {
                        if (rt == DialogResult.Cancel)
                        {
                            throw new WorkingException(Resources.Message_FullSyncCanceled);
                        }
                    }
                }

                // Pauses one second after the databases answer and before the sync service is
                // stopped.
                Thread.Sleep(1000);
                step++;

                // before doing full sync, stop the sync service: CADashboardSync
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, stopping sync service.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(20, Resources.Message_StoppingSyncService);

                // stop it only if it is running
                string syncServiceName = "CADashboardSync";

                // The service is killed only when it is running, so a stopped service is left as
                // it is.
                if (Service.IsRunning(syncServiceName))
                {
                    Service.KillService(syncServiceName);
                }

                step++;

                // clear the branch database from central database first
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, clear Branch database from Central.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(30, Resources.Message_ClearBranchDB);

                bool retryFlag = false;

                // Built from the raw Port string. A port that is not a number is not replaced
                // here, unlike the fallback in UpdateBranchVersion.
                string url = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", m_cfg.Central.CentralManager, m_cfg.Central.Port);

                ClearDBResult clearResult = ClearDBResult.Success;
                string clearMessage = string.Empty;

                int retryCount = 0;

                do
                {
                    retryFlag = false;
                    clearResult = ClearDBResult.Success;

                    try
                    {
                        // Activator.GetObject only creates a remoting proxy, so the network is
                        // first contacted by ClearBranchSiteDB. The credentials must be put into
                        // the channel properties before that call.
                        RemotingWrapper remoteSvr = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), url);
                        // set the network credential
                        IDictionary props = ChannelProperties.Of(remoteSvr);
                        props["domain"] = m_cfg.Central.Domain;
                        props["username"] = m_cfg.Central.UserName;
                        props["password"] = m_cfg.Central.Password;

                        clearResult = remoteSvr.ClearBranchSiteDB(m_cfg.Central.BranchUUID);
                    }
                    catch (Exception ex)
                    {
                        logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, clear Branch database failed, error message: {1}", step, ex.Message), LogLevel.ERROR);
                        // Any transport or remote exception ends the sequence at once with a
                        // generic connection message, without retrying. The real error goes only
                        // to the log.
                        throw new WorkingException(Resources.Message_ConnectToCentralFailed);
                    }

                    // Every result except Success and a handled ClearDBBusy leaves a non-empty
                    // clearMessage. The check after the loop turns that message into a
                    // WorkingException.
                    switch (clearResult)
                    {
                        case ClearDBResult.DatabaseCleanFailed:
                            clearMessage = Resources.Message_ClearBranchDBFailed;
                            break;
                        case ClearDBResult.DatabaseNotFound:
                            clearMessage = Resources.Message_CannotFindBranchDB;
                            break;
                        case ClearDBResult.GeneralError:
                            clearMessage = Resources.Message_GeneralError;
                            break;
                        case ClearDBResult.PasswordIncorrect:
                            clearMessage = Resources.Message_PwdIncorrect;
                            break;
                        case ClearDBResult.UUIDInvalid:
                            clearMessage = Resources.Message_InvalidUUID;
                            break;
                        case ClearDBResult.UpdateBranchStatusFailed:
                            clearMessage = Resources.Message_SetBranchStatusFailed;
                            break;
                        case ClearDBResult.BranchSuspended:
                            clearMessage = Resources.Message_BranchSuspended;
                            break;
                        case ClearDBResult.BranchDeleted:
                            clearMessage = Resources.Message_BranchDeleted;
                            break;
                        case ClearDBResult.ClearDBBusy:
                            {
                                // A busy server is retried silently up to 10 times, 2 seconds
                                // apart, which is about 20 seconds. The 11th busy answer brings up
                                // the Retry/Cancel dialog.
                                if (retryCount < 10)
                                {
                                    // just retry first, if failed, we popup the dialog
                                    retryFlag = true;
                                    Thread.Sleep(2000);
                                    retryCount++;
                                }
                                else
                                {
                                    // retry 10 times but fail, notify user to retry
                                    if (MessageBox.Show(Resources.Message_ServerBusyWhenSyncup, Resources.Message_Caption_Warning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry)
                                    {
                                        // retryCount stays at 10, so after the user picks Retry,
                                        // every further busy answer shows the dialog again at
                                        // once, with no silent retries.
                                        retryFlag = true;
                                    }
                                    else
                                    {
                                        // Cancel leaves clearResult as ClearDBBusy and sets a
                                        // message, so the check below throws and ends the
                                        // sequence.
                                        clearMessage = Resources.Message_CentralServerBusy;
                                    }
                                }
                                break;
                            }
                        case ClearDBResult.Success:
                            break;
                        default:
                            clearMessage = Resources.Message_ClearDBUnknownError;
                            break;
                    }

                } while (retryFlag);

                // Both conditions are checked, so an unmapped result and a cancelled busy wait are
                // both treated as failure.
                if (clearResult != ClearDBResult.Success || !string.IsNullOrEmpty(clearMessage))
                {
                    logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, clear Branch database failed, error message: {1}", step, clearMessage), LogLevel.ERROR);
                    throw new WorkingException(clearMessage);
                }

                step++;

                // stop services of PellaRa: CASDbEngine
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, stop PellaRa services.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(40, Resources.Message_StoppingPellaRaServices);

                // Runs net.exe and blocks until it exits. The outcome of the stop command is not
                // checked before the triggers are dropped.
                this.StopPellaRaServices();

                step++;

                // delete the triggers and the journal table
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, delete database triggers.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(50, Resources.Message_DeletingTriggers);

                // The triggers are dropped before the journal table. Export and recreation below
                // then start from a database with neither.
                Database sqlDatabase = new Database(m_cfg);
                sqlDatabase.DropTriggers();
                sqlDatabase.DropJournalTable();

                step++;

                // create journal table again
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, create journal table.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(60, Resources.Message_CreatingJournalTable);

                // The table is dropped again just before it is created, so CreateJournalTable
                // always starts without an existing table.
                sqlDatabase.DropJournalTable();
                bool createJournalTableFailed = false;
                // A failure here does not throw. The export, the triggers and the sync flag are
                // skipped, but the engine is still restarted and the form still ends with OK.
                if (!sqlDatabase.CreateJournalTable())
                {
                    createJournalTableFailed = true;
                }

                step++;

                // export data to dest
                if (!createJournalTableFailed)
                {
                    logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, export data.", step), LogLevel.INFO);
                    // report progress
                    worker.ReportProgress(70, Resources.Message_ExportingData);

                    // Runs only when the journal table exists. Sync exports the local data for
                    // this branch.
                    sqlDatabase.Sync();

                    step++;
                }

                // create the triggers
                if (!createJournalTableFailed)
                {
                    logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, create triggers.", step), LogLevel.INFO);
                    // report progress
                    worker.ReportProgress(80, Resources.Message_CreatingTrigger);

                    // The triggers are dropped again before creation, so a partial set left by
                    // earlier steps cannot collide with the new ones.
                    sqlDatabase.DropTriggers();
                    sqlDatabase.CreateTriggers();

                    step++;
                }

                // start services of PellaRa: CASDbEngine
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, start PellaRa services.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(90, Resources.Message_StartingPellaRaServices);

                // Runs even when journal creation failed, so the engine service is restarted on
                // both paths.
                this.StartPellaRaServices();

                step++;

                // start sync service
                logWriter.Write(string.Format("Working.worker_DoWork(), step {0}, start sync-up service.", step), LogLevel.INFO);
                // report progress
                worker.ReportProgress(95, Resources.Message_StartingSyncService);

                // The worker does not start the sync service itself. It sets MainForm.StartService
                // and SyncFlag to 1 on the shared configuration, only when the journal table was
                // created.
                if (!createJournalTableFailed)
                {
                    MainForm.StartService = true;
                    m_cfg.Sync.SyncFlag = 1;
                }
            }
            catch (Exception ex)
            {
                // Logs the failing step at INFO level. The bare throw keeps the original exception
                // and stack trace for e.Error.
                logWriter.Write(string.Format("Working.worker_DoWork(), error occurred during step {0}, error message: {1}.", step, ex.Message), LogLevel.INFO);
                throw;
            }

            logWriter.Write("Working.worker_DoWork(), exit.", LogLevel.INFO);
        }

        /// <summary>
        /// Asks the central server to allow this branch office to bind to it, sending the locally
        /// installed server version with ServicePack forced to 0. No credentials are set on this
        /// proxy, unlike the clear and version-update calls.
        /// </summary>
        private void CheckLicense()
        {
            string url = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", m_cfg.Central.CentralManager, m_cfg.Central.Port);
            RemotingWrapper remoteSvr = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), url);

            PellaRaVersionInfo versionInfo = PellaRaInfo.GetServerVersion();
            BranchVersionInfo branchVersion = new BranchVersionInfo();
            branchVersion.BuildNumber = versionInfo.BuildNumber;
            branchVersion.MajorVersion = versionInfo.MajorVersion;
            branchVersion.MinorVersion = versionInfo.MinorVersion;
            branchVersion.ServicePack = 0;

            LicenseCheckResults result = remoteSvr.CheckLicenseEx(
                m_cfg.Branch.BranchOfficeID, LicCheckOperation.LC_BranchBindToCentral,
                m_cfg.Central.BranchUUID, branchVersion);

            // Any result other than LR_Success is logged with its code and turned into an
            // exception whose message is the readable text from DashboardLicenseManager.
            if (result != LicenseCheckResults.LR_Success)
            {
                logWriter.Write(
                    string.Format("Check License for branch [{0}] failed, return code: {1}", m_cfg.Branch.BranchOfficeID, result.ToString()),
                    LogLevel.ERROR);
                throw new Exception(DashboardLicenseManager.ResultToString(result));
            }
        }

        /// <summary>
        /// Checks reachability only: it returns true if a connection to dbName opens, and false for
        /// any exception. The connection is closed immediately by the using block.
        /// </summary>
        private bool IsDBReady(string dbName)
        {
            // The whole check runs under the identity returned by SyncSecurity.Impersonate, which
            // Windows authentication below relies on.
            using (SyncSecurity.Impersonate())
            {
                try
                {
                    // create a connection string
                    String connectionString = "";
                    // Windows authentication uses integrated security. Other modes put the
                    // configured SQL user and password in the string. Both use a fixed 30-second
                    // connection timeout.
                    if (m_cfg.PellaRa.AuthType == SQLAuthType.Windows)
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True; connection timeout=30",
                            m_cfg.PellaRa.DBInstanceName,
                            dbName, m_cfg.ASDB.Timeout);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};PWD={3}; connection timeout=30",
                            m_cfg.PellaRa.DBInstanceName,
                            dbName,
                            m_cfg.PellaRa.DBUsername,
                            m_cfg.PellaRa.DBPassword);
                    }

                    // create a DB connection object
                    SqlConnection mySqlConnection = new SqlConnection(connectionString);

                    // open the connection, if failed, return false
                    using (mySqlConnection)
                    {
                        try
                        {
                            // A failed Open returns false, and the using block disposes the
                            // connection on the way out.
                            mySqlConnection.Open();
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                }
                catch (Exception)
                {
                    // if command timed out, we also return false
                    return false;
                }
            }

            // return true
            return true;
        }

        /// <summary>
        /// Sends the local server version to the central server, retrying transient failures. It
        /// returns true on success, or false with errMsg set to user-facing text.
        /// </summary>
        private bool UpdateBranchVersion(ref string errMsg)
        {
            PellaRaVersionInfo versionInfo = PellaRaInfo.GetServerVersion();
            BranchVersionInfo branchVersion = new BranchVersionInfo();
            branchVersion.BuildNumber = versionInfo.BuildNumber;
            branchVersion.MajorVersion = versionInfo.MajorVersion;
            branchVersion.MinorVersion = versionInfo.MinorVersion;
            branchVersion.ServicePack = 0;

            int iPort = 0;
            try
            {
                // A Port value that does not parse, such as an empty string, falls back to 10081.
                // The failure is only logged.
                iPort = int.Parse(m_cfg.Central.Port);
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("Working.UpdateBranchVersion(), parse port number failed: {0}", ex.Message), LogLevel.INFO);
                iPort = 10081;
            }

            string url = string.Format("tcp://{0}:{1}/CDASHSyncer.rem",
                m_cfg.Central.CentralManager, iPort);

            int iRetryCount = 0;

            UpdateBranchVersionResult result;

            while (true)
            {
                // The result is reset before each attempt. If the remote call throws, result stays
                // Success, and connectFailed decides the outcome.
                result = UpdateBranchVersionResult.Success;
                bool connectFailed = false;

                try
                {
                    RemotingWrapper remoteSvr = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), url);
                    // set the network credential
                    IDictionary props = ChannelProperties.Of(remoteSvr);
                    props["domain"] = m_cfg.Central.Domain;
                    props["username"] = m_cfg.Central.UserName;
                    props["password"] = m_cfg.Central.Password;

                    result = remoteSvr.UpdateBranchVersion(m_cfg.Central.BranchUUID, branchVersion);
                }
                catch (Exception ex)
                {
                    logWriter.Write(string.Format("Working.UpdateBranchVersion(), parse port number failed: {0}", ex.Message), LogLevel.INFO);
                    connectFailed = true;
                }

                // Only a completed call that returns Success counts. A thrown call leaves result
                // as Success but goes on to the switch.
                if (!connectFailed && result == UpdateBranchVersionResult.Success)
                    return true;

                // some error happens
                bool error = false;
                // Password, UUID, suspended and deleted results are final and return false with
                // their own message. Busy, database errors, an exception (result still Success)
                // and any unknown value fall to error = true and are retried.
                switch (result)
                {
                    case UpdateBranchVersionResult.Error_PasswordInvalid:
                        errMsg = Resources.Message_PwdIncorrect;
                        break;
                    case UpdateBranchVersionResult.Error_UUIDInvalid:
                        errMsg = Resources.Message_InvalidUUID;
                        break;
                    case UpdateBranchVersionResult.Error_BranchSuspended:
                        errMsg = Resources.Message_BranchSuspended;
                        break;
                    case UpdateBranchVersionResult.Error_BranchDeleted:
                        errMsg = Resources.Message_BranchDeleted;
                        break;
                    case UpdateBranchVersionResult.Error_CentralDBBusy:
                    case UpdateBranchVersionResult.Error_CentralDBError:
                    case UpdateBranchVersionResult.Error_DetectDBBusy:
                    case UpdateBranchVersionResult.Error_DetectDBError:
                        error = true;
                        break;
                    default:
                        error = true;
                        break;

                }

                // Example: four busy answers in a row take four retries and 40 seconds of sleep,
                // and the fifth attempt succeeds. Twenty retries fail, which is 21 attempts over
                // about 200 seconds, and then errMsg becomes UpdateVersionFailed.
                if (!error)
                    return false;

                // retry ?
                if (iRetryCount < 20)
                {
                    iRetryCount++;
                }
                else
                {
                    errMsg = Resources.Message_UpdateVersionFailed;
                    return false;
                }

                // Waits 10 seconds before the next attempt, blocking the worker thread rather than
                // the UI.
                Thread.Sleep(10 * 1000);
            }
        }
 
        /// <summary>
        /// The SQLE server type needs only asdb to answer. Other types need asdb, aspath and aslog,
        /// and &amp;&amp; stops at the first database that fails.
        /// </summary>
        private bool IsSQLServerReady()
        {
            if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLE)
            {
                return this.IsDBReady("asdb");
            }
            else
            {
                return this.IsDBReady("asdb") && this.IsDBReady("aspath") && this.IsDBReady("aslog");
            }
        }

        /// <summary>
        /// Stops the engine service through net.exe with a hidden window and waits for net.exe to
        /// exit. It then writes a warning entry to the database log, whatever the command's exit
        /// code.
        /// </summary>
        private void StopPellaRaServices()
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = "net.exe";
            psi.Arguments = "stop CASDbEngine";
            psi.WorkingDirectory = m_cfg.PellaRaHome;
            psi.CreateNoWindow = false;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            Process process = new Process();
            process.StartInfo = psi;
            process.Start();
            process.WaitForExit();
            logWriter.WriteDBLog(m_cfg.ConnectioinString, LogLevel.WARNING, Resources.LogMsg_DBEngineStopped);

        }

        /// <summary>
        /// Mirrors StopPellaRaServices with "start". It blocks until net.exe exits and then logs
        /// the restart to the database log.
        /// </summary>
        private void StartPellaRaServices()
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = "net.exe";
            psi.Arguments = "start CASDbEngine";
            psi.WorkingDirectory = m_cfg.PellaRaHome;
            psi.CreateNoWindow = false;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            Process process = new Process();
            process.StartInfo = psi;
            process.Start();
            process.WaitForExit();
            logWriter.WriteDBLog(m_cfg.ConnectioinString, LogLevel.WARNING, Resources.LogMsg_DBEngineStarted);
        }

        #region IMyForm 成员

        /// <summary>
        /// Replaces the configuration that all later steps of the worker read.
        /// </summary>
        public Configuration Config
        {
            get
            {
                return m_cfg;
            }
            set
            {
                m_cfg = value;
            }
        }

        /// <summary>
        /// Intentionally empty. This form does nothing when the module changes.
        /// </summary>
        public void ChangeModule()
        {
        }

        /// <summary>
        /// Always false: this form is never treated as a wizard page.
        /// </summary>
        public bool IsWizardMode()
        {
            return false;
        }

        #endregion

        #region designer

        /// <summary>
        /// Disposes the designer container when it has been created, then lets Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, sizes and texts come from the form's localized resources through ApplyResources.
        /// Attaching Working_Load here is what starts the worker as soon as the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Working));
            this.panel3 = new Panel();
            this.prog = new ProgressBar();
            this.txtInfo = new Label();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(224, 224, 224);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.prog);
            this.panel3.Controls.Add(this.txtInfo);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // prog
            // 
            resources.ApplyResources(this.prog, "prog");
            this.prog.Name = "prog";
            // 
            // txtInfo
            // 
            resources.ApplyResources(this.txtInfo, "txtInfo");
            this.txtInfo.Name = "txtInfo";
            // 
            // Working
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Working";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.Working_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
