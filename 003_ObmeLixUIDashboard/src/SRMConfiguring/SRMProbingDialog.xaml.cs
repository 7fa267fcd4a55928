/*
 * Shows the prober's state and schedule, lets the user start a probe run and opens
 * ConfigureSRMDialog to change the schedule. On the first Loaded event it queries status and
 * configuration on a background worker and starts a five-second DispatcherTimer that repeats the
 * query, skipping a tick while a query is still running. Only the first query shows the waiting
 * screen; later ones update the labels silently. Once a Busy status has been seen, hasRun turns a
 * later Idle into a Complete label. Status queries and probe starts each store a new worker in the
 * shared bkWorker field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.EmailScheduling.Controls;
using ObmeLix.UI.CentralManager.Util;


namespace ObmeLix.UI.Dashboard.SRMConfiguring
{
    /// <summary>
    /// SRMProbingDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SRMProbingDialog : Window
    {
        #region variables

        private bool isOpened = false;
        private string messageBoxTitle = "";

        private BackgroundWorker bkWorker = null;
        /// <summary>
        /// True while a status query is running; timer_Tick reads it so polls never overlap.
        /// </summary>
        private bool isGettingStatus = false;
        private DispatcherTimer timer;

        /// <summary>
        /// Limits the waiting screen to the first query; cleared when that query completes.
        /// </summary>
        private bool isInitialGetStatus = true;
        /// <summary>
        /// Set once a status query reports Busy and never cleared while the dialog exists, so a
        /// later Idle is reported as Complete instead of Ready.
        /// </summary>
        private bool hasRun = false;

        private WindowHelpHandler windowHelpHandler;

        #endregion

        #region inner definations

        /// <summary>
        /// ServiceNotReady comes only from a ServiceException with code 30001; Unknown comes from
        /// any other failure or from an unmatched prober value.
        /// </summary>
        private enum Prober_Status
        {
            Idle, Busy, ServiceNotReady, Unknown
        }

        /// <summary>
        /// Carries both query outcomes out of the worker; config stays null when
        /// IsGetConfigurationFailed is true.
        /// </summary>
        private class GetStatusResult
        {
            public Prober_Status proberStatus;
            public SRMConfiguration config;
            public bool IsGetConfigurationFailed;
        }

        #endregion

        #region Construction

        public SRMProbingDialog()
        {
            InitializeComponent();

            ShowInTaskbar = false;

            messageBoxTitle = this.Title;

            ServiceManager.SetDialogBoxOwner(this);

            this.Loaded += new RoutedEventHandler(This_Loaded);
            this.Closed += new EventHandler(This_Closed);

            // DispatcherTimer ticks run on the UI thread, so timer_Tick can read isGettingStatus
            // and start workers without locking. The timer starts disabled; This_Loaded starts it
            // after launching the first query.
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 5);
            timer.Tick += new EventHandler(timer_Tick);
            timer.IsEnabled = false;

            windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_SRMProbingDialog);
        }

        /// <summary>
        /// Stops the timer if it is still enabled at finalization; This_Closed normally stops it
        /// first.
        /// </summary>
        ~SRMProbingDialog()
        {
            if (timer.IsEnabled)
            {
                timer.Stop();
            }
        }
        #endregion

        private void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
        {
            if (!isOpened)
            {
                isOpened = true;

                // The first query is launched before polling starts; the first tick then comes
                // five seconds later.
                GetStatus();
                timer.Start();
            }
        }

        private void This_Closed(object eventSender, EventArgs eventArgs)
        {
            isOpened = false;

            timer.Stop();
        }

        private void button_ProbeNow_Click(object sender, RoutedEventArgs e)
        {
            StartProbing();
        }

        private void button_Configure_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the configure dialog closes. Only when a save succeeded is
            // the new configuration shown as valid, without waiting for the next poll.
            ConfigureSRMDialog dialog = new ConfigureSRMDialog();
            dialog.Owner = this;
            dialog.ShowDialog();

            ConfigureSRMDialog.DialogResult dr = dialog.Result;
            if (dr.IsSettingsChanged)
            {
                SetSRMConfigureToUI(true, dialog.Result.NewConfig);
            }
        }

        #region Get Status

        private void GetStatus()
        {
            isGettingStatus = true;
            if (isInitialGetStatus)
            {
                SetUIForBkWorking(true, WPFDashboard.PromptText_LoadingData);
            }

            bkWorker = new BackgroundWorker();
            bkWorker.DoWork += new DoWorkEventHandler(bkWorker_DoWork_GetStatus);
            bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorker_RunWorkerCompleted_GetStatus);
            bkWorker.WorkerSupportsCancellation = true;
            bkWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread. The status and configuration calls sit in separate try blocks,
        /// so one failing still lets the other run, and neither exception reaches the completion
        /// handler. Prober values map as Idel to Idle and Busy to Busy; anything else becomes
        /// Unknown.
        /// </summary>
        private void bkWorker_DoWork_GetStatus(object eventSender, DoWorkEventArgs eventArgs)
        {
            GetStatusResult result = new GetStatusResult();
            result.proberStatus = Prober_Status.Unknown;
            result.IsGetConfigurationFailed = false;

            DBService dbService = ServiceManager.ASDB;

            //
            // Get prober status
            //
            try
            {
                SRMProberStatus proberStatus = dbService.GetSRMProberStatus();
                if (proberStatus == SRMProberStatus.Idel)
                {
                    result.proberStatus = Prober_Status.Idle;
                }
                else if (proberStatus == SRMProberStatus.Busy)
                {
                    result.proberStatus = Prober_Status.Busy;
                }
                else
                {
                    result.proberStatus = Prober_Status.Unknown;
                }
            }
            catch (Exception e)
            {
                if (e is ServiceException)
                {
                    ServiceException se = (e as ServiceException);
                    // Code 30001 is the only code mapped to ServiceNotReady; every other code
                    // gives Unknown.
                    if ((int)se.ErrorCode == 30001)
                    {
                        result.proberStatus = Prober_Status.ServiceNotReady;
                    }
                    else
                    {
                        result.proberStatus = Prober_Status.Unknown;
                    }
                }
                else
                {
                    result.proberStatus = Prober_Status.Unknown;
                }
            }

            //
            // Get configuration
            //
            try
            {
                result.config = dbService.GetSRMConfiguration();
            }
            catch
            {
                // Any failure here only sets the flag, and the display then shows the unknown
                // start time and interval texts.
                result.IsGetConfigurationFailed = true;
            }

            eventArgs.Result = result;
        }

        /// <summary>
        /// isGettingStatus is cleared first so the next tick can poll even when this result is
        /// discarded. The UI is restored before the status is applied because
        /// SetUIForBkWorking(false) always enables Probe Now, and SetProberStatusToUI must decide
        /// last. A non-null Error changes nothing on screen.
        /// </summary>
        private void bkWorker_RunWorkerCompleted_GetStatus(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            isGettingStatus = false;

            if (isInitialGetStatus)
            {
                SetUIForBkWorking(false, null);
                isInitialGetStatus = false;
            }

            if (eventArgs.Cancelled)
            {
                return;
            }

            if (eventArgs.Error == null)
            {
                GetStatusResult result = eventArgs.Result as GetStatusResult;
                // Latch example: polls returning Idle, Busy, Busy, Idle display Ready, Running,
                // Running, Complete.
                if (!hasRun)
                {
                    if (result.proberStatus == Prober_Status.Busy)
                    {
                        hasRun = true;
                    }
                }

                SetProberStatusToUI(result.proberStatus, hasRun);
                SetSRMConfigureToUI(! result.IsGetConfigurationFailed, result.config);
            }
        }

        /// <summary>
        /// Idle maps to Ready, or to Complete when the flag is set; ServiceNotReady has its own
        /// text, and Unknown or any other value gives the unknown text.
        /// </summary>
        private string ProberStatusToString(Prober_Status status, bool showIdleAsComplete)
        {
            switch (status)
            {
                case Prober_Status.Idle:
                    if (!showIdleAsComplete)
                    {
                        return WPFDashboard.SRMProbingStatus_Ready;
                    }
                    else
                    {
                        return WPFDashboard.SRMProbingStatus_Complete;
                    }
                case Prober_Status.Busy:
                    return WPFDashboard.SRMProbingStatus_Running;
                case Prober_Status.ServiceNotReady:
                    return WPFDashboard.SRMProbingStatus_ServiceNotReady;
                default:
                    return WPFDashboard.SRMProbingStatus_Unknown;
            }
        }

        private void timer_Tick(object eventSender, EventArgs eventArgs)
        {
            if (!isGettingStatus)
            {
                GetStatus();
            }
        }

        #endregion

        #region Start Probing

        /// <summary>
        /// Shows the please-wait screen and starts a worker that asks the service to begin probing,
        /// replacing bkWorker just as GetStatus does.
        /// </summary>
        private void StartProbing()
        {
            SetUIForBkWorking(true, WPFDashboard.PromptText_PleaseWait);

            bkWorker = new BackgroundWorker();
            bkWorker.DoWork += new DoWorkEventHandler(bkWorker_DoWork_StartProbing);
            bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorker_RunWorkerCompleted_StartProbing);
            bkWorker.WorkerSupportsCancellation = true;
            bkWorker.RunWorkerAsync();
        }

        private void bkWorker_DoWork_StartProbing(object eventSender, DoWorkEventArgs eventArgs)
        {
            DBService dbService = ServiceManager.ASDB;

            dbService.StartSRMProbing();
        }

        /// <summary>
        /// On success the label shows Running at once and Probe Now is disabled before the next
        /// poll confirms it; false for showIdleAsComplete has no effect on Busy. On failure,
        /// ServiceException codes 30001, 30002 and 10004 each get their own message, other codes
        /// and other errors get the generic one, and a CommunicationException shows nothing.
        /// </summary>
        private void bkWorker_RunWorkerCompleted_StartProbing(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            SetUIForBkWorking(false, null);

            if (eventArgs.Cancelled)
            {
                return;
            }

            if (eventArgs.Error == null)
            {
                SetProberStatusToUI(Prober_Status.Busy, false);
            }
            else
            {
                if (eventArgs.Error is ServiceException)
                {
                    ServiceException se = (eventArgs.Error as ServiceException);
                    if ((int)se.ErrorCode == 30001)
                    {
                        MessageBox.Show(this, WPFDashboard.ConfigureSRM_SRMServiceIsNotReady, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if ((int)se.ErrorCode == 30002)
                    {
                        MessageBox.Show(this, WPFDashboard.ConfigureSRM_SRMProberIsBusy, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if ((int)se.ErrorCode == 10004)
                    {
                        MessageBox.Show(this, WPFDashboard.ConfigureSRM_FailedToStartSRMProbing, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, WPFDashboard.ConfigureSRM_UnknownError, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);

                    }
                }
                else if (eventArgs.Error is CommunicationException)
                {
                    // Nothing
                }
                else
                {
                    MessageBox.Show(this, WPFDashboard.ConfigureSRM_UnknownError, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        #endregion

        #region Configure SRM

        /// <summary>
        /// Returns the first scheduled run strictly after now; before the start time that is the
        /// start time itself. Without a valid configuration it assumes a daily run at 14:00, today
        /// if that is still ahead and otherwise tomorrow, and config is not read.
        /// </summary>
        private DateTime ComputeNextExecTime(bool isValid, SRMConfiguration config)
        {
            DateTime now = DateTime.Now;
            DateTime time;
            if (isValid)
            {
                if (now < config.ProbeStartTime)
                {
                    time = config.ProbeStartTime;
                }
                else
                {
                    TimeSpan ts = now - config.ProbeStartTime;
                    // Elapsed whole hours are rounded down to a multiple of the interval, then one
                    // interval is added. With start 14:00, interval 24 and 77 hours elapsed: 77 /
                    // 24 = 3, (3 + 1) * 24 = 96, giving 14:00 four days after the start. An
                    // elapsed time of exactly 48 hours gives 72, not 48.
                    int hours = ((int)ts.TotalHours / config.ProbeInterval + 1) * config.ProbeInterval;
                    ts = new TimeSpan(hours, 0, 0);
                    time = config.ProbeStartTime + ts;
                }
            }
            else
            {
                time = new DateTime(now.Year, now.Month, now.Day, 14, 0, 0);
                if (now >= time)
                {
                    time = time.AddDays(1.0);
                }
            }

            return time;
        }

        #endregion

        #region UI

        /// <summary>
        /// The progress bar animates only for Busy, and Probe Now is enabled only for Idle.
        /// </summary>
        private void SetProberStatusToUI(Prober_Status status, bool showIdleAsComplete)
        {
            textBlock_ProbingStatus.Text = ProberStatusToString(status, showIdleAsComplete);

            this.progressBar_WorkingProgress.IsIndeterminate = (status == Prober_Status.Busy);

            bool isIdle = (status == Prober_Status.Idle);
            this.button_ProbeNow.IsEnabled = isIdle;
        }

        /// <summary>
        /// When isValid is false, config may be null; only the computed next run is shown, and the
        /// start time and interval get their unknown texts. The "g" format is the current culture's
        /// short date plus short time.
        /// </summary>
        private void SetSRMConfigureToUI(bool isValid, SRMConfiguration config)
        {
            DateTime nextExecTime = ComputeNextExecTime(isValid, config);
            this.textBlock_NextExecTime.Text = nextExecTime.ToString("g");
            if (isValid)
            {
                this.textBlock_StartFrom.Text = config.ProbeStartTime.ToString();
                this.textBlock_Interval.Text = String.Format(WPFDashboard.SRMProbingDialogBox_Intervals, config.ProbeInterval);
            }
            else
            {
                this.textBlock_StartFrom.Text = WPFDashboard.SRMProbingDialogBox_StartTime_Unknown;
                this.textBlock_Interval.Text = WPFDashboard.SRMProbingDialogBox_Interval_Unknown;
            }
        }

        /// <summary>
        /// Tracks no working flag, and leaving the working state enables Probe Now whatever the
        /// prober status is, which is why the completion handlers apply the status afterwards.
        /// </summary>
        private void SetUIForBkWorking(bool isWorking, string promptMessage)
        {
            if (isWorking)
            {
                button_Cancel.IsEnabled = false;

                this.button_ProbeNow.IsEnabled = false;
                this.button_Configure.IsEnabled = false;

                this.waitingScreen.PromptText = promptMessage;
                this.waitingScreen.Visibility = Visibility.Visible;
            }
            else
            {
                this.waitingScreen.Visibility = Visibility.Hidden;

                button_Cancel.IsEnabled = true;

                this.button_ProbeNow.IsEnabled = true;
                this.button_Configure.IsEnabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Reads as null and discards assignments, hiding Window.Owner for code that holds an
        /// SRMProbingDialog reference.
        /// </summary>
        public new Window Owner
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        private void button_Help_Click(object sender, RoutedEventArgs e)
        {
            windowHelpHandler.ShowHelp();
        }
    }
}
