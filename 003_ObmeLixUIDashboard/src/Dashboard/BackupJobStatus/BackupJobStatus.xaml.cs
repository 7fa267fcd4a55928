/*
 * Shows how many backup jobs ended in each status over a date range, either as a pie of totals or
 * as a stacked column per day, and lets the user drill into one status, print, email, or save as
 * CSV. The filter values (date range, server, backup type, job name pattern, branch) are
 * dependency properties. Changing a filter collapses any open drill-in and calls UpdateView.
 * UpdateView copies the filters into a BkWorkerParam and runs QueryBackupStatus off the UI thread;
 * the query results are bound to the charts back on the UI thread through the Dispatcher. Clicking
 * a slice or column segment puts a BackupJobStatusDetail into StatusDetails, and the print, email
 * and CSV paths read both the chart and that detail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using Infragistics.Windows.Chart;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using System.Windows.Input;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using System.Windows.Shapes;
using System.Windows.Media;
using Forms = System.Windows.Forms;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Dashboard.JobArchiveStatusReport;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupJobStatus
{
    /// <summary>
    /// Carries a copy of the filter values from the UI thread to QueryBackupStatus. That method
    /// runs on a worker thread, where the control's dependency properties cannot be read, so the
    /// values must be copied before the worker starts.
    /// </summary>
    class BkWorkerParam
    {
        /// <summary>
        /// Number of days to report. For the stacked column chart, UpdateView has already capped it
        /// at 90 through GetColumnChartDateRange.
        /// </summary>
        public int dateRange;
        /// <summary>
        /// "%" is the tag of the all-servers entry in ComboBox_ServerName, so it is passed to the
        /// service in place of a single server name.
        /// </summary>
        public string serverName = "";
        public BackupType backupType = BackupType.All;
        public string jobNamePattern = "";
        /// <summary>
        /// Selects which service query runs and which of the two result variables in
        /// QueryBackupStatus gets filled.
        /// </summary>
        public bool isPie = true;

        /// <summary>
        /// UpdateView always fills this with exactly one element, the control's current
        /// BranchParameter.
        /// </summary>
        public BranchParameter[] BranchParameters;
    }

    public partial class BackupJobStatus : UserControl, INotifyPropertyChanged, IPortlet
    {



        /// <summary>
        /// Default of 7 days. For the stacked column view, the value is capped at 90 before it is
        /// used in a query.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
          DependencyProperty.Register(
          "DateRange",
          typeof(int),
          typeof(BackupJobStatus),
          new PropertyMetadata(7)
          );

        /// <summary>
        /// Default "%" matches the Tag of the all-servers item that
        /// ComboBox_BackupServerName_Initialized adds first.
        /// </summary>
        public static readonly DependencyProperty ServerNameProperty =
          DependencyProperty.Register(
          "ServerName",
          typeof(string),
          typeof(BackupJobStatus),
          new PropertyMetadata("%")
          );

        /// <summary>
        /// Pie is the default, so the first UpdateView shows the pie chart and runs the aggregate
        /// query.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
          DependencyProperty.Register(
          "ChartType",
          typeof(ChartType),
          typeof(BackupJobStatus),
          new PropertyMetadata(ChartType.Pie)
          );

        public static readonly DependencyProperty BackupTypeProperty =
          DependencyProperty.Register(
          "BackupType",
         typeof(BackupType),
         typeof(BackupJobStatus),
         new PropertyMetadata(BackupType.All)
         );

        public static readonly DependencyProperty JobNamePatternProperty =
         DependencyProperty.Register(
         "JobNamePattern",
         typeof(string),
         typeof(BackupJobStatus),
         new PropertyMetadata("")
         );

        /// <summary>
        /// Starts at UIBranchParameter.DefaultValue. Every query and drill-in wraps this value in a
        /// one-element BranchParameter array.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty =
        DependencyProperty.Register(
        "BranchParameter",
        typeof(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter),
        typeof(BackupJobStatus),
        new PropertyMetadata(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter.DefaultValue)
        );

        [PreferenceAttribute]
        public BranchNavigation.UIBranchParameter BranchParameter
        {
            get
            {
                // Reads the dependency property directly. Every service call in this control gets
                // its branch from here.
                return (BranchNavigation.UIBranchParameter)GetValue(BranchParameterProperty);
            }
            // Nothing is written to BranchParameterProperty here. The value and ComboBox_Branch
            // are handed to CentralModeUtil.SetBranchParameter instead.
            set
            {
                Util.CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }

        [PreferenceAttribute]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                // Stores the value and raises PropertyChanged. Setting it does not call
                // UpdateView; refreshes come from the control event handlers further down.
                this.SetValue(DateRangeProperty, value);
                this.OnPropertyChanged("DateRange");
            }
        }
        [PreferenceAttribute]
        public string ServerName
        {
            get { return (string)GetValue(ServerNameProperty); }
            set
            {
                // A value is accepted only if some item in ComboBox_ServerName has that exact Tag;
                // otherwise the property keeps its old value. Setting this before the combo box is
                // filled therefore has no effect. "%" always matches once the box has been filled.
                foreach (ComboBoxItem item in ComboBox_ServerName.Items)
                {
                    if ((string)item.Tag == value)
                    {
                        this.SetValue(ServerNameProperty, value);
                        OnPropertyChanged("ServerName");
                    }
                }
            }
        }
        [PreferenceAttribute]
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set
            {
                this.SetValue(ChartTypeProperty, value);
                this.OnPropertyChanged("ChartType");
            }
        }
        [PreferenceAttribute]
        public BackupType BackupType
        {
            get { return (BackupType)GetValue(BackupTypeProperty); }
            set
            {
                // As with the other setters, no query runs here. The selector's ValueChanged
                // handler triggers the refresh.
                this.SetValue(BackupTypeProperty, value);
                this.OnPropertyChanged("BackupType");
            }
        }
        /// <summary>
        /// A change in the backup type selector goes through IPortlet.Refresh. That closes any
        /// drill-in and queries again with the new type.
        /// </summary>
        void backupTypeSelector_BackupType_ValueChanged(object eventSender, ObmeLix.UI.Dashboard.Common.Controls.BackupTypeSelector.ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }


        [PreferenceAttribute]
        public string JobNamePattern
        {
            get { return (string)GetValue(JobNamePatternProperty); }
            set
            {
                this.SetValue(JobNamePatternProperty, value);
                this.OnPropertyChanged("JobNamePattern");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only when there are subscribers. Each setter calls it after SetValue, so
        /// listeners see the new value.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The pie slice exploded by the last pie click. RemovePieBack uses it to un-explode that
        /// slice before another is exploded or the details close.
        /// </summary>
        private DataPoint _explodedDP = null;
        /// <summary>
        /// The stacked column point given a Marker by the last stack click. RemoveStackBack clears
        /// that marker.
        /// </summary>
        private DataPoint _markedDP = null;

        /// <summary>
        /// Supplies the title tooltip of the StatusDetails panel. A status outside the four listed
        /// gives null, which leaves the tooltip empty.
        /// </summary>
        private string GetToolTip(JSStatus status)
        {
            switch (status)
            {
                case JSStatus.Successful:
                    return WPFDashboard.ToolTip_Successful;

                case JSStatus.Canceled:
                    return WPFDashboard.ToolTip_Cancelled;

                case JSStatus.Failed:
                    return WPFDashboard.ToolTip_Failed;

                case JSStatus.Incompleted:
                    return WPFDashboard.ToolTip_Incompleted;

                default:
                    return null;
            }
        }
        /// <summary>
        /// One reused DataPoint per status. Their Name values must match the cases in
        /// XamChart_PieChart_MouseLeftButtonDown and GetResourceStrByName, or a click or lookup
        /// throws.
        /// </summary>
        internal DataPoint cancelled = new DataPoint();
        internal DataPoint failed = new DataPoint();
        internal DataPoint successful = new DataPoint();
        internal DataPoint incomplete = new DataPoint();


        /// <summary>
        /// Loaded can fire again when the control re-enters the visual tree. This flag limits the
        /// first query and the chart width binding to one run.
        /// </summary>
        private bool isLoadedFirstTime = true;

        public BackupJobStatus()
        {
            InitializeComponent();
            // The selector's ValueChanged is wired in code, so a backup type change refreshes
            // through IPortlet.Refresh.
            backupTypeSelector_BackupType.ValueChanged += new EventHandler<ObmeLix.UI.Dashboard.Common.Controls.BackupTypeSelector.ValueChangedEventArgs>(backupTypeSelector_BackupType_ValueChanged);

            // Sets the starting fills and the localized labels. After each pie refresh,
            // ChangeDataPointFill may replace the fill when the label matches one of its known
            // statuses.
            cancelled.Fill = new SolidColorBrush(Color.FromRgb(0xD2, 0x6F, 0x05));
            cancelled.Label = WPFDashboard.Cancelled;
            // These Name strings are what the pie click handler switches on to choose the JSStatus
            // for the drill-in.
            cancelled.Name = "cancelled";
            failed.Fill = new SolidColorBrush(Color.FromRgb(0xba, 0x0c, 0x0c));
            failed.Label = WPFDashboard.Failed;
            failed.Name = "failed";
            successful.Fill = new SolidColorBrush(Color.FromRgb(0x9, 0x8d, 0x9));
            successful.Label = WPFDashboard.Successful;
            successful.Name = "successful";
            incomplete.Fill = new SolidColorBrush(Color.FromRgb(0xff, 0xda, 0xc));
            incomplete.Label = WPFDashboard.Incomplete;
            incomplete.Name = "incomplete";
            // Closing the details panel un-highlights the chart and shrinks the details row back
            // to nothing.
            StatusDetails.Closing += new RoutedEventHandler(StatusDetails_Closing);

            // Takes the starting value of JobNamePattern as the baseline.
            // UpdateViewForJobNamePatternChange compares against it, so editing the text box back
            // to the same value causes no query.
            origJobNamePattern = JobNamePattern;
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Keeps ComboBox_Branch in step with branch list changes while the control is loaded.
            // The next line applies the current list at once, so the box is not empty until the
            // first event arrives.
            BranchNavigation.BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigation.BranchNavigationEventDispatcher.branchParameters);
        }

        void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter[] branchParameters)
        {
            // A null list leaves the combo box and its current selection as they are.
            if (branchParameters == null)
                return;
            // The box is disabled while ItemsSource is swapped, so the SelectionChanged raised by
            // the swap fails the IsEnabled check and does not reload servers. Setting
            // SelectedIndex to 0 after re-enabling raises one more SelectionChanged, which reloads
            // the server list for the first branch.
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The server list is reloaded only when both combo boxes exist, the branch box is
            // enabled, the server box has finished initializing, and a branch is set. This skips
            // the events raised during construction.
            if (ComboBox_Branch != null && ComboBox_Branch.IsEnabled &&
                ComboBox_ServerName != null && ComboBox_ServerName.IsInitialized &&
                this.BranchParameter != null)
                ComboBox_BackupServerName_Initialized(null, null);
        }

        void UserControl_Initialized(object sender, EventArgs e)
        {
            // Loads the stored preference values into this control once it is initialized. The
            // PreferenceManager Save event is then wired so the current values are written back
            // each time preferences are saved.
            ObmeLix.UI.Dashboard.Util.PreferUtil.InitPreference(this);
            PreferenceManager.getInstance().Save += new EventHandler((s, ee) =>
            {
                ObmeLix.UI.Dashboard.Util.PreferUtil.SavePreference(this);
            });
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                // Runs the first query once the control is loaded; later queries come from the
                // filter and refresh handlers.
                this.UpdateView();
                isLoadedFirstTime = false;


                // Chart width is recomputed through MultiWidthConverter whenever the ActualWidth
                // of ScrollViewer_Portal or Grid_ToolBar changes. Grid_ToolBar itself is passed as
                // the converter parameter.
                System.Windows.Data.MultiBinding binding = new System.Windows.Data.MultiBinding();
                binding.Converter = new Converter.MultiWidthConverter();
                binding.ConverterParameter = Grid_ToolBar;

                System.Windows.Data.Binding b1 = new System.Windows.Data.Binding();
                b1.ElementName = "ScrollViewer_Portal";
                b1.Path = new PropertyPath("ActualWidth");
                binding.Bindings.Add(b1);

                System.Windows.Data.Binding b2 = new System.Windows.Data.Binding();
                b2.ElementName = "Grid_ToolBar";
                b2.Path = new PropertyPath("ActualWidth");
                binding.Bindings.Add(b2);
                chart.SetBinding(FrameworkElement.WidthProperty, binding);
            }
        }

        /// <summary>
        /// Un-explodes or un-marks the chart point, hides the details, and returns the portlet from
        /// DrilledIn to Normalized. A maximized portlet stays maximized.
        /// </summary>
        void StatusDetails_Closing(object sender, RoutedEventArgs e)
        {
            RemovePieBack();
            RemoveStackBack();
            this.StatusDetails.Visibility = Visibility.Collapsed;
            // An Auto height with collapsed content takes no space, so the chart row gets the full
            // height again.
            this.chart.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Auto);
            Portlet portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.Normalized;
            }
        }

        /// <summary>
        /// ClearValue removes the locally set Marker, so the point goes back to whatever marker the
        /// series style gives it.
        /// </summary>
        private void RemoveStackBack()
        {
            if (_markedDP != null)
            {
                _markedDP.ClearValue(DataPoint.MarkerProperty);
            }
        }

        private void RemovePieBack()
        {
            if (_explodedDP != null)
            {
                ChartParameter parameter = null;
                // Only the first IsExploded parameter found is reset and removed.
                foreach (ChartParameter cp in _explodedDP.ChartParameters)
                {
                    if (cp.Type == ChartParameterType.IsExploded)
                    {
                        parameter = cp;
                        break;
                    }
                }

                if (parameter != null)
                {
                    parameter.Value = false; //if you don't set this value to false at here, the explode function will be not work.
                    _explodedDP.ChartParameters.Remove(parameter); //if you forget this statement, the explode function will be not work.
                }
            }
        }

        private void UpdateView()
        {
            // UpdateView returns without querying before the control is initialized, and while
            // ComboBox_BackupServerName_Initialized is repopulating servers with
            // IsUpdateViewDisabled set.
            if (!this.IsInitialized || IsUpdateViewDisabled)
                return;

            // This is an exact type test, so only a JobArchiveStatusReport instance, and not other
            // derived types, is forced to the ArchiveJob backup type before each query.
            if (this.GetType() == typeof(JobArchiveStatusReport.JobArchiveStatusReport))
            {
                this.BackupType = BackupType.ArchiveJob;
            }

            int dateRange = this.DateRange;
            ChartType type = this.ChartType;
            switch (type)
            {
                // The pie chart is shown at once. For the stacked view, the stacked chart is only
                // made visible in the finally block of the dispatched action, after its data is
                // bound.
                case ChartType.Pie:
                    this.XamChart_StackChart.Visibility = Visibility.Collapsed;
                    this.XamChart_PieChart.Visibility = Visibility.Visible;
                    break;

                case ChartType.StackedColumn:
                    // The column chart query uses at most 90 days. For example, a DateRange of 180
                    // queries 90 days, and 30 stays 30.
                    dateRange = this.GetColumnChartDateRange();
                    break;
            }

            BkWorkerParam workerParam = new BkWorkerParam();
            workerParam.dateRange = dateRange;
            workerParam.serverName = this.ServerName;
            workerParam.backupType = this.BackupType;
            workerParam.jobNamePattern = this.JobNamePattern;
            // The service takes an array of branches, but this control always sends just its own
            // current branch.
            workerParam.BranchParameters = new BranchParameter[] { this.BranchParameter };
            if (this.ChartType == ChartType.Pie)
            {
                workerParam.isPie = true;
            }
            else
            {
                workerParam.isPie = false;
            }
            // Runs QueryBackupStatus asynchronously through the delegate. EndInvoke in the
            // callback rethrows any exception the query raised, and that exception is then logged
            // rather than lost.
            Action<BkWorkerParam> worker = QueryBackupStatus;
            worker.BeginInvoke(workerParam, ar =>
            {
                try
                {
                    worker.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(ex);
                }
            }, null);
        }

        /// <summary>
        /// Produces the Status key strings for the DataTable in QueryBackupStatus. The rows and the
        /// Select lookups both use this method, so their strings match.
        /// </summary>
        private string GetStringByJobStatus(JobStatus status)
        {
            switch (status)
            {
                case JobStatus.Successful:
                    return WPFDashboard.Successful;

                case JobStatus.Canceled:
                    return WPFDashboard.Cancelled;

                case JobStatus.Failed:
                    return WPFDashboard.Failed;

                case JobStatus.Incompleted:
                    return WPFDashboard.Incomplete;

                default:
                    // Any status value outside the four listed throws.
                    throw new ArgumentOutOfRangeException("status");
            }
        }

        /// <summary>
        /// Used for the drill-in title in the CSV export. It maps the detail's JSStatus to the same
        /// localized words GetStringByJobStatus uses.
        /// </summary>
        private string GetStringByJSStatus(JSStatus status)
        {
            switch (status)
            {
                case JSStatus.Successful:
                    return WPFDashboard.Successful;

                case JSStatus.Canceled:
                    return WPFDashboard.Cancelled;

                case JSStatus.Failed:
                    return WPFDashboard.Failed;

                case JSStatus.Incompleted:
                    return WPFDashboard.Incomplete;

                default:
                    throw new ArgumentOutOfRangeException("status");
            }
        }

        /// <summary>
        /// Zeroes all four pie points so that a status missing from the new result does not keep
        /// the count from the last refresh. Only points with a nonzero value are re-added
        /// afterwards.
        /// </summary>
        private void ResetPieChart()
        {
            successful.Value = 0;
            failed.Value = 0;
            incomplete.Value = 0;
            cancelled.Value = 0;
        }

        /// <summary>
        /// Runs on a worker thread. Every touch of the UI, including the parent portlet's busy
        /// flag, is queued to the Dispatcher. The query results are captured by the closure queued
        /// at the end.
        /// </summary>
        private void QueryBackupStatus(BkWorkerParam bkWorkerParam)
        {
            // Queued at Send, the highest dispatcher priority, so the busy indicator appears ahead
            // of other pending UI work.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
            {
                ((Portlet)this.Parent).IsLongWorkInProgressing = true;
            }));

            // Only one of these two result variables is filled, depending on isPie. The other
            // stays null and its branch is never read in the action below.
            ObmeLix.UI.Dashboard.Util.BackupJobStatusTotalReportDayByDay[] countDayByDay = null;
            ObmeLix.CommunicationFoundation.TransferObject.BackupJobStatusReport[] result = null;
            DataTable backupJobStatusReport;
            try
            {
                backupJobStatusReport = new DataTable();
                backupJobStatusReport.Columns.Add(new DataColumn("Status", typeof(string)));
                backupJobStatusReport.Columns.Add(new DataColumn("Count", typeof(int)));
                // Status is the primary key, and the four placeholder rows start at zero. This
                // means every status is always present in the table, and the Select call below
                // normally finds exactly one match. The rows are added using the same localized
                // strings from GetStringByJobStatus that the lookups use.
                backupJobStatusReport.PrimaryKey = new DataColumn[] { backupJobStatusReport.Columns[0] };
                backupJobStatusReport.Rows.Add(new object[] { GetStringByJobStatus(JobStatus.Failed), 0 });
                backupJobStatusReport.Rows.Add(new object[] { GetStringByJobStatus(JobStatus.Canceled), 0 });
                backupJobStatusReport.Rows.Add(new object[] { GetStringByJobStatus(JobStatus.Incompleted), 0 });
                backupJobStatusReport.Rows.Add(new object[] { GetStringByJobStatus(JobStatus.Successful), 0 });

                // The pie path fetches one total per status. For example, a result of Failed 3 and
                // Successful 10 sets those two rows and leaves Canceled and Incompleted at 0.
                if (bkWorkerParam.isPie)
                {
                    result = ServiceManager.ASDB.GetBackupJobStatusReport(bkWorkerParam.dateRange, bkWorkerParam.serverName, bkWorkerParam.backupType, bkWorkerParam.jobNamePattern, NodeFilter.DefaultValue, bkWorkerParam.BranchParameters);
                    foreach (ObmeLix.CommunicationFoundation.TransferObject.BackupJobStatusReport v in result)
                    {
                        // The Status strings come from GetStringByJobStatus, the same source as
                        // the placeholder rows. Each lookup therefore finds that status's row, and
                        // its Count is overwritten with the service value.
                        DataRow[] matchedRows = backupJobStatusReport.Select("Status='" + GetStringByJobStatus(v.JobStatus) + "'");
                        if (matchedRows != null && matchedRows.Length == 1)
                        {
                            matchedRows[0]["Count"] = v.Count;
                        }
                        else
                        {
                            DataRow dataRow = backupJobStatusReport.NewRow();
                            dataRow[0] = GetStringByJobStatus(v.JobStatus);
                            dataRow[1] = v.Count;
                            backupJobStatusReport.Rows.Add(dataRow);
                        }
                    }
                }
                else
                {
                    // The stacked path fetches per-day counts instead, and the DataTable keeps its
                    // four zero rows.
                    countDayByDay = DP.GetBackupJobStatusReportDayByDay(bkWorkerParam.dateRange, bkWorkerParam.serverName, bkWorkerParam.backupType, bkWorkerParam.jobNamePattern, NodeFilter.DefaultValue, bkWorkerParam.BranchParameters);
                }
            }
            finally
            {
                // This runs even when the query throws, so the busy flag is always cleared. It is
                // queued before the chart action at the same priority, so it runs first.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    ((Portlet)this.Parent).IsLongWorkInProgressing = false;
                }));
            }

            // If the query throws, the exception propagates out of the worker to the EndInvoke
            // callback in UpdateView, which logs it; this action is never queued, so the chart
            // keeps its previous data.
            Action action = new Action(() =>
            {
                try
                {
                    if (backupJobStatusReport.Rows.Count == 0)
                    {
                        this.XamChart_PieChart.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        if (this.ChartType == ChartType.Pie)
                        {
                            this.XamChart_PieChart.Visibility = Visibility.Visible;
                        }
                    }

                    // The filter applies to the DefaultView only, so the pie's data source drops
                    // zero-count statuses while the table keeps all rows. The pie CSV export
                    // copies the full table, zeros included.
                    backupJobStatusReport.DefaultView.RowFilter = "Count > 0";
                    this.XamChart_PieChart.Series[0].DataSource = backupJobStatusReport.DefaultView;
                    // The pie points are reset before the new counts are applied below, so no old
                    // value survives.
                    this.ResetPieChart();
                    // Stays 0 on the pie path, which sets the Y axis Unit to 0 further down.
                    int maxDetailCount = 0;

                    if (bkWorkerParam.isPie)
                    {
                        // A JobStatus outside the four cases throws here. That skips the rest of
                        // the try block, but the finally block still updates the summary list.
                        foreach (ObmeLix.CommunicationFoundation.TransferObject.BackupJobStatusReport v in result)
                        {
                            switch (v.JobStatus)
                            {
                                case JobStatus.Successful:
                                    successful.Value = v.Count;
                                    break;
                                case JobStatus.Canceled:
                                    cancelled.Value = v.Count;
                                    break;
                                case JobStatus.Failed:
                                    failed.Value = v.Count;
                                    break;
                                case JobStatus.Incompleted:
                                    incomplete.Value = v.Count;
                                    break;
                                default:
                                    throw new NotSupportedException();
                            }
                        }

                        // Points are re-added in the fixed order cancelled, failed, successful,
                        // incomplete, and only those with a nonzero count are added.
                        this.XamChart_PieChart.Series[0].DataPoints.Clear();
                        if (cancelled.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(cancelled);
                        }
                        if (failed.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(failed);
                        }
                        if (successful.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(successful);
                        }
                        if (incomplete.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(incomplete);
                        }

                        double total = 0.0;
                        foreach (DataPoint v in this.XamChart_PieChart.Series[0].DataPoints)
                        {
                            total += v.Value;
                        }
                        // Keeps the division in the tooltip defined when the series has no points.
                        if (total == 0)
                            total = 1;

                        foreach (DataPoint v in this.XamChart_PieChart.Series[0].DataPoints)
                        {
                            // Argument 1 is the count and argument 0 is its share of the total.
                            // For example, Failed with 3 of 12 jobs gives "Failed : 3, 25.00%",
                            // because 3 / 12 = 0.25.
                            string toolTip = v.Label + " : " + string.Format("{1}, {0:0.00%}", v.Value / total, v.Value);
                            v.ToolTip = toolTip;
                            // May replace the fill set in the constructor when the label matches a
                            // known status.
                            ChangeDataPointFill(v);
                        }
                    }
                    else
                    {
                        // Every stacked series is bound to the same per-day array.
                        // XamChart_StackChart_DataBind later uses the index of each point to find
                        // that day's entry in the array.
                        foreach (Series v in this.XamChart_StackChart.Series)
                        {
                            v.DataSource = countDayByDay;
                        }

                        if (countDayByDay != null)
                        {
                            if (countDayByDay.Length > 0)
                            {
                                // The tallest day's total decides the Y axis unit. A null or empty
                                // array leaves it at 0.
                                foreach (ObmeLix.UI.Dashboard.Util.BackupJobStatusTotalReportDayByDay v in countDayByDay)
                                {
                                    if (v.Total > maxDetailCount)
                                    {
                                        maxDetailCount = v.Total;
                                    }
                                }
                            }
                        }
                    }

                    // For example, a maximum of 7 jobs gives a unit of 1, so the ticks fall on
                    // whole numbers. A maximum of 25, or 0, sets the unit to 0.
                    if (maxDetailCount <= 10 && maxDetailCount >= 1)
                    {
                        this.AxisY.Unit = 1;
                    }
                    else
                    {
                        this.AxisY.Unit = 0;
                    }

                    this.DataContext = backupJobStatusReport;
                }
                finally
                {
                    // Runs even if binding fails above. The pie path fills the overall status list
                    // from the service totals; the stacked path uses
                    // GetBackupJObOverallStatus_Bar.
                    if (bkWorkerParam.isPie)
                    {
                        itemsControl_OverallStatus.ItemsSource = GetBackupJObOverallStatus(result);
                    }
                    else
                    {
                        bar_ic.ItemsSource = GetBackupJObOverallStatus_Bar();
                    }
                    // The pie chart is hidden and the stacked chart shown only here, after its
                    // data has been bound.
                    if (ChartType.StackedColumn == this.ChartType)
                    {
                        this.XamChart_PieChart.Visibility = Visibility.Collapsed;
                        this.XamChart_StackChart.Visibility = Visibility.Visible;
                    }
                }
            });

            // Queued at Normal priority after the busy-flag reset, so all chart binding runs on
            // the UI thread.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, action);
        }

        /// <summary>
        /// Wired to every stacked point in XamChart_StackChart_DataBind; the cursor returns to an
        /// arrow when it leaves a point.
        /// </summary>
        void dp_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        void dp_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Maps both the pie DataPoint names and the stacked series names to labels. Any other name
        /// throws, so every stacked series must be named one of the four stack_ values for DataBind
        /// to build its tooltips.
        /// </summary>
        private string GetResourceStrByName(string name)
        {
            switch (name)
            {

                case "cancelled":
                    return WPFDashboard.Cancelled;

                case "failed":
                    return WPFDashboard.Failed;

                case "successful":
                    return WPFDashboard.Successful;

                case "incomplete":
                    return WPFDashboard.Incomplete;

                case "stack_cancelled":
                    return WPFDashboard.Cancelled;

                case "stack_failed":
                    return WPFDashboard.Failed;

                case "stack_successful":
                    return WPFDashboard.Successful;

                case "stack_incomplete":
                    return WPFDashboard.Incomplete;

                default:
                    throw new ArgumentOutOfRangeException("name");
            }
        }

        /// <summary>
        /// The result always holds four entries, one per status, shared from
        /// BackupJobOverallStatus. The counts come from p, which must not be null. A status absent
        /// from p is set to zero.
        /// </summary>
        static BackupJobOverallStatus[] GetBackupJObOverallStatus(ObmeLix.CommunicationFoundation.TransferObject.BackupJobStatusReport[] p)
        {
            // The dictionary values are the shared instances exposed by BackupJobOverallStatus,
            // and their Value is changed in place.
            Dictionary<JobStatus, BackupJobOverallStatus> status = new Dictionary<JobStatus, BackupJobOverallStatus>(4);
            status.Add(JobStatus.Failed, BackupJobOverallStatus.Failed);
            status.Add(JobStatus.Canceled, BackupJobOverallStatus.Canceled);
            status.Add(JobStatus.Incompleted, BackupJobOverallStatus.Incomplete);
            status.Add(JobStatus.Successful, BackupJobOverallStatus.Successful);

            // Resets every status first, so a status missing from p shows 0 instead of an older
            // count.
            foreach (BackupJobOverallStatus s in status.Values)
            {
                s.Value = 0;
            }

            // If p lists the same status twice, the later Count wins.
            foreach (ObmeLix.CommunicationFoundation.TransferObject.BackupJobStatusReport reportStatus in p)
            {
                switch (reportStatus.JobStatus)
                {
                    case JobStatus.Successful:
                        status[JobStatus.Successful].Value = reportStatus.Count;
                        break;
                    case JobStatus.Canceled:
                        status[JobStatus.Canceled].Value = reportStatus.Count;
                        break;
                    case JobStatus.Failed:
                        status[JobStatus.Failed].Value = reportStatus.Count;
                        break;
                    case JobStatus.Incompleted:
                        status[JobStatus.Incompleted].Value = reportStatus.Count;
                        break;
                }
            }
            return status.Values.ToArray();
        }

        /// <summary>
        /// Returns the same four shared instances as GetBackupJObOverallStatus. Unlike that method,
        /// it leaves each Value as it is.
        /// </summary>
        static BackupJobOverallStatus[] GetBackupJObOverallStatus_Bar()
        {
            Dictionary<JobStatus, BackupJobOverallStatus> status = new Dictionary<JobStatus, BackupJobOverallStatus>(4);
            status.Add(JobStatus.Failed, BackupJobOverallStatus.Failed);
            status.Add(JobStatus.Canceled, BackupJobOverallStatus.Canceled);
            status.Add(JobStatus.Incompleted, BackupJobOverallStatus.Incomplete);
            status.Add(JobStatus.Successful, BackupJobOverallStatus.Successful);

            return status.Values.ToArray();
        }

        /// <summary>
        /// The first label that matches picks the fill. A label that matches none keeps the fill
        /// from the constructor. The five OveralStatus labels are compared against the point's
        /// localized Label.
        /// </summary>
        private void ChangeDataPointFill(DataPoint dp)
        {
            if (ObmeLix.UI.Dashboard.Util.OveralStatus.Cancelled.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.CanceledColor);
            }
            else if (ObmeLix.UI.Dashboard.Util.OveralStatus.Failed.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.FailedColor);
            }
            else if (ObmeLix.UI.Dashboard.Util.OveralStatus.Finished.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.FinishedColor);
            }
            else if (ObmeLix.UI.Dashboard.Util.OveralStatus.Incomplete.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.IncompleteColor);
            }
            else if (ObmeLix.UI.Dashboard.Util.OveralStatus.NotAttempted.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.NotAttemptedColor);
            }
        }

        /// <summary>
        /// Builds the report with isPrint true and sends it to the printer. Handled stops the click
        /// from reaching the controls underneath.
        /// </summary>
        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(GetPrintString(true));
            e.Handled = true;
        }

        /// <summary>
        /// Decides whether the backup type filter appears in the print template and in the CSV
        /// header line.
        /// </summary>
        protected bool IsBackupTypeFilterVisible
        {
            get { return backupTypeSelector_BackupType.Visibility == Visibility.Visible; }
            set
            {
                if (value)
                    backupTypeSelector_BackupType.Visibility = Visibility.Visible;
                else
                    backupTypeSelector_BackupType.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Set only while ComboBox_BackupServerName_Initialized rebuilds the server list. While it
        /// is true, UpdateView returns at once.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// These report and CSV titles and file name bases are protected fields, so a derived
        /// report can assign its own values.
        /// </summary>
        protected string reportTitle = WPFDashboard.BackupJobStatusTitle;
        protected string csvFilenameBase = DefaultCSVNames.Report105_JobBackupStatus;
        protected string csvTitle_Aggregate = WPFDashboard.BackupJobStatusTitleAggregate_CSV;
        protected string csvTitle_Daily = WPFDashboard.BackupJobStatusTitleDaily_CSV;
        /// <summary>
        /// Fills a BackupJobStatusPrintTemplate from the filters, saves the visible chart as an
        /// image in the temp folder, and adds the drill-in job list and log list when the details
        /// panel is visible. The returned string comes from the template's ToString.
        /// </summary>
        private string GetPrintString(bool isPrint)
        {
            Portlet p = (Portlet)this.Parent;
            BackupJobStatusPrintTemplate t = new BackupJobStatusPrintTemplate();
            t.Title = p.Title;
            t.Description = p.Description;
            t.DateRange = this.DateRange;
            // "%" is printed as the localized all-servers text rather than as the raw tag.
            t.BackupServer = (ServerName == "%") ? WPFDashboard.AllTheServers : ServerName;
            t.BackupType = this.BackupType;
            t.JobNamePattern = this.JobNamePattern;
            t.IsBackupTypeFilterVisible = this.IsBackupTypeFilterVisible;
            t.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);

            string imgFileUrl = "";
            if (this.ChartType == ChartType.Pie)
            {
                imgFileUrl = "\\BackupJobStatusPieReport.gif";
                // Both chart types are saved from p_target together with border_Summary; only the
                // image file name differs.
                ObmeLix.UI.Dashboard.Util.PrintUtil.SaveChartImageToFile(imgFileUrl, (Panel)p_target, border_Summary);
            }
            else
            {
                imgFileUrl = "\\BackupJobStatusColumnReport.gif";
                ObmeLix.UI.Dashboard.Util.PrintUtil.SaveChartImageToFile(imgFileUrl, (Panel)p_target, border_Summary);
            }
            // The isPrint argument chooses how ResolveUrl forms the image path. The email handler
            // replaces the isPrint=true form of this path with a cid reference.
            t.imgURL = ObmeLix.UI.Dashboard.Util.PrintUtil.ResolveUrl(ObmeLix.UI.Dashboard.Util.PrintUtil.RelativeTempPath + imgFileUrl, isPrint);

            if (this.StatusDetails.Content != null && this.StatusDetails.Visibility == Visibility.Visible)
            {
                t.DrillinTitle = this.StatusDetails.CloseButtonText;
                BackupJobStatusDetail details = (BackupJobStatusDetail)this.StatusDetails.Content;
                GridView view = (GridView)details.ListView_JobList.View;
                IList<string> seq = new List<string>();
                // The header sequence is taken from the job list's GridView, so the print template
                // can order columns as the user sees them.
                foreach (GridViewColumn c in view.Columns)
                {
                    seq.Add(c.Header.ToString());
                }
                t.UpDrillinColumnSeq = seq.ToArray();

                if (details.JobList != null)
                {
                    // Clone copies only the schema. Columns are renamed to localized headers, and
                    // rows are then copied across by the new names.
                    DataTable jobListInPrint = details.JobList.Clone();
                    jobListInPrint.Columns["JobName"].ColumnName = WPFDashboard.JobName;
                    jobListInPrint.Columns["BackupServer"].ColumnName = WPFDashboard.BackupServer;
                    jobListInPrint.Columns["JobNo"].ColumnName = WPFDashboard.JobNo;
                    jobListInPrint.Columns["StartTime"].ColumnName = WPFDashboard.Job_StartTime;
                    jobListInPrint.Columns["EndTime"].ColumnName = WPFDashboard.Job_EndTime;
                    jobListInPrint.Columns["TotalSize"].ColumnName = WPFDashboard.Job_TotalSize;
                    jobListInPrint.Columns["NumberOfFiles"].ColumnName = WPFDashboard.Job_NumberOfFiles;
                    // MostRecentStatus and MakeupJobStatus become string columns before any row is
                    // added, so their values are stored as text in the copy.
                    jobListInPrint.Columns["MostRecentStatus"].DataType = typeof(System.String);
                    jobListInPrint.Columns["MostRecentStatus"].ColumnName = WPFDashboard.MostRecentStatus;
                    jobListInPrint.Columns["MakeupJobStatus"].ColumnName = WPFDashboard.MakeupJobStatus;
                    // After the rename above, the column can only be found by its localized name.
                    jobListInPrint.Columns[WPFDashboard.MakeupJobStatus].DataType = typeof(System.String);
                    // CommonJobId is removed from the printed table and is the one column not
                    // copied.
                    jobListInPrint.Columns.Remove("CommonJobId");
                    jobListInPrint.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;

                    // Rows are taken in the list view's current sort order, so the printout
                    // matches the screen.
                    foreach (DataRow row in details.JobList.Select(null, details.ListView_JobList.SortString))
                    {
                        DataRow newRow = jobListInPrint.NewRow();
                        newRow[WPFDashboard.JobName] = row["JobName"];
                        newRow[WPFDashboard.BackupServer] = row["BackupServer"];
                        newRow[WPFDashboard.JobNo] = row["JobNo"];
                        newRow[WPFDashboard.MostRecentStatus] = row["MostRecentStatus"];
                        newRow[WPFDashboard.MakeupJobStatus] = row["MakeupJobStatus"];
                        newRow[WPFDashboard.BranchColumnName] = row["BranchName"];
                        newRow[WPFDashboard.Job_EndTime] = row["EndTime"];
                        newRow[WPFDashboard.Job_NumberOfFiles] = row["NumberOfFiles"];
                        newRow[WPFDashboard.Job_StartTime] = row["StartTime"];
                        newRow[WPFDashboard.Job_TotalSize] = row["TotalSize"];
                        jobListInPrint.Rows.Add(newRow);
                    }
                    t.UpDrillinDataSrc = jobListInPrint;
                }

                if (details.LogList != null)
                {
                    t.Severity = details.ComboBox_SeverityFilter.Text;

                    // The log section reads branch and job name from the selected job row, so a
                    // log list is expected only when a job row is selected.
                    DataRowView item = (DataRowView)details.ListView_JobList.SelectedValue;
                    t.BranchNameForLog = (string)item["BranchName"];
                    t.JobName = (string)item["JobName"];
                    t.PageDescription = details.paginationBar_Logs.PageDescription;

                    seq = new List<string>();
                    view = (GridView)details.ListView_Logs.View;
                    foreach (GridViewColumn c in view.Columns)
                    {
                        seq.Add(c.Header.ToString());
                    }
                    t.DownDrillinColumnSeq = seq.ToArray();

                    DataTable logListInPrint = details.LogList.Clone();
                    DataRow[] matchedRows = null;
                    // Uses the view's row filter when there is one, so the printed logs match the
                    // filtered list.
                    if (details.LogList.DefaultView.RowFilter != null)
                    {
                        matchedRows = details.LogList.Select(details.LogList.DefaultView.RowFilter, details.ListView_Logs.SortString);
                    }
                    else
                    {
                        matchedRows = details.LogList.Select(null, details.ListView_Logs.SortString);
                    }
                    foreach (DataRow row in matchedRows)
                    {
                        DataRow newRow = logListInPrint.NewRow();
                        newRow["Severity"] = row["Severity"];
                        newRow["LogTime"] = row["LogTime"];
                        newRow["MsgText"] = row["MsgText"];
                        newRow["ServerHost"] = row["ServerHost"];
                        string agentHost = row["AgentHost"].ToString().Trim();
                        // An empty or blank agent host is printed as a non-breaking space, so the
                        // cell is not left empty in the HTML output.
                        newRow["AgentHost"] = (agentHost == string.Empty) ? "&nbsp;" : agentHost;
                        newRow["JobId"] = row["JobId"];
                        newRow["SessionNumber"] = row["SessionNumber"];
                        logListInPrint.Rows.Add(newRow);
                    }
                    // Columns are renamed only after the rows are copied, because the copy uses
                    // the original column names.
                    logListInPrint.Columns["Severity"].ColumnName = WPFDashboard.JobLog_Column_Severity;
                    logListInPrint.Columns["LogTime"].ColumnName = WPFDashboard.JobLog_Column_Time;
                    logListInPrint.Columns["MsgText"].ColumnName = WPFDashboard.JobLog_Column_Message;
                    logListInPrint.Columns["ServerHost"].ColumnName = WPFDashboard.JobLog_Column_Server;
                    logListInPrint.Columns["AgentHost"].ColumnName = WPFDashboard.JobLog_Column_Agent;
                    logListInPrint.Columns["JobId"].ColumnName = WPFDashboard.JobLog_Column_ID;
                    logListInPrint.Columns["SessionNumber"].ColumnName = WPFDashboard.JobLog_Column_Number;
                    t.DownDrillinDataSrc = logListInPrint;
                }
            }

            return t.ToString();
        }

        /// <summary>
        /// Handles a click on a pie slice. A click that hits nothing, or hits something other than
        /// a DataPoint, is ignored.
        /// </summary>
        private void XamChart_PieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            String serverName = this.ServerName;
            HitTestArgs args = this.XamChart_PieChart.HitTest(e);
            if (args == null)
            {
                return;
            }

            DataPoint dataPoint = args.SelectedObject as DataPoint;
            if (dataPoint == null)
            {
                return;
            }

            //set back to zero for old exploded DataPoint
            this.RemovePieBack();

            //explode the new selected DataPoint
            dataPoint.ChartParameters.Add(ChartParameterType.IsExploded, true);

            _explodedDP = dataPoint;

            JSStatus status;
            // The Name values set in the constructor choose the drill-in status. Any other name
            // throws.
            switch (dataPoint.Name)
            {
                case "cancelled":
                    status = JSStatus.Canceled;
                    break;
                case "failed":
                    status = JSStatus.Failed;
                    break;
                case "successful":
                    status = JSStatus.Successful;
                    break;
                case "incomplete":
                    status = JSStatus.Incompleted;
                    break;
                default:
                    throw new NotSupportedException();
            }

            var portlet = this.Parent as Portlet;
            // A maximized portlet stays maximized; otherwise it switches to the DrilledIn layout.
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.DrilledIn;
            }

            // The previous detail is marked as no longer attached before it is replaced.
            if (this.StatusDetails.Content != null)
            {
                ((BackupJobStatusDetail)this.StatusDetails.Content).IsAttached = false;
            }

            // -1 goes in the slot where the stacked-column handler passes the index of the clicked
            // column.
            BackupJobStatusDetail detail = new BackupJobStatusDetail(this.DateRange, serverName, this.BackupType, status, portlet, -1, this.JobNamePattern, new BranchParameter[] { this.BranchParameter });
            this.StatusDetails.Content = detail;
            this.StatusDetails.TitleToolTip = GetToolTip(status);
            // The close button shows the slice's tooltip text, for example "Failed : 3, 25.00%". A
            // point with no tooltip gives an empty string.
            this.StatusDetails.CloseButtonText = dataPoint.ToolTip == null ? "" : dataPoint.ToolTip.ToString();
            this.StatusDetails.Visibility = Visibility.Visible;
            // Both rows get equal star heights, so the chart and the details split the space in
            // half.
            this.chart.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
            this.chart.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
            e.Handled = true;
        }

        /// <summary>
        /// Handles a click on a stacked column segment, following the same steps as the pie
        /// handler. The status comes from the parent series name, and the day comes from the
        /// point's index.
        /// </summary>
        private void XamChart_StackChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string serverName = this.ServerName;
            HitTestArgs args = this.XamChart_StackChart.HitTest(e);
            if (args == null)
            {
                return;
            }

            DataPoint dataPoint = args.SelectedObject as DataPoint;
            if (dataPoint == null)
            {
                return;
            }

            //set back to zero for old marked DataPoint
            this.RemoveStackBack();
            // A new Marker highlights the clicked point; RemoveStackBack has already cleared the
            // previous one.
            dataPoint.Marker = new Marker();
            _markedDP = dataPoint;

            JSStatus status;
            // The series Name decides the status. Only the four stack_ names are accepted; any
            // other throws.
            switch (((Infragistics.Windows.Chart.Series)dataPoint.Parent).Name)
            {
                case "stack_cancelled":
                    status = JSStatus.Canceled;
                    break;
                case "stack_failed":
                    status = JSStatus.Failed;
                    break;
                case "stack_successful":
                    status = JSStatus.Successful;
                    break;
                case "stack_incomplete":
                    status = JSStatus.Incompleted;
                    break;
                default:
                    throw new NotSupportedException();
            }

            var portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.DrilledIn;
            }

            if (this.StatusDetails.Content != null)
            {
                ((BackupJobStatusDetail)this.StatusDetails.Content).IsAttached = false;
            }

            // The detail gets the same capped range the column query used, plus the index of the
            // clicked point within its series.
            BackupJobStatusDetail detail = new BackupJobStatusDetail(this.GetColumnChartDateRange(), serverName,
                                                                     this.BackupType, status, portlet,
                                                                     this.GetDayIndexInStackedColumnChart(dataPoint), this.JobNamePattern, new BranchParameter[] { this.BranchParameter });
            this.StatusDetails.Content = detail;
            this.StatusDetails.TitleToolTip = GetToolTip(status);
            this.StatusDetails.CloseButtonText = dataPoint.ToolTip == null ? "" : dataPoint.ToolTip.ToString();
            this.StatusDetails.Visibility = Visibility.Visible;
            this.chart.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
            this.chart.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
            e.Handled = true;
        }

        /// <summary>
        /// Caps the day range for the column chart at 90. For example, 120 gives 90 and 45 gives
        /// 45.
        /// </summary>
        private int GetColumnChartDateRange()
        {
            if (this.DateRange <= 90)
            {
                return this.DateRange;
            }
            else
            {
                return 90;
            }
        }

        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The dialog is shown again after each failed open that the user answers with OK. The
            // loop ends once a file has been written or the user cancels.
            Forms.SaveFileDialog dlg = new Forms.SaveFileDialog();
            dlg.Filter = "CSV File|*.csv";
            dlg.DefaultExt = "csv";
            dlg.FileName = DefaultCSVNames.GetName(this.csvFilenameBase);

            while (dlg.ShowDialog() == Forms.DialogResult.OK)
            {
                System.IO.Stream stream = null;
                try
                {
                    stream = dlg.OpenFile();
                }
                catch (Exception)
                {
                    // If the file cannot be opened, the user chooses between OK, which retries
                    // with a new name, and Cancel, which leaves the stream null and falls through
                    // to the break.
                    MessageBoxResult result = MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, dlg.FileName),
                                                                WPFDashboard.SaveFile_Title,
                                                                MessageBoxButton.OKCancel, MessageBoxImage.Hand);

                    if (MessageBoxResult.OK == result)
                    {
                        // Replace changes every ".csv" in the path. For example, "report.csv"
                        // becomes "report-copy.csv", and the dialog then opens again with that
                        // name.
                        dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }

                if (stream != null)
                {
                    // Disposing the stream at the end of this block closes the file that both the
                    // StreamWriter and CSVGenerator write to.
                    using (stream)
                    {
                        string bkTypeVisible = "";
                        if (IsBackupTypeFilterVisible)
                        {
                            bkTypeVisible = DashboardFilterUtil.GetBackupTypeFilterString(this.BackupType) + ",";
                        }

                        // The writer shares the stream with CSVGenerator. Each header block is
                        // flushed before a table is saved, so the lines land in the file in the
                        // order they are written.
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(stream, System.Text.Encoding.UTF8);
                        switch (this.ChartType)
                        {
                            case ChartType.Pie:
                                // The first line is the report title followed by the current time
                                // in the general "G" date and time format.
                                sw.WriteLine(this.csvTitle_Aggregate + DateTime.Now.ToString("G"));
                                sw.Write(WPFDashboard.Branch + CentralModeUtil.GetBranchName(this.BranchParameter, false) + ",");
                                sw.Write(WPFDashboard.Last + " " + this.DateRange + " " + WPFDashboard.days + ", ");
                                sw.WriteLine(WPFDashboard.BackupServer + ":" + ((this.ServerName == "%") ? WPFDashboard.AllTheServers : this.ServerName) + ", " + bkTypeVisible + 
                                    WPFDashboard.JobNameContains  + CSVGenerator.EscapeToCSV(this.JobNamePattern));
                                sw.Flush();

                                // The pie data source is the filtered DefaultView set in
                                // QueryBackupStatus. Copying its Table writes all four statuses,
                                // including zero counts.
                                if (this.XamChart_PieChart.Series[0].DataSource is DataView)
                                {
                                    DataTable data = (this.XamChart_PieChart.Series[0].DataSource as DataView).Table.Copy();
                                    CSVGenerator.Save(stream, data);
                                }
                                break;
                            case ChartType.StackedColumn:
                                sw.WriteLine(this.csvTitle_Daily + DateTime.Now.ToString("G"));
                                sw.Write(WPFDashboard.Branch + CentralModeUtil.GetBranchName(this.BranchParameter, false) + ",");
                                sw.Write(WPFDashboard.Last + " " + this.DateRange + " " + WPFDashboard.days + ",");
                                sw.WriteLine(WPFDashboard.BackupServer + ":" + ((this.ServerName == "%") ? WPFDashboard.AllTheServers : this.ServerName) + ", " + bkTypeVisible + 
                                    WPFDashboard.JobName + CSVGenerator.EscapeToCSV(this.JobNamePattern));
                                sw.Flush();

                                // This cast assumes the stacked chart was bound by a column-chart
                                // query. If it was not, countDayByDay is null and no data rows
                                // are written.
                                ObmeLix.UI.Dashboard.Util.BackupJobStatusTotalReportDayByDay[] countDayByDay = (ObmeLix.UI.Dashboard.Util.BackupJobStatusTotalReportDayByDay[])this.XamChart_StackChart.Series[0].DataSource;

                                // Columns are named by the localized labels and filled in the
                                // order Date, Successful, Incomplete, Cancelled, Failed.
                                DataTable data2 = new DataTable();
                                data2.Columns.Add(WPFDashboard.Date);
                                data2.Columns.Add(WPFDashboard.Successful);
                                data2.Columns.Add(WPFDashboard.Incomplete);
                                data2.Columns.Add(WPFDashboard.Cancelled);
                                data2.Columns.Add(WPFDashboard.Failed);

                                if (countDayByDay != null)
                                {
                                    foreach (ObmeLix.UI.Dashboard.Util.BackupJobStatusTotalReportDayByDay r in countDayByDay)
                                    {
                                        data2.Rows.Add(new object[] { r.Date, r.Successful, r.Incomplete, r.Canceled, r.Failed });
                                    }
                                }

                                CSVGenerator.Save(stream, data2);
                                break;
                        }


                        // The drill-in job list, and the logs if any, are appended after the chart
                        // data only while the details panel is visible.
                        if (this.StatusDetails.Content != null && this.StatusDetails.Visibility == Visibility.Visible)
                        {
                            BackupJobStatusDetail details = (BackupJobStatusDetail)this.StatusDetails.Content;

                            if (details.JobList != null)
                            {
                                sw.WriteLine();
                                sw.Flush();

                                sw.WriteLine(string.Format(WPFDashboard.BackupJobStatus_DetailJobListTitle_CSV, this.GetStringByJSStatus(details.Status)));
                                sw.Flush();

                                GridView view = (GridView)details.ListView_JobList.View;
                                // The headers of the visible GridView columns are collected and
                                // passed to CSVGenerator.Save along with the table.
                                IList<string> excludeColumnNames = new List<string>();
                                foreach (GridViewColumn c in view.Columns)
                                {
                                    excludeColumnNames.Add(c.Header.ToString());
                                }

                                DataTable data = details.JobList.Clone();
                                // The type is set both before and after the rename, so the column
                                // holds text either way.
                                data.Columns["MostRecentStatus"].DataType = typeof(System.String);
                                data.Columns["JobName"].ColumnName = WPFDashboard.JobName;
                                data.Columns["BackupServer"].ColumnName = WPFDashboard.BackupServer;
                                data.Columns["JobNo"].ColumnName = WPFDashboard.JobNo;
                                data.Columns["StartTime"].ColumnName = WPFDashboard.Job_StartTime;
                                data.Columns["EndTime"].ColumnName = WPFDashboard.Job_EndTime;
                                data.Columns["TotalSize"].ColumnName = WPFDashboard.Job_TotalSize;
                                data.Columns["NumberOfFiles"].ColumnName = WPFDashboard.Job_NumberOfFiles;
                                data.Columns["MostRecentStatus"].ColumnName = WPFDashboard.MostRecentStatus;
                                data.Columns[WPFDashboard.MostRecentStatus].DataType = typeof(System.String);
                                data.Columns["MakeupJobStatus"].ColumnName = WPFDashboard.MakeupJobStatus;
                                data.Columns[WPFDashboard.MakeupJobStatus].DataType = typeof(System.String);
                                data.Columns.Remove("CommonJobId");
                                data.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;

                                // Rows follow the list view's sort order. CommonJobId is not
                                // copied because its column was removed above.
                                foreach (DataRow row in details.JobList.Select(null, details.ListView_JobList.SortString))
                                {
                                    DataRow newRow = data.NewRow();
                                    newRow[WPFDashboard.JobName] = row["JobName"];
                                    newRow[WPFDashboard.BackupServer] = row["BackupServer"];
                                    newRow[WPFDashboard.JobNo] = row["JobNo"];
                                    newRow[WPFDashboard.MostRecentStatus] = row["MostRecentStatus"];
                                    newRow[WPFDashboard.Job_EndTime] = row["EndTime"];
                                    newRow[WPFDashboard.Job_NumberOfFiles] = row["NumberOfFiles"];
                                    newRow[WPFDashboard.Job_StartTime] = row["StartTime"];
                                    newRow[WPFDashboard.Job_TotalSize] = row["TotalSize"];
                                    newRow[WPFDashboard.MakeupJobStatus] = row["MakeupJobStatus"];
                                    newRow[WPFDashboard.BranchColumnName] = row["BranchName"];
                                    data.Rows.Add(newRow);
                                }

                                CSVGenerator.Save(stream, data.DefaultView, excludeColumnNames);

                                if (details.LogList != null)
                                {
                                    sw.WriteLine();
                                    sw.Flush();

                                    // The log section is written only when the selected job item
                                    // is a DataRowView; otherwise only a blank line follows the
                                    // job list.
                                    if (details.ListView_JobList.SelectedItem is DataRowView)
                                    {
                                        DataRowView item = details.ListView_JobList.SelectedItem as DataRowView;

                                        sw.WriteLine(WPFDashboard.Branch + item["BranchName"].ToString());
                                        sw.WriteLine(WPFDashboard.JobName + ":" + item["JobName"].ToString());

                                        sw.WriteLine(WPFDashboard.Severity_Filter + details.ComboBox_SeverityFilter.Text);
                                        sw.WriteLine(WPFDashboard.Page + " " + details.paginationBar_Logs.PageDescription);
                                        sw.Flush();

                                        excludeColumnNames = new List<string>();
                                        view = (GridView)details.ListView_Logs.View;
                                        foreach (GridViewColumn c in view.Columns)
                                        {
                                            excludeColumnNames.Add(c.Header.ToString());
                                        }

                                        data = details.LogList.Clone();

                                        // Rows are taken with the list's current filter and sort.
                                        // Every column is copied by its original name before the
                                        // localized renames that follow.
                                        DataRow[] selectedForSaveLogList = details.LogList.Select(details.LogList.DefaultView.RowFilter, details.ListView_Logs.SortString);
                                        foreach (DataRow row in selectedForSaveLogList)
                                        {
                                            DataRow newRow = data.NewRow();
                                            foreach (DataColumn c in data.Columns)
                                            {
                                                newRow[c] = row[c.ColumnName];
                                            }
                                            data.Rows.Add(newRow);
                                        }

                                        data.Columns["Severity"].ColumnName = WPFDashboard.JobLog_Column_Severity;
                                        data.Columns["LogTime"].ColumnName = WPFDashboard.JobLog_Column_Time;
                                        data.Columns["MsgText"].ColumnName = WPFDashboard.JobLog_Column_Message;
                                        data.Columns["ServerHost"].ColumnName = WPFDashboard.JobLog_Column_Server;
                                        data.Columns["AgentHost"].ColumnName = WPFDashboard.JobLog_Column_Agent;
                                        data.Columns["JobId"].ColumnName = WPFDashboard.JobLog_Column_ID;
                                        data.Columns["SessionNumber"].ColumnName = WPFDashboard.JobLog_Column_Number;
                                        CSVGenerator.Save(stream, data.DefaultView, excludeColumnNames);
                                    }
                                }
                            }
                        }
                    }
                }

                // Leaves the dialog loop after one pass that wrote the file or was cancelled.
                break;
            }
        }

        /// <summary>
        /// Returns the position of the point within its parent series, or -1 if it is not found
        /// there. A null point throws.
        /// </summary>
        private int GetDayIndexInStackedColumnChart(DataPoint dataPoint)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException("dataPoint");
            }

            // The parent is expected to be a Series. In the stacked chart each series has one
            // point per day, so the index is the day.
            Series series = (Series)dataPoint.Parent;
            for (int i = 0; i < series.DataPoints.Count; i++)
            {
                if (dataPoint == series.DataPoints[i])
                {
                    return i;
                }
            }

            return -1;
        }

        private void RadioButton_PieChart_Checked(object sender, RoutedEventArgs e)
        {
            // Switching chart type closes any open drill-in first, so the details never refer to
            // the other chart.
            if (this.StatusDetails != null && this.StatusDetails.Content != null)
            {
                ((ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport.BackupJobStatusDetail)this.StatusDetails.Content).IsAttached = false;
                this.StatusDetails.Content = null;
                RemovePieBack();
                RemoveStackBack();
                this.StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Auto);
            }

            // The IsLoaded check stops queries while the radio buttons are set during startup,
            // before the first query in UserControl_Loaded.
            if (this.IsLoaded)
            {
                this.UpdateView();
            }
        }

        private void RadioButton_StackChart_Checked(object sender, RoutedEventArgs e)
        {
            if (this.StatusDetails != null && this.StatusDetails.Content != null)
            {
                ((ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport.BackupJobStatusDetail)this.StatusDetails.Content).IsAttached = false;
                this.StatusDetails.Content = null;
                RemovePieBack();
                RemoveStackBack();
                this.StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Auto);
            }

            if (this.IsLoaded)
            {
                UpdateView();
            }
        }

        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A new date range closes the drill-in, because its rows were fetched for the old
            // range.
            if (this.StatusDetails != null && this.StatusDetails.Content != null)
            {
                ((ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport.BackupJobStatusDetail)this.StatusDetails.Content).IsAttached = false;
                this.StatusDetails.Content = null;
                RemovePieBack();
                RemoveStackBack();
                this.StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Auto);
            }

            if (this.IsLoaded)
            {
                UpdateView();
            }
        }

        private void ComboBox_ServerName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new server selection closes the drill-in and queries again once the control is
            // loaded.
            if (this.StatusDetails != null && this.StatusDetails.Content != null)
            {
                ((ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport.BackupJobStatusDetail)this.StatusDetails.Content).IsAttached = false;
                this.StatusDetails.Content = null;
                RemovePieBack();
                RemoveStackBack();
                this.StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Auto);
            }

            if (this.IsLoaded)
            {
                UpdateView();
            }
        }

        private void ComboBox_BackupServerName_Initialized(object sender, EventArgs e)
        {
            this.IsUpdateViewDisabled = true; //ignore the first updateView event when initialize the backup combo box.
            try
            {
                if (ComboBox_ServerName.Items != null)
                {
                    // Clearing the items raises SelectionChanged while IsUpdateViewDisabled is
                    // set, so UpdateView returns without querying.
                    ComboBox_ServerName.Items.Clear();
                }

                // The all-servers entry comes first, with Tag "%", so index 0 always selects every
                // server.
                ComboBoxItem defaultItem = new ComboBoxItem();
                defaultItem.Tag = "%";
                defaultItem.Content = WPFDashboard.AllTheServers;
                ComboBox_ServerName.Items.Add(defaultItem);

                // Asks the service for the servers of this machine's domain, limited to the
                // current branch.
                string[] data = ServiceManager.ASDB.GetCurrentDomainServers(Environment.MachineName, new BranchParameter[] { this.BranchParameter });
                foreach (string s in data)
                {
                    // Service entries equal to "%" are skipped, since the default item already has
                    // that tag. Names are trimmed for both the tag and the display text.
                    if (s != "%")
                    {
                        ComboBoxItem comboBoxItem = new ComboBoxItem();
                        comboBoxItem.Tag = s.Trim();
                        comboBoxItem.Content = s.Trim();
                        ComboBox_ServerName.Items.Add(comboBoxItem);
                    }
                }
            }
            catch
            {
            }
            // The flag is cleared before selecting index 0, so the SelectionChanged from that
            // selection can refresh the chart once the control is loaded.
            this.IsUpdateViewDisabled = false;
            ComboBox_ServerName.SelectedIndex = 0;
        }

        /// <summary>
        /// Closes the drill-in the same way the filter handlers do. It does nothing when no detail
        /// is shown.
        /// </summary>
        private void restoreSummaryReport()
        {
            if (this.StatusDetails != null && this.StatusDetails.Content != null)
            {
                ((ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport.BackupJobStatusDetail)this.StatusDetails.Content).IsAttached = false;
                this.StatusDetails.Content = null;
                RemovePieBack();
                RemoveStackBack();
                this.StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Auto);
            }
        }

        /// <summary>
        /// A manual refresh always closes the drill-in first and then queries again.
        /// </summary>
        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            restoreSummaryReport();
            UpdateView();
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The content is built with isPrint false. The chart image path in it is then replaced
            // by a cid reference, and the image file is attached to the mail.
            string mailContent = GetPrintString(false);
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = this.reportTitle;
            if (this.ChartType == ChartType.Pie)
            {
                dialog.MailContent = mailContent.Replace(ObmeLix.UI.Dashboard.Util.PrintUtil.ResolveUrl(ObmeLix.UI.Dashboard.Util.PrintUtil.RelativeTempPath + "\\BackupJobStatusPieReport.gif", true), "cid:BackupJobStatusPieReport.gif");
                dialog.MailAttachments.Add(ObmeLix.UI.Dashboard.Util.PrintUtil.ResolveUrl(ObmeLix.UI.Dashboard.Util.PrintUtil.RelativeTempPath + "\\BackupJobStatusPieReport.gif", true));
            }
            else
            {
                dialog.MailContent = mailContent.Replace(ObmeLix.UI.Dashboard.Util.PrintUtil.ResolveUrl(ObmeLix.UI.Dashboard.Util.PrintUtil.RelativeTempPath + "\\BackupJobStatusColumnReport.gif", true), "cid:BackupJobStatusColumnReport.gif");
                dialog.MailAttachments.Add(ObmeLix.UI.Dashboard.Util.PrintUtil.ResolveUrl(ObmeLix.UI.Dashboard.Util.PrintUtil.RelativeTempPath + "\\BackupJobStatusColumnReport.gif", true));
            }
            dialog.ShowDialog();
        }

        /// <summary>
        /// The explicit interface method used by the portlet host and by the backup type selector,
        /// with the same effect as clicking refresh.
        /// </summary>
        void IPortlet.Refresh()
        {
            Refresh_MouseLeftButtonDown(null, null);
        }

        private void UpdateViewForJobNamePatternChange()
        {
            // Queries only when the pattern really changed since the last query. For example,
            // typing "db" and then pressing Return twice queries once.
            if (this.JobNamePattern != origJobNamePattern)
            {
                origJobNamePattern = this.JobNamePattern;
                restoreSummaryReport();
                UpdateView();
            }
        }

        private void textBox_JobNamePattern_KeyUp(object sender, KeyEventArgs e)
        {
            // Return applies the new pattern right away instead of waiting for the text box to
            // lose focus.
            if (this.IsLoaded && Key.Return == e.Key)
            {
                UpdateViewForJobNamePatternChange();
            }
        }

        private void textBox_JobNamePattern_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the text box also applies the pattern. The comparison above stops a second
            // query after Return.
            if (this.IsLoaded)
            {
                UpdateViewForJobNamePatternChange();
            }
        }

        /// <summary>
        /// The last applied job name pattern, compared against the current one before querying
        /// again.
        /// </summary>
        string origJobNamePattern = "";

        /// <summary>
        /// Runs when the stacked chart binds its data. Each point gets a tooltip from the matching
        /// day in the shared array, and each point gets the hand-cursor handlers.
        /// </summary>
        private void XamChart_StackChart_DataBind(object sender, DataBindEventArgs e)
        {
            if (XamChart_StackChart.Series.Count > 0)
            {
                var countDayByDay = XamChart_StackChart.Series[0].DataSource as ObmeLix.UI.Dashboard.Util.BackupJobStatusTotalReportDayByDay[];
                if (countDayByDay != null && countDayByDay.Length > 0)
                {
                    int i;
                    DataPoint dataPoint;
                    foreach (Series series in XamChart_StackChart.Series)
                    {
                        // Points are walked only up to the shorter of the array and the series, so
                        // the index into countDayByDay stays in range.
                        for (i = 0; (i < countDayByDay.Length) && (i < series.DataPoints.Count); i++)
                        {
                            dataPoint = series.DataPoints[i];
                            // For example, a day with 12 jobs, 3 of them failed, gives a tooltip
                            // like "FullDate, Total:12, Failed:3." on the failed series' point.
                            dataPoint.ToolTip = string.Format(countDayByDay[i].FullDate + ", " + WPFDashboard.JobStatus_Total + ":{0}, " + GetResourceStrByName(series.Name) + ":{1}.", countDayByDay[i].Total, dataPoint.Value);
                            dataPoint.MouseEnter += new MouseEventHandler(dp_MouseEnter);
                            dataPoint.MouseLeave += new MouseEventHandler(dp_MouseLeave);
                        }
                    }
                }
            }
        }
    }
}
