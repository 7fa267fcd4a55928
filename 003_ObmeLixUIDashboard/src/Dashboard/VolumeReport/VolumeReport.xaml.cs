/*
 * Shows a volume-usage summary for one branch and node filter: a background query fetches volume
 * rows, the completion handler sorts them into six used-space bands, and each band becomes a pie
 * slice, a data-table row and a legend entry. The branch combo, the group box, the name-pattern
 * box, the tier box and the refresh button all lead to Refresh, which reaches UpdateView only once
 * the control is loaded. Clicking a slice explodes it and opens a drill-in detail view for that
 * band. Toggling the radio buttons switches between the chart and a details table. Save, print and
 * email export whichever view is current, plus any open drill-in.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.VolumeReport
{

    #region
    using ObmeLix.CommunicationFoundation.Client;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Dashboard.BranchNavigation;
    using ObmeLix.UI.Dashboard.Collaboration;
    using ObmeLix.UI.Dashboard.Collaboration.Mail;
    using ObmeLix.UI.Dashboard.Resource;
    using ObmeLix.UI.Dashboard.Util;
    using ObmeLix.UIControl;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Data;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Windows;
    using global::System.Windows.Controls;
    using global::System.Windows.Data;
    using global::System.Windows.Input;
    using global::System.Windows.Media;

    using Infragistics.Windows.Chart;
    #endregion

    public partial class VolumeReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// Holds the rows from the last successful query; it is replaced on each completed
        /// UpdateView.
        /// </summary>
        VolumeR_VolumeReportData[] allData;
        /// <summary>
        /// The slice currently pulled out of the pie, so RemovePieBack can push it back before
        /// another slice is exploded or the drill-in closes.
        /// </summary>
        DataPoint _explodedDP;
        /// <summary>
        /// Detail view for the drill-in. It is created by RefreshSubWin on the first slice click
        /// and reused afterwards, and it is null until then.
        /// </summary>
        private VolumeDetailReport subWin;
        /// <summary>
        /// Band number (1 to 6) of the last clicked slice, passed to the detail view; it keeps its
        /// previous value if a click matches no current slice.
        /// </summary>
        private int selectedIndex;

        #region Constructor
        public VolumeReport()
        {
            this.InitializeComponent();

            // Each filter control refreshes the report on change; Refresh ignores these until the
            // control is loaded.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += new RoutedEventHandler(delegate(object sender, RoutedEventArgs e) { this.Refresh(); });
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<Common.Controls.NodeNamePatternBox.PatternChangedEventArgs>(delegate(object sender, Common.Controls.NodeNamePatternBox.PatternChangedEventArgs e) { this.Refresh(); });
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<Common.Controls.NodeTierBox.ValueChangedEventArgs>(delegate(object sender, Common.Controls.NodeTierBox.ValueChangedEventArgs e) { this.Refresh(); });
        }
        #endregion

        #region chart data
        /// <summary>
        /// The six slices from the last render, kept so the click handler can match a hit slice by
        /// reference; one is the highest used-space band and six is the lowest.
        /// </summary>
        DataPoint one, two, three, four, five, six;
        #endregion
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The first Loaded triggers the initial query; the flag also lets
            // ComboBox_Branch_SelectionChanged ignore selection changes until that query has been
            // started.
            if (isLoadedFirstTime == true)
            {
                this.UpdateView();
                isLoadedFirstTime = false;
            }
        }

        private void UserControl_Initialized(object sender, EventArgs e)
        {
            // Stored preferences are applied before the group list loads, so LoadGroups sees the
            // restored BranchParameter.
            PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            // Writes the [Util.Preference] properties back whenever the preference manager raises
            // Save.
            PreferenceManager.getInstance().Save += delegate(object s, EventArgs ee)
            {
                PreferUtil.SavePreference(this);
            };

            // The pie grid width is recomputed by MultiWidthConverter from the portal scroll
            // viewer width and the toolbar width, with the toolbar grid as parameter, so it tracks
            // both as they resize.
            MultiBinding multi = new MultiBinding();
            multi.Converter = new Converter.MultiWidthConverter();
            multi.ConverterParameter = this.Grid_ToolBar;
            multi.Bindings.Add(new Binding { ElementName = "ScrollViewer_Portal", Path = new PropertyPath("ActualWidth") });
            multi.Bindings.Add(new Binding { ElementName = "Grid_ToolBar", Path = new PropertyPath("ActualWidth") });
            this.Grid_PieChart.SetBinding(Grid.WidthProperty, multi);
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsEnabled is false while
            // BranchNavigationEventDispatcher_BrachParameterSelectionChagned swaps the items, so
            // that swap does not reload here; only a real selection after the first load passes.
            if (this.IsLoaded == true && this.ComboBox_Branch.IsEnabled && !isLoadedFirstTime)
            {
                // While groups reload for the new branch, any Refresh reached along the way stops
                // in UpdateView, leaving the single Refresh below to query once.
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;

                this.Refresh();
            }
        }

        #region DependencyProperty

        /// <summary>
        /// Represents the WCF branch parameter
        /// </summary>
        [Util.Preference]
        public UIBranchParameter BranchParameter 
        {
            get { return (UIBranchParameter)this.GetValue(BranchParameterProperty); }
            // The setter goes through CentralModeUtil with the branch combo box rather than
            // writing BranchParameterProperty here, while the getter reads the dependency
            // property.
            set { CentralModeUtil.SetBranchParameter(ComboBox_Branch, value); }
        }

        /// <summary>
        /// Represents the Chart type.
        /// </summary>
        [Util.Preference]
        public ChartType ChartType
        {
            // Column is stored when the chart radio button is checked and Pie when the table one
            // is; UpdateView reads it to decide which grid to show.
            get
            {
                return (ChartType)this.GetValue(ChartTypeProperty);
            }
            set
            {
                // PropertyChanged is raised by hand because it runs only through this CLR setter,
                // not when the dependency property changes by other means.
                this.SetValue(ChartTypeProperty, value);
                this.OnPropertyChanged("ChartType");
            }
        }

        /// <summary>
        /// Represents if the origin group filter is enabled.
        /// </summary>
        [Util.Preference]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)this.GetValue(IsGroupFilterEnabledProperty); }
            set { this.SetValue(IsGroupFilterEnabledProperty, value); }
        }

        /// <summary>
        /// Represents the selected node group, which takes effect if IsGroupFilterEnabled is true.
        /// </summary>
        [Util.Preference]
        public string SelectedNodeGroup
        {
            get { return (string)this.GetValue(SelectedNodeGroupProperty); }
            set { this.SetValue(SelectedNodeGroupProperty, value); }
        }

        /// <summary>
        /// Represents the node name pattern used to filter nodes.
        /// </summary>
        [Util.Preference]
        public string NodeNamePattern
        {
            get { return (string)this.GetValue(NodeNamePatternProperty); }
            set 
            { 
                // Raises PropertyChanged only when set through this CLR setter.
                this.SetValue(NodeNamePatternProperty, value);
                this.OnPropertyChanged("NodeNamePattern");
            }
        }

        /// <summary>
        /// Represents the node tier used to filter nodes.
        /// </summary>
        [Util.Preference]
        public int NodeTier
        {
            get { return (int)this.GetValue(NodeTierProperty); }
            set 
            { 
                this.SetValue(NodeTierProperty, value);
                this.OnPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// Defaults to Column, so the chart view is shown until a preference or the radio buttons
        /// say otherwise.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
            DependencyProperty.Register("ChartType", typeof(ChartType), typeof(VolumeReport), new PropertyMetadata(ChartType.Column));

        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(VolumeReport), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(VolumeReport), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to an empty pattern and the tier to -1; both go into NodeFilter unchanged.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(VolumeReport), new PropertyMetadata(""));

        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(VolumeReport), new PropertyMetadata(-1));


        /// <summary>
        /// Represents the branch parameters used to filter nodes.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(VolumeReport), new PropertyMetadata(UIBranchParameter.DefaultValue));
        #endregion

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Subscribes for as long as the control is loaded, then applies the branch list the
            // dispatcher already holds so the combo box fills immediately.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // A null list leaves the combo box unchanged.
            if (branchParameters == null)
            {
                return;
            }

            // Disabling the combo box around the ItemsSource swap makes the resulting
            // SelectionChanged skip its reload. Setting SelectedIndex to 0 once it is re-enabled
            // then fires one real selection change, which reloads groups and refreshes after the
            // first load.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        private bool isLoadedFirstTime = true;

        #region Property Changed Event
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Maps ids 0 to 6 to the WPFDashboard VT_ strings; any other id, including negatives,
        /// falls back to VT_0.
        /// </summary>
        public static string GetVolumeTypeById(int id)
        {
            switch (id)
            {
                case 0:
                    return WPFDashboard.VT_0;
                case 1:
                    return WPFDashboard.VT_1;
                case 2:
                    return WPFDashboard.VT_2;
                case 3:
                    return WPFDashboard.VT_3;
                case 4:
                    return WPFDashboard.VT_4;
                case 5:
                    return WPFDashboard.VT_5;
                case 6:
                    return WPFDashboard.VT_6;
                default:
                    return WPFDashboard.VT_0;
            }
        }
        /// <summary>
        /// Guards stop work before initialization, while IsUpdateViewDisabled is set, or before the
        /// chart element exists.
        /// </summary>
        private void UpdateView()
        {
            if (this.IsInitialized == false)
            {
                return;
            }

            if (this.IsUpdateViewDisabled)
            {
                return;
            }

            if (this.XamChart_VolumePieChart == null)
            {
                return;
            }

            // An open drill-in belongs to the previous data, so it is hidden and its slice pushed
            // back before reloading.
            if (this.DrillInControl_VolumeDetail.IsVisible)
            {
                this.DrillInControl_VolumeDetail.Visibility = Visibility.Collapsed;
                this.RemovePieBack();
            }

            BackgroundWorker bk = new BackgroundWorker();
            // DoWork runs on a pool thread, so the portlet busy flag is set through the
            // Dispatcher. Filter and branch arrive through e.Argument because dependency
            // properties cannot be read from this thread.
            bk.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate()
                {
                    Portlet portlet = this.Parent as Portlet;
                    if (portlet != null)
                    {
                        portlet.IsLongWorkInProgressing = true;
                    }
                }));

                BkWorkerParam tempParam = (BkWorkerParam)e.Argument;
                e.Result = ServiceManager.ASDB.VolumeR_QueryVolumes(0, 100, tempParam.filter, new CommunicationFoundation.TransferObject.BranchParameter[1] { tempParam.branchParameter });
            };

            // RunWorkerCompleted returns to the UI thread because the worker was started there, so
            // chart, legend and grids can be touched directly. On error or cancel, the old chart
            // stays and only the busy flag is cleared.
            bk.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (e.Error == null && !e.Cancelled)
                {
                    VolumeR_VolumeReportData[] reportData = e.Result as VolumeR_VolumeReportData[];

                    (XamChart_VolumePieChart.Series[0].DataPoints as DataPointCollection).Clear();
                    // Counters for the six bands, named by their used-space range.
                    int vt95100 = 0, vt9094 = 0, vt8089 = 0, vt6079 = 0, vt3059 = 0, vt029 = 0;
                    foreach (VolumeR_VolumeReportData data in reportData)
                    {
                        // The value is 100 minus the unused-space percent, which is the used
                        // share. For example, 7 percent unused gives 93, which lands in the 90–94
                        // band. The bands are above 94, 90–94, 80–89, 60–79, 30–59 and below 30,
                        // so every integer, even one outside 0–100, is counted exactly once.
                        int unusedPercent = 100 - data.VolumeUnusedSpacePercent;
                        if (unusedPercent > 94)
                        {
                            vt95100++;
                        }
                        else if (unusedPercent > 89 && unusedPercent < 95)
                        {
                            vt9094++;
                        }
                        else if (unusedPercent > 79 && unusedPercent < 90)
                        {
                            vt8089++;
                        }
                        else if (unusedPercent > 59 && unusedPercent < 80)
                        {
                            vt6079++;
                        }
                        else if (unusedPercent > 29 && unusedPercent < 60)
                        {
                            vt3059++;
                        }
                        else if (unusedPercent < 30)
                        {
                            vt029++;
                        }
                    }


                    // Each band becomes a DataPoint with a fixed colour and label, and
                    // CreateTooltip then adds its count. The points are kept in the fields one to
                    // six for hit matching in the click handler.
                    one = new DataPoint();
                    one.Value = vt95100;
                    one.Fill = new System.Windows.Media.SolidColorBrush(Status.FailedColor);
                    one.Label = WPFDashboard.VR_95100Usedspace;
                    this.CreateTooltip(one);
                    (XamChart_VolumePieChart.Series[0].DataPoints as DataPointCollection).Add(one);
                    two = new DataPoint();
                    two.Value = vt9094;
                    two.Fill = new System.Windows.Media.SolidColorBrush(Status.CanceledColor);
                    two.Label = WPFDashboard.VR_9094Usedspace;
                    this.CreateTooltip(two);
                    (XamChart_VolumePieChart.Series[0].DataPoints as DataPointCollection).Add(two);
                    three = new DataPoint();
                    three.Value = vt8089;
                    three.Fill = new System.Windows.Media.SolidColorBrush(Status.IncompleteColor);
                    three.Label = WPFDashboard.VR_8089Usedspace;
                    this.CreateTooltip(three);
                    (XamChart_VolumePieChart.Series[0].DataPoints as DataPointCollection).Add(three);
                    four = new DataPoint();
                    four.Value = vt6079;
                    // The 60–79 band takes its brush from ColorUtil priority 3 instead of a Status
                    // colour; the legend below uses that brush's Color so the two match.
                    four.Fill = ((ColorUtil.GetPriorityColor(3)) as SolidColorBrush);
                    four.Label = WPFDashboard.VR_6079Usedspace;
                    this.CreateTooltip(four);
                    (XamChart_VolumePieChart.Series[0].DataPoints as DataPointCollection).Add(four);
                    five = new DataPoint();
                    five.Value = vt3059;
                    five.Fill = new System.Windows.Media.SolidColorBrush(Status.NotAttemptedColor);
                    five.Label = WPFDashboard.VR_3059Usedspace;
                    this.CreateTooltip(five);
                    (XamChart_VolumePieChart.Series[0].DataPoints as DataPointCollection).Add(five);
                    six = new DataPoint();
                    six.Value = vt029;
                    six.Fill = new System.Windows.Media.SolidColorBrush(Status.FinishedColor);
                    six.Label = WPFDashboard.VR_029Usedspace;
                    this.CreateTooltip(six);
                    (XamChart_VolumePieChart.Series[0].DataPoints as DataPointCollection).Add(six);
                    //chart
                    DataTable source = new DataTable();
                    source.Columns.Add(new DataColumn("Percent Unused Space", typeof(string)));
                    source.Columns.Add(new DataColumn("Count", typeof(int)));
                    source.Rows.Add(new object[] { one.Label, vt95100 });
                    source.Rows.Add(new object[] { two.Label, vt9094 });
                    source.Rows.Add(new object[] { three.Label, vt8089 });
                    source.Rows.Add(new object[] { four.Label, vt6079 });
                    source.Rows.Add(new object[] { five.Label, vt3059 });
                    source.Rows.Add(new object[] { six.Label, vt029 });
                    this.XamChart_VolumePieChart.Series[0].DataSource = source.DefaultView;
                    ObmeLix.UI.Dashboard.Util.DP.RemoveZeroPieChartDataPoints(this.XamChart_VolumePieChart);
                    //write the List to ItemsControl
                    List<Status> statusList = new List<Status>();
                    // Legend entries repeat each slice's label, colour and count in the same
                    // order, reusing the slice tooltip. That tooltip is the string built by
                    // CreateTooltip, or null if the label was null.
                    Status status = new Status(one.Label, Status.FailedColor, vt95100);
                    status.ToolTip = (string)(one.ToolTip);
                    statusList.Add(status);
                    status = new Status(two.Label, Status.CanceledColor, vt9094);
                    status.ToolTip = (string)(two.ToolTip);
                    statusList.Add(status);
                    status = new Status(three.Label, Status.IncompleteColor, vt8089);
                    status.ToolTip = (string)(three.ToolTip);
                    statusList.Add(status);
                    status = new Status(four.Label, ((ColorUtil.GetPriorityColor(3)) as SolidColorBrush).Color, vt6079);
                    status.ToolTip = (string)(four.ToolTip);
                    statusList.Add(status);
                    status = new Status(five.Label, Status.NotAttemptedColor, vt3059);
                    status.ToolTip = (string)(five.ToolTip);
                    statusList.Add(status);
                    status = new Status(six.Label, Status.FinishedColor, vt029);
                    status.ToolTip = (string)(six.ToolTip);
                    statusList.Add(status);

                    this.ItemsControl_Legend.ItemsSource = statusList;



                    allData = reportData;
                    // Column means the chart view and anything else the table view, matching which
                    // radio button set ChartType.
                    if (this.ChartType == ChartType.Column)
                    {
                        this.Grid_Table.Visibility = Visibility.Collapsed;
                        this.Grid_Chart.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.Grid_Table.Visibility = Visibility.Visible;
                        this.Grid_Chart.Visibility = Visibility.Collapsed;
                    }
                    // The details table is reloaded with the same filter and branch on every
                    // successful query.
                    this.VolumeDetailsTable.UpdateData(-1, this.NodeFilter, this.BranchParameter);
                }

                // Runs for success and failure alike, so the portlet never stays marked busy.
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    portlet.IsLongWorkInProgressing = false;
                }
            };

            // Filter and branch are captured here on the UI thread and handed to the worker as its
            // argument.
            BkWorkerParam param = new BkWorkerParam();
            param.filter = this.NodeFilter;
            param.branchParameter = this.BranchParameter;

            bk.RunWorkerAsync(param);
        }

        /// <summary>
        /// Builds "Label: Value" as the tooltip, for example a label with count 4 gives "label: 4".
        /// A null point or label leaves the tooltip unset.
        /// </summary>
        private void CreateTooltip(DataPoint dp)
        {
            if (dp == null || dp.Label == null)
            {
                return;
            }

            StringBuilder tooltip = new StringBuilder();
            tooltip.Append(dp.Label);
            tooltip.Append(": ");
            tooltip.Append(dp.Value);
            dp.ToolTip = tooltip.ToString();
        }

        private void Refresh_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Refresh();
        }

        private void save_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The loop repeats only when the file cannot be opened and the user picks OK. The name
            // then gets "-copy" before ".csv", so "report.csv" becomes "report-copy.csv", and the
            // dialog reopens. Cancel in either dialog ends the loop.
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "CSV File|*.csv";
            dlg.DefaultExt = "csv";
            dlg.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report304_VolumeReport);

            while (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Stream stream = null;
                try
                {
                    stream = dlg.OpenFile();
                }
                catch (Exception)
                {
                    MessageBoxResult r = MessageBox.Show(String.Format(WPFDashboard.SavaFile_ErrorMsg, dlg.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Hand);

                    if (MessageBoxResult.OK == r)
                    {
                        dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }

                    break;
                }


                // Disposing the stream at the end of this block also ends the StreamWriter's use
                // of it.
                using (stream)
                {
                    if (stream != null)
                    {
                        StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);

                        // Header rows are the report name with the current time, then the branch
                        // and node-filter text.
                        StringBuilder reportName = new StringBuilder();
                        reportName.Append(WPFDashboard.ReportName_VolumeReport);
                        reportName.Append(" - ");
                        reportName.Append(DateTime.Now.ToString("G"));
                        sw.WriteLine(reportName.ToString());

                        string branch = string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter));
                        sw.WriteLine(string.Format("{0},{1}", CSVGenerator.EscapeToCSV(branch), DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));
                        // The writer is flushed before CSVGenerator writes to the same stream, so
                        // the header lines come first in the file.
                        sw.Flush();

                        // Chart view exports the band table and, if the drill-in is open, its
                        // title and the detail rows in the detail view's column order. Table view
                        // exports the details table.
                        if (RadioButton_Chart.IsChecked == true)
                        {
                            DataView dv = this.XamChart_VolumePieChart.Series[0].DataSource as DataView;
                            if (dv != null)
                            {
                                // A copy is exported so the table bound to the chart is not
                                // touched.
                                DataTable table = dv.Table.Copy();
                                CSVGenerator.Save(stream, table);
                            }

                            if (this.DrillInControl_VolumeDetail.IsVisible)
                            {
                                if (this.DrillInControl_VolumeDetail.CloseButtonText != null)
                                {
                                    sw.WriteLine();
                                    sw.WriteLine(this.DrillInControl_VolumeDetail.CloseButtonText);
                                    sw.Flush();
                                }

                                // subWin is non-null here because the drill-in only becomes
                                // visible after RefreshSubWin has created it.
                                DataTable exportData = this.subWin.GetDataTable().Copy();
                                CSVGenerator.Save(stream, exportData.DefaultView, this.subWin.GetColumnOrder());
                            }
                        }
                        else if (RadioButton_Table.IsChecked == true)
                        {
                            sw.WriteLine();
                            DataTable exportData = this.VolumeDetailsTable.GetDataTable().Copy();
                            CSVGenerator.Save(stream, exportData.DefaultView, this.VolumeDetailsTable.GetColumnOrder());
                        }
                    }
                }
                break;
            }
        }

        private void print_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Print and email both render into this image file name, which CreateReport resolves
            // under PrintUtil.RelativeTempPath.
            string tempGifName = "\\VolumePieReport.gif";
            PrintUtil.Print(this.CreateReport(true, tempGifName));
            e.Handled = true;
        }

        private void XamChart_VolumePieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks that hit no data point do nothing.
            HitTestArgs args = this.XamChart_VolumePieChart.HitTest(e);
            DataPoint dp = args.SelectedObject as DataPoint;

            if (dp == null)
            {
                return;
            }

            // The previously exploded slice is pushed back first, so at most one slice is exploded
            // at a time.
            this.RemovePieBack();

            dp.ChartParameters.Add(ChartParameterType.ExplodedPie, true);
            _explodedDP = dp;
            
            // The hit point is matched by reference against the six stored slices to get band 1
            // (highest usage) through 6.
            if (dp == one)  //95-100
            {
                this.selectedIndex = 1;
            }
            else if (dp == two)
            {
                this.selectedIndex = 2;
            }
            else if (dp == three)
            {
                this.selectedIndex = 3;
            }
            else if (dp == four)
            {
                this.selectedIndex = 4;
            }
            else if (dp == five)
            {
                this.selectedIndex = 5;
            }
            else if (dp == six)
            {
                this.selectedIndex = 6;
            }
            this.RefreshSubWin();
            this.DrillInControl_VolumeDetail.Visibility = Visibility.Visible;
            // The drill-in title is the slice tooltip, e.g. "label: 3", or empty if the tooltip is
            // null. The export code reuses it as the drill-in heading.
            this.DrillInControl_VolumeDetail.CloseButtonText = dp.ToolTip == null ? "" : dp.ToolTip.ToString ();

            Portlet p = this.Parent as Portlet;
            // A maximized portlet keeps its state; otherwise it switches to the pie drill-in
            // layout.
            if (p.PortletStatus != PortletStatus.Maximize)
            {
                p.PortletStatus = PortletStatus.PieLimitedDrillIn;
            }

        }

        private void RadioButton_Chart_Checked(object sender, RoutedEventArgs e)
        {
            // ChartType is set even before load so the preference reflects the choice; the grids
            // are switched directly only once loaded, since UpdateView handles the first display.
            this.ChartType = ChartType.Column;

            if (this.IsLoaded)
            {
                this.Grid_Table.Visibility = Visibility.Collapsed;
                this.Grid_Chart.Visibility = Visibility.Visible;
            }
        }

        private void RadioButton_Table_Checked(object sender, RoutedEventArgs e)
        {
            // Switching to the table also closes any drill-in and restores the portlet state
            // unless maximized, because the drill-in only belongs to the chart view.
            this.ChartType = ChartType.Pie;
            if (this.IsLoaded)
            {
                this.Grid_Table.Visibility = Visibility.Visible;
                this.Grid_Chart.Visibility = Visibility.Collapsed;

                this.RemovePieBack();
                this.DrillInControl_VolumeDetail.Visibility = Visibility.Collapsed;
                Portlet p = this.Parent as Portlet;
                if (p.PortletStatus != PortletStatus.Maximize)
                {
                    p.PortletStatus = PortletStatus.None;
                }
            }
        }

        /// <summary>
        /// Finds the first ExplodedPie parameter on the last exploded slice, sets it false and
        /// removes it. _explodedDP itself is left set, so calling this again finds nothing to
        /// remove.
        /// </summary>
        private void RemovePieBack()
        {
            if (this._explodedDP != null)
            {
                ChartParameter removeParameter = null;
                foreach (ChartParameter param in this._explodedDP.ChartParameters)
                {
                    if (param.Type == ChartParameterType.ExplodedPie)
                    {
                        removeParameter = param;
                        break;
                    }
                }
                
                if (removeParameter != null)
                {
                    removeParameter.Value = false;
                    this._explodedDP.ChartParameters.Remove(removeParameter);
                }
            }
        }

        private void RefreshSubWin()
        {
            // The detail view is built once with the band, filter and branch; later clicks reload
            // it through UpdateData with the current values.
            if (this.subWin == null)
            {
                this.subWin = new VolumeDetailReport(selectedIndex, this.NodeFilter, this.BranchParameter);
            }
            else
            {
                this.subWin.UpdateData(selectedIndex, this.NodeFilter, this.BranchParameter);
            }
            this.DrillInControl_VolumeDetail.Content = this.subWin;
        }

        /// <summary>
        /// Closing the drill-in pushes the slice back, hides the panel and restores the portlet
        /// state unless it is maximized.
        /// </summary>
        private void DrillInControl_VolumeDetail_Closing(object sender, RoutedEventArgs e)
        {
            this.RemovePieBack();
            this.DrillInControl_VolumeDetail.Visibility = Visibility.Collapsed;

            Portlet p = this.Parent as Portlet;
            if (p.PortletStatus != PortletStatus.Maximize)
            {
                p.PortletStatus = PortletStatus.None;
            }
        }

        private void DrillInControl_VolumeDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // When shown, the drill-in and summary rows share the height equally as star rows.
            // When hidden, the drill-in row collapses to its content size and the summary row
            // keeps its last height.
            if (this.DrillInControl_VolumeDetail.IsVisible)
            {
                this.DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                this.SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                this.DrillInControlRowDefinition.Height = GridLength.Auto;
            }
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog dlg = new SendEmailDialog();
            dlg.Owner = Application.Current.MainWindow;
            dlg.DefaultMailSubject = WPFDashboard.ReportName_VolumeReport;
            // The report HTML is built for mail (isPrint false). The chart image is attached only
            // in chart view, while CreateReport writes the image file in both views.
            string tempGifName = "\\VolumePieReport.gif";
            dlg.MailContent = this.CreateReport(false, tempGifName);
            if (this.ChartType == ChartType.Column)
            {
                dlg.MailAttachments.Add(PrintUtil.RelativeTempPath + tempGifName);
            }
            dlg.ShowDialog();
        }

        /// <summary>
        /// Create a report and render it as a HTML code. 
        /// </summary>
        /// <param name="isPrint">this param is used to specify what paths would be used for the gif images.</param>
        /// <param name="tempGifName">the tempGifName is a string contains the image name or ralative path which is used to store the gif content.</param>
        /// <returns>the final report as a string.</returns>
        private string CreateReport(bool isPrint, string tempGifName)
        {
            Portlet portlet = this.Parent as Portlet;

            VolumeReportTemplate report = new VolumeReportTemplate();
            report.Title = portlet.Title;
            report.Description = portlet.Description;
            report.NodeFilter = this.NodeFilter;
            report.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);
            
            // Forces a leading backslash so the name can be appended to
            // PrintUtil.RelativeTempPath.
            if (!tempGifName.StartsWith("\\"))
            {
                tempGifName = "\\" + tempGifName;
            }
            // If the legend is taller than the default chart height, the image is rendered at the
            // default width and at the legend height plus 5, so no legend entry is cut off.
            if (this.ItemsControl_Legend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(tempGifName, this.Grid_Chart, this.border_Summary, PrintUtil.DefaultChartWidth, this.ItemsControl_Legend.ActualHeight + 5);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(tempGifName, this.Grid_Chart, this.border_Summary);
            }
            
            // isPrint selects which form of the image path PrintUtil.ResolveUrl returns.
            report.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);


            // Chart view adds drill-in detail rows only while the drill-in is open; table view
            // always includes the details table. Both use copies of the tables.
            if (this.RadioButton_Chart.IsChecked == true)
            {
                report.IsChartVisible = true;
                if (this.DrillInControl_VolumeDetail.IsVisible)
                {
                    DataTable exportData = this.subWin.GetDataTable().Copy();
                    report.DataContext = exportData;
                    report.ColumnOrder = this.subWin.GetColumnOrder();

                    report.DrillinTitle = this.DrillInControl_VolumeDetail.CloseButtonText;
                }
            }
            else if (this.RadioButton_Table.IsChecked == true)
            {
                report.IsChartVisible = false;

                DataTable exportData = this.VolumeDetailsTable.GetDataTable().Copy();
                report.DataContext = exportData;
                report.ColumnOrder = this.VolumeDetailsTable.GetColumnOrder();
            }

            return report.ToString();
        }

        #region IDashboardFilter

        public void Refresh()
        {
            // Filter events before load are ignored; the first Loaded performs the initial query
            // instead.
            if (this.IsLoaded)
            {
                this.UpdateView();
            }
        }

        /// <summary>
        /// Set around group reloads so UpdateView returns early; it is not reset if LoadGroups
        /// throws.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        public IEnumerable<string> AllNodeGroups
        {
            get { return this.NodeGroupBox_NodeGroupFilter.Groups; }
            set { this.NodeGroupBox_NodeGroupFilter.Groups = value; }
        }

        public NodeFilter NodeFilter
        {
            // A new filter is built on each read from the current group box, pattern and tier, so
            // callers get a snapshot of those values.
            get
            {
                NodeFilter filter = new NodeFilter
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier
                };
                return filter;
            }
        }

        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            // Passes the enabled flag and group to the group box. Any refresh follows from that
            // box's SelectedGroupChanged handler wired in the constructor.
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion

    }
}
