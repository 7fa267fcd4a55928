/*
 * Shows disks, filtered by group, name pattern, tier and branch, as a pie chart of used-space
 * buckets with a legend, a drill-in list for a clicked slice, and an alternative table of all
 * disks, plus CSV export, printing and email. Filter changes and the refresh button all go through
 * Refresh to UpdateView, which captures the filter on the UI thread, queries on a BackgroundWorker
 * and rebuilds chart, legend and table when it completes. The latest result is kept in allNodes
 * and the seven slice points in fields, so a slice click can map the point to a bucket index and
 * hand both to the shared DiskDetailReport. Initialization must come first: Initialized restores
 * preferences and loads groups, the first Loaded starts the first query, and branch selection
 * changes are ignored until that has happened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using Infragistics.Windows.Chart;
using System.ComponentModel;

namespace ObmeLix.UI.Dashboard.Dashboard.DiskReport
{
    /// <summary>
    /// DiskReport.xaml 的交互逻辑
    /// </summary>
    public partial class DiskReport : UserControl, IPortlet, INotifyPropertyChanged, IDashboardFilter
    {
        #region FiltersProperty
        /// <summary>
        /// Defaults to Bar; after a query, Bar shows the chart grid and any other value shows the
        /// table grid, and email attaches the chart image only when this is Bar.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register("ChartType", typeof(ChartType), typeof(DiskReport), new PropertyMetadata(ChartType.Bar));

        /// <summary>
        /// Stored as a preference, but NodeFilter takes the group from the group box, not from this
        /// property or SelectedNodeGroup.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(DiskReport), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(DiskReport), new PropertyMetadata(null));

        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(DiskReport), new PropertyMetadata(""));

        /// <summary>
        /// The default of -1 is passed unchanged into NodeFilter.Tier.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(DiskReport), new PropertyMetadata(-1));
        /// <summary>
        /// Starts at UIBranchParameter.DefaultValue, which is what the first group load and query
        /// use unless preferences or the branch combo box change it.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(DiskReport), new PropertyMetadata(UIBranchParameter.DefaultValue));

        [Preference]
        public UIBranchParameter BranchParameter
        {
            get
            {
                return (UIBranchParameter)GetValue(BranchParameterProperty);
            }
            // The setter writes no dependency property itself; it passes the value and
            // ComboBox_Branch to CentralModeUtil.SetBranchParameter, so the stored value changes
            // through that call rather than here.
            set
            {
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }


        [Preference]
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            // Raises PropertyChanged as well as setting the dependency property, so listeners
            // using INotifyPropertyChanged see the change too.
            set
            {
                SetValue(ChartTypeProperty, value);
                this.OnPropertyChanged("ChartType");
            }
        }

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
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                this.OnPropertyChanged("NodeNamePattern");
            }
        }

        [Preference]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set
            {
                SetValue(NodeTierProperty, value);
                this.OnPropertyChanged("NodeTier");
            }
        }
        #endregion
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the event into a local before the null check keeps a handler removed on another
        /// thread between the check and the call from causing a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));


            }
        }
        #endregion

        /// <summary>
        /// Result of the last successful query; the drill-in list and the Show All table both read
        /// it, so it goes stale until the next query completes.
        /// </summary>
        private DiskR_DiskReportData[] allNodes;
        /// <summary>
        /// Created on the first slice click and reused for every later one.
        /// </summary>
        private DiskDetailReport subWin;
        /// <summary>
        /// The slice currently pulled out of the pie; RemovePieBack undoes it.
        /// </summary>
        private DataPoint _explodedDP;
        /// <summary>
        /// Bucket number 1 to 7 in the order the slices are added, from 95-100% down to N/A, passed
        /// to DiskDetailReport.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// The seven slice points from the latest query, kept so the click handler can tell which
        /// bucket a point is by reference.
        /// </summary>
        private DataPoint one;
        private DataPoint two;
        private DataPoint three;
        private DataPoint four;
        private DataPoint five;
        private DataPoint six;
        private DataPoint seven;

        /// <summary>
        /// True until the first Loaded has run UpdateView; while true, branch selection changes do
        /// not reload groups or query.
        /// </summary>
        private bool isLoadedFirstTime = true;
        /// <summary>
        /// Set to each new worker when it starts; a completed worker that no longer matches is
        /// ignored, so a slow older query cannot overwrite a newer result.
        /// </summary>
        private BackgroundWorker currentWorker;

        /// <summary>
        /// initialization
        /// </summary>
        public DiskReport()
        {
            // Handlers are attached after InitializeComponent because the named filter boxes exist
            // only then; each filter change calls Refresh, which queries only once the control is
            // loaded.
            InitializeComponent();
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += delegate(object sender, RoutedEventArgs e)
            {
                Refresh();
            };
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += delegate(object sender, NodeNamePatternBox.PatternChangedEventArgs e)
            {
                Refresh();
            };

            this.nodeTierBox_NodeTier.ValueChanged += delegate(object sender, NodeTierBox.ValueChangedEventArgs e)
            {
                Refresh();
            };
        }

        /// <summary>
        /// Built fresh on every read, so it reflects the boxes and properties at that moment.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier,
                };
            }
        }

        /// <summary>
        /// fire when this user control loaded
        /// 
        /// here is the entrance of loading
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A WPF element can be loaded more than once; this runs the initial query only the
            // first time, and later updates come through Refresh.
            if (isLoadedFirstTime)
            {
                UpdateView();
                isLoadedFirstTime = false;
            }

        }

        private void DiskReport_Initialized(object sender, EventArgs e)
        {
            // Preferences are restored before the groups are loaded so that LoadGroups gets the
            // saved branch rather than the default.
            PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);

            // Each time the preference manager raises Save, the current values of this control's
            // preference properties are written out.
            PreferenceManager.getInstance().Save += (s, ee) =>
                {
                    PreferUtil.SavePreference(this);
                };

            // Binds the pie grid's width through MultiWidthConverter to the actual widths of
            // ScrollViewer_Portal and Grid_ToolBar, with the toolbar grid as converter parameter,
            // so it follows both as they resize.
            MultiBinding mb = new MultiBinding();
            mb.Converter = new MultiWidthConverter();
            mb.ConverterParameter = this.Grid_ToolBar;

            Binding widthBinding = new Binding();
            widthBinding.ElementName = "ScrollViewer_Portal";
            widthBinding.Path = new PropertyPath("ActualWidth");
            mb.Bindings.Add(widthBinding);

            widthBinding = new Binding();
            widthBinding.ElementName = "Grid_ToolBar";
            widthBinding.Path = new PropertyPath("ActualWidth");
            mb.Bindings.Add(widthBinding);

            this.Grid_PieChart.SetBinding(FrameworkElement.WidthProperty, mb);
            
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips changes raised while the combo box is disabled, which is the case while its
            // ItemsSource is being replaced, and any before the first load.
            if (this.IsLoaded && this.ComboBox_Branch.IsEnabled && !isLoadedFirstTime)
            {
                // While the flag is set, UpdateView returns at once, so any refresh raised while
                // the groups reload starts no query; the single Refresh after it queries with the
                // new branch and groups.
                IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                IsUpdateViewDisabled = false;
                Refresh();
            }
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {

            // Keeps the combo box's branch list in step with the dispatcher while the control is
            // loaded, then fills it at once from the current list.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // A null list leaves the combo box as it is.
            if (branchParameters == null)
            {
                return;
            }
            // Disabling the box while ItemsSource is swapped makes the SelectionChanged handler
            // ignore that change; it is enabled again before SelectedIndex is set to 0, so
            // choosing the first branch does reload groups and refresh.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        private void UpdateView()
        {
            // No query before initialization or while group reloading has disabled updates; a
            // missing chart also means nothing to fill.
            if (!this.IsInitialized || this.IsUpdateViewDisabled)
            {
                return;
            }
            if (XamChart_DiskPieChart == null)
            {
                return;
            }
            // A new query invalidates the current drill-in, so it is closed and its slice pushed
            // back first.
            if (this.DrillInControl_DiskDetail.IsVisible)
            {
                this.DrillInControl_DiskDetail.Visibility = Visibility.Collapsed;
                RemovePieBack();
            }

            // The filter is read here on the UI thread because dependency properties and controls
            // cannot be read from the worker thread.
            NodeFilter filter = this.NodeFilter;

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            currentWorker = backgroundWorker;
            // DoWork runs on a pool thread, so the parent portlet's busy flag is set through a
            // synchronous Dispatcher.Invoke.
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
                {
                    Portlet parentPortlet = Parent as Portlet;
                    if (parentPortlet != null)
                        parentPortlet.IsLongWorkInProgressing = true;
                });
                // The branch arrives through the worker argument, read on the UI thread at start,
                // and is sent as a one-element array of the transfer-object type.
                e.Result = ServiceManager.ASDB.DiskR_QueryDisks(filter, new[] { (ObmeLix.CommunicationFoundation.TransferObject.BranchParameter)((WorkerParam)e.Argument).branchParameter});
            };

            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // Only the most recently started query updates the view and clears the busy flag.
                if (sender != currentWorker)
                    return;
                // On error or cancel the chart, legend and table keep their previous contents, but
                // the busy flag is still cleared below.
                if (e.Error == null && !e.Cancelled)
                {
                    DiskR_DiskReportData[] nodes = e.Result as DiskR_DiskReportData[];
                    // Old slices are removed before the seven new ones are added.
                    XamChart_DiskPieChart.Series[0].DataPoints.Clear();
                    int d95_100 = 0;
                    int d90_95 = 0;
                    int d80_90 = 0;
                    int d60_80 = 0;
                    int d30_60 = 0;
                    int d0_30 = 0;
                    int na = 0;

                    foreach (DiskR_DiskReportData node in nodes)
                    {
                        // For example a disk of size 200 with 30 unused has 170 used, giving 85%,
                        // which falls in the 80-90 bucket.
                        double usedSpace = node.DiskSize - node.DiskUnusedSpace;
                        double usedSpacePercent = (usedSpace / node.DiskSize) * 100;
                        // The node is changed in place, so the prefixed name is what the detail
                        // lists later show from allNodes.
                        node.DiskName = string.Format("{0}{1}", WPFDashboard.Disk, node.DiskName);

                        // Size zero is checked first, so such disks count as N/A whatever
                        // percentage the division above produced.
                        if (node.DiskSize == 0)
                        {
                            na++;
                        }
                        else if (usedSpacePercent >= 95)
                        {
                            d95_100++;
                        }
                        else if (usedSpacePercent >= 90 && usedSpacePercent < 95)
                        {
                            d90_95++;
                        }
                        else if (usedSpacePercent >= 80 && usedSpacePercent < 90)
                        {
                            d80_90++;
                        }
                        else if (usedSpacePercent >= 60 && usedSpacePercent < 80)
                        {
                            d60_80++;
                        }
                        else if (usedSpacePercent >= 30 && usedSpacePercent < 60)
                        {
                            d30_60++;
                        }
                        else if (usedSpacePercent < 30)
                        {
                            d0_30++;
                        }
                    }

                    // The slices are added in a fixed order from fullest to N/A, and that order is
                    // what selectedIndex 1 to 7 refers to; CreateTooltip is called after Value and
                    // Label are set because it reads both.
                    one = new DataPoint();
                    one.Value = d95_100;
                    one.Fill = new SolidColorBrush(Status.FailedColor);
                    one.Label = WPFDashboard.DiskR_95100Usedspace;
                    CreateTooltip(one);
                    XamChart_DiskPieChart.Series[0].DataPoints.Add(one);

                    two = new DataPoint();
                    two.Value = d90_95;
                    two.Fill = new SolidColorBrush(Status.CanceledColor);
                    two.Label = WPFDashboard.DiskR_9094Usedspace;
                    CreateTooltip(two);
                    XamChart_DiskPieChart.Series[0].DataPoints.Add(two);


                    three = new DataPoint();
                    three.Value = d80_90;
                    three.Fill = new SolidColorBrush(Status.IncompleteColor);
                    three.Label = WPFDashboard.DiskR_8089Usedspace;
                    CreateTooltip(three);
                    XamChart_DiskPieChart.Series[0].DataPoints.Add(three);


                    four = new DataPoint();
                    four.Value = d60_80;
                    // This slice takes its color from ColorUtil priority 3 instead of a Status
                    // color; the legend below uses the same color for it.
                    four.Fill = (SolidColorBrush)ColorUtil.GetPriorityColor(3);
                    four.Label = WPFDashboard.DiskR_6079Usedspace;
                    CreateTooltip(four);
                    XamChart_DiskPieChart.Series[0].DataPoints.Add(four);

                    five = new DataPoint();
                    five.Value = d30_60;
                    five.Fill = new SolidColorBrush(Status.NotAttemptedColor);
                    five.Label = WPFDashboard.DiskR_3059Usedspace;
                    CreateTooltip(five);
                    XamChart_DiskPieChart.Series[0].DataPoints.Add(five);


                    six = new DataPoint();
                    six.Value = d0_30;
                    six.Fill = new SolidColorBrush(Status.FinishedColor);
                    six.Label = WPFDashboard.DiskR_029Usedspace;
                    CreateTooltip(six);
                    XamChart_DiskPieChart.Series[0].DataPoints.Add(six);

                    seven = new DataPoint();
                    seven.Value = na;
                    seven.Fill = new SolidColorBrush(Colors.Gray);
                    seven.Label = WPFDashboard.NotAvailable;
                    CreateTooltip(seven);
                    XamChart_DiskPieChart.Series[0].DataPoints.Add(seven);


                    #region Update Legend

                    // Summary table of label and count that becomes the series data source and is
                    // what a chart-mode CSV export writes; column 0 is the primary key, so
                    // Rows.Add throws if two labels are ever the same.
                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn("Percent Used Space", typeof(string)));
                    dt.Columns.Add(new DataColumn("Count", typeof(int)));
                    dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                    dt.Rows.Add(new object[] { one.Label, d95_100 });
                    dt.Rows.Add(new object[] { two.Label, d90_95 });
                    dt.Rows.Add(new object[] { three.Label, d80_90 });
                    dt.Rows.Add(new object[] { four.Label, d60_80 });
                    dt.Rows.Add(new object[] { five.Label, d30_60 });
                    dt.Rows.Add(new object[] { six.Label, d0_30 });
                    dt.Rows.Add(new object[] { seven.Label, na });
                    XamChart_DiskPieChart.Series[0].DataSource = dt.DefaultView;


                    DP.RemoveZeroPieChartDataPoints(XamChart_DiskPieChart);

                    // The legend is built from the same labels, colors, counts and tooltips as the
                    // slices and always lists all seven buckets, zero counts included.
                    List<Status> statusList = new List<Status>();
                    statusList.Add(new Status(one.Label, Status.FailedColor, d95_100) { ToolTip = (string)one.ToolTip });
                    statusList.Add(new Status(two.Label, Status.CanceledColor, d90_95) { ToolTip = (string)two.ToolTip });
                    statusList.Add(new Status(three.Label, Status.IncompleteColor, d80_90) { ToolTip = (string)three.ToolTip });
                    statusList.Add(new Status(four.Label, ((SolidColorBrush)ColorUtil.GetPriorityColor(3)).Color, d60_80) { ToolTip = (string)four.ToolTip });
                    statusList.Add(new Status(five.Label, Status.NotAttemptedColor, d30_60) { ToolTip = (string)five.ToolTip });
                    statusList.Add(new Status(six.Label, Status.FinishedColor, d0_30) { ToolTip = (string)six.ToolTip });
                    statusList.Add(new Status(seven.Label, Colors.Gray, na) { ToolTip = (string)seven.ToolTip });
                    this.ItemsControl_Legend.ItemsSource = statusList;
                    #endregion

                    // Stored only on success, for later slice clicks and the Show All table.
                    this.allNodes = nodes;
                    //根据用户选择的值确定要显示的类型
                    if (this.ChartType == Infragistics.Windows.Chart.ChartType.Bar)
                    {
                        // The Bar value selects the chart grid; every other chart type shows the
                        // table instead.
                        Grid_Table.Visibility = Visibility.Hidden;
                        Grid_Chart.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Grid_Table.Visibility = Visibility.Visible;
                        Grid_Chart.Visibility = Visibility.Hidden;
                    }
                    //显示列表
                    this.DiskDetailsTable.UpdateNodeList(0, nodes);

                }

                // Cleared for the latest worker whether the query succeeded or not, so the busy
                // state does not stay on after a failure.
                Portlet parentPortlet = Parent as Portlet;
                if (parentPortlet != null)
                    parentPortlet.IsLongWorkInProgressing = false;

            };

            // BranchParameter is read here on the UI thread and passed as the worker argument.
            backgroundWorker.RunWorkerAsync(new WorkerParam() { branchParameter = BranchParameter });
        }


        private void CreateTooltip(DataPoint dp)
        {
            // Points that are null or have no label get no tooltip; otherwise a label "X" with
            // value 12 gives "X: 12".
            if (dp == null || dp.Label == null)
                return;

            StringBuilder sb = new StringBuilder();
            sb.Append(dp.Label);
            sb.Append(": ");
            sb.Append(dp.Value);
            dp.ToolTip = sb.ToString();

        }

        /// <summary>
        /// Refresh view
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// save data to csv
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Uses the Windows Forms save dialog, filtered to .csv files.
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Filter = "CSV File|*.csv";
            dialog.DefaultExt = "csv";
            dialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report303_DiskReport);
            // If the chosen file cannot be opened and the user answers OK, ".csv" in the name
            // becomes "-copy.csv", for example report.csv to report-copy.csv, and the dialog opens
            // again; Cancel leaves the stream null, so nothing is written and the loop ends.
            while (true)
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Stream stream = null;
                    try
                    {
                        stream = dialog.OpenFile();
                    }
                    catch (Exception)
                    {
                        MessageBoxResult result = MessageBox.Show(
                            string.Format(WPFDashboard.SavaFile_ErrorMsg, dialog.FileName),
                            WPFDashboard.SaveFile_Title,
                            MessageBoxButton.OKCancel,
                            MessageBoxImage.Hand);
                        if (MessageBoxResult.OK == result)
                        {
                            dialog.FileName = dialog.FileName.Replace(".csv", "-copy.csv");
                            continue;
                        }
                    }

                    try
                    {
                        // Null only when opening failed and the user cancelled the retry.
                        if (stream != null)
                        {
                            // Each Flush pushes the writer's buffered text into the stream before
                            // CSVGenerator writes to that same stream, so the header and branch
                            // lines come before the table rows.
                            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8);

                            string reportHeader = string.Format("{0} - {1}", WPFDashboard.ReportName_DiskReport, DateTime.Now.ToString("G"));
                            writer.WriteLine(CSVGenerator.EscapeToCSV(reportHeader));

                            // The branch name has &lt; and &gt; turned back into angle brackets,
                            // because the CSV is plain text; the node filter text follows in the
                            // same row.
                            string branchInfo = string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(BranchParameter).Replace("&lt;", "<").Replace("&gt;", ">"));
                            writer.WriteLine(string.Format("{0},{1}", CSVGenerator.EscapeToCSV(branchInfo), ObmeLix.UI.Dashboard.Util.DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));

                            writer.Flush();

                            // In chart mode the summary table is exported, then the drill-in list
                            // if it is open; in Show All mode the table of all disks is exported.
                            if (this.Chart_RadioButton.IsChecked == true)
                            {
                                if (this.XamChart_DiskPieChart.Series[0].DataSource is DataView)
                                {
                                    // A copy of the table bound to the chart is written, so the
                                    // export does not work on the live data source.
                                    DataTable dataTable = (this.XamChart_DiskPieChart.Series[0].DataSource as DataView).Table.Copy();
                                    CSVGenerator.Save(stream, dataTable);
                                }
                                if (this.DrillInControl_DiskDetail.IsVisible)
                                {
                                    if (this.DrillInControl_DiskDetail.CloseButtonText != null)
                                    {
                                        writer.WriteLine();
                                        // The drill-in title, the clicked slice's tooltip text,
                                        // heads the detail rows in the file.
                                        writer.WriteLine(this.DrillInControl_DiskDetail.CloseButtonText);
                                        writer.Flush();
                                    }

                                    DataTable dt = subWin.GetDataTable().Copy();

                                    IList<string> columnOrderList = subWin.GetColumnOrder();
                                    // The detail rows are written in the column order the detail
                                    // report supplies.
                                    CSVGenerator.Save(stream, dt.DefaultView, columnOrderList);
                                }
                            }
                            else if (this.ShowAll_RadioButton.IsChecked == true)
                            {
                                writer.WriteLine();
                                DataTable dt = this.DiskDetailsTable.GetDataTable().Copy();
                                // All disks are written in the table's own column order after a
                                // blank line.
                                CSVGenerator.Save(stream, dt.DefaultView, this.DiskDetailsTable.GetColumnOrder());
                            }
                        }
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            // Runs even if writing throws, so the file handle is released.
                            stream.Dispose();
                        }
                    }
                }
                // Reached after one save attempt or a cancel; only the retry path above loops
                // again.
                break;
            }
        }
        /// <summary>
        /// print report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The name starts with a backslash, as CreateReport expects; CreateReport writes the
            // chart image under it and returns the report text to print.
            string tempGifName = @"\DiskPieReport.gif";
            PrintUtil.Print(CreateReport(true,tempGifName));
            e.Handled = true;
        }
        /// <summary>
        /// show chart or label
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void Chart_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Ignores Checked raised before the control is loaded; afterwards it only swaps which
            // grid is visible, keeping any open drill-in.
            if (this.IsLoaded)
            {
                Grid_Table.Visibility = Visibility.Hidden;
                Grid_Chart.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// show chart or label
        /// </summary>
        private void ShowAll_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                // Switching to the full table closes the drill-in and pushes back its slice,
                // returns the portlet to Normal unless maximized, and reloads the table from
                // allNodes with index 0.
                Grid_Table.Visibility = Visibility.Visible;
                Grid_Chart.Visibility = Visibility.Hidden;
                RemovePieBack();
                this.DrillInControl_DiskDetail.Visibility = Visibility.Collapsed;
                Portlet parent = this.Parent as Portlet;
                if (parent.PortletStatus != PortletStatus.Maximized)
                    parent.PortletStatus = PortletStatus.Normal;
                DiskDetailsTable.UpdateNodeList(0, allNodes);
            }
        }

        private void XamChart_DiskPieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks that do not hit a slice leave the chart and drill-in as they are.
            HitTestArgs arg = XamChart_DiskPieChart.HitTest(e);
            DataPoint dp = arg.SelectedObject as DataPoint;
            if (dp == null)
            {
                return;
            }

            // The previous slice is pushed back first, so at most one slice is exploded at a time.
            RemovePieBack();
            dp.ChartParameters.Add(ChartParameterType.Exploded, true);
            this._explodedDP = dp;
            // Maps the clicked point to its bucket by reference; any point that is not one to six
            // is treated as the N/A bucket 7.
            if(dp == one)
                selectedIndex = 1;
            else if (dp == two)
                selectedIndex = 2;
            else if (dp == three)
                selectedIndex = 3;
            else if (dp == four)
                selectedIndex = 4;
            else if (dp == five)
                selectedIndex = 5;
            else if (dp == six)
                selectedIndex = 6;
            else
                selectedIndex = 7;

            // The drill-in content is filled before it is shown, using the new index and the
            // latest allNodes.
            RefreshSubWin();
            this.DrillInControl_DiskDetail.Visibility = Visibility.Visible;
            // The slice tooltip, such as "label: count", becomes the drill-in title, which CSV
            // export and CreateReport reuse as its description.
            this.DrillInControl_DiskDetail.CloseButtonText = dp.ToolTip == null ? "" : dp.ToolTip.ToString();
            Portlet parent = (Portlet)this.Parent;
            if (parent.PortletStatus != PortletStatus.Maximized)
                parent.PortletStatus = PortletStatus.Two_Row;
            e.Handled = true;
        }


        /// <summary>
        /// Finds the Exploded parameter on the last exploded slice, sets it false and removes it;
        /// _explodedDP keeps pointing at that slice, so a later call finds nothing and changes
        /// nothing.
        /// </summary>
        private void RemovePieBack()
        {
            if (_explodedDP != null)
            {
                ChartParameter tempParam = null;
                foreach (ChartParameter item in _explodedDP.ChartParameters)
                {
                    if (item.Type == ChartParameterType.Exploded)
                    {
                        tempParam = item;
                        break;
                    }
                }
                if (tempParam != null)
                {
                    tempParam.Value = false;
                    _explodedDP.ChartParameters.Remove(tempParam);
                }
            }
        }

        /// <summary>
        /// One DiskDetailReport is created and then only updated with the new bucket and nodes, and
        /// it is reassigned as content each time.
        /// </summary>
        private void RefreshSubWin()
        {
            if (subWin == null)
            {
                subWin = new DiskDetailReport(selectedIndex, allNodes);
            }
            else
            {
                subWin.UpdateNodeList(selectedIndex, allNodes);
            }
            this.DrillInControl_DiskDetail.Content = subWin;
        }

        /// <summary>
        /// Closing the drill-in pushes back its slice and returns the portlet to Normal unless it
        /// is maximized.
        /// </summary>
        private void DrillInControl_DiskDetail_Closing(object sender, RoutedEventArgs e)
        {
            RemovePieBack();
            this.DrillInControl_DiskDetail.Visibility = Visibility.Collapsed;
            Portlet parent = this.Parent as Portlet;
            if (parent.PortletStatus != PortletStatus.Maximized)
                parent.PortletStatus = PortletStatus.Normal;
        }
        /// <summary>
        /// While the drill-in is visible its row and the summary row share the height equally; when
        /// hidden its row shrinks to its content and the summary row keeps its star height.
        /// </summary>
        private void DrillInControl_DiskDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DrillInControl_DiskDetail.IsVisible)
            {
                DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                DrillInControlRowDefinition.Height = GridLength.Auto;
            }
        }
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The mail body is the report text built for viewing rather than printing; the chart
            // image is attached only in Bar mode, matching when the chart grid is shown.
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = WPFDashboard.ReportName_DiskReport; ;
            string tempGifName = @"\DiskPieReport.gif";
            dialog.MailContent = CreateReport(false, tempGifName);
            if (this.ChartType == Infragistics.Windows.Chart.ChartType.Bar)
            {
                dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + tempGifName);
            }
            dialog.ShowDialog();
        }

        /// <summary>
        /// Builds the print or mail report from the portlet's title and description, the filter and
        /// branch, a saved chart image, and, depending on the mode, the drill-in rows or the full
        /// table, then returns the template's text.
        /// </summary>
        private string CreateReport(bool isPrint, string tempGifName)
        {
            Portlet portlet = (Portlet)this.Parent;
            DiskReportTemplate template = new DiskReportTemplate();
            template.Title = portlet.Title;
            template.Description = portlet.Description;
            template.NodeFilter = this.NodeFilter;
            template.BranchName = CentralModeUtil.GetBranchName(BranchParameter);

            // Ensures a leading backslash so the name appends correctly to RelativeTempPath.
            if (!tempGifName.StartsWith("\\"))
                tempGifName = "\\" + tempGifName;

            // When the legend is taller than the default chart height, the image uses the default
            // width and the legend height plus 5, so for a legend 420 high the image is 425 high
            // and the legend is not cut off.
            if (ItemsControl_Legend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(tempGifName, Grid_Chart, border_Summary, PrintUtil.DefaultChartWidth, ItemsControl_Legend.ActualHeight + 5);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(tempGifName, Grid_Chart, border_Summary);
            }


            // The image path is resolved differently for print and for mail through isPrint.
            template.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);

            if (this.Chart_RadioButton.IsChecked == true)
            {
                template.IsChartVisible = true;
                if (this.DrillInControl_DiskDetail.IsVisible)
                {
                    template.DrillinDescription = this.DrillInControl_DiskDetail.CloseButtonText;
                    // In chart mode the detail rows are included only while the drill-in is open;
                    // otherwise the report has the chart alone.
                    DataTable dataTable = subWin.GetDataTable().Copy();
                    template.DataContext = dataTable;
                    template.ColumnOrder = subWin.GetColumnOrder();
                }
            }
            else if (this.ShowAll_RadioButton.IsChecked == true)
            {
                template.IsChartVisible = false;
                // In Show All mode the table rows are included only if the table has data.
                if (this.DiskDetailsTable.GetDataTable() != null)
                {
                    DataTable dataTable = this.DiskDetailsTable.GetDataTable().Copy();
                    template.DataContext = dataTable;
                    template.ColumnOrder = this.DiskDetailsTable.GetColumnOrder();
                }
            }

            return template.ToString();
        }
        #region IPortlet Members

        /// <summary>
        /// Queries only once the control is loaded; filter boxes, the refresh button and branch
        /// changes all come through here.
        /// </summary>
        public void Refresh()
        {
            if (this.IsLoaded)
            {
                this.UpdateView();
            }
        }
        #endregion

        /// <summary>
        /// While true, UpdateView returns at once; the branch handler sets it around group
        /// reloading, and outside callers can set it too.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        #region IDashboardFilter Members

        /// <summary>
        /// Passes straight through to the group filter box.
        /// </summary>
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
        /// Enables or disables the group filter and selects the group in the group box.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion
    }
}
