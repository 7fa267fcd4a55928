/*
 * Shows a summary of each virtual machine's most recent backup status as a pie chart with a
 * legend, or as a node table, and lets the user export, print or email it. Filter values (branch,
 * node name pattern, tier, node group, day range and VM type) are held as preference-backed
 * properties and read by UpdateView. UpdateView copies them, queries the service on a
 * BackgroundWorker, keeps one record per node name and counts those records into five shared
 * DataPoint fields that feed the chart, legend and tooltips. A query version counter drops results
 * from superseded queries. Clicking a slice explodes it and fills the drill-in detail with the
 * matching nodes, and the save, print and email handlers reuse what is currently displayed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics.Windows.Chart;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.Controls;

using VMR_VirtualMachineStatus = ObmeLix.CommunicationFoundation.TransferObject.VMR_VirtualMachineStatus;
using System.ComponentModel;
using ObmeLix.UI.Dashboard.BranchNavigation;

namespace ObmeLix.UI.Dashboard.Dashboard.VirtualizationBackupStatusReport
{
    /// <summary>
    /// Interaction logic for VirtualizationBackupStatusReport.xaml
    /// </summary>
    public partial class VirtualizationBackupStatusReport : UserControl, IPortlet, INotifyPropertyChanged, IDashboardFilter
    {
        /// <summary>
        /// One record per distinct node name from the latest completed query; the drill-in detail,
        /// the table view and the radio-button handler read it, and it stays null until a query
        /// succeeds.
        /// </summary>
        private VMR_VirtualMachineStatus[] allNodes;
        /// <summary>
        /// Drill-in detail control, created on the first slice click and then reused with a new
        /// status and node list on each later click.
        /// </summary>
        private VirtualizationBackupStatusDetailReport subWin;
        /// <summary>
        /// Slice currently drawn exploded, remembered so RemovePieBack can pull it back in before
        /// another slice is exploded or the drill-in closes.
        /// </summary>
        private DataPoint _explodedDP;
        /// <summary>
        /// Incremented by every UpdateView call; a completion handler whose captured version no
        /// longer matches returns without touching the view, so only the newest query's result is
        /// shown.
        /// </summary>
        private int queryVersion;

        /// <summary>
        /// Default comes from UIBranchParameter.DefaultValue, so the getter returns that value
        /// until something writes this property.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register(
            "BranchParameter", typeof(UIBranchParameter), typeof(VirtualizationBackupStatusReport),
            new PropertyMetadata(UIBranchParameter.DefaultValue));
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            // The setter does not call SetValue itself; it hands the value to CentralModeUtil
            // together with the branch combo box.
            set { CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value); }
        }
        
        /// <summary>
        /// Passes straight through to the node group box, which owns the list of groups.
        /// </summary>
        public IEnumerable<string> AllNodeGroups
        {
            get
            {
                return NodeGroupBox_NodeGroupFilter.Groups;
            }
            set
            {
                NodeGroupBox_NodeGroupFilter.Groups = value;
            }
        }

        /// <summary>
        /// Forwards the enabled flag and group name to the group box; a later change of the
        /// selected group reaches UpdateView through the SelectedGroupChanged handler attached in
        /// the constructor.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        /// <summary>
        /// Cleared after the first Loaded event has run a query, so later Loaded events do not
        /// query again and branch selection changes only refresh the view once this is false.
        /// </summary>
        bool isLoadedFirstTime = true;

        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register(
            "ChartType", typeof(ChartType), typeof(VirtualizationBackupStatusReport),
            new PropertyMetadata(ChartType.Column));

        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register(
            "NodeNamePattern", typeof(string), typeof(VirtualizationBackupStatusReport),
            new PropertyMetadata(""));

        /// <summary>
        /// A default of -1 is passed unchanged into NodeFilter.Tier and into
        /// NodeTierUtil.NodeTierToString when the CSV header is written.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register(
            "NodeTier", typeof(int), typeof(VirtualizationBackupStatusReport),
            new PropertyMetadata(-1));

        /// <summary>
        /// Number of days handed to the service query and written into the report headers; the
        /// default is 7.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register(
            "DateRange", typeof(int), typeof(VirtualizationBackupStatusReport),
            new PropertyMetadata(7));

        /// <summary>
        /// Cast to the VMType enum in UpdateView; the default is -1.
        /// </summary>
        public static readonly DependencyProperty VMTypeProperty = DependencyProperty.Register(
            "VMType", typeof(int), typeof(VirtualizationBackupStatusReport),
            new PropertyMetadata(-1));

        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register(
            "IsGroupFilterEnabled", typeof(bool), typeof(VirtualizationBackupStatusReport),
            new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register(
            "SelectedNodeGroup", typeof(string), typeof(VirtualizationBackupStatusReport),
            new PropertyMetadata(null));

        [Preference]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set { SetValue(IsGroupFilterEnabledProperty, value); }
        }

        [Preference]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set { SetValue(SelectedNodeGroupProperty, value); }
        }

        [Preference]
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); OnPropertyChanged("ChartType"); }
        }

        [Preference]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set { SetValue(NodeNamePatternProperty, value); OnPropertyChanged("NodeNamePattern"); }
        }

        [Preference]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set { SetValue(NodeTierProperty, value); OnPropertyChanged("NodeTier"); }
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; the setters that call it first
        /// store the value in the dependency property.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Wires the name pattern and tier boxes to a refresh, and any group selection change
        /// straight to UpdateView.
        /// </summary>
        public VirtualizationBackupStatusReport()
        {
            InitializeComponent();
            nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_NodeNamePattern_PatternChanged);
            nodeTierBox_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>(nodeTierBox_NodeTier_ValueChanged);
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { this.UpdateView(); };
        }
        /// <summary>
        /// The five status slices are long-lived objects that every UpdateView resets and refills;
        /// RefreshSubWin matches a clicked slice by reference against these fields, so they must
        /// not be replaced by new instances.
        /// </summary>
        internal DataPoint cancelled = new DataPoint();
        internal DataPoint failed = new DataPoint();
        internal DataPoint successful = new DataPoint();
        internal DataPoint incomplete = new DataPoint();
        internal DataPoint notAttempted = new DataPoint();
        /// <summary>
        /// Subscribes to branch list updates for as long as the control is loaded, then applies the
        /// current branch list at once so the combo box is filled right away.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// Disables the combo box while its items are swapped, so the SelectionChanged raised by
        /// the new source is ignored; the explicit selection of the first item afterwards runs with
        /// the box enabled again.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null) { return; }
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs only after the first load and while the box is enabled, which filters out the
        /// selection changes caused by refilling the items.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded && this.ComboBox_Branch.IsEnabled && !this.isLoadedFirstTime)
            {
                // Blocks UpdateView while the groups for the new branch reload, so any UpdateView
                // reached during the reload returns early and a single query runs afterwards with
                // the new branch and groups.
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;
                this.UpdateView();
            }
        }

        /// <summary>
        /// When true, UpdateView returns without querying; the branch selection handler sets and
        /// clears it around a group reload.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// Both filter boxes route through IPortlet.Refresh, which calls UpdateView.
        /// </summary>
        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        /// <summary>
        /// Runs the first query on the initial load only; isLoadedFirstTime is cleared after
        /// UpdateView has started its background worker.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                UpdateView();
                isLoadedFirstTime = false;
            }
        }

        /// <summary>
        /// Restores saved preference values before the group box loads groups for the restored
        /// branch, so the groups match that branch.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);

            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);            

            //portal页面关闭之前保存页面参数设置
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                // Stores the current [Preference] property values whenever the preference manager
                // raises Save.
                PreferUtil.SavePreference(this);
            };
                        
            // The chart grid's width is computed by MultiWidthConverter from the portal scroll
            // viewer's width and the toolbar's width, with the toolbar grid passed as the
            // converter parameter, and it updates as either width changes.
            MultiBinding mb = new MultiBinding();
            mb.Converter = new MultiWidthConverter();
            mb.ConverterParameter = Grid_ToolBar;
            mb.Bindings.Add(new Binding() { ElementName = "ScrollViewer_Portal", Path = new PropertyPath("ActualWidth") });
            mb.Bindings.Add(new Binding() { ElementName = "Grid_ToolBar", Path = new PropertyPath("ActualWidth") });
            this.Grid_ReportChart.SetBinding(Grid.WidthProperty, mb);
        }

        /// <summary>
        /// Returns early before initialization or while updates are disabled. Otherwise it resets
        /// the slices, hides any open drill-in, copies the filters on the UI thread, queries on a
        /// worker thread and rebuilds the chart, legend and table when the worker completes.
        /// </summary>
        void UpdateView()
        {
            if (!this.IsInitialized || this.IsUpdateViewDisabled) { return; }

            //apply DP
            cancelled.Fill = new SolidColorBrush(Color.FromRgb(210, 111, 5));
            // Label and Name are set again on every refresh; the Name values are what the CSV
            // export writes in its Status column.
            cancelled.Label = WPFDashboard.Cancelled;
            cancelled.Name = "cancelled";
            cancelled.Value = 0;

            failed.Fill = new SolidColorBrush(Color.FromRgb(186, 12, 12));
            failed.Label = WPFDashboard.Failed;
            failed.Name = "failed";
            failed.Value = 0;

            successful.Fill = new SolidColorBrush(Color.FromRgb(9, 141, 9));
            successful.Label = WPFDashboard.Successful;
            successful.Name = "successful";
            successful.Value = 0;

            incomplete.Fill = new SolidColorBrush(Color.FromRgb(255, 218, 12));
            incomplete.Label = WPFDashboard.Incomplete;
            incomplete.Name = "incomplete";
            incomplete.Value = 0;

            notAttempted.Fill = new SolidColorBrush(Color.FromRgb(11, 94, 165));
            notAttempted.Label = WPFDashboard.NotAttempted;
            notAttempted.Name = "notAttempt";
            notAttempted.Value = 0;

            // An open drill-in refers to the previous result, so it is hidden and its exploded
            // slice pulled back before the new query starts.
            if (DrillInControl_Detail.IsVisible)
            {
                DrillInControl_Detail.Visibility = Visibility.Collapsed;
                RemovePieBack();
            }
            BackgroundWorker worker = new BackgroundWorker();
            // The filter, day range, type and branch are read here on the UI thread, because the
            // DoWork lambda runs on a worker thread and must not read dependency properties.
            NodeFilter filter = this.NodeFilter;
            var days = DateRange;
            var type = (VMType)(this.VMType);
            var branchParams = new ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] { BranchParameter };
            // The value captured here is compared in the completion handler against queryVersion,
            // which any newer UpdateView call will have increased.
            int version = ++queryVersion;
            worker.DoWork += (sender, e) =>
            {
                // The busy flag on the parent portlet is a UI object, so it is set through a
                // synchronous Dispatcher.Invoke from the worker thread.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => 
                {
                    Portlet parent = this.Parent as Portlet;
                    if (parent != null)
                        parent.IsLongWorkInProgressing = true;
                }));
                // The result is handed over through e.Result. Any exception ends up in e.Error,
                // and the chart and legend are then cleared.
                e.Result = ServiceManager.ASDB.VMR_QueryVirtualMachineStatus(filter, days, type, branchParams);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // A newer query has started since this one, so this result is dropped and that
                // query's own completion will update the view.
                if (version != queryVersion) { return; }
                if (e.Error != null)
                {
                    // On error the chart and legend are emptied, so the previous result is not
                    // left on screen beside the error message.
                    XamChart_PieChart.Series[0].DataPoints.Clear();
                    XamChart_PieChart.Series[0].DataSource = null;
                    ItemsControl_Legend.ItemsSource = null;
                    MessageBox.Show(e.Error.Message, WPFDashboard.ReportName_VirtualizationBackupStatusReport, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                if (e.Error == null && !e.Cancelled)
                {
                    // The counters are zeroed again here because this handler adds to them with
                    // increments.
                    successful.Value = 0;
                    cancelled.Value = 0;
                    failed.Value = 0;
                    incomplete.Value = 0;
                    notAttempted.Value = 0;

                    VMR_VirtualMachineStatus[] data = e.Result as VMR_VirtualMachineStatus[];
                    // A null or non-array result leaves allNodes and the chart as they were and
                    // only clears the busy flag.
                    if (data != null)
                    {
                        // unique VMs by Node Name
                        Dictionary<string, VMR_VirtualMachineStatus> vmDictionary = new Dictionary<string, VMR_VirtualMachineStatus>();
                        foreach (VMR_VirtualMachineStatus vm in data)
                        {
                            // The first record for a node name is kept. A later duplicate adds its
                            // proxy on a new line only when both proxies are non-empty, so if node
                            // A arrives with proxies "P1" and "P2" the kept record shows "P1", a
                            // newline, then "P2", and the kept record object itself is changed.
                            if (vmDictionary.ContainsKey(vm.NodeName))
                            {
                                if (String.IsNullOrEmpty(vm.Proxy) == false && String.IsNullOrEmpty(vmDictionary[vm.NodeName].Proxy) == false)
                                {
                                    vmDictionary[vm.NodeName].Proxy += System.Environment.NewLine + vm.Proxy;
                                }
                            }
                            else
                            {
                                vmDictionary[vm.NodeName] = vm;
                            }
                        }
                        this.allNodes = vmDictionary.Values.ToArray<VMR_VirtualMachineStatus>();

                        foreach (VMR_VirtualMachineStatus vm in this.allNodes)
                        {
                            // BeforeJobScript and unlisted statuses are counted in no slice, while
                            // RunningJobScript is added to the failed slice, so the five slice
                            // values can add up to less than the number of nodes.
                            switch (vm.MostRecentStatus)
                            {
                                case JSStatusExtention.BeforeJobScript:
                                    break;
                                case JSStatusExtention.Success:
                                    successful.Value++;
                                    break;
                                case JSStatusExtention.Cancelled:
                                    cancelled.Value++;
                                    break;
                                case JSStatusExtention.Failed:
                                    failed.Value++;
                                    break;
                                case JSStatusExtention.DataTransferPartialSuccess:
                                    incomplete.Value++;
                                    break;
                                case JSStatusExtention.RunningJobScript:
                                    failed.Value++;
                                    break;
                                case JSStatusExtention.Unknown:
                                    notAttempted.Value++;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Percentages are computed against all distinct nodes, including those in
                        // no slice; for example 3 successful out of 12 nodes gives 100 * 3 / 12 =
                        // 25, shown as "25.00%".
                        int total = this.allNodes.Length;
                        cancelled.ToolTip = string.Format("{0}: {1}, {2:0.00}%", WPFDashboard.Cancelled, cancelled.Value, 100 * cancelled.Value / total);
                        failed.ToolTip = string.Format("{0}: {1}, {2:0.00}%", WPFDashboard.Failed, failed.Value, 100 * failed.Value / total);
                        incomplete.ToolTip = string.Format("{0}: {1}, {2:0.00}%", WPFDashboard.Incomplete, incomplete.Value, 100 * incomplete.Value / total);
                        successful.ToolTip = string.Format("{0}: {1}, {2:0.00}%", WPFDashboard.Successful, successful.Value, 100 * successful.Value / total);
                        notAttempted.ToolTip = string.Format("{0}: {1}, {2:0.00}%", WPFDashboard.NotAttempted, notAttempted.Value, 100 * notAttempted.Value / total);

                        // The slices are added in the order failed, cancelled, incomplete, not
                        // attempted, successful, and the table and legend below follow the same
                        // order.
                        XamChart_PieChart.Series[0].DataPoints.Clear();
                        XamChart_PieChart.Series[0].DataPoints.Add(failed);
                        XamChart_PieChart.Series[0].DataPoints.Add(cancelled);
                        XamChart_PieChart.Series[0].DataPoints.Add(incomplete);
                        XamChart_PieChart.Series[0].DataPoints.Add(notAttempted);
                        XamChart_PieChart.Series[0].DataPoints.Add(successful);
                        System.Data.DataTable table = new System.Data.DataTable();
                        table.Columns.Add(new System.Data.DataColumn("Status", typeof(string)));
                        table.Columns.Add(new System.Data.DataColumn("Count", typeof(int)));
                        table.Rows.Add(new Object[] { failed.Name, failed.Value });
                        table.Rows.Add(new Object[] { cancelled.Name, cancelled.Value });
                        table.Rows.Add(new Object[] { incomplete.Name, incomplete.Value });
                        table.Rows.Add(new Object[] { notAttempted.Name, notAttempted.Value });
                        table.Rows.Add(new Object[] { successful.Name, successful.Value });

                        // The series DataSource holds the table of slice names and counts; the CSV
                        // export later copies this table from here, so it must stay in step with
                        // the slices.
                        XamChart_PieChart.Series[0].DataSource = table.DefaultView;

                        // Remove all the data points which have Value = 0, so that they donot get rendered in the chart.
                        DP.RemoveZeroPieChartDataPoints(XamChart_PieChart);

                        // The legend repeats each slice's colour, label, count and tooltip by
                        // hand, so a colour changed in the slice setup above must also be changed
                        // here.
                        List<Status> statusList = new List<Status>();
                        Status status = new Status(failed.Label, Color.FromRgb(186, 12, 12), (int)failed.Value);
                        status.ToolTip = (string)failed.ToolTip;
                        statusList.Add(status);
                        status = new Status(cancelled.Label, Color.FromRgb(210, 111, 5), (int)cancelled.Value);
                        status.ToolTip = (string)cancelled.ToolTip;
                        statusList.Add(status);
                        status = new Status(incomplete.Label, Color.FromRgb(255, 218, 12), (int)incomplete.Value);
                        status.ToolTip = (string)incomplete.ToolTip;
                        statusList.Add(status);
                        status = new Status(notAttempted.Label, Color.FromRgb(11, 94, 165), (int)notAttempted.Value);
                        status.ToolTip = (string)notAttempted.ToolTip;
                        statusList.Add(status);
                        status = new Status(successful.Label, Color.FromRgb(9, 141, 9), (int)successful.Value);
                        status.ToolTip = (string)successful.ToolTip;
                        statusList.Add(status);
                        ItemsControl_Legend.ItemsSource = statusList;

                        // The grid shown follows the ChartType preference, with Column mapped to
                        // the chart grid and any other value to the table grid.
                        if (this.ChartType == ChartType.Column)
                        {
                            this.Grid_Chart.Visibility = Visibility.Visible;
                            this.Grid_Table.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.Grid_Chart.Visibility = Visibility.Hidden;
                            this.Grid_Table.Visibility = Visibility.Visible;
                        }
                        // The total table is refilled with status -1 and every node on every
                        // successful refresh, whether or not it is visible.
                        DetailReport_Total.UpdateNodeList(-1, this.allNodes);
                    }
                }
                // Reached on success, on error and on an empty result, so the busy flag is cleared
                // after any completion whose version is still current.
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                    portlet.IsLongWorkInProgressing = false;
            };
            worker.RunWorkerAsync();
        }

        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateView();
        }

        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The loop re-opens the dialog only when the chosen file cannot be opened and the user
            // picks OK; cancelling the dialog, choosing Cancel in the error box, or a completed
            // save all end the loop.
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "CSV File|*.csv";
            dlg.DefaultExt = "csv";
            dlg.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report309_VMMostRecentBackupStatusReport);
            while (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.Stream saveFileStream = null;
                try
                {
                    saveFileStream = dlg.OpenFile();
                }
                catch (Exception)
                {
                    MessageBoxResult result = MessageBox.Show(String.Format(WPFDashboard.SavaFile_ErrorMsg, dlg.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Hand);
                    if (MessageBoxResult.OK == result)
                    {
                        // Retries with a new name, for example "report.csv" becomes
                        // "report-copy.csv"; Replace changes every occurrence of ".csv" in the
                        // path, not just the extension.
                        dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }

                // When the user cancels after an open failure the stream is null; using accepts
                // null, and the null check below skips all writing before the break.
                using (saveFileStream)
                {
                    if (saveFileStream != null)
                    {
                        // The writer and CSVGenerator write to the same stream, so the writer is
                        // flushed before each CSVGenerator call to keep its text ahead of the
                        // table rows.
                        System.IO.StreamWriter writer = new System.IO.StreamWriter(saveFileStream, System.Text.Encoding.UTF8);

                        //header of CSV
                        System.Text.StringBuilder builder = new System.Text.StringBuilder();
                        builder.Append(WPFDashboard.ReportName_VirtualizationBackupStatusReport);
                        builder.Append(" - ");
                        builder.Append(DateTime.Now.ToString("G"));
                        writer.WriteLine(builder.ToString());
                        // The first header row holds the title and timestamp, and the second holds
                        // the branch followed by the day range, VM type and node filter text, each
                        // field escaped for CSV.
                        string branchFilter = String.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter, false));
                        writer.Write(String.Format("{0},", CSVGenerator.EscapeToCSV(branchFilter)));
                        string nodeNamePattern = String.Format("{0} {1}", WPFDashboard.Label_NodeNamePattern, NodeNamePattern);
                        string nodeTierFilter = String.Format("{0} {1}", WPFDashboard.Label_NodeTier, NodeTierUtil.NodeTierToString(NodeTier));
                        string dateRange = String.Format("{0} {1} {2}", WPFDashboard.Last, DateRange, WPFDashboard.days);
                        string vmType = String.Format("{0} {1}", WPFDashboard.VMR_VMType, ComboBox_VMType.Text);
                        writer.WriteLine(String.Format("{0},{1},{2}", CSVGenerator.EscapeToCSV(dateRange), CSVGenerator.EscapeToCSV(vmType),
                            DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));
                        writer.Flush();
                        //report data
                        if (this.radioButton_Pie.IsChecked == true)
                        {
                            // In pie mode the summary table is taken from the chart's DataSource,
                            // so it holds the internal slice names and counts of the last
                            // successful refresh.
                            if (XamChart_PieChart.Series[0].DataSource is System.Data.DataView)
                            {
                                System.Data.DataTable chartData = (XamChart_PieChart.Series[0].DataSource as System.Data.DataView).Table.Copy();
                                CSVGenerator.Save(saveFileStream, chartData);
                            }

                            // An open drill-in adds its caption, which is the clicked slice's
                            // tooltip, and then the detail table in the detail control's column
                            // order.
                            if (DrillInControl_Detail.IsVisible)
                            {
                                writer.WriteLine();
                                writer.WriteLine(CSVGenerator.EscapeToCSV(DrillInControl_Detail.CloseButtonText));
                                writer.Flush();
                                writer.WriteLine();
                                CSVGenerator.Save(saveFileStream, subWin.GetDataTable().DefaultView, subWin.GetColumnOrder());

                            }
                        }
                        else if (this.radioButton_Table.IsChecked == true)
                        {
                            // In table mode only the full node table is written after the header.
                            writer.WriteLine();
                            CSVGenerator.Save(saveFileStream, DetailReport_Total.GetDataTable().DefaultView,
                                DetailReport_Total.GetColumnOrder());
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Builds a ten-column table with localized headers and one row per status record;
        /// VirtualCenter and Proxy pass through EmptyStringToNAConverter, and a null array gives a
        /// table with columns but no rows.
        /// </summary>
        System.Data.DataTable GetPrintableTable(VMR_VirtualMachineStatus[] data)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add(WPFDashboard.BranchColumnName);
            table.Columns.Add(WPFDashboard.TableColumn_NodeName);
            table.Columns.Add(WPFDashboard.TableColumn_PhysicalMachine);
            table.Columns.Add(WPFDashboard.TableColumn_VirtualCenter);
            table.Columns.Add(WPFDashboard.TableColumn_Proxy);
            table.Columns.Add(WPFDashboard.TableColumn_VMType);
            table.Columns.Add(WPFDashboard.TableColumn_OS);
            table.Columns.Add(WPFDashboard.TableColumn_VMRecoveryType);
            table.Columns.Add(WPFDashboard.VMR_LastBackupTime);
            table.Columns.Add(WPFDashboard.TableColumn_VMLastBackupStatus);

            EmptyStringToNAConverter convert = new EmptyStringToNAConverter();
            if (data != null)
            {
                foreach (VMR_VirtualMachineStatus status in data)
                {
                    table.Rows.Add(new object[] { 
                        status.BranchName, 
                        status.NodeName, 
                        status.PhysicalMachine, 
                        convert.Convert(status.VirtualCenter, typeof(string), null, null), 
                        convert.Convert(status.Proxy, typeof(string), null, null),
                        status.Type,
                        status.OSType,
                        status.MostRecentRecoveryType,
                        status.LastBackupTime,
                        status.MostRecentStatus });
                }
            }

            return table;
        }

        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The leading backslash makes the name join straight onto the temp path; CreateReport
            // adds one when it is missing.
            string tempGifName = "\\VMBKSReport.gif";
            PrintUtil.Print(CreateReport(true, tempGifName));
            e.Handled = true;
        }

        /// <summary>
        /// Pulls the exploded slice back in and hides the drill-in, then restores the portlet
        /// unless it is maximized, which undoes the SearchResultsShowed state set on a slice click.
        /// </summary>
        private void DrillInControl_Detail_Closing(object sender, RoutedEventArgs e)
        {
            RemovePieBack();
            this.DrillInControl_Detail.Visibility = Visibility.Collapsed;
            Portlet parent = this.Parent as Portlet;
            if (parent.PortletStatus != PortletStatus.Maximized)
            {
                parent.PortletStatus = PortletStatus.Restored;
            }            
        }

        /// <summary>
        /// While the drill-in is shown it and the summary share the height equally as star rows;
        /// once it is hidden its row collapses to its content size.
        /// </summary>
        private void DrillInControl_Detail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DrillInControl_Detail.IsVisible)
            {
                this.DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                this.SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                this.DrillInControlRowDefinition.Height = GridLength.Auto;
            }
        }

        /// <summary>
        /// The check on This.IsLoaded ignores Checked events raised while the XAML is being loaded;
        /// UpdateView sets the same visibility from ChartType once a query completes.
        /// </summary>
        private void radioButton_Pie_Checked(object sender, RoutedEventArgs e)
        {
            if (This.IsLoaded)
            {
                this.Grid_Chart.Visibility = Visibility.Visible;
                this.Grid_Table.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Leaving pie mode also closes any drill-in, pulls the slice back in, restores the portlet
        /// unless it is maximized, and refills the total table from the last result.
        /// </summary>
        private void radioButton_Table_Checked(object sender, RoutedEventArgs e)
        {
            if (This.IsLoaded)
            {
                this.Grid_Chart.Visibility = Visibility.Hidden;
                this.Grid_Table.Visibility = Visibility.Visible;
                this.RemovePieBack();
                this.DrillInControl_Detail.Visibility = Visibility.Collapsed;
                Portlet parent = this.Parent as Portlet;
                if (parent.PortletStatus != PortletStatus.Maximized)
                {
                    parent.PortletStatus = PortletStatus.Restored;
                }   
                this.DetailReport_Total.UpdateNodeList(-1, this.allNodes);
            }
        }

        /// <summary>
        /// A click that hits no data point does nothing; otherwise any earlier explosion is removed
        /// first, so at most one slice is exploded.
        /// </summary>
        private void XamChart_PieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HitTestArgs hta = XamChart_PieChart.HitTest(e);
            DataPoint dp = hta.SelectedObject as DataPoint;
            if (dp == null) { return; }
            this.RemovePieBack();
            dp.ChartParameters.Add(ChartParameterType.ExplodeOutside, true);
            this._explodedDP = dp;
            RefreshSubWin(dp);
            this.DrillInControl_Detail.Visibility = Visibility.Visible;
            // The slice tooltip, such as "Failed: 3, 25.00%", becomes the drill-in caption and
            // tooltip, and the CSV export and report reuse that caption.
            this.DrillInControl_Detail.CloseButtonText = dp.ToolTip == null ? "" : dp.ToolTip.ToString();
            this.DrillInControl_Detail.ToolTip = dp.ToolTip == null ? "" : dp.ToolTip.ToString();
            Portlet parent = (Portlet)this.Parent;
            if (parent.PortletStatus != PortletStatus.Maximized)
            {
                parent.PortletStatus = PortletStatus.SearchResultsShowed;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Searches the remembered slice's chart parameters for the first ExplodeOutside entry,
        /// sets it to false and removes it; _explodedDP is kept, so calling this again finds no
        /// entry and does nothing.
        /// </summary>
        private void RemovePieBack()
        {
            if (this._explodedDP != null)
            {
                ChartParameter cp = null;
                foreach (ChartParameter z in this._explodedDP.ChartParameters)
                {
                    if (z.Type == ChartParameterType.ExplodeOutside)
                    {
                        cp = z;
                        break;
                    }
                }
                if (cp != null)
                {
                    cp.Value = false;
                    this._explodedDP.ChartParameters.Remove(cp);
                }
            }
        }

        /// <summary>
        /// Maps the clicked slice by reference to a status code (failed 1, cancelled 2, incomplete
        /// 3, not attempted 4, successful 5), and a slice matching none of the fields leaves -1,
        /// the same code used for the total table.
        /// </summary>
        private void RefreshSubWin(DataPoint dp)
        {
            int status = -1;
            if (dp == failed) { status = 1; }
            else if (dp == cancelled) { status = 2; }
            else if (dp == incomplete) { status = 3; }
            else if (dp == notAttempted) { status = 4; }
            else if (dp == successful) { status = 5; }

            // The first click builds the detail control; later clicks reuse it with the new status
            // and the current allNodes.
            if (subWin == null)
            {
                subWin = new VirtualizationBackupStatusDetailReport(status, this.allNodes);
            }
            else
            {
                subWin.UpdateNodeList(status, this.allNodes);
            }
            this.DrillInControl_Detail.Content = subWin;
        }

        /// <summary>
        /// The mail body is the same HTML as the printed report built with isPrint false, and the
        /// chart image is attached only when ChartType is Column.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ObmeLix.UI.Dashboard.Collaboration.Mail.SendEmailDialog mailDialog = new ObmeLix.UI.Dashboard.Collaboration.Mail.SendEmailDialog();
            mailDialog.Owner = System.Windows.Application.Current.MainWindow;
            Portlet parent = (Portlet)this.Parent;
            mailDialog.DefaultMailSubject = parent.Title;
            string tempGifName = "\\VMBKSReport.gif";
            mailDialog.MailContent = CreateReport(false, tempGifName);
            if (this.ChartType == ChartType.Column)
            {
                mailDialog.MailAttachments.Add(PrintUtil.RelativeTempPath + tempGifName);
            }
            mailDialog.ShowDialog();
        }

        /// <summary>
        /// Fills the report template from the portlet's title and description, the current filters
        /// and branch name, then saves the chart and summary as an image under the temp path and
        /// links it in the report.
        /// </summary>
        string CreateReport(bool isPrint, string tempGifName)
        {
            VMBackupStatusTemplate template = new VMBackupStatusTemplate();
            Portlet portlet = (Portlet)this.Parent;
            template.Title = portlet.Title;
            template.Description = portlet.Description;
            template.NodeFilter = NodeFilter;
            template.Days = DateRange;
            template.VMType = ComboBox_VMType.Text;
            template.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter, true);
            if (!tempGifName.StartsWith("\\"))
            {
                tempGifName = "\\" + tempGifName;
            }
            
            // When the legend is taller than the default chart height, the image is rendered at
            // the default width and the legend height plus 5, so the whole legend fits in the
            // picture.
            if (ItemsControl_Legend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(tempGifName, Grid_Chart, border_Summary, PrintUtil.DefaultChartWidth, ItemsControl_Legend.ActualHeight+5); 
            }
            else
            {
                PrintUtil.SaveChartImageToFile(tempGifName, Grid_Chart, border_Summary);
            }
            template.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);
            if (this.radioButton_Pie.IsChecked == true)
            {
                template.IsChartVisible = true;
                // With a drill-in open the report's table is the detail data and its caption; with
                // none open, pie mode sets no table on the template.
                if (this.DrillInControl_Detail.IsVisible)
                {
                    VirtualizationBackupStatusDetailReport content =
                        this.DrillInControl_Detail.Content as VirtualizationBackupStatusDetailReport;
                    template.DataContext = subWin.GetDataTable();
                    template.ColumnOrder = subWin.GetColumnOrder();
                    template.DrillinDescription = this.DrillInControl_Detail.CloseButtonText;
                }
            }
            else if (this.radioButton_Table.IsChecked == true)
            {
                template.IsChartVisible = false;
                template.DataContext = DetailReport_Total.GetDataTable();
                template.ColumnOrder = DetailReport_Total.GetColumnOrder();
            }
            return template.ToString();
        }

        /// <summary>
        /// Explicit interface member, so other code reaches it only through IPortlet; the name
        /// pattern and tier handlers cast to IPortlet to call it.
        /// </summary>
        void IPortlet.Refresh()
        {
            UpdateView();
        }
        #region "filter"

        /// <summary>
        /// Each text change in the date range box starts a new query; queryVersion keeps only the
        /// last one's result.
        /// </summary>
        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateView();
        }

        [Preference]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); OnPropertyChanged("DateRange"); }
        }

        [Preference]
        public int VMType
        {
            get { return (int)GetValue(VMTypeProperty); }
            set { SetValue(VMTypeProperty, value); OnPropertyChanged("VMType"); }
        }

        private void ComboBox_VMType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Builds a new NodeFilter from the group box, name pattern and tier on every read, so
        /// UpdateView holds a copy that later edits do not change.
        /// </summary>
        public NodeFilter NodeFilter      
        {
            get
            {
                return new NodeFilter()
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier,
                };
            }
        }
        #endregion
    }
}
