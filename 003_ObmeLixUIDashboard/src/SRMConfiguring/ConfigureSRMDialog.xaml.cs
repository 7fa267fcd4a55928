/*
 * Edits the probe schedule and stores it through ServiceManager.ASDB. The schedule is a start
 * date, a start time of day and an interval. On the first Loaded event the controls get defaults,
 * and a background load replaces them with the stored SRMConfiguration. OK validates the inputs
 * and starts a background save; a successful save fills Result and closes the window. Both jobs
 * run on the bkWorker field, SetUIForBkWorking sets isBkWorking around them, and isBkWorkLoading
 * tells This_Closing which job is running, so a close can be confirmed during a load and is
 * refused during a save.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.EmailScheduling.Controls;


namespace ObmeLix.UI.Dashboard.SRMConfiguring
{
    /// <summary>
    /// Interaction logic for ConfigureSRMDialog.xaml
    /// </summary>
    public partial class ConfigureSRMDialog : Window
    {
        #region Variables

        /// <summary>
        /// Guards This_Loaded so the defaults and the load happen once per opening; This_Closed
        /// clears it again.
        /// </summary>
        private bool isOpened = false;
        private string messageBoxTitle = "";
        
        /// <summary>
        /// Working copies of the form values: defaults from the constructor, then the loaded
        /// configuration, then read back from the controls by VerifyUserInput before the save
        /// worker uses them.
        /// </summary>
        private DateTime startDate = DateTime.Now;
        private DateTime startTime = DateTime.Now;
        private int interval;
        private BackgroundWorker bkWorker = null;
        /// <summary>
        /// True from SetUIForBkWorking(true) until SetUIForBkWorking(false) in a completion
        /// handler; This_Closing reads it together with isBkWorkLoading.
        /// </summary>
        private bool isBkWorking = false;
        private bool isBkWorkLoading = true;

        /// <summary>
        /// A struct, so the Result getter hands out a copy; later changes to this field do not
        /// reach a copy a caller already holds.
        /// </summary>
        private DialogResult dialogResult;

        #endregion
        #region Construction

        public ConfigureSRMDialog()
        {
            InitializeComponent();

            ShowInTaskbar = false;

            messageBoxTitle = this.Title;

            ServiceManager.SetDialogBoxOwner(this);

            startDate = DateTime.Now.Date;
            // Only the hour and minute of this value are used, because the save combines them with
            // startDate; its placeholder date part never reaches the service.
            startTime = new DateTime(1900, 1, 1, 14, 0, 0);
            interval = 24;
            // Starts false so that a dialog closed without a successful save reports no change.
            this.dialogResult.IsSettingsChanged = false;

            this.Loaded += new RoutedEventHandler(This_Loaded);
            this.Closed += new EventHandler(This_Closed);
            this.Closing += new CancelEventHandler(This_Closing);
        }

        public DialogResult Result
        {
            get
            {
                return this.dialogResult;
            }
        }

        public struct DialogResult
        {
            public bool IsSettingsChanged { get; set; }

            public SRMConfiguration NewConfig { get; set; }
        }
        #endregion

        private void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
        {
            if (!isOpened)
            {
                isOpened = true;

                this.dialogResult.IsSettingsChanged = false;

                this.datePicker_StartDate.Value = startDate;
                this.timePicker_StartTime.Value = startTime;
                this.textBox_Interval.Text = interval.ToString();

                LoadSettings();
            }
        }

        private void This_Closed(object eventSender, EventArgs eventArgs)
        {
            isOpened = false;
        }

        /// <summary>
        /// While background work runs, a close during a load asks the user: Yes requests
        /// cancellation through CancelAsync and lets the close go on, No cancels the close. A close
        /// during a save is always refused, so on success the save's completion handler is what
        /// closes the window. With no work running nothing is blocked.
        /// </summary>
        private void This_Closing(object eventSender, CancelEventArgs eventArgs)
        {
            if (isBkWorking)
            {
                if (isBkWorkLoading)
                {
                    if (MessageBox.Show(this,
                        WPFDashboard.Message_ConfirmCancelLoadingData,
                        messageBoxTitle,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question)
                        == MessageBoxResult.Yes)
                    {
                        this.bkWorker.CancelAsync();
                    }
                    else
                    {
                        eventArgs.Cancel = true;
                    }
                }
                else
                {
                    eventArgs.Cancel = true;
                }
            }
        }

        private void button_Ok_Click(object sender, RoutedEventArgs e)
        {
            if (!VerifyUserInput())
            {
                return;
            }

            SaveSettings();
        }

        /// <summary>
        /// Copies the control values into startDate, startTime and interval, then checks them in
        /// order, stopping at the first failure with a message and focus on that control. Only the
        /// year range of the date and a lower bound of 1 on the interval are checked here.
        /// </summary>
        private bool VerifyUserInput()
        {
            startDate = this.datePicker_StartDate.Value;
            startTime = this.timePicker_StartTime.Value;
            // The text is trimmed before conversion; a result of 0 fails the interval < 1 check
            // below.
            interval = DataConversion.StringToInt(this.textBox_Interval.Text.Trim(), 0);

            if ((startDate.Year < 1900) || (startDate.Year > 3000))
            {
                MessageBox.Show(this,
                    "The year of start date should be between 1900 and 3000.",
                    messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.datePicker_StartDate.Focus();
                return false;
            }

            
            if (interval < 1)
            {
                MessageBox.Show(this,
                    "The probe interval should be between 1 and 9999.",
                    messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textBox_Interval.Focus();
                return false;
            }
            
            return true;
        }

        private void button_Cancel_Click(object sender, RoutedEventArgs e)
        {

        }

        #region Load / Save Settings

        /// <summary>
        /// isBkWorkLoading is set before RunWorkerAsync so This_Closing sees the right job from the
        /// moment the worker starts.
        /// </summary>
        private void LoadSettings()
        {
            SetUIForBkWorking(true, WPFDashboard.PromptText_LoadingData);

            this.isBkWorkLoading = true;
            this.bkWorker = new BackgroundWorker();
            this.bkWorker.DoWork                += new DoWorkEventHandler(bkWorker_DoWork_LoadSettings);
            this.bkWorker.RunWorkerCompleted    += new RunWorkerCompletedEventHandler(bkWorker_RunWorkerCompleted_LoadSettings);
            this.bkWorker.WorkerSupportsCancellation = true;
            this.bkWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls; an exception from the service call
        /// arrives as eventArgs.Error in the completion handler.
        /// </summary>
        private void bkWorker_DoWork_LoadSettings(object eventSender, DoWorkEventArgs eventArgs)
        {
            DBService dbService = ServiceManager.ASDB;
            SRMConfiguration config = dbService.GetSRMConfiguration();

            eventArgs.Result = config;
        }

        private void bkWorker_RunWorkerCompleted_LoadSettings(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            //
            // Update UI for work complete
            //
            SetUIForBkWorking(false, null);

            // The UI is restored before this check so a cancelled load still leaves the window
            // usable.
            if (eventArgs.Cancelled)
            {
                return;
            }

            if (eventArgs.Error == null)
            {
                SRMConfiguration config = eventArgs.Result as SRMConfiguration;
                // The stored start time feeds both pickers. A value at 14:30 on some day gives
                // that day in the date picker and 14:30 in the time picker.
                startDate = config.ProbeStartTime.Date;
                startTime = config.ProbeStartTime;
                interval = config.ProbeInterval;

                this.datePicker_StartDate.Value = startDate;
                this.timePicker_StartTime.Value = startTime;
                this.textBox_Interval.Text = interval.ToString();
            }
            else
            {
                // A ServiceException with code 10004 shows nothing and keeps the values
                // This_Loaded put in the controls. Other codes, and errors that are not
                // CommunicationException, show the generic error message.
                if (eventArgs.Error is ServiceException)
                {
                    ServiceException se = (eventArgs.Error as ServiceException);
                    if ((int)se.ErrorCode == 10004)
                    {
                        // Database not ready, start first time, no config, use default config
                    }
                    else
                    {
                        MessageBox.Show(this, WPFDashboard.ConfigureSRM_UnknownError, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else if (eventArgs.Error is CommunicationException)
                {
                    // if the exception is communication, the error message is already shown by WCF error processor,
                    // nothing to do here
                }
                else
                {
                    MessageBox.Show(this, WPFDashboard.ConfigureSRM_UnknownError, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void SaveSettings()
        {
            SetUIForBkWorking(true, WPFDashboard.PromptText_SavingData);

            // False makes This_Closing refuse every close until this save completes.
            this.isBkWorkLoading = false;
            this.bkWorker = new BackgroundWorker();
            this.bkWorker.DoWork                += new DoWorkEventHandler(bkWorker_DoWork_SaveSettings);
            this.bkWorker.RunWorkerCompleted    += new RunWorkerCompletedEventHandler(bkWorker_RunWorkerCompleted_SaveSettings);
            this.bkWorker.WorkerSupportsCancellation = true;
            this.bkWorker.RunWorkerAsync();
        }

        private void bkWorker_DoWork_SaveSettings(object eventSender, DoWorkEventArgs eventArgs)
        {

            SRMConfiguration config = new SRMConfiguration();
            // Takes the date from startDate and the hour and minute from startTime, with seconds
            // set to 0; a picked time of 09:45:30 is stored as 09:45:00 on the picked date.
            config.ProbeStartTime = new DateTime(startDate.Year, startDate.Month, startDate.Day, startTime.Hour, startTime.Minute, 0);
            config.ProbeInterval = interval;

            DBService dbService = ServiceManager.ASDB;
            dbService.SetSRMConfiguration(config);

            // The saved object is returned so the completion handler can expose it through
            // Result.NewConfig.
            eventArgs.Result = config;
        }

        private void bkWorker_RunWorkerCompleted_SaveSettings(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            SetUIForBkWorking(false, null);

            if (eventArgs.Cancelled)
            {
                return;
            }

            if (eventArgs.Error == null)
            {
                // Result is filled before Close so it is complete when ShowDialog returns to the
                // caller; isBkWorking was already cleared above, so This_Closing lets this close
                // through.
                this.dialogResult.IsSettingsChanged = true;
                this.dialogResult.NewConfig = (eventArgs.Result as SRMConfiguration);
                Close();
            }
            else
            {
                // Unlike the load path, code 10004 here shows its own failed-to-save message;
                // other codes get the generic error message.
                if (eventArgs.Error is ServiceException)
                {
                    ServiceException se = (eventArgs.Error as ServiceException);
                    if ((int)se.ErrorCode == 10004)
                    {
                        MessageBox.Show(this, WPFDashboard.ConfigureSRM_FailedToSaveSRMConfiguration, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, WPFDashboard.ConfigureSRM_UnknownError, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else if (eventArgs.Error is CommunicationException)
                {
                    // if the exception is communication, the error message is already shown by WCF error processor,
                    // nothing to do here
                }
                else
                {
                    MessageBox.Show(this, WPFDashboard.ConfigureSRM_UnknownError, messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        #endregion

        #region UI

        /// <summary>
        /// Entering the working state sets isBkWorking first, and leaving it clears the flag last.
        /// The date and time pickers are hidden rather than disabled while the waiting screen shows
        /// promptMessage.
        /// </summary>
        private void SetUIForBkWorking(bool isWorking, string promptMessage)
        {
            if (isWorking)
            {
                this.isBkWorking = true;

                //
                // Disable UI
                //
                this.button_Ok.IsEnabled = false;
                this.button_Cancel.IsEnabled = false;

                //
                // Disable edits
                //
                this.datePicker_StartDate.Visibility = Visibility.Hidden;
                this.timePicker_StartTime.Visibility = Visibility.Hidden;

                //
                // Show waiting screen
                //
                this.waitingScreen.PromptText = promptMessage;
                this.waitingScreen.Visibility = Visibility.Visible;
            }
            else
            {
                //
                // Hide waiting screen
                //                
                this.waitingScreen.Visibility = Visibility.Hidden;

                //
                // Enable UI
                //
                this.button_Ok.IsEnabled = true;
                this.button_Cancel.IsEnabled = true;

                //
                // Enable edits
                //
                this.datePicker_StartDate.Visibility = Visibility.Visible;
                this.timePicker_StartTime.Visibility = Visibility.Visible;

                this.isBkWorking = false;
            }
        }
        #endregion
        /// <summary>
        /// Hides Window.Owner: reading it through this type yields null and assignments are
        /// discarded, so setting Owner through a ConfigureSRMDialog reference does not set the
        /// window's WPF owner.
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
    }
}
