using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.UI.CentralManager.Windows;
using ObmeLix.UI.CentralManager.Resource;

namespace ObmeLix.UI.CentralManager.Controls {

    /// <summary>
    /// SyncServiceView.xaml 的互動邏輯
    /// </summary>
    public partial class SyncServiceView : UserControl {

        #region Fields

        /// <summary>
        /// sync cnetral service name DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CentralServerNameProperty =
            DependencyProperty.Register("CentralServerName", typeof(string), typeof(SyncServiceView),
            new PropertyMetadata(Configuration.CentralServerName));

        /// <summary>
        /// sync cnetral service service status DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ServiceStatusProperty =
            DependencyProperty.Register("ServiceStatus", typeof(ServiceStatus), typeof(SyncServiceView),
            new PropertyMetadata(ServiceStatus.Started));

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SyncServiceView() {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// sync cnetral central service name
        /// </summary>
        public string CentralServerName {
            get { return ((string)(GetValue(CentralServerNameProperty))); }
            set { SetValue(CentralServerNameProperty, value); }
        }

        /// <summary>
        /// sync cnetral service service status
        /// </summary>
        public ServiceStatus ServiceStatus {
            get { return ((ServiceStatus)(GetValue(ServiceStatusProperty))); }
            set { SetValue(ServiceStatusProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This_s the loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void This_Loaded(object sender, RoutedEventArgs e) {
            // Loaded can fire again when the view is re-added to the visual tree, so the status is
            // queried each time.
            LoadServiceStatus();
        }

        /// <summary>
        /// Loads the sync service status.
        /// </summary>
        private void LoadServiceStatus() {
            // The worker is created and started on the UI thread, so RunWorkerCompleted runs there
            // and may set the dependency property directly.
            BackgroundWorker _worker = new BackgroundWorker();
            _worker.DoWork += delegate(object s, DoWorkEventArgs e) {
                e.Result = ServiceManager.ASDB.GetCentralServiceStatus();
            };
            _worker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs e) {
                // Reading e.Result after DoWork threw raises an exception, so the result check
                // must come first. When the check returns false, the status is left as it was.
                if (!ErrorReporter.CheckWorkerResult(e)) {
                    return;
                }

                // A null or differently typed result also leaves the current status unchanged.
                if (e.Result is ServiceStatus) {
                    this.ServiceStatus = (ServiceStatus)e.Result;
                }
            };
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Handles the Click event of the Button_Status control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Status_Click(object sender, RoutedEventArgs e) {
            BackgroundWorker _worker = new BackgroundWorker();
            WndSplash _splash = new WndSplash();
            _splash.Owner = Configuration.MainWindow;
            _splash.Title = WPFCentralManager.Message_UpdatingServiceStatus;
            // The current ServiceStatus picks the operation: Started (running) runs the stop call and
            // Stopped runs the start call. On success the value flips to the other one. Any other
            // value throws here, before the worker starts or the splash is shown. This switch must
            // stay in step with the one in DoWork.
            switch (this.ServiceStatus) {
                case ServiceStatus.Stopped:
                    _splash.Text = WPFCentralManager.Message_StartingService;
                    break;
                case ServiceStatus.Started:
                    _splash.Text = WPFCentralManager.Message_StoppingService;
                    break;
                default:
                    throw new NotSupportedException();
            }

            _worker.DoWork += delegate(object s, DoWorkEventArgs ex) {
                // The status is passed as the worker argument, so the operation is fixed at click
                // time even if ServiceStatus changes while it runs.
                ServiceStatus _src = (ServiceStatus)ex.Argument;
                switch (_src) {

                    case ServiceStatus.Stopped:
                        ServiceManager.ASDB.StartCentralService();
                        // The log entry is written only after the service call returns. If the
                        // call throws, nothing is logged and the status does not flip.
                        ServiceManager.ASDB.AddEventLogIntoDB(-1, LogSeverity.Information, WPFCentralManager.LogMsg_CentralServiceStarted);
                        break;
                    case ServiceStatus.Started:
                        ServiceManager.ASDB.StopCentralService();
                        ServiceManager.ASDB.AddEventLogIntoDB(-1, LogSeverity.Information, WPFCentralManager.LogMsg_CentralServiceStopped);
                        break;
                    default:
                        throw new NotSupportedException();
                }
                ex.Result = _src;
            };
            _worker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs ex) {
                // The splash is closed first, even on failure, so the modal ShowDialog below
                // returns.
                _splash.Close();
                if (!ErrorReporter.CheckWorkerResult(ex)) {
                    return;
                }

                ServiceStatus? _dest = (ex.Result as ServiceStatus?);
                if (_dest != null) {
                    switch (_dest.Value) {
                        case ServiceStatus.Started:
                            this.ServiceStatus = ServiceStatus.Stopped;
                            break;
                        case ServiceStatus.Stopped:
                            this.ServiceStatus = ServiceStatus.Started;
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
            };
            // The completion handler is queued to the UI thread, which only processes it inside
            // ShowDialog, so Close never runs before the splash is shown.
            _worker.RunWorkerAsync(this.ServiceStatus);

            _splash.ShowDialog();
        }

        #endregion
    }
}
