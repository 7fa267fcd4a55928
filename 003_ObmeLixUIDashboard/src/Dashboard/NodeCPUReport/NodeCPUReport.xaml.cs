/*
 * Summarizes nodes' CPUs by number of CPUs, by manufacturer or by architecture, and shows the
 * result either as a chart with a legend or as a node table. UpdateView fetches the chosen summary
 * from ServiceManager.ASDB on a BackgroundWorker. When the fetch completes, it rebuilds the chart
 * data points, the DataTable behind the chart and the legend statuses, and then reloads the total
 * table. Group, name-pattern, tier and branch changes all go through Refresh, which closes any
 * open drill-in before calling UpdateView. Clicking a chart point tags it with
 * NODE_CPU_EXPLODE_PARAMETER, remembers it in _explodedDP and opens a NodeCPUDetailReport in the
 * drill-in area; RemovePieBack removes the tag again. Save, print and email export the current
 * view as CSV or as a report string from NodeCPUReportPrintTemplate, and properties marked
 * PreferenceAttribute are restored and saved through PreferUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Forms;

using System.ComponentModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Collaboration.Mail;

using Infragistics.Windows.Chart;

using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.BranchNavigation;
using System.IO;
using System.Data;
using System.Windows.Controls.Primitives;
using Infragistics.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;

namespace ObmeLix.UI.Dashboard.Dashboard.NodeCPUReport
{
    /// <summary>
    /// NodeCPUReport.xaml 的交互逻辑
    /// </summary>
    public partial class NodeCPUReport : System.Windows.Controls.UserControl, IPortlet, INotifyPropertyChanged, ObmeLix.UIControl.IDashboardFilter
    {
        /// <summary>
        /// These values match ComboBox_ChartType.SelectedIndex; UpdateView, ChartTypeSelectedString
        /// and RefreshSubWin all switch on that index.
        /// </summary>
        const int NODE_CPU_CHART_TYPE_NUM_CPU = 0;
        const int NODE_CPU_CHART_TYPE_MANUFACTURER = 1;
        const int NODE_CPU_CHART_ARCHITECTURE = 2;

        /// <summary>
        /// default(ChartType) is the enum's zero value. The ChartType property is compared against
        /// it to choose chart mode; any other value selects table mode.
        /// </summary>
        const ChartType NODE_CPU_PIE_CHART = default(ChartType);
        /// <summary>
        /// The parameter type added to a clicked data point and searched for in RemovePieBack. Both
        /// places must use this same constant, or the tag will not be found and removed.
        /// </summary>
        const ChartParameterType NODE_CPU_EXPLODE_PARAMETER = (ChartParameterType)11;

        /// <summary>
        /// The latest detail report built by RefreshSubWin, which is also placed as the drill-in
        /// content.
        /// </summary>
        private NodeCPUDetailReport subWin;
        /// <summary>
        /// Loaded can fire again, for example when the control is re-parented. This flag limits the
        /// automatic fetch to the first load.
        /// </summary>
        private bool isLoadedFirstTime = true;

        /// <summary>
        /// The data point that last received the explode parameter. RemovePieBack removes the
        /// parameter but keeps this reference, so a second removal finds nothing and does no harm.
        /// </summary>
        private DataPoint _explodedDP;

        public NodeCPUReport()
        {
            InitializeComponent();
            // Every filter control change reloads the view through Refresh, which also closes an
            // open drill-in.
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { Refresh(); };
            nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => { Refresh(); };
            nodeTierBox_NodeTier.ValueChanged += (sender, e) => { Refresh(); };
        }

        #region ChartType

        /// <summary>
        /// Persisted preference. The setter raises PropertyChanged in addition to storing the
        /// value, so assigning through this property notifies listeners but calling SetValue
        /// directly does not.
        /// </summary>
        [PreferenceAttribute]
        public ChartType ChartType
        {
            get { return (ChartType)this.GetValue(ChartTypeProperty); }
            set
            {
                this.SetValue(ChartTypeProperty, value);
                OnPropertyChanged("ChartType");
            }
        }

        /// <summary>
        /// Defaults to NODE_CPU_PIE_CHART, so a new portlet starts in chart mode.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
            DependencyProperty.Register("ChartType", typeof(ChartType), typeof(NodeCPUReport),
                        new PropertyMetadata(NODE_CPU_PIE_CHART));
        #endregion

        #region ChartIndex
        /// <summary>
        /// Persisted preference with a default of 0; the setter also raises PropertyChanged.
        /// </summary>
        [PreferenceAttribute]
        public int ChartIndex
        {
            get { return (int)this.GetValue(ChartIndexProperty); }
            set
            {
                this.SetValue(ChartIndexProperty, value);
                OnPropertyChanged("ChartIndex");
            }
        }

        public static readonly DependencyProperty ChartIndexProperty =
            DependencyProperty.Register("ChartIndex", typeof(int), typeof(NodeCPUReport),
            new PropertyMetadata(0));
        #endregion

        #region NodeGroupBox

        /// <summary>
        /// Persisted preference. Unlike ChartType, this setter raises no PropertyChanged.
        /// </summary>
        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)this.GetValue(IsGroupFilterEnabledProperty); }
            set { this.SetValue(IsGroupFilterEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(NodeCPUReport),
            new PropertyMetadata(false));

        /// <summary>
        /// Persisted preference stored only in the dependency property. The node filter itself
        /// reads the group from NodeGroupBox_NodeGroupFilter, not from this property.
        /// </summary>
        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get
            {
                return (string)this.GetValue(SelectedNodeGroupProperty);
            }
            set
            {
                this.SetValue(SelectedNodeGroupProperty, value);
            }
        }

        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(NodeCPUReport),
            new PropertyMetadata((PropertyChangedCallback)null));

        #endregion

        #region NodeNamePattern

        /// <summary>
        /// Persisted preference with a default of an empty string. It becomes NamePattern in
        /// NodeFilter.
        /// </summary>
        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)this.GetValue(NodeNamePatternProperty); }
            set
            {
                this.SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(NodeCPUReport),
                        new PropertyMetadata(""));
        #endregion

        #region NodeTier
        /// <summary>
        /// Persisted preference with a default of -1. It becomes Tier in NodeFilter.
        /// </summary>
        [PreferenceAttribute]
        public int NodeTier
        {
            get { return (int)this.GetValue(NodeTierProperty); }
            set
            {
                this.SetValue(NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }

        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(NodeCPUReport),
            new PropertyMetadata(-1));
        #endregion

        #region Branch
        /// <summary>
        /// The getter reads the dependency property. The setter does not call SetValue; it forwards
        /// the value to ComboBox_Branch through CentralModeUtil.SetBranchParameter instead.
        /// </summary>
        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)this.GetValue(BranchParameterProperty); }
            set
            {
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }

        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(NodeCPUReport),
            new PropertyMetadata(UIBranchParameter.DefaultValue));
        #endregion

        #region INotifyPropertyChanged Members
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Builds a new NodeFilter on every read from the group box's current GroupFilter plus
        /// NodeNamePattern and NodeTier. Callers therefore get a snapshot of the filter at that
        /// moment.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter
                {
                    Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier
                };
            }
        }

        #region Event Handlers
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            // Preferences are restored first so that restored values such as BranchParameter are
            // in place before the groups are loaded for that branch.
            PreferUtil.InitPreference(this);
            // Load Groups
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            
            // Hooks the global save event so this control's preference properties are written
            // whenever the manager saves.
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };

            // The chart grid's width is computed by MultiWidthConverter from the widths of
            // ScrollViewer_Portal and Grid_ToolBar, with Grid_ToolBar passed as the parameter. The
            // width is recomputed whenever either source width changes.
            MultiBinding binding = new MultiBinding();
            binding.Converter = new MultiWidthConverter();
            binding.ConverterParameter = Grid_ToolBar;
            binding.Bindings.Add(new System.Windows.Data.Binding
            {
                ElementName = "ScrollViewer_Portal",
                Path = new PropertyPath("ActualWidth")
            });
            binding.Bindings.Add(new System.Windows.Data.Binding
            {
                ElementName = "Grid_ToolBar",
                Path = new PropertyPath("ActualWidth")
            });
            Grid_NodeCPUColumnChart.SetBinding(FrameworkElement.WidthProperty, binding);             
        }

        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // An open drill-in is cleared, un-tagged and collapsed before reloading, because the
            // reload replaces the data points it was opened from. Refresh passes null arguments,
            // which this handler never reads.
            if (this.DrillInControl_NodeCPUDetail != null && this.DrillInControl_NodeCPUDetail.Content != null)
            {
                this.DrillInControl_NodeCPUDetail.Content = null;
                RemovePieBack();
                this.DrillInControl_NodeCPUDetail.Visibility = Visibility.Collapsed;
            }
            UpdateView(this.ComboBox_ChartType.SelectedIndex);
        }

        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 1. file name dialog
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "CSV File|*.csv";
            fileDialog.DefaultExt = "csv";
            fileDialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report302_CPUReport);
            // Stays null if the dialog is cancelled or the user declines a retry, in which case
            // nothing is written.
            Stream stream = null;
            while (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    stream = fileDialog.OpenFile();
                    break;
                }
                catch (Exception)
                {
                    MessageBoxResult result = System.Windows.MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, fileDialog.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                    if (MessageBoxResult.OK == result)
                    {
                        fileDialog.FileName = fileDialog.FileName.Replace(".csv", "-copy.csv");
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (stream != null)
            {
                // Disposing the stream closes the file. The StreamWriter is not disposed
                // separately, so each block of its output is flushed explicitly.
                using (stream)
                {
                    StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
                    // First line: the title followed by the current time in the general "G"
                    // format.
                    writer.WriteLine(WPFDashboard.NodeCPUReportTitleAggregate_CSV + DateTime.Now.ToString("G"));

                    string branch = string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(BranchParameter, false));
                    string chartType = string.Format("{0} {1}", WPFDashboard.NodeCPU_Type, ChartTypeSelectedString());

                    // Second line: the branch, the node-filter text and the chart type. Branch and
                    // chart type are CSV-escaped here; the filter string is written as
                    // GetNodeFilterString returns it.
                    writer.WriteLine(string.Format("{0},{1},{2}", CSVGenerator.EscapeToCSV(branch), DashboardFilterUtil.GetNodeFilterString(NodeFilter), CSVGenerator.EscapeToCSV(chartType)));

                    #region save control data
                    writer.WriteLine();
                    // Flushing pushes the writer's buffered text into the stream before
                    // CSVGenerator writes to the same stream directly, which keeps the header
                    // above the data.
                    writer.Flush();

                    if (this.NodeCPURadioButton_Pie.IsChecked == true)
                    {
                        // save chart data.
                        if (this.XamChart_NodeCPUColumnChart.Series[0].DataSource is DataView)
                        {
                            DataTable source = (this.XamChart_NodeCPUColumnChart.Series[0].DataSource as DataView).Table.Copy();
                            CSVGenerator.Save(stream, source);
                        }

                        // When the drill-in is open, its title and detail rows follow the summary,
                        // with a flush first for the same ordering reason as above.
                        if (this.DrillInControl_NodeCPUDetail.Content != null && this.DrillInControl_NodeCPUDetail.Visibility == Visibility.Visible)
                        {
                            NodeCPUDetailReport report = (NodeCPUDetailReport)this.DrillInControl_NodeCPUDetail.Content;
                            if (report != null)
                            {
                                writer.WriteLine();
                                writer.WriteLine(DrillInControl_NodeCPUDetail.CloseButtonText);
                                writer.Flush();
                                CSVGenerator.Save(stream, report.GetDataTable().DefaultView, report.GetColumnOrder());
                            }
                        }

                    }
                    else if (this.NodeCPURadioButton_Table.IsChecked == true)
                    {
                        writer.WriteLine();
                        writer.Flush();
                        DataTable table = this.NodeCPUDetailReport_Total.GetDataTable();
                        CSVGenerator.Save(stream, table.DefaultView, this.NodeCPUDetailReport_Total.GetColumnOrder());
                    }
                    #endregion
                }
            }
        }

        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Print renders the chart to this temporary image through CreateReport(true, ...) and
            // prints the resulting report string.
            string tempGifName = "\\NodeCPUReport.gif";
            PrintUtil.Print(CreateReport(true, tempGifName));
            e.Handled = true;
        }

        /// <summary>
        /// Maps the combo index to its display text for the CSV header. A missing selection (-1)
        /// returns null, which string.Format renders as empty.
        /// </summary>
        private String ChartTypeSelectedString()
        {
            switch (this.ComboBox_ChartType.SelectedIndex)
            {
                case NODE_CPU_CHART_TYPE_NUM_CPU:
                    return WPFDashboard.NodeCPU_NumberCPUs;
                case NODE_CPU_CHART_TYPE_MANUFACTURER:
                    return WPFDashboard.NodeCPU_Manufacturer;
                case NODE_CPU_CHART_ARCHITECTURE:
                    return WPFDashboard.NodeCPU_Architecture;
                default:
                    return null;
            }
        }

        private void ComboBox_ChartType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads for the newly chosen grouping. An open drill-in no longer matches, so it is
            // collapsed and the portlet returns to Max unless minimized.
            UpdateView(this.ComboBox_ChartType.SelectedIndex);

            if (this.DrillInControl_NodeCPUDetail != null && this.DrillInControl_NodeCPUDetail.Visibility == Visibility.Visible)
            {
                this.DrillInControl_NodeCPUDetail.Visibility = Visibility.Collapsed;
                Portlet parent = this.Parent as Portlet;

                if (parent.PortletStatus != PortletStatus.Min)
                {
                    parent.PortletStatus = PortletStatus.Max;
                }
            }
        }

        private void XamChart_NodeCPUColumnChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks that hit no data point return without changing the chart or the drill-in.
            HitTestArgs args = XamChart_NodeCPUColumnChart.HitTest(e);
           
            DataPoint dataPoint = args.SelectedObject as DataPoint;
            if (dataPoint == null)
            {
                return;
            }
            
            // The previous point is un-tagged first, so at most one point carries the explode
            // parameter at a time.
            RemovePieBack();
            dataPoint.ChartParameters.Add(NODE_CPU_EXPLODE_PARAMETER, true);
            _explodedDP = dataPoint;
            // ExtraParameters holds the grouping key set in UpdateView (the CPU count,
            // manufacturer or data width). It is passed to the detail report together with the
            // combo index. _explodedDP must already be set, because RefreshSubWin reads its Label.
            RefreshSubWin(ComboBox_ChartType.SelectedIndex, dataPoint.ExtraParameters);
            DrillInControl_NodeCPUDetail.Visibility = Visibility.Visible;
            // The drill-in title uses the same format as the tooltip; for example, label "4 CPU"
            // with value 12.
            DrillInControl_NodeCPUDetail.CloseButtonText = string.Format(WPFDashboard.NodeCPUReport_DrillinTitle, dataPoint.Label, dataPoint.Value);

            Portlet parent = (Portlet)this.Parent;

            // The portlet shrinks to Medium to make room for the drill-in, unless it is minimized.
            if (parent.PortletStatus != PortletStatus.Min)
            {
                parent.PortletStatus = PortletStatus.Medium;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Creates a new detail report each time, preselecting the row that matches the tagged
        /// point's label, and makes it the drill-in content.
        /// </summary>
        private void RefreshSubWin(int index, object o)
        {
            Portlet parent = this.Parent as Portlet;
            subWin = new NodeCPUDetailReport(parent, index, o, NodeFilter, BranchParameter);
            subWin.SelectedItem = _explodedDP.Label;
            DrillInControl_NodeCPUDetail.Content = subWin;
        }
        /// <summary>
        /// Closing the drill-in un-tags the point, hides the area and restores the portlet to Max
        /// unless it is minimized.
        /// </summary>
        private void DrillInControl_NodeCPUDetail_Closing(object sender, RoutedEventArgs e)
        {
            RemovePieBack();
            DrillInControl_NodeCPUDetail.Visibility = Visibility.Collapsed;
            Portlet parent = this.Parent as Portlet;

            if (parent.PortletStatus != PortletStatus.Min)
            {
                parent.PortletStatus = PortletStatus.Max;
            }
        }

        private void DrillInControl_NodeCPUDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // While the drill-in is visible, its row and the summary row share the height evenly
            // (1* each). When hidden, the drill-in row sizes to its content.
            if (this.DrillInControl_NodeCPUDetail.IsVisible)
            {
                DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                DrillInControlRowDefinition.Height = GridLength.Auto;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the first Loaded event triggers a fetch; later reloads come from filter, branch
            // or combo changes.
            if (isLoadedFirstTime)
            {
                UpdateView(this.ComboBox_ChartType.SelectedIndex);
                isLoadedFirstTime = false;
            }
        }
        #endregion Event Handlers

        private void LoadFilterData()
        {
        }

        #region Update View
        /// <summary>
        /// Returns early when the control is not initialized, when IsUpdateViewDisabled is set or
        /// when the chart is missing. Otherwise it starts an asynchronous fetch, and each call
        /// starts its own worker.
        /// </summary>
        private void UpdateView(int chartType)
        {
            if (!this.IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }
            if (XamChart_NodeCPUColumnChart == null)
                return;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
                {
                    // DoWork runs off the UI thread, so the portlet's busy flag is set through the
                    // dispatcher. Invoke waits until the flag is set.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        Portlet currentPortlet = this.Parent as Portlet;
                        if (currentPortlet != null)
                        {
                            currentPortlet.IsLongWorkInProgressing = true;
                        }
                    }));

                    // The service call is chosen by chartType and reads only the WorkerParam built
                    // on the UI thread. An unknown index leaves Result null.
                    switch (chartType)
                    {
                        // Get Number Of CPUs
                        case NODE_CPU_CHART_TYPE_NUM_CPU:
                            e.Result = ServiceManager.ASDB.CPUReport_GetSummaryByNumOfCPUs(((WorkerParam)e.Argument).filter, ((WorkerParam)e.Argument).branchParams);
                            break;
                        // Get CPU Manufacturer Info
                        case NODE_CPU_CHART_TYPE_MANUFACTURER:
                            e.Result = ServiceManager.ASDB.CPUReport_GetSummaryByManufacturer(((WorkerParam)e.Argument).filter, ((WorkerParam)e.Argument).branchParams);
                            break;
                        // Get Architecture Info
                        case NODE_CPU_CHART_ARCHITECTURE:
                            e.Result = ServiceManager.ASDB.CPUReport_GetSummaryByArchitecture(((WorkerParam)e.Argument).filter, ((WorkerParam)e.Argument).branchParams);
                            break;
                        default:
                            break;
                    }
                };
            // Runs on the UI thread. On error or cancellation, the chart keeps its old data, but
            // the busy flag is still cleared at the end.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error == null && !e.Cancelled)
                {
                    // Old points are removed so each fetch fully replaces the series.
                    this.XamChart_NodeCPUColumnChart.Series[0].DataPoints.Clear();
                    // Get Number of CPUs and Display
                    if (chartType == NODE_CPU_CHART_TYPE_NUM_CPU)
                    {
                        CPUReport_SummaryByNumOfCPUs[] arr = e.Result as CPUReport_SummaryByNumOfCPUs[];
                        DataTable table = new DataTable();
                        table.Columns.Add(new System.Data.DataColumn("Number of CPUs", typeof(string)));
                        table.Columns.Add(new System.Data.DataColumn("Count", typeof(int)));
                        // The label column is the primary key, so two summary rows producing the
                        // same label would make Rows.Add throw.
                        table.PrimaryKey = new DataColumn[] { table.Columns[0] };

                        List<Status> statuses = new List<Status>();
                        int i = 0;
                        foreach (CPUReport_SummaryByNumOfCPUs item in arr)
                        {
                            // Number-of-CPUs colors depend on both the total count and the index;
                            // the other groupings use GetPriorityColor by index alone. The same
                            // brush colors the point and its legend entry, so the two match.
                            SolidColorBrush brush = (SolidColorBrush)ColorUtil.GetDataPointColor(arr.Length, i);
                            
                            DataPoint dp = new DataPoint();
                            dp.Value = item.Count;
                            dp.Fill = brush;
                            // For example, NumberOfCPUs 4 gives the label "4 CPU", while
                            // ExtraParameters keeps the raw 4 for the drill-in.
                            dp.Label = item.NumberOfCPUs + " CPU";
                            dp.ExtraParameters = item.NumberOfCPUs;

                            string toolTip = string.Format(WPFDashboard.NodeCPUReport_DrillinTitle, dp.Label, dp.Value);
                            dp.ToolTip = toolTip;
                            this.XamChart_NodeCPUColumnChart.Series[0].DataPoints.Add(dp);

                            // Each point also becomes a table row, which is what the CSV export
                            // reads back from the chart's DataSource.
                            table.Rows.Add(new object[] { dp.Label, dp.Value });

                            // Only this grouping gives legend entries a tooltip.
                            Status st = new Status(dp.Label, brush.Color, (int)dp.Value);
                            st.ToolTip = toolTip;
                            statuses.Add(st);

                            i++;
                        }

                        // The series DataSource is set after the points are added, and the legend
                        // lists one Status per point.
                        this.XamChart_NodeCPUColumnChart.Series[0].DataSource = table.DefaultView;
                        this.ItemsControl_Legend.ItemsSource = statuses;
                    }
                    // Get CPU Manufacturer and Display
                    else if (chartType == NODE_CPU_CHART_TYPE_MANUFACTURER)
                    {
                        CPUReport_SummaryByManufacturer[] arr = e.Result as CPUReport_SummaryByManufacturer[];
                        DataTable table = new DataTable();
                        table.Columns.Add(new System.Data.DataColumn("Manufacturer", typeof(string)));
                        table.Columns.Add(new System.Data.DataColumn("Count", typeof(int)));
                        table.PrimaryKey = new DataColumn[] { table.Columns[0] };

                        List<Status> statuses = new List<Status>();
                        int i = 0;
                        foreach (CPUReport_SummaryByManufacturer item in arr)
                        {
                            SolidColorBrush brush = (SolidColorBrush)ColorUtil.GetPriorityColor(i);

                            DataPoint dp = new DataPoint();
                            dp.Value = item.Count;
                            dp.Fill = brush;
                            dp.Label = item.Manufacturer;
                            dp.ExtraParameters = item.Manufacturer;

                            string toolTip = string.Format(WPFDashboard.NodeCPUReport_DrillinTitle, dp.Label, dp.Value);
                            dp.ToolTip = toolTip;
                            this.XamChart_NodeCPUColumnChart.Series[0].DataPoints.Add(dp);
                            table.Rows.Add(new object[] { dp.Label, dp.Value });
                            statuses.Add(new Status(dp.Label, brush.Color, (int)dp.Value));
                            i++;
                        }
                        this.XamChart_NodeCPUColumnChart.Series[0].DataSource = table.DefaultView;
                        this.ItemsControl_Legend.ItemsSource = statuses;
                        DP.RemoveZeroPieChartDataPoints(XamChart_NodeCPUColumnChart);
                    }
                    // Get Architecture and Display
                    else if (chartType == NODE_CPU_CHART_ARCHITECTURE)
                    {
                        CPUReport_SummaryByArchitecture[] arr = e.Result as CPUReport_SummaryByArchitecture[];
                        DataTable table = new DataTable();
                        table.Columns.Add(new System.Data.DataColumn("Architecture", typeof(string)));
                        table.Columns.Add(new System.Data.DataColumn("Count", typeof(int)));
                        table.PrimaryKey = new DataColumn[] { table.Columns[0] };

                        List<Status> statuses = new List<Status>();
                        int i = 0;
                        foreach (CPUReport_SummaryByArchitecture item in arr)
                        {
                            SolidColorBrush brush = (SolidColorBrush)ColorUtil.GetPriorityColor(i);

                            DataPoint dp = new DataPoint();
                            dp.Value = item.Count;
                            dp.Fill = brush;
                            // For example, DataWidth 64 gives the label "64 bit".
                            dp.Label = item.DataWidth + " bit";
                            dp.ExtraParameters = item.DataWidth;

                            string toolTip = string.Format(WPFDashboard.NodeCPUReport_DrillinTitle, dp.Label, dp.Value);
                            dp.ToolTip = toolTip;
                            this.XamChart_NodeCPUColumnChart.Series[0].DataPoints.Add(dp);
                            table.Rows.Add(new object[] { dp.Label, dp.Value });
                            statuses.Add(new Status(dp.Label, brush.Color, (int)dp.Value));
                            i++;
                        }
                        this.XamChart_NodeCPUColumnChart.Series[0].DataSource = table.DefaultView;
                        this.ItemsControl_Legend.ItemsSource = statuses;
                    }


                    // Chart or table visibility follows the ChartType preference, which applies
                    // the restored mode on the first load.
                    if (this.ChartType == NODE_CPU_PIE_CHART)
                    {
                        this.ComboBox_ChartType.IsEnabled = true;
                        this.Label_ChartType.IsEnabled = true;
                        this.Grid_Chart.Visibility = System.Windows.Visibility.Visible;
                        this.Grid_Table.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ComboBox_ChartType.IsEnabled = false;
                        this.Label_ChartType.IsEnabled = false;
                        this.Grid_Chart.Visibility = System.Windows.Visibility.Hidden;
                        this.Grid_Table.Visibility = System.Windows.Visibility.Visible;
                    }

                    // The total table is reloaded on every successful fetch, whichever mode is
                    // shown, using the current filter and branch.
                    NodeCPUDetailReport_Total.UpdateNodeList(-1, null, NodeFilter, BranchParameter);

                    this.LoadFilterData();
                }

                // The busy flag is cleared whether or not the fetch succeeded.
                Portlet parent = this.Parent as Portlet;
                if (parent != null)
                {
                    parent.IsLongWorkInProgressing = false;
                }
            };

            // The filter and branch are read here on the UI thread, because dependency properties
            // and controls cannot be accessed from the worker thread.
            BranchParameter[] branchParams = {this.BranchParameter};
            worker.RunWorkerAsync(new WorkerParam { filter = NodeFilter, branchParams = branchParams });
        }
        #endregion

        #region Others
        /// <summary>
        /// Finds the first explode parameter on the tagged point, sets it to false and removes it.
        /// The loop breaks before Remove, so the collection is not modified while it is being
        /// enumerated.
        /// </summary>
        private void RemovePieBack()
        {
            if (this._explodedDP != null)
            {
                ChartParameter cp = null;
                foreach (ChartParameter item in this._explodedDP.ChartParameters)
                {
                    if (item.Type == NODE_CPU_EXPLODE_PARAMETER)
                    {
                        cp = item;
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

        private void NodeCPURadioButton_Pie_Checked(object sender, RoutedEventArgs e)
        {
            // While not yet loaded, only the preference is set; UpdateView's completion applies
            // the matching visibility later.
            this.ChartType = NODE_CPU_PIE_CHART;

            if (this.IsLoaded)
            {
                this.ComboBox_ChartType.IsEnabled = true;
                this.Label_ChartType.IsEnabled = true;
                this.Grid_Chart.Visibility = System.Windows.Visibility.Visible;
                this.Grid_Table.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        private void NodeCPURadioButton_Table_Checked(object sender, RoutedEventArgs e)
        {
            // (ChartType)2 + 1 is a value other than the zero NODE_CPU_PIE_CHART, so everything
            // that checks ChartType treats it as table mode.
            this.ChartType = (ChartType)NODE_CPU_CHART_ARCHITECTURE + 1;

            if (this.IsLoaded)
            {
                this.Grid_Chart.Visibility = System.Windows.Visibility.Hidden;
                this.Grid_Table.Visibility = System.Windows.Visibility.Visible;
                this.ComboBox_ChartType.IsEnabled = false;
                this.Label_ChartType.IsEnabled = false;
                // The drill-in belongs to chart mode, so it is un-tagged and hidden, and the
                // portlet returns to Max unless minimized.
                RemovePieBack();
                this.DrillInControl_NodeCPUDetail.Visibility = Visibility.Collapsed;
                Portlet parent = this.Parent as Portlet;
                if (parent.PortletStatus != PortletStatus.Min)
                {
                    parent.PortletStatus = PortletStatus.Max;
                }
            }
        }
        #endregion
        
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The email subject is the portlet title, and the body is the report string from
            // CreateReport(false, ...).
            SendEmailDialog emailDialog = new SendEmailDialog();
            emailDialog.Owner = System.Windows.Application.Current.MainWindow;

            Portlet parent = (Portlet)this.Parent;
            emailDialog.DefaultMailSubject = parent.Title;
            //Print EmailHtml Content
            string tempGifName = "\\NodeCPUReport.gif";
            emailDialog.MailContent = CreateReport(false, tempGifName);
            // The rendered chart image is attached only in chart mode, although CreateReport
            // writes it in both modes.
            if (ChartType == NODE_CPU_PIE_CHART)
            {
                emailDialog.MailAttachments.Add(PrintUtil.RelativeTempPath + tempGifName);
            }

            emailDialog.ShowDialog();
        }

        
        /// <summary>
        /// The image name is normalized to start with a backslash because it is appended to
        /// PrintUtil.RelativeTempPath. The chart grid is rendered to that file before the URL is
        /// resolved, and isPrint is passed to ResolveUrl.
        /// </summary>
        string CreateReport(bool isPrint, string tempGifName)
        {
            Portlet parent = (Portlet)this.Parent;
            NodeCPUReportPrintTemplate template = new NodeCPUReportPrintTemplate();
            template.Title = parent.Title;
            template.Description = parent.Description;
            template.NodeFilter = NodeFilter;
            template.BranchName = CentralModeUtil.GetBranchName(BranchParameter);
            if (!tempGifName.StartsWith("\\"))
            {
                tempGifName = "\\" + tempGifName;
            }

            // When the legend is taller than the default chart height, the image uses the default
            // width and the legend's height plus 5, so the legend is not cut off.
            if (ItemsControl_Legend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(tempGifName, (System.Windows.Controls.Panel)this.Grid_Chart, border_Chart, PrintUtil.DefaultChartWidth, ItemsControl_Legend.ActualHeight + 5);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(tempGifName, this.Grid_Chart, border_Chart);
            }

            template.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);

            // In chart mode, the report gets the grouping text and, if the drill-in is visible,
            // the detail rows, column order and drill-in title.
            if (this.NodeCPURadioButton_Pie.IsChecked == true)
            {
                template.IsChartVisible = true;
                template.ChartType = ComboBox_ChartType.Text;

                if (this.DrillInControl_NodeCPUDetail.IsVisible)
                {
                    NodeCPUDetailReport report = (NodeCPUDetailReport)this.DrillInControl_NodeCPUDetail.Content;
                    template.DataContext = report.GetDataTable();
                    template.ColumnOrder = report.GetColumnOrder();
                    template.DrillinTitle = DrillInControl_NodeCPUDetail.CloseButtonText;
                }
            }
            else if (this.NodeCPURadioButton_Table.IsChecked == true)
            {
                template.IsChartVisible = false;
                template.DataContext = NodeCPUDetailReport_Total.GetDataTable();
                template.ColumnOrder = NodeCPUDetailReport_Total.GetColumnOrder();
            }

            return template.ToString();
        }


        #region Dashbaord Filter
        /// <summary>
        /// Entry point for IDashboardFilter. It reuses the refresh click handler, which never reads
        /// its arguments.
        /// </summary>
        public void Refresh()
        {
            Refresh_MouseLeftButtonDown(null, null);
        }

        /// <summary>
        /// While true, UpdateView returns at once. ComboBox_Branch_SelectionChanged sets it around
        /// LoadGroups so group changes raised there do not each start a fetch.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set ; }
        #endregion Dashboard Filter

        #region Node Group
        /// <summary>
        /// Passes the group list straight through to the group filter box.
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
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        #endregion

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Acts only after loading and while the combo is enabled. Replacing ItemsSource in the
            // dispatcher handler happens while the combo is disabled, so that swap is ignored
            // here. The groups are reloaded for the new branch and then a single Refresh runs.
            if (this.IsLoaded && this.ComboBox_Branch.IsEnabled)
            {
                IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                IsUpdateViewDisabled = false;
                this.Refresh();
            }
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Subscribes to branch-list changes for as long as the control is loaded, then applies
            // the current branch list immediately.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // A null list is ignored, leaving the current items and selection in place.
            if (branchParameters == null)
                return;
            // The combo is disabled during the swap so the selection handler skips it. Selecting
            // index 0 after re-enabling then triggers one reload if the control is loaded.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }
    }
}
