/*
 * Shows the email scheduler's log messages for the current user in a window and lets the user
 * refresh or clear them. Loading and clearing each run on a fresh BackgroundWorker that calls the
 * DB service off the UI thread. Its completion handler runs back on the UI thread, restores the
 * buttons, shows any error and sets the Clear button from the list's item count. The flags
 * isBkWorking and isBkWorkLoading are shared with the Closing handler, which asks before
 * abandoning a load but silently refuses to close while a clear is running.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using ObmeLix.UI.Dashboard.Resource;
    using ObmeLix.CommunicationFoundation.Client;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using System.ServiceModel;

    /// <summary>
    /// A Window to display some LogMessages about email scheduling
    /// </summary>
    public partial class ScheduleLogMessageViewer : System.Windows.Window
    {
        #region Private Variables
        /// <summary>
        /// Set on the first Loaded event so that a later Loaded does not start a second load.
        /// </summary>
        private bool isOpened = false;
        /// <summary>
        /// Captured from the XAML-set Title in the constructor and used as the caption of every
        /// message box except the clear confirmation, which reads Title directly.
        /// </summary>
        private string messageBoxTitle = "";
        /// <summary>
        /// Replaced by a new instance for each load or clear; the Closing handler cancels whichever
        /// one is current.
        /// </summary>
        private BackgroundWorker bkWorker;
        /// <summary>
        /// True from the moment SetUIForBkWorking disables the buttons until it re-enables them;
        /// Closing only intervenes while it is true.
        /// </summary>
        private bool isBkWorking;
        /// <summary>
        /// Tells Closing what kind of work is running: true for a load, which may be cancelled, and
        /// false for a clear, which Closing will not interrupt.
        /// </summary>
        private bool isBkWorkLoading = true;
        #endregion

        /// <summary>
        /// Constructor, set UI
        /// </summary>
        public ScheduleLogMessageViewer()
        {
            InitializeComponent();

            this.messageBoxTitle = this.Title;

            this.Loaded += this.This_Loaded;
            this.Closing += this.This_Closing;
        }

        #region Evetn Handlers

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this.isOpened)
            {
                this.isOpened = true;
                // Loading runs in the background, so Focus is reached while the waiting screen is
                // still shown.
                this.InitMessageList();
                this.listView_MessageList.Focus();
            }
        }

        /// <summary>
        /// Idle windows close without asking. While work runs, a clear blocks the close outright
        /// and a load asks the user whether to abandon it.
        /// </summary>
        private void This_Closing(object eventSender, System.ComponentModel.CancelEventArgs eventArgs)
        {
            if (this.isBkWorking)
            {
                if (!this.isBkWorkLoading)
                {
                    eventArgs.Cancel = true;
                    return;
                }

                MessageBoxResult result = MessageBox.Show(
                    this,
                    WPFDashboard.Message_ConfirmCancelLoadingData,
                    this.messageBoxTitle,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // Only requests cancellation; Cancel is left false, so the window goes on
                    // closing without waiting for the worker to finish.
                    this.bkWorker.CancelAsync();
                }
                else
                {
                    eventArgs.Cancel = true;
                }
            }
        }
        #endregion

        #region General

        /// <summary>
        /// Set UI for working, disable or enable some controls
        /// </summary>
        /// <param name="isWorking">is this function called for some working, like execute a query</param>
        /// <param name="promptMessage">the message to be shown, only used if isWorking is true</param>
        private void SetUIForBkWorking(bool isWorking, string promptMessage)
        {
            // Callers pair each true call, made before a worker starts, with a false call from
            // that worker's completion handler, so the buttons stay disabled for the worker's
            // whole run.
            if (isWorking)
            {
                this.isBkWorking = true;
                // Enable or disable the controls we need
                this.button_Refresh.IsEnabled = false;
                this.button_Clear.IsEnabled = false;
                this.button_Close.IsEnabled = false;
                // Show the waiting sceen
                this.waitingScreen.PromptText = promptMessage;
                this.waitingScreen.Visibility = Visibility.Visible;
            }
            else
            {
                // Hide the waiting sceen
                this.waitingScreen.Visibility = Visibility.Hidden;
                // Enable or disable the controls we need
                this.button_Refresh.IsEnabled = true;
                this.button_Clear.IsEnabled = true;
                this.button_Close.IsEnabled = true;

                this.isBkWorking = false;
            }
        }
        #endregion

        #region Init Message List

        private void InitMessageList()
        {
            // Set UI for background working
            this.SetUIForBkWorking(
                true,
                WPFDashboard.PromptText_LoadingData);
            // Set after SetUIForBkWorking but before RunWorkerAsync, so Closing treats this run as
            // a cancellable load.
            this.isBkWorkLoading = true;
            // New BackgroundWorker
            this.bkWorker = new BackgroundWorker();
            this.bkWorker.DoWork += new DoWorkEventHandler(this.bkWorker_DoWork_InitMessageList);
            this.bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkWorker_RunWorkerCompleted_InitMessageList);
            // Without this, the CancelAsync call from Closing would throw.
            this.bkWorker.WorkerSupportsCancellation = true;
            // Start it
            this.bkWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and must not touch controls. Any exception from the service call
        /// is caught by BackgroundWorker and arrives as Error in the completion handler.
        /// </summary>
        private void bkWorker_DoWork_InitMessageList(object eventSender, DoWorkEventArgs eventArgs)
        {
            DBService dbService = ServiceManager.ASDB;
            LogMessageFilter filter = new LogMessageFilter();
            filter.FilterFlag = 9u;
            filter.UserId = ServiceManager.CurrentUserId;
            filter.Source = "Scheduler";
            LogMessage[] messages = dbService.GetLogMessageList(filter, -1, -1);

            eventArgs.Result = messages;
        }

        /// <summary>
        /// Runs on the UI thread. A cancelled run leaves the list as it was. A communication
        /// failure shows nothing here, while service and other errors each get a message box.
        /// </summary>
        private void bkWorker_RunWorkerCompleted_InitMessageList(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            // Enable controls, hide waiting sceen
            this.SetUIForBkWorking(false, null);
            // Check if cancelled
            if (!eventArgs.Cancelled)
            {
                // Check if there're some error
                if (eventArgs.Error == null)
                {
                    // Get the message list from the stuff we set in "DoWork"
                    LogMessage[] messages = eventArgs.Result as LogMessage[];
                    if (messages == null)
                    {
                        // A null result becomes an empty array, so the list is bound to something
                        // and Items.Count below reads zero.
                        messages = new LogMessage[0];
                    }

                    this.listView_MessageList.ItemsSource = messages;
                    if (this.listView_MessageList.Items.Count > 0)
                    {
                        // Selecting the first row only when one exists avoids setting an index on
                        // an empty list.
                        this.listView_MessageList.SelectedIndex = 0;
                    }
                }
                else
                {
                    if (eventArgs.Error is ServiceException)
                    {
                        ServiceException serviceException = eventArgs.Error as ServiceException;
                        // Database errors get a specific message; any other service error code
                        // falls back to the generic unknown-error text.
                        if (serviceException.ErrorCode == ServerErrorCode.Generic_DBError)
                        {
                            MessageBox.Show(
                                this,
                                WPFDashboard.EmailScheduling_FailedToGetLogMessages,
                                this.messageBoxTitle,
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        }
                        else
                        {
                            MessageBox.Show(
                                this,
                                WPFDashboard.EmailScheduling_UnknownError,
                                this.messageBoxTitle,
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        }
                    }
                    else if (eventArgs.Error is CommunicationException)
                    {
                        // do nothing
                    }
                    else
                    {
                        MessageBox.Show(
                            this,
                            WPFDashboard.EmailScheduling_UnknownError,
                            this.messageBoxTitle,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    }
                }
            }

            // SetUIForBkWorking has just re-enabled Clear unconditionally, so this narrows it.
            // With zero messages, or after a failed or cancelled refresh that left the list
            // unbound, Clear stays disabled.
            this.button_Clear.IsEnabled = !(this.listView_MessageList.Items.Count == 0);
        }
        #endregion

        #region Button Events

        private void button_Refresh_Click(object eventSender, RoutedEventArgs eventArgs)
        {
            // Unbinding first empties the view, so a load that fails or is cancelled leaves an
            // empty list rather than stale rows.
            this.listView_MessageList.ItemsSource = null;
            this.InitMessageList();
        }

        private void button_Clear_Click(object eventSender, RoutedEventArgs eventArgs)
        {
            MessageBoxResult result = MessageBox.Show(
                this,
                WPFDashboard.EmailScheduling_ClearLogMessagesConfirm,
                this.Title,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                // Confirmation happens on the UI thread before any worker is created; declining
                // leaves everything unchanged.
                this.ClearLogMessages();
            }
        }
        #endregion

        #region Clear Log Messages

        private void ClearLogMessages()
        {
            // Set UI for background working
            this.SetUIForBkWorking(
                true,
                WPFDashboard.PromptText_ClearingData);
            // False marks this run as a clear, so Closing refuses to close the window until it
            // completes.
            this.isBkWorkLoading = false;
            // New BackgroundWorker
            this.bkWorker = new BackgroundWorker();
            this.bkWorker.DoWork += new DoWorkEventHandler(this.bkWorker_DoWork_ClearLogMessages);
            this.bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkWorker_RunWorkerCompleted_ClearLogMessages);
            this.bkWorker.WorkerSupportsCancellation = true;
            // Start it
            this.bkWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Deletes the current user's log messages through the DB service. There is no result, so
        /// completion only checks Cancelled and Error.
        /// </summary>
        private void bkWorker_DoWork_ClearLogMessages(object eventSender, DoWorkEventArgs eventArgs)
        {
            DBService dbService = ServiceManager.ASDB;
            dbService.ClearLogMessages(ServiceManager.CurrentUserId);
        }

        /// <summary>
        /// On success the list is unbound rather than reloaded, which leaves it empty. On failure
        /// the rows shown before the clear stay in place.
        /// </summary>
        private void bkWorker_RunWorkerCompleted_ClearLogMessages(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            // Enable controls, hide waiting sceen
            this.SetUIForBkWorking(false, null);
            // Check if cancelled
            if (!eventArgs.Cancelled)
            {
                // Check if there're some error
                if (eventArgs.Error == null)
                {
                    // Refresh the log message list
                    this.listView_MessageList.ItemsSource = null;
                }
                else
                {
                    if (eventArgs.Error is ServiceException)
                    {
                        ServiceException serviceException = eventArgs.Error as ServiceException;
                        if (serviceException.ErrorCode == ServerErrorCode.Generic_DBError)
                        {
                            MessageBox.Show(
                                this,
                                WPFDashboard.EmailScheduling_FailedToClearLogMessages,
                                this.messageBoxTitle,
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        }
                        else
                        {
                            MessageBox.Show(
                                this,
                                WPFDashboard.EmailScheduling_UnknownError,
                                this.messageBoxTitle,
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        }
                    }
                    else if (eventArgs.Error is CommunicationException)
                    {
                        // do nothing
                    }
                    else
                    {
                        MessageBox.Show(
                            this,
                            WPFDashboard.EmailScheduling_UnknownError,
                            this.messageBoxTitle,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    }
                }
            }

            // After a successful clear the count is zero, so Clear ends disabled; after a failed
            // clear it stays enabled if rows remain.
            this.button_Clear.IsEnabled = !(this.listView_MessageList.Items.Count == 0);
        }
        #endregion
    }
}
