/*
 * Draws a dashboard portlet that charts node backup outcomes. It shows either one pie of totals
 * over the chosen number of days or one stacked column per day, and a click on a slice or column
 * opens a drill-in report of the matching nodes and their logs. Filter changes, chart switches and
 * the refresh button first tear down any open drill-in panel and then call UpdateView. UpdateView
 * copies the filters on the UI thread and runs QueryBackupStatus or BackUpStatusDetail on a pool
 * thread; these fetch service data and pass the results back through the Dispatcher. Print, e-mail
 * and CSV export rebuild the same content from the bound chart data and any visible drill-in
 * report, and Preference-marked properties are loaded and saved through PreferUtil.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.BackupStatusOfNodesReport
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Text;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    using System.Windows.Shapes;
    using ObmeLix.UI.Dashboard;
    using ObmeLix.UI.Dashboard.Util;
    using System.Windows.Media;
    using ObmeLix.UIControl;
    using Infragistics.Windows.Chart;
    using ObmeLix.CommunicationFoundation.Client;
    using ObmeLix.UI.Dashboard.Collaboration.Mail;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using System.Windows.Threading;
    using System.Windows.Data;
    using ObmeLix.UI.Dashboard.Common.Controls;
    using ObmeLix.UI.Dashboard.Resource;
    using ObmeLix.UI.Dashboard.BranchNavigation;

    /// <summary>
    /// Interaction logic for BackupStatusOfNodesReport.xaml
    /// </summary>
    public partial class BackupStatusOfNodesReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        #region field
        /// <summary>
        /// The five pie slices are created once and reused on every refresh. QueryBackupStatus
        /// overwrites their values, and only slices with a nonzero value are put back into the
        /// series.
        /// </summary>
        internal DataPoint cancelled = new DataPoint();
        internal DataPoint failed = new DataPoint();
        internal DataPoint successful = new DataPoint();
        internal DataPoint incomplete = new DataPoint();
        internal DataPoint notAttempted = new DataPoint();
        /// <summary>
        /// Stays true until the first Loaded event has run UpdateView;
        /// ComboBox_Branch_SelectionChanged ignores selections while it is still true.
        /// </summary>
        private bool isLoadedFirstTime = true;
        /// <summary>
        /// Receives the daily table from the most recent stacked-column query; it is written on the
        /// worker thread.
        /// </summary>
        private System.Data.DataTable _data;

        /// <summary>
        /// These report title and CSV naming values are protected fields, so a subclass can assign
        /// its own before export or e-mail uses them.
        /// </summary>
        protected string reportTitle = WPFDashboard.BackupStatusTitle;
        protected string csvFilenameBase = DefaultCSVNames.Report103_NodeBackupStatus;
        protected string csvTitle_Aggregate = WPFDashboard.BackupStatusTitleAggregate_CSV;
        protected string csvTitle_Daily = WPFDashboard.BackupStatusTitleDaily_CSV;
        #endregion

        #region dependency properties
        /// <summary>
        /// Number of days the report covers, seven by default. The stacked column chart caps it at
        /// 90 through GetColumnChartDateRange.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty
            = DependencyProperty.Register(
                "DateRange", typeof(int), typeof(BackupStatusOfNodesReport),
                new PropertyMetadata(7));

        public static readonly DependencyProperty ChartTypeProperty
            = DependencyProperty.Register(
                "ChartType", typeof(ChartType), typeof(BackupStatusOfNodesReport),
                new PropertyMetadata(ChartType.Pie));

        public static readonly DependencyProperty BackupTypeProperty
            = DependencyProperty.Register(
                "BackupType", typeof(BackupType), typeof(BackupStatusOfNodesReport),
                new PropertyMetadata(BackupType.All));

        public static readonly DependencyProperty IsGroupFilterEnabledProperty
            = DependencyProperty.Register(
                "IsGroupFilterEnabled", typeof(bool), typeof(BackupStatusOfNodesReport),
                new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty
            = DependencyProperty.Register(
                "SelectedNodeGroup", typeof(String), typeof(BackupStatusOfNodesReport),
                new PropertyMetadata(null));

        public static readonly DependencyProperty NodeNamePatternProperty
            = DependencyProperty.Register(
                "NodeNamePattern", typeof(String), typeof(BackupStatusOfNodesReport),
                new PropertyMetadata(""));

        /// <summary>
        /// Node tier filter value, -1 by default; it is copied into NodeFilter.Tier.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty
            = DependencyProperty.Register(
                "NodeTier", typeof(int), typeof(BackupStatusOfNodesReport),
                new PropertyMetadata(-1));

        public static readonly DependencyProperty BranchParameterProperty
            = DependencyProperty.Register(
                "BranchParameter", typeof(UIBranchParameter), typeof(BackupStatusOfNodesReport),
                new PropertyMetadata(UIBranchParameter.DefaultValue));
        #endregion

        #region properties
        /// <summary>
        /// The getter reads the dependency property. The setter does not call SetValue: it passes
        /// the value to CentralModeUtil together with ComboBox_Branch, so the combo box selection
        /// is what carries the change.
        /// </summary>
        [Preference()]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            set
            {
                ObmeLix.UI.Dashboard.Util.CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }
        

        /// <summary>
        /// Each Preference-marked property here is read and written by PreferUtil.InitPreference
        /// and SavePreference. The setters also raise PropertyChanged so bindings on the plain CLR
        /// name update.
        /// </summary>
        [Preference()]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                SetValue(DateRangeProperty, value);
                OnPropertyChanged("DateRange");
            }
        }

        [Preference()]
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set
            {
                SetValue(ChartTypeProperty, value);
                OnPropertyChanged("ChartType");
            }
        }

        [Preference()]
        public BackupType BackupType
        {
            get { return (BackupType)GetValue(BackupTypeProperty); }
            set
            {
                SetValue(BackupTypeProperty, value);
                OnPropertyChanged("BackupType");
            }
        }

        /// <summary>
        /// Raised by the backup type selector; it goes through the IPortlet Refresh, which does
        /// nothing until the control is loaded.
        /// </summary>
        private void backupTypeSelector_BackupType_ValueChanged(object eventSender, BackupTypeSelector.ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }


        [Preference()]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        [Preference()]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set
            {
                SetValue(NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// Unlike the properties above, this setter and the SelectedNodeGroup setter only store the
        /// value and raise no PropertyChanged.
        /// </summary>
        [Preference()]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set
            {
                SetValue(IsGroupFilterEnabledProperty, value);
            }
        }

        [Preference()]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set
            {
                SetValue(SelectedNodeGroupProperty, value);
            }
        }

        /// <summary>
        /// Builds a new filter object on each read, taking the group from the group box and the
        /// pattern and tier from their dependency properties. It reads controls, so it must be
        /// called on the UI thread, which is why UpdateView evaluates it before starting a worker.
        /// </summary>
        public CommunicationFoundation.TransferObject.NodeFilter NodeFilter
        {
            get
            {
                return new CommunicationFoundation.TransferObject.NodeFilter
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier
                };
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event to a local before the null check, so a handler removed between the
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region ctor

        /// <summary>
        /// Wires the filter controls so that any change re-queries the data, then gives each pie
        /// slice a fixed fill, a localized label and a Name. XamChart_PieChart_MouseLeftButtonDown
        /// maps that Name back to a job status, so the Names must stay in step with its switch.
        /// </summary>
        public BackupStatusOfNodesReport()
        {
            InitializeComponent();
            backupTypeSelector_BackupType.ValueChanged += backupTypeSelector_BackupType_ValueChanged;
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { this.Refresh(); };
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => { this.Refresh(); };
            this.nodeTierBox_NodeTier.ValueChanged += (sender, e) => { this.Refresh(); };

            this.cancelled.Fill = new SolidColorBrush(Color.FromRgb(210, 111, 5));
            this.cancelled.Label = WPFDashboard.Cancelled;
            this.cancelled.Name = "cancelled";

            this.failed.Fill = new SolidColorBrush(Color.FromRgb(186, 12, 12));
            this.failed.Label = WPFDashboard.Failed;
            this.failed.Name = "failed";

            this.successful.Fill = new SolidColorBrush(Color.FromRgb(9, 141, 9));
            this.successful.Label = WPFDashboard.Successful;
            this.successful.Name = "successful";

            this.incomplete.Fill = new SolidColorBrush(Color.FromRgb(255, 218, 12));
            this.incomplete.Label = WPFDashboard.Incomplete;
            this.incomplete.Name = "incomplete";

            this.notAttempted.Fill = new SolidColorBrush(Color.FromRgb(11, 94, 165));
            this.notAttempted.Label = WPFDashboard.NotAttempted;
            this.notAttempted.Name = "notAttempted";

            // When a user closes a drill-in panel, the matching handler collapses it and clears
            // the slice or column highlight.
            Stack_StatusDetails.Closing += new RoutedEventHandler(StatusDetails_Closing);
            Pie_StatusDetails.Closing += new RoutedEventHandler(Pie_StatusDetails_Closing);
        }

        #endregion

        #region methods

        /// <summary>
        /// Preferences are applied before the node groups are loaded, so LoadGroups sees the
        /// restored BranchParameter. The Save subscription writes the current property values back
        /// whenever the preference manager saves.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            PreferenceManager.getInstance().Save += (s, ee) => { PreferUtil.SavePreference(this); };
        }

        /// <summary>
        /// Loaded can fire more than once, for example after re-parenting, so the query and the
        /// width binding are set up only on the first load.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.isLoadedFirstTime)
            {
                this.UpdateView();
                this.isLoadedFirstTime = false;

                // Both chart grids get their width from the portal scroll viewer's and the toolbar
                // grid's ActualWidth through MultiWidthConverter, with the toolbar grid as the
                // parameter. The charts therefore resize together with the portal.
                MultiBinding multiBinding = new MultiBinding();
                multiBinding.Converter = new Converter.MultiWidthConverter();
                multiBinding.ConverterParameter = this.Grid_ToolBar;
                multiBinding.Bindings.Add(new Binding()
                {
                    ElementName = "ScrollViewer_Portal",
                    Path = new PropertyPath("ActualWidth"),
                });
                multiBinding.Bindings.Add(new Binding()
                {
                    ElementName = "Grid_ToolBar",
                    Path = new PropertyPath("ActualWidth"),
                });

                this.chart.SetBinding(Grid.WidthProperty, multiBinding);
                this.StackChart.SetBinding(Grid.WidthProperty, multiBinding);
            }
        }

        /// <summary>
        /// Runs when the pie drill-in panel closes. It un-explodes the chosen slice, gives the
        /// detail row back its automatic height and returns the portlet from Expanded to Normal
        /// unless the portlet is Empty.
        /// </summary>
        private void Pie_StatusDetails_Closing(object sender, RoutedEventArgs e)
        {
            this.RemovePieBack();
            this.Pie_StatusDetails.Visibility = Visibility.Collapsed;
            this.chart.RowDefinitions[1].Height = GridLength.Auto;
            var portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Empty)
            {
                portlet.PortletStatus = PortletStatus.Normal;
            }
        }

        /// <summary>
        /// Same as the pie version, but for the stacked column panel and its marker.
        /// </summary>
        private void StatusDetails_Closing(object sender, RoutedEventArgs e)
        {
            this.RemoveStackBack();
            this.Stack_StatusDetails.Visibility = Visibility.Collapsed;
            this.StackChart.RowDefinitions[1].Height = GridLength.Auto;

            var portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Empty)
            {
                portlet.PortletStatus = PortletStatus.Normal;
            }
        }

        /// <summary>
        /// The pie slice currently pulled out to show which slice the drill-in belongs to; null
        /// before the first click.
        /// </summary>
        private DataPoint _explodedDP = null;

        /// <summary>
        /// Finds the first Explode chart parameter on the remembered slice, sets it to false and
        /// removes it. Without this step a second click would leave two slices exploded.
        /// </summary>
        private void RemovePieBack()
        {
            if (_explodedDP != null)
            {
                ChartParameter explodeParameter = null;
                foreach (ChartParameter cp in _explodedDP.ChartParameters)
                {
                    if (cp.Type == ChartParameterType.Explode)
                    {
                        explodeParameter = cp;
                        break;
                    }
                }
                if (explodeParameter != null)
                {
                    explodeParameter.Value = false;
                    _explodedDP.ChartParameters.Remove(explodeParameter);
                }
            }
        }
        
        /// <summary>
        /// The column segment that currently carries a marker from a stacked-chart click.
        /// </summary>
        private DataPoint _markedDP = null;

        /// <summary>
        /// Clears the local Marker value on the last marked segment. The field is not reset, so a
        /// repeat call only clears an already-cleared value.
        /// </summary>
        private void RemoveStackBack()
        {
            if (_markedDP != null)
            {
                _markedDP.ClearValue(DataPoint.MarkerProperty);
            }
        }

        /// <summary>
        /// A date range change makes any open drill-in stale. Each open panel's report is detached,
        /// the panel is emptied and collapsed, the highlight is removed, and the chart is queried
        /// again once the control is loaded.
        /// </summary>
        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The null check on the panel is needed because this event can fire while
            // InitializeComponent is still creating the named elements.
            if (Pie_StatusDetails != null && Pie_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Pie_StatusDetails.Content).IsAttached = false;
                Pie_StatusDetails.Content = null;
                this.RemovePieBack();
                this.Pie_StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (Stack_StatusDetails != null && Stack_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Stack_StatusDetails.Content).IsAttached = false;
                Stack_StatusDetails.Content = null;
                this.RemoveStackBack();
                this.Stack_StatusDetails.Visibility = Visibility.Collapsed;
                this.StackChart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (this.IsLoaded)
            {
                this.UpdateView();
            }
        }

        /// <summary>
        /// Ignores selection changes made while the item list is being swapped (the combo box is
        /// disabled then) and those made before the first load.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded && ComboBox_Branch.IsEnabled && !this.isLoadedFirstTime)
            {
                // LoadGroups can raise SelectedGroupChanged, and that event calls Refresh. With
                // updates suppressed during the reload, the branch change leads to exactly one
                // query, issued by the Refresh below.
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;

                this.Refresh();// similar to the users click on the "Refresh"
            }
        }

        /// <summary>
        /// Subscribes to branch list updates for as long as the control is loaded, then applies the
        /// dispatcher's current branch list at once so the combo box is filled before the first
        /// selection.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// Swaps in a new branch list. A null array leaves the combo box as it is.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
                return;

            // The combo box is disabled while ItemsSource is replaced, so any SelectionChanged
            // raised by the swap fails the IsEnabled guard. Setting SelectedIndex afterwards, with
            // the box enabled again, raises one real selection change that triggers a refresh.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        /// <summary>
        /// Starts one asynchronous query for the current chart type. It does nothing before
        /// initialization or while IsUpdateViewDisabled is set.
        /// </summary>
        private void UpdateView()
        {
            if (!this.IsInitialized || this.IsUpdateViewDisabled)
                return;

            // The exact-type check forces the archive report subclass to always query data archive
            // backups, whatever the selector holds.
            if (this.GetType() == typeof(ObmeLix.UI.Dashboard.Dashboard.NodeArchiveStatusReport.NodeArchiveStatusReport))
            {
                BackupType = BackupType.DataArchive;
            }

            // All filter values are copied into a plain object here on the UI thread, because the
            // worker thread may not read dependency properties or controls.
            BkWorkerParam para = new BkWorkerParam();
            para.dateRange = DateRange;
            para.backupType = BackupType;
            para.filter = NodeFilter;
            para.branchParam = BranchParameter;
            
            // Only the grid for the selected chart type is visible. The delegate's BeginInvoke
            // runs the query on a thread pool thread, so the UI thread is not blocked.
            switch (ChartType)
            {
                case ChartType.Pie:
                    StackChart.Visibility = Visibility.Collapsed;
                    chart.Visibility = Visibility.Visible;
                    Action<BkWorkerParam> visitBD = QueryBackupStatus;
                    visitBD.BeginInvoke(para, null, visitBD);
                    break;
                case ChartType.StackedColumn:
                    this.chart.Visibility = Visibility.Collapsed;
                    this.StackChart.Visibility = Visibility.Visible;

                    // The stacked chart has one column per day, so its query range is capped. For
                    // example, DateRange 180 becomes 90, while 30 stays 30.
                    para.dateRange = GetColumnChartDateRange();

                    Action<BkWorkerParam> a = BackUpStatusDetail;
                    a.BeginInvoke(para, null, a);
                    break;
            }
        }

        /// <summary>
        /// Runs on a pool thread. It fetches the per-day status table and node details, then binds
        /// all five stacked series to that table on the UI thread. The busy indicator is set with a
        /// blocking Invoke before the fetch and cleared in finally, so it is reset even when the
        /// service call throws.
        /// </summary>
        private void BackUpStatusDetail(BkWorkerParam bkWorkerParam)
        {
            try
            {
                this.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    ((Portlet)this.Parent).IsLongWorkInProgressing = true;
                }));

                CommunicationFoundation.TransferObject.NodeBackedupStatus[] details;
                // Returns one row per day plus, through the out parameter, the per-node details
                // that the legend list below shows.
                System.Data.DataTable dt = new DP().GetBackupStatusDetails(bkWorkerParam.dateRange, bkWorkerParam.backupType, out details, bkWorkerParam.filter, bkWorkerParam.branchParam);
                this._data = dt;
                // A synchronous Invoke, so the worker waits until the chart has been rebound
                // before the finally block queues the busy flag reset.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<System.Data.DataTable>((dtt) =>
                {
                    this.XamChart_StackChart.Series[0].DataSource = dtt;
                    this.XamChart_StackChart.Series[1].DataSource = dtt;
                    this.XamChart_StackChart.Series[2].DataSource = dtt;
                    this.XamChart_StackChart.Series[3].DataSource = dtt;
                    this.XamChart_StackChart.Series[4].DataSource = dtt;
                    // Adds up the five series values at each day index for the tooltip total. A
                    // zero day total becomes 1. For example, a day with successful 3, failed 1 and
                    // the rest 0 gets total 4 and a failed tooltip of "date, Total:4, Failed:1."
                    double[] total = new double[dtt.Rows.Count];
                    for (int i = 0; i < total.Length; i++)
                    {
                        total[i] = 0;
                        foreach (Series series in this.XamChart_StackChart.Series)
                        {
                            total[i] += series.DataPoints[i].Value;
                        }
                        if (total[i] == 0)
                        {
                            total[i] = 1;
                        }
                    }
                    foreach (Series series in this.XamChart_StackChart.Series)
                    {
                        for (int i = 0; i < series.DataPoints.Count; i++)
                        {
                            DataPoint dp = series.DataPoints[i];
                            // Every series must have one point per table row, because total and
                            // Rows are indexed by the same i as DataPoints.
                            dp.ToolTip = string.Format(dtt.Rows[i]["FullDate"].ToString()
                                                        + ", " + WPFDashboard.JobStatus_Total + ":{0}, "
                                                        + GetResourceStrByName(series.Name) + ":{1}.",
                                                        total[i], dp.Value);
                            // Handlers are attached to each new point, and the only effect is the
                            // hand cursor over clickable segments.
                            dp.MouseEnter += new MouseEventHandler(dp_MouseEnter);
                            dp.MouseLeave += new MouseEventHandler(dp_MouseLeave);
                        }
                    }

                    // Finds the largest daily sum over the columns from index 2 onward; the first
                    // two columns are not counted. A peak from 1 to 10 sets a y-axis unit of 1.
                    // For example, a peak of 7 gives unit 1 and a peak of 25 gives unit 0.
                    int max = 0;
                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        int val = 0;
                        for (int j = 2; j < dtt.Columns.Count; j++)
                        {
                            val += Convert.ToInt32(dtt.Rows[i][j]);
                        }
                        if (val > max)
                            max = val;
                    }
                    if (max <= 10 && max >= 1)
                    {
                        this.AxisY.Unit = 1;
                    }
                    else
                    {
                        this.AxisY.Unit = 0;
                    }

                    this.itemsControl_StatusData.ItemsSource = Util.DP.GetBackupStatusData(details);
                }), dt);
            }
            finally
            {
                // BeginInvoke is used here, so this reset is queued after the chart update above,
                // which has already completed because it used Invoke.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    ((Portlet)this.Parent).IsLongWorkInProgressing = false;
                }));
            }
        }

        private void dp_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }

        void dp_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Hand;
        }

        /// <summary>
        /// Maps a series Name from either chart to its localized status text for tooltips. Any
        /// other name throws, so a renamed series in XAML must be added here as well.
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

                case "stack_failed":
                    return WPFDashboard.Failed;
                case "stack_complete":
                    return WPFDashboard.Successful;
                case "stack_incomplete":
                    return WPFDashboard.Incomplete;
                case "stack_cancell":
                    return WPFDashboard.Cancelled;
                case "stack_notAttempted":
                    return WPFDashboard.NotAttempted;
                default:
                    throw new ArgumentOutOfRangeException("name");
            }
        }

        /// <summary>
        /// Gives the localized status text for the CSV heading. Missed shares the Failed text, and
        /// values not listed throw.
        /// </summary>
        private string GetStrByJSStatusExtension(JSStatusExtention status)
        {
            switch (status)
            {
                case JSStatusExtention.Cancelled:
                    return WPFDashboard.Cancelled;
                case JSStatusExtention.Failed:
                    return WPFDashboard.Failed;
                case JSStatusExtention.Successful:
                    return WPFDashboard.Successful;
                case JSStatusExtention.Incomplete:
                    return WPFDashboard.Incomplete;
                case JSStatusExtention.Missed:
                    return WPFDashboard.Failed;
                case JSStatusExtention.NotAttempted:
                    return WPFDashboard.NotAttempted;
                default:
                    throw new ArgumentException(status.ToString());
            }
        }

        /// <summary>
        /// Runs on a pool thread. It asks the service for the five status counts, builds a
        /// two-column status and count table, then rebuilds the pie and its legend on the UI
        /// thread.
        /// </summary>
        private void QueryBackupStatus(BkWorkerParam bkWorkerParam)
        {
            #region portlet long work in progress

            // Queued at Send priority so the busy indicator comes ahead of other pending UI work.
            // It is not awaited, so the service call starts at once.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    ((Portlet)this.Parent).IsLongWorkInProgressing = true;
                }));

            #endregion
            try
            {
                BackupStatusReport backupStatusReport = CommunicationFoundation.Client.ServiceManager.ASDB.QueryBackupStatusReport(bkWorkerParam.dateRange, bkWorkerParam.backupType, bkWorkerParam.filter, new BranchParameter[] { bkWorkerParam.branchParam });
                // Clone copies only the shared table's schema, so every query starts empty. Column
                // 0 holds the status key, which is made the primary key once all five rows are
                // added.
                System.Data.DataTable dt = ObmeLix.UI.Dashboard.Util.DP.OveralStatusTable.Clone();
                this.AddRecord("Canceled", backupStatusReport.Cancelled, dt);
                this.AddRecord("Failed", backupStatusReport.Failed, dt);
                this.AddRecord("Successful", backupStatusReport.Finished, dt);
                this.AddRecord("Incomplete", backupStatusReport.Incomplete, dt);
                this.AddRecord("NotAttempted", backupStatusReport.NotAttempt, dt);
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };

                // The chart update and the busy flag reset in finally are both queued at Normal
                // priority. The dispatcher runs them in order, so the indicator clears after the
                // pie is drawn.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        double total = 0;
                        this.cancelled.Value = backupStatusReport.Cancelled;
                        this.failed.Value = backupStatusReport.Failed;
                        this.successful.Value = backupStatusReport.Finished;
                        this.incomplete.Value = backupStatusReport.Incomplete;
                        this.notAttempted.Value = backupStatusReport.NotAttempt;
                        total += this.cancelled.Value;
                        total += this.failed.Value;
                        total += this.successful.Value;
                        total += this.incomplete.Value;
                        total += this.notAttempted.Value;
                        // A zero total becomes 1 to avoid dividing by zero in the percentage
                        // tooltips; with all counts 0 no slice is added anyway.
                        if (total == 0)
                        {
                            total = 1;
                        }

                        // The view hides zero-count rows, while the table behind it keeps all five
                        // rows.
                        dt.DefaultView.RowFilter = "MyValue > 0";

                        this.XamChart_PieChart.Series[0].DataSource = dt.DefaultView;

                        // The series is cleared, and the reused slices are added back only when
                        // their value is nonzero, so empty statuses draw no wedge and take no
                        // click.
                        this.XamChart_PieChart.Series[0].DataPoints.Clear();
                        if (this.cancelled.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(this.cancelled);
                        }
                        if (this.failed.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(this.failed);
                        }
                        if (this.successful.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(this.successful);
                        }
                        if (this.incomplete.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(this.incomplete);
                        }
                        if (this.notAttempted.Value != 0)
                        {
                            this.XamChart_PieChart.Series[0].DataPoints.Add(this.notAttempted);
                        }

                        foreach (DataPoint d in this.XamChart_PieChart.Series[0].DataPoints)
                        {
                            // Tooltip shows count then share. For example, 3 failed out of a total
                            // of 12 gives "Failed : 3, 25.00%" in the label's text.
                            d.ToolTip = d.Label + " : " + string.Format("{1}, {0:0.00%}", d.Value / total, d.Value);
                            ChangeDataPointFill(d);
                        }

                        // The legend is built from the full table, not the filtered view.
                        ItemsControl_PieChartLegend.ItemsSource = ObmeLix.UI.Dashboard.Util.DP.GetBackupOveralStatusData(dt);
                    }));
            }
            finally
            {
                #region portlet long work in progress
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            ((Portlet)this.Parent).IsLongWorkInProgressing = false;
                        }));
                #endregion
            }
        }

        /// <summary>
        /// Public entry used by the filter controls and the branch combo box. It does nothing until
        /// the control is loaded, then acts like a click on the refresh image.
        /// </summary>
        public void Refresh()
        {
            if (this.IsLoaded)
            {
                this.Refresh_MouseLeftButtonDown(null, null);
            }
        }

        /// <summary>
        /// Overrides the constructor fill with the shared status colour when the slice label equals
        /// one of the OveralStatus labels. Any other label keeps its existing fill.
        /// </summary>
        private void ChangeDataPointFill(DataPoint dp)
        {
            if (OveralStatus.Cancelled.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.CanceledColor);
            }
            else if (OveralStatus.Failed.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.FailedColor);
            }
            else if (OveralStatus.Finished.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.FinishedColor);
            }
            else if (OveralStatus.Incomplete.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.IncompleteColor);
            }
            else if (OveralStatus.NotAttempted.Label.Equals(dp.Label))
            {
                dp.Fill = new SolidColorBrush(Status.NotAttemptedColor);
            }
        }

        /// <summary>
        /// Writes the name into column 0 and the count into column 1, the layout that the primary
        /// key, the legend and the CSV renaming depend on.
        /// </summary>
        private void AddRecord(string name, int value, System.Data.DataTable dt)
        {
            DataRow dr = dt.NewRow();
            dr[0] = name;
            dr[1] = value;
            dt.Rows.Add(dr);
        }

        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(GetPrintString(true));
            e.Handled = true;
        }

        /// <summary>
        /// Builds the print template as a string. When isPrint is false the output is used as
        /// e-mail content. The chart and its summary border are saved as a GIF under the temporary
        /// path, and when a drill-in panel is visible its node list and the selected node's log
        /// page are copied into the template with the on-screen filter and sort order.
        /// </summary>
        private string GetPrintString(bool isPrint)
        {
            Portlet container = (Portlet)this.Parent;

            BackupStatusOfNodesReportPrintTemplate template = new BackupStatusOfNodesReportPrintTemplate();
            template.Title = container.Title;
            template.Description = container.Description;

            string imageFilename = "";
            BackupStatusOfNodesDetailReport detailReport = null;
            if (this.ChartType == ChartType.Pie)
            {
                imageFilename = "\\BackupStatusPieReport.gif";
                // A legend taller than the default chart height would be clipped. The image is
                // then saved at the default width and the legend's height plus 5, so a legend 400
                // high gives a 405 high image.
                if (this.ItemsControl_PieChartLegend.ActualHeight > PrintUtil.DefaultChartHeight)
                {
                    PrintUtil.SaveChartImageToFile(imageFilename, p_chart, pie_border_Summary, PrintUtil.DefaultChartWidth, this.ItemsControl_PieChartLegend.ActualHeight + 5);
                }
                else
                {
                    PrintUtil.SaveChartImageToFile(imageFilename, p_chart, pie_border_Summary);
                }

                // Only a panel that is both filled and visible counts as the drill-in to print.
                if (Pie_StatusDetails.Content != null && Pie_StatusDetails.Visibility == Visibility.Visible)
                {
                    template.DrillinTitle = Pie_StatusDetails.CloseButtonText;
                    detailReport = (BackupStatusOfNodesDetailReport)Pie_StatusDetails.Content;
                }
            }
            else
            {
                imageFilename = "\\BackupStatusColumnReport.gif";
                PrintUtil.SaveChartImageToFile(imageFilename, s_chart, stack_border_Summary);
                if (Stack_StatusDetails.Content != null && Stack_StatusDetails.Visibility == Visibility.Visible)
                {
                    template.DrillinTitle = Stack_StatusDetails.CloseButtonText;
                    detailReport = (BackupStatusOfNodesDetailReport)Stack_StatusDetails.Content;
                }
            }

            template.imgURL = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + imageFilename, isPrint);
            template.BranchName = UI.Dashboard.Util.CentralModeUtil.GetBranchName(this.BranchParameter);
            template.DateRange = DateRange;
            template.BackupType = BackupType;
            template.NodeFilter = NodeFilter;
            template.IsBackupTypeFilterVisible = IsBackupTypeFilterVisible;

            if (detailReport != null)
            {
                // Column headers are taken in the list view's current order, so the printed table
                // follows the user's column arrangement.
                List<string> filterCs = new List<string>();
                GridView gv = (GridView)detailReport.ListView_Nodes.View;
                foreach (GridViewColumn gvc in gv.Columns)
                {
                    filterCs.Add(gvc.Header.ToString());
                }
                template.LDrillinColumnSeq = filterCs.ToArray();

                DataTable nodeTable = detailReport.NodeDataTable;
                // Rows are copied in the order that Select returns for the view's row filter and
                // the list view's sort string. Only BranchName and Node are filled in, and those
                // two columns are then renamed to their localized headers.
                DataTable printNodeTable = nodeTable.Clone();
                DataRow[] l_rows;
                if (nodeTable.DefaultView.RowFilter != null)
                {
                    l_rows = nodeTable.Select(nodeTable.DefaultView.RowFilter, detailReport.ListView_Nodes.SortString);
                }
                else
                {
                    l_rows = nodeTable.Select(null, detailReport.ListView_Nodes.SortString);
                }
                foreach (DataRow dr in l_rows)
                {
                    DataRow newDr = printNodeTable.NewRow();
                    newDr["BranchName"] = dr["BranchName"];
                    newDr["Node"] = dr["Node"];
                    printNodeTable.Rows.Add(newDr);
                }
                printNodeTable.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
                printNodeTable.Columns["Node"].ColumnName = WPFDashboard.NodeName;

                template.LDrillinDataSrc = printNodeTable;

                // The right-hand log section is printed only when a node is selected and its log
                // table exists.
                if (detailReport.SelectedNodeName != null)
                {
                    if (detailReport.SelectNodeInfo != null)
                    {
                        template.RDrillinTitle = string.Format("{0}:{1} ({2}{3})", WPFDashboard.NodeName, detailReport.SelectedNodeName, WPFDashboard.Branch, detailReport.SelectedBranchName);
                        template.Severity = detailReport.ComboBox_SeverityFilter.Text;
                        template.PageDescription = detailReport.paginationBar_Logs.PageDescription;
                        List<string> logColumnHeaders = new List<string>();
                        GridView logGridView = (GridView)detailReport.lv.View;
                        foreach (GridViewColumn gvc in logGridView.Columns)
                        {
                            logColumnHeaders.Add(gvc.Header.ToString());
                        }

                        template.RDrillinColumnSeq = logColumnHeaders.ToArray();

                        // Same copy as the node list: the view's filter and the sort string decide
                        // row order, the seven log columns are copied, and the columns are renamed
                        // to the localized log headers.
                        DataTable printLogTable = detailReport.SelectNodeInfo.Clone();
                        DataRow[] s_rows;
                        if (detailReport.SelectNodeInfo.DefaultView.RowFilter != null)
                        {
                            s_rows = detailReport.SelectNodeInfo.Select(detailReport.SelectNodeInfo.DefaultView.RowFilter, detailReport.lv.SortString);
                        }
                        else
                        {
                            s_rows = detailReport.SelectNodeInfo.Select(null, detailReport.lv.SortString);
                        }
                        foreach (DataRow dr in s_rows)
                        {
                            DataRow newDr = printLogTable.NewRow();
                            newDr["LogTime"] = dr["LogTime"];
                            newDr["ServerHost"] = dr["ServerHost"];
                            newDr["AgentHost"] = dr["AgentHost"];
                            newDr["JobId"] = dr["JobId"];
                            newDr["SessionNumber"] = dr["SessionNumber"];
                            newDr["Severity"] = dr["Severity"];
                            newDr["MsgText"] = dr["MsgText"];
                            printLogTable.Rows.Add(newDr);
                        }

                        printLogTable.Columns["LogTime"].ColumnName = WPFDashboard.JobLog_Column_Time;
                        printLogTable.Columns["ServerHost"].ColumnName = WPFDashboard.JobLog_Column_Server;
                        printLogTable.Columns["AgentHost"].ColumnName = WPFDashboard.JobLog_Column_Agent;
                        printLogTable.Columns["JobId"].ColumnName = WPFDashboard.JobLog_Column_ID;
                        printLogTable.Columns["SessionNumber"].ColumnName = WPFDashboard.JobLog_Column_Number;
                        printLogTable.Columns["Severity"].ColumnName = WPFDashboard.JobLog_Column_Severity;
                        printLogTable.Columns["MsgText"].ColumnName = WPFDashboard.JobLog_Column_Message;
                        template.RDrillinDataSrc = printLogTable;
                    }
                }
            }
            return template.ToString();
        }

        /// <summary>
        /// Opens the pie drill-in for the clicked slice. A click outside any slice does nothing and
        /// is not marked handled.
        /// </summary>
        private void XamChart_PieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HitTestArgs hitTest = XamChart_PieChart.HitTest(e);
            DataPoint dp = hitTest.SelectedObject as DataPoint;

            if (dp == null)
            {
                return;
            }

            // The previous slice is un-exploded before the new one is, so at most one slice is
            // pulled out.
            this.RemovePieBack();
            dp.ChartParameters.Add(ChartParameterType.Explode, true);
            _explodedDP = dp;

            JSStatusExtention status;
            // Works from the slice Name set in the constructor. An unknown Name throws.
            switch (dp.Name)
            {
                case "cancelled":
                    status = JSStatusExtention.Cancelled;
                    break;
                case "failed":
                    status = JSStatusExtention.Failed;
                    break;
                case "successful":
                    status = JSStatusExtention.Successful;
                    break;
                case "incomplete":
                    status = JSStatusExtention.Incomplete;
                    break;
                case "notAttempted":
                    status = JSStatusExtention.NotAttempted;
                    break;

                default:
                    throw new NotSupportedException();
            }

            // The portlet is expanded to fit the drill-in, except when it is in the Empty state.
            Portlet container = (Portlet)this.Parent;

            if (container.PortletStatus != PortletStatus.Empty)
            {
                container.PortletStatus = PortletStatus.Expanded;
            }

            // The old pie report is detached here and replaced when Content is set below. An open
            // stacked-chart panel is also emptied and hidden, so only one drill-in is shown.
            if (Pie_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Pie_StatusDetails.Content).IsAttached = false;
            }
            
            if (Stack_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Stack_StatusDetails.Content).IsAttached = false;
                Stack_StatusDetails.Content = null;
                Stack_StatusDetails.Visibility = Visibility.Collapsed;
            }
            
            // The pie covers the whole range, so -1 is passed where the stacked chart passes the
            // clicked day's index. The panel's close button shows the slice tooltip, so the
            // drill-in is labelled with the status, count and share.
            BackupStatusOfNodesDetailReport bdn = new BackupStatusOfNodesDetailReport(DateRange, BackupType, status, container, -1, NodeFilter, this.BranchParameter);
            this.Pie_StatusDetails.CloseButtonText = dp.ToolTip == null ? "" : dp.ToolTip.ToString();
            this.Pie_StatusDetails.Content = bdn;

            this.Pie_StatusDetails.TitleToolTip = GetToolTip(status);
            this.Pie_StatusDetails.Visibility = Visibility.Visible;

            // Splits the chart grid evenly between the chart row and the drill-in row; closing the
            // panel sets the second row back to Auto.
            this.chart.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
            this.chart.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);

            e.Handled = true;
        }

        /// <summary>
        /// Opens the stacked-chart drill-in for the clicked day and status. A miss does nothing.
        /// </summary>
        private void XamChart_StackChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HitTestArgs hitTest = XamChart_StackChart.HitTest(e);
            DataPoint dp = hitTest.SelectedObject as DataPoint;

            if (dp == null)
            {
                return;
            }

            this.RemoveStackBack();
            // The segment gets a new marker, and the previous one is cleared first so only one is
            // shown.
            dp.Marker = new Marker();
            _markedDP = dp;

            JSStatusExtention status;
            // The status comes from the parent series' XAML Name, not the point, because every
            // point in a series shares one status. An unknown name throws.
            switch (((Series)dp.Parent).Name)
            {
                case "stack_failed":
                    status = JSStatusExtention.Failed;
                    break;
                case "stack_complete":
                    status = JSStatusExtention.Successful;
                    break;
                case "stack_incomplete":
                    status = JSStatusExtention.Incomplete;
                    break;
                case "stack_cancell":
                    status = JSStatusExtention.Cancelled;
                    break;
                case "stack_notAttempted":
                    status = JSStatusExtention.NotAttempted;
                    break;
                default:
                    throw new NotSupportedException();
            }

            Portlet container = (Portlet)this.Parent;

            if (container.PortletStatus != PortletStatus.Empty)
            {
                container.PortletStatus = PortletStatus.Expanded;
            }

            // Any pie drill-in is detached, hidden and emptied so only one panel is shown. An old
            // stacked report is detached and is replaced below.
            if (Pie_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Pie_StatusDetails.Content).IsAttached = false;
                Pie_StatusDetails.Visibility = Visibility.Collapsed;
                Pie_StatusDetails.Content = null;
            }

            if (Stack_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Stack_StatusDetails.Content).IsAttached = false;
            }

            // Passes the capped column range and the clicked column's position, so the detail
            // report covers the same day that the column shows.
            BackupStatusOfNodesDetailReport bdn = new BackupStatusOfNodesDetailReport(GetColumnChartDateRange(), BackupType, status, container, GetDayIndexInStackedColumnChart(dp), NodeFilter, this.BranchParameter);
            Stack_StatusDetails.Content = bdn;

            Stack_StatusDetails.TitleToolTip = GetToolTip(status);
            Stack_StatusDetails.CloseButtonText = dp.ToolTip == null ? "" : dp.ToolTip.ToString();
            Stack_StatusDetails.Visibility = Visibility.Visible;

            this.StackChart.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
            this.StackChart.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);

            e.Handled = true;
        }

        /// <summary>
        /// Caps the day count at 90: for example, 91 and above give 90, and 0 to 90 pass through.
        /// </summary>
        private int GetColumnChartDateRange()
        {
            if (DateRange <= 90) { return DateRange; }
            return 90;
        }

        /// <summary>
        /// Finds the point's index in its own series by reference; it returns -1 when the point is
        /// not in that series. Columns are bound in table row order, so the index is also the day
        /// row.
        /// </summary>
        private int GetDayIndexInStackedColumnChart(DataPoint dataPoint)
        {
            if (dataPoint == null)
                throw new ArgumentNullException("dataPoint");

            Series dataPointParentSeries = (Series)dataPoint.Parent;
            for (int i = 0; i < dataPointParentSeries.DataPoints.Count; i++)
            {
                if (dataPoint == dataPointParentSeries.DataPoints[i])
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Exports the current chart to CSV: a title line with the local time, a filter line, the
        /// chart table, and, when a drill-in with a selected node is open, its node list and log
        /// page.
        /// </summary>
        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sdf = new System.Windows.Forms.SaveFileDialog();
            sdf.Filter = "CSV File|*.csv";
            sdf.DefaultExt = "csv";
            sdf.FileName = DefaultCSVNames.GetName(csvFilenameBase);

            System.IO.Stream stream = null;
            // Repeats the dialog until the file opens or the user cancels. Each failed open offers
            // a retry under a new name. For example, "report.csv" becomes "report-copy.csv";
            // Replace changes every ".csv" in the path.
            while (sdf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                stream = null;
                try
                {
                    stream = (FileStream)sdf.OpenFile();
                    break;
                }
                catch (Exception ex)
                {
                    MessageBoxResult result = MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, sdf.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                    if (MessageBoxResult.OK == result)
                    {
                        sdf.FileName = sdf.FileName.Replace(".csv", "-copy.csv");
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // using accepts a null stream and then disposes nothing, and the null check skips the
            // export after a cancel.
            using(stream)
            if (stream != null)
            {
                // The backup type appears in the filter line only when its selector is shown, so
                // the header matches what the user could set.
                string headFilter = this.IsBackupTypeFilterVisible ? DashboardFilterUtil.GetBackupTypeFilterString(BackupType) + ',' : "";
                StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);
                switch (ChartType)
                {
                    case ChartType.Pie:
                        sw.WriteLine(this.csvTitle_Aggregate + DateTime.Now.ToString("G"));
                        sw.WriteLine(DashboardFilterUtil.GetBranchNameString(BranchParameter.Name) + "," + 
                                     DashboardFilterUtil.GetLastDaysString(DateRange) + "," + 
                                     headFilter + DashboardFilterUtil.GetNodeFilterString(NodeFilter));
                        // The writer is flushed before CSVGenerator writes straight to the stream.
                        // Without the flush, the buffered header lines would land after the table.
                        sw.Flush();
                        if (this.XamChart_PieChart.Series[0].DataSource is System.Data.DataView)
                        {
                            // Copies the view's whole underlying table, so the CSV lists all five
                            // statuses, including zero counts that the pie hides. Columns 0 and 1
                            // are renamed to the localized Status and Count headers.
                            System.Data.DataTable dt = (this.XamChart_PieChart.Series[0].DataSource as System.Data.DataView).Table.Copy();
                            dt.Columns[0].ColumnName = WPFDashboard.Status;
                            dt.Columns[1].ColumnName = WPFDashboard.Count;
                            CSVGenerator.Save(stream, dt);
                        }
                        break;
                    case ChartType.StackedColumn:
                        sw.WriteLine(this.csvTitle_Daily + DateTime.Now.ToString("G"));
                        sw.WriteLine(DashboardFilterUtil.GetBranchNameString(BranchParameter.Name) + "," + 
                                     DashboardFilterUtil.GetLastDaysString(DateRange) + "," + 
                                     headFilter + DashboardFilterUtil.GetNodeFilterString(NodeFilter));
                        sw.Flush();
                        if (this.XamChart_StackChart.Series[0].DataSource is System.Data.DataTable)
                        {
                            // The daily table is copied with its column names unchanged.
                            System.Data.DataTable dt = (this.XamChart_StackChart.Series[0].DataSource as System.Data.DataTable).Copy();
                            CSVGenerator.Save(stream, dt);
                        }
                        break;
                }

                BackupStatusOfNodesDetailReport drillinReport = null;
                // A visible pie drill-in takes precedence over a stacked one; a hidden panel is
                // ignored even when it still has content.
                if (Pie_StatusDetails.Content != null && Pie_StatusDetails.Visibility == Visibility.Visible)
                {
                    drillinReport = (BackupStatusOfNodesDetailReport)this.Pie_StatusDetails.Content;
                }
                else if (Stack_StatusDetails.Content != null && Stack_StatusDetails.Visibility == Visibility.Visible)
                {
                    drillinReport = (BackupStatusOfNodesDetailReport)this.Stack_StatusDetails.Content;
                }
                if (drillinReport != null && drillinReport.SelectedNodeName != null && drillinReport.SelectNodeInfo != null)
                {
                    // The node list is written row by row with plain WriteLine, unlike the tables,
                    // which go through CSVGenerator.
                    sw.WriteLine();
                    sw.WriteLine(string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupStatusNodeList_CSV, GetStrByJSStatusExtension(drillinReport.Status)));
                    sw.WriteLine(WPFDashboard.BranchColumnName + ", " + WPFDashboard.NodeName);
                    foreach (DataRow dr in drillinReport.NodeDataTable.Rows)
                    {
                        sw.WriteLine(dr["BranchName"] + ", " + dr["Node"]);
                    }
                    sw.WriteLine();
                    sw.WriteLine(string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupStatusLogList_CSV, drillinReport.SelectedNodeName + " (" + WPFDashboard.BranchColumnName + ": " + drillinReport.SelectedBranchName + ")"));
                    sw.WriteLine(WPFDashboard.Severity_Filter + drillinReport.ComboBox_SeverityFilter.Text);
                    sw.WriteLine(WPFDashboard.Page + ' ' + drillinReport.paginationBar_Logs.PageDescription);
                    // The flush puts the log heading lines ahead of the table that CSVGenerator
                    // writes directly to the stream.
                    sw.Flush();
                    if (drillinReport.SelectNodeInfo != null)
                    {
                        DataTable logTable = drillinReport.SelectNodeInfo.Clone();
                        // Rows follow the drill-in view's row filter and the log list's sort
                        // string, so the exported page matches the screen. Values are copied by
                        // column name into the cloned schema.
                        foreach (DataRow sdr in drillinReport.SelectNodeInfo.Select(drillinReport.SelectNodeInfo.DefaultView.RowFilter, drillinReport.lv.SortString))
                        {
                            DataRow newDr = logTable.NewRow();
                            foreach (DataColumn dc in logTable.Columns)
                            {
                                newDr[dc] = sdr[dc.ColumnName];
                            }
                            logTable.Rows.Add(newDr);
                        }
                        IList<string> filterCs = new List<string>();
                        GridView gv = (GridView)drillinReport.lv.View;
                        foreach (GridViewColumn gvc in gv.Columns)
                        {
                            filterCs.Add(gvc.Header.ToString());
                        }
                        logTable.Columns["LogTime"].ColumnName = WPFDashboard.JobLog_Column_Time;
                        logTable.Columns["ServerHost"].ColumnName = WPFDashboard.JobLog_Column_Server;
                        logTable.Columns["AgentHost"].ColumnName = WPFDashboard.JobLog_Column_Agent;
                        logTable.Columns["JobId"].ColumnName = WPFDashboard.JobLog_Column_ID;
                        logTable.Columns["SessionNumber"].ColumnName = WPFDashboard.JobLog_Column_Number;
                        logTable.Columns["Severity"].ColumnName = WPFDashboard.JobLog_Column_Severity;
                        logTable.Columns["MsgText"].ColumnName = WPFDashboard.JobLog_Column_Message;
                        // The column header list from the log grid view is passed along with the
                        // renamed table.
                        CSVGenerator.Save(stream, logTable.DefaultView, filterCs);
                    }
                }
            }
        }

        /// <summary>
        /// Switching to the pie first removes both drill-ins and their highlights, because they
        /// belong to the other chart's data, and then queries again once the control is loaded.
        /// </summary>
        private void RadioButton_PieChart_Checked(object sender, RoutedEventArgs e)
        {
            if (this.Pie_StatusDetails != null && this.Pie_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Pie_StatusDetails.Content).IsAttached = false;
                Pie_StatusDetails.Content = null;
                this.RemovePieBack();
                this.Pie_StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (this.Stack_StatusDetails != null && this.Stack_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Stack_StatusDetails.Content).IsAttached = false;
                Stack_StatusDetails.Content = null;
                this.RemoveStackBack();
                this.Stack_StatusDetails.Visibility = Visibility.Collapsed;
                this.StackChart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (this.IsLoaded)
            {
                this.UpdateView();
            }
        }

        /// <summary>
        /// Same teardown as the pie radio button before the view switches to the stacked chart.
        /// </summary>
        private void RadioButton_StackChart_Checked(object sender, RoutedEventArgs e)
        {
            if (this.Pie_StatusDetails != null && this.Pie_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Pie_StatusDetails.Content).IsAttached = false;
                Pie_StatusDetails.Content = null;
                this.RemovePieBack();
                this.Pie_StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (this.Stack_StatusDetails != null && this.Stack_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Stack_StatusDetails.Content).IsAttached = false;
                Stack_StatusDetails.Content = null;
                this.RemoveStackBack();
                this.Stack_StatusDetails.Visibility = Visibility.Collapsed;
                this.StackChart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (this.IsLoaded)
            {
                this.UpdateView();
            }
        }

        /// <summary>
        /// Closes both drill-ins and re-queries. It is also called by Refresh with null arguments,
        /// so it must not use sender or e.
        /// </summary>
        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.Pie_StatusDetails != null && this.Pie_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Pie_StatusDetails.Content).IsAttached = false;
                Pie_StatusDetails.Content = null;
                this.RemovePieBack();
                this.Pie_StatusDetails.Visibility = Visibility.Collapsed;
                this.chart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (this.Stack_StatusDetails != null && this.Stack_StatusDetails.Content != null)
            {
                ((BackupStatusOfNodesDetailReport)Stack_StatusDetails.Content).IsAttached = false;
                Stack_StatusDetails.Content = null;
                this.RemoveStackBack();
                this.Stack_StatusDetails.Visibility = Visibility.Collapsed;
                this.StackChart.RowDefinitions[1].Height = GridLength.Auto;
            }

            this.UpdateView();
        }

        /// <summary>
        /// Builds the same content as the print path and opens the mail dialog over the main
        /// window. The saved chart GIF is attached, and its resolved path in the body is replaced
        /// by a cid: reference to the attachment's file name so the image can appear inline.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string emailContent = GetPrintString(false);
            SendEmailDialog sed = new SendEmailDialog();
            sed.Owner = System.Windows.Application.Current.MainWindow;
            sed.DefaultMailSubject = reportTitle;
            if (this.ChartType == ChartType.Pie)
            {
                sed.MailContent = emailContent.Replace(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\BackupStatusPieReport.gif", true), "cid:BackupStatusPieReport.gif");
                sed.MailAttachments.Add(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\BackupStatusPieReport.gif", true));
            }
            else
            {
                sed.MailContent = emailContent.Replace(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\BackupStatusColumnReport.gif", true), "cid:BackupStatusColumnReport.gif");
                sed.MailAttachments.Add(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\BackupStatusColumnReport.gif", true));
            }
            sed.ShowDialog();
        }

        /// <summary>
        /// Gives the drill-in panel's title tooltip. Missed shares the Failed text, and any
        /// unlisted status returns null so no tooltip is set.
        /// </summary>
        private string GetToolTip(JSStatusExtention status)
        {
            switch (status)
            {
                case JSStatusExtention.Successful:
                    return WPFDashboard.ToolTip_NodeStatus_Successful;
                case JSStatusExtention.Cancelled:
                    return WPFDashboard.ToolTip_NodeStatus_Cancelled;
                case JSStatusExtention.Failed:
                case JSStatusExtention.Missed:
                    return WPFDashboard.ToolTip_NodeStatus_Failed;
                case JSStatusExtention.Incomplete:
                    return WPFDashboard.ToolTip_NodeStatus_Incompleted;
                case JSStatusExtention.NotAttempted:
                    return WPFDashboard.ToolTip_NodeStatus_NotAttempted;
                default:
                    return null;
            }
        }
        #endregion

        #region IDashboardFilter Members

        /// <summary>
        /// When true, UpdateView returns at once. The branch change handler sets it while reloading
        /// groups so the reload does not start its own query.
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get;
            set;
        }

        public IEnumerable<string> AllNodeGroups
        {
            get
            {
                return this.NodeGroupBox_NodeGroupFilter.Groups;
            }
            set
            {
                this.NodeGroupBox_NodeGroupFilter.Groups = value;
            }
        }

        /// <summary>
        /// Enables or disables the group filter and selects a group in the group box; the box's
        /// SelectedGroupChanged event then handles any re-query.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion
        #region IPortlet Members

        /// <summary>
        /// whether the backup type filter is visible;
        /// </summary>
        protected bool IsBackupTypeFilterVisible
        {
            // Visibility of the backup type selector. It also decides whether the backup type is
            // written into the CSV filter line and the print template.
            get
            {
                return backupTypeSelector_BackupType.Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    backupTypeSelector_BackupType.Visibility = Visibility.Visible;
                }
                else
                {
                    backupTypeSelector_BackupType.Visibility = Visibility.Collapsed;
                }
            }
        }
        #endregion

        /// <summary>
        /// A snapshot of the filters taken on the UI thread and handed to the worker delegates, so
        /// they never touch dependency properties. UpdateView sets every field, which replaces the
        /// Full default.
        /// </summary>
        private class BkWorkerParam
        {
            public int dateRange;
            public BackupType backupType = BackupType.Full;
            public CommunicationFoundation.TransferObject.NodeFilter filter;
            public BranchParameter branchParam;
        }
    }
}
