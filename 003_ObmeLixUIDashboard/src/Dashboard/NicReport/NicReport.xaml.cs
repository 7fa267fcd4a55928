/*
 * Shows how many network interfaces in the chosen branch run at each link speed, as a pie chart
 * with a legend or as a detail table, and lets the user export, print or email the result. Changes
 * to the group, name-pattern and tier filters and to the branch combo box all go through Refresh,
 * which calls UpdateView only once the control is loaded. UpdateView runs the query on a
 * BackgroundWorker, then rebuilds the slices, legend, data table and detail table on the UI thread
 * and keeps the raw rows in allNics. Clicking a slice explodes it and fills the drill-in panel
 * with a NicDetailReport for that speed; the CSV export and the report template read whichever
 * view and drill-in are showing. Preferences are applied when the control is initialized and
 * written back whenever PreferenceManager raises Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using Infragistics.Windows.Chart;
using System.Data;
using System.ComponentModel;
using System.Windows.Threading;
using ObmeLix.UI.Dashboard.BranchNavigation;

namespace ObmeLix.UI.Dashboard.Dashboard.NicReport
{
    public partial class NicReport : UserControl, IPortlet, INotifyPropertyChanged, IDashboardFilter
    {
        /// <summary>
        /// ChartType works as the view mode: Column means the pie view is shown, and any other
        /// value (the table radio button stores Line) shows the table.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
            DependencyProperty.Register("ChartType", typeof(ChartType), typeof(NicReport),
            new PropertyMetadata(ChartType.Column));
        /// <summary>
        /// True until the first Loaded event has started a query; it also makes the branch combo
        /// box handler ignore selections made before that.
        /// </summary>
        private bool isLoadedFirstTime = true;
        /// <summary>
        /// The slice that is currently exploded; RemovePieBack un-explodes it and RefreshSubWin
        /// reads its Label.
        /// </summary>
        private DataPoint _explodedDP = null;
        /// <summary>
        /// Created on the first slice click and reused after that; export and report code reads it
        /// only while the drill-in panel is visible, which needs such a click first.
        /// </summary>
        private NicDetailReport subWin;
        /// <summary>
        /// Rows from the last query that completed without error; they are shared by the drill-in
        /// view and the detail table and stay null until the first query finishes.
        /// </summary>
        private NicR_NicReportData[] allNics = null;

        /// <summary>
        /// Each filter control calls Refresh when it changes, so changes made before the control is
        /// loaded start no query.
        /// </summary>
        public NicReport()
        {
            InitializeComponent();

            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += delegate(object sender, RoutedEventArgs e)
            {
                Refresh();
            };

            nodeNamePatternBox_NodeNamePattern.PatternChanged += delegate(object sender, NodeNamePatternBox.PatternChangedEventArgs e)
            {
                Refresh();
            };

            nodeTierBox_NodeTier.ValueChanged += delegate(object sender, NodeTierBox.ValueChangedEventArgs e)
            {
                Refresh();
            };
        }

        #region IDashboardFilter
        /// <summary>
        /// While this is true UpdateView returns at once; the branch handler sets it around
        /// LoadGroups so reloading the group list does not start a query of its own.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        public IEnumerable<string> AllNodeGroups
        {
            get { return NodeGroupBox_NodeGroupFilter.Groups; }
            set { NodeGroupBox_NodeGroupFilter.Groups = value; }
        }

        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        #endregion

        /// <summary>
        /// The setter passes the value to the branch combo box through CentralModeUtil and does not
        /// store it here, while the getter reads BranchParameterProperty, which stays
        /// UIBranchParameter.DefaultValue until something sets that property.
        /// </summary>
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)(GetValue(BranchParameterProperty)); }
            set
            {
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }
        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(NicReport),
            new PropertyMetadata(UIBranchParameter.DefaultValue));

        /// <summary>
        /// The setter also raises PropertyChanged so bindings on the INotifyPropertyChanged side
        /// see the new view mode.
        /// </summary>
        [Preference]
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set
            {
                SetValue(ChartTypeProperty, value);
                OnPropertyChanged("ChartType");
            }
        }
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(NicReport),
            new PropertyMetadata(false));

        [Preference]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set { SetValue(IsGroupFilterEnabledProperty, value); }
        }

        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(NicReport),
            new PropertyMetadata(null));

        [Preference]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set { SetValue(SelectedNodeGroupProperty, value); }
        }

        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(NicReport), 
            new PropertyMetadata(""));

        [Preference]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        /// <summary>
        /// NodeTier defaults to -1 and is copied unchanged into NodeFilter.Tier.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(NicReport),
            new PropertyMetadata(-1));

        [Preference]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set
            {
                SetValue(NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }

        #region Prpperty

        /// <summary>
        /// Builds a new filter on every read from the current control state; the group comes from
        /// the group box's GroupFilter, not from SelectedNodeGroup.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                NodeFilter f = new NodeFilter
                {
                    Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier,
                };
                return f;
            }
        }

        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// The handler is copied to a local first so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region event
        /// <summary>
        /// Loaded can fire again each time the control re-enters the visual tree; the flag limits
        /// the automatic query to the first time, and later queries come through Refresh.
        /// </summary>
        private void NicReport_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                UpdateView(0);
                isLoadedFirstTime = false;
            }
        }
        /// <summary>
        /// Preferences are applied before LoadGroups reads BranchParameter, and the Save handler
        /// writes the current values back each time preferences are saved.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {

            PreferUtil.InitPreference(this);
            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
            PreferenceManager.getInstance().Save += delegate(object s, EventArgs ee)
            {
                PreferUtil.SavePreference(this);
            };

            //
            // bind the width of Grid_NICReportChart to the widths of the portal and the toolbar
            //
            MultiBinding widthBinding = new MultiBinding();
            // The converter gets the toolbar grid as its parameter, and the chart width is worked
            // out again whenever the portal scroll viewer or the toolbar changes width.
            widthBinding.Converter = new MultiWidthConverter();
            widthBinding.ConverterParameter = this.Grid_ToolBar;
            widthBinding.Bindings.Add(new Binding { Path = new PropertyPath("ActualWidth"), ElementName = "ScrollViewer_Portal" });
            widthBinding.Bindings.Add(new Binding { Path = new PropertyPath("ActualWidth"), ElementName = "Grid_ToolBar" });
            Grid_NICReportChart.SetBinding(Grid.WidthProperty, widthBinding);
        }

        /// <summary>
        /// The IsEnabled check skips the selection changes raised while the dispatcher handler
        /// swaps ItemsSource with the box disabled; its later SelectedIndex = 0, made after
        /// re-enabling, does pass and causes a single refresh.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded && ulong.Equals(ComboBox_Branch.IsEnabled, true) && !isLoadedFirstTime)
            {
                IsUpdateViewDisabled = true;
                // Groups are reloaded for the new branch with queries suppressed, and then one
                // Refresh runs with the reloaded filter.
                NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                IsUpdateViewDisabled = false;

                Refresh();
            }
        }

        #endregion
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // The handler is called once at once with the dispatcher's current parameters so the
            // box is filled without waiting for the next navigation event.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // A null array leaves the combo box and its current selection as they are.
            if (branchParameters == null)
            {
                return;
            }

            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }

        #region private method
        /// <summary>
        /// Returns without querying before initialization, while suppressed, or before the chart
        /// exists; an open drill-in is closed first because every slice is rebuilt when the results
        /// arrive.
        /// </summary>
        private void UpdateView(int chartType)
        {
            if (!IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }

            if (XamChart_NICPieChart == null)
                return;

            if (DrillInControl_NICDetail.IsVisible)
            {
                DrillInControl_NICDetail.Visibility = System.Windows.Visibility.Hidden;
                RemovePieBack();
            }

            // The filter is read here on the UI thread because it reads controls, which the worker
            // thread cannot touch.
            NodeFilter nodeFilter = NodeFilter;

            BackgroundWorker bk = new BackgroundWorker();
            bk.DoWork += (sender, e) =>
            {
                // The busy flag on the hosting portlet is set through the dispatcher because
                // DoWork runs on a pool thread.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate
                {
                    Portlet portlet = this.Parent as Portlet;
                    if (portlet != null)
                    {
                        portlet.IsLongWorkInProgressing = true;
                    }
                }));

                // Only the single branch captured in WorkerParam when RunWorkerAsync was called is
                // queried, so a later branch change does not affect a query that is already
                // running.
                e.Result = ServiceManager.ASDB.NicR_QueryNics(nodeFilter, new BranchParameter[] { ((WorkerParam)e.Argument).branchParameter });
            };

            // The worker is created on the UI thread, so this handler runs there and may update
            // the chart directly; the busy flag is cleared even when the query failed or was
            // cancelled.
            bk.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
                {
                    if (e.Error == null && !e.Cancelled)
                    {
                        NicR_NicReportData[] nics = e.Result as NicR_NicReportData[];
                        XamChart_NICPieChart.Series[0].DataPoints.Clear();

                        SolidColorBrush cp0 = (SolidColorBrush)ColorUtil.GetPriorityColor(0);
                        SolidColorBrush cp1 = (SolidColorBrush)ColorUtil.GetPriorityColor(1);
                        SolidColorBrush cp2 = (SolidColorBrush)ColorUtil.GetPriorityColor(2);
                        SolidColorBrush cp3 = (SolidColorBrush)ColorUtil.GetPriorityColor(3);
                        SolidColorBrush cp4 = (SolidColorBrush)ColorUtil.GetPriorityColor(4);

                        // ExtraParameters holds each bucket's speed in Mbps, and a slice click
                        // passes it to RefreshSubWin as the selection; the Unknown bucket uses 0.
                        DataPoint dcp0 = new DataPoint { Fill = cp0, Label = "10 Mbps", ExtraParameters = 10 };
                        DataPoint dcp1 = new DataPoint { Fill = cp1, Label = "100 Mbps", ExtraParameters = 100 };
                        DataPoint dcp2 = new DataPoint { Fill = cp2, Label = "1000 Mbps", ExtraParameters = 1000 };
                        DataPoint dcp3 = new DataPoint { Fill = cp3, Label = "10 Gbps", ExtraParameters = 10000 };
                        DataPoint dcp4 = new DataPoint { Fill = cp4, Label = WPFDashboard.FCR_Unknown, ExtraParameters = 0 };

                        foreach (NicR_NicReportData n in nics)
                        {
                            // Integer division turns Speed into a bucket key: 100000000 gives 100
                            // and counts as 100 Mbps, while 2500000000 gives 2500 and 1500000
                            // gives 1, and both fall into the Unknown slice.
                            long s = n.Speed / 1000000;
                            switch (s)
                            {
                                case 10:
                                    dcp0.Value++;
                                    break;
                                case 100:
                                    dcp1.Value++;
                                    break;
                                case 1000:
                                    dcp2.Value++;
                                    break;
                                case 10000:
                                    dcp3.Value++;
                                    break;
                                default:
                                    dcp4.Value++;
                                    break;
                            }
                        }

                        // Each tooltip shows the count followed by its share of all rows: 3 of 12
                        // interfaces gives "10 Mbps : 3, 25.00%".
                        double sum = dcp0.Value + dcp1.Value + dcp2.Value + dcp3.Value + dcp4.Value;
                        string tt;
                        tt = "10 Mbps : " + string.Format("{1}, {0:0.00%}", dcp0.Value / sum, dcp0.Value);
                        dcp0.ToolTip = tt;
                        tt = "100 Mbps : " + string.Format("{1}, {0:0.00%}", dcp1.Value / sum, dcp1.Value);
                        dcp1.ToolTip = tt;
                        tt = "1000 Mbps : " + string.Format("{1}, {0:0.00%}", dcp2.Value / sum, dcp2.Value);
                        dcp2.ToolTip = tt;
                        tt = "10 Gbps : " + string.Format("{1}, {0:0.00%}", dcp3.Value / sum, dcp3.Value);
                        dcp3.ToolTip = tt;

                        tt = WPFDashboard.FCR_Unknown + " : " + string.Format("{1}, {0:0.00%}", dcp4.Value / sum, dcp4.Value);
                        dcp4.ToolTip = tt;

                        XamChart_NICPieChart.Series[0].DataPoints.Add(dcp0);
                        XamChart_NICPieChart.Series[0].DataPoints.Add(dcp1);
                        XamChart_NICPieChart.Series[0].DataPoints.Add(dcp2);
                        XamChart_NICPieChart.Series[0].DataPoints.Add(dcp3);
                        XamChart_NICPieChart.Series[0].DataPoints.Add(dcp4);

                        DP.RemoveZeroPieChartDataPoints(XamChart_NICPieChart);

                        // The table keeps all five buckets keyed by label; it becomes the series
                        // data source, and the CSV export copies it from there.
                        DataTable table = new DataTable();
                        table.Columns.Add(new DataColumn("NIC Speed", typeof(string)));
                        table.Columns.Add(new DataColumn("Value", typeof(int)));
                        table.PrimaryKey = new DataColumn[] { table.Columns[0] };
                        table.Rows.Add(dcp0.Label, dcp0.Value);
                        table.Rows.Add(dcp1.Label, dcp1.Value);
                        table.Rows.Add(dcp2.Label, dcp2.Value);
                        table.Rows.Add(dcp3.Label, dcp3.Value);
                        table.Rows.Add(dcp4.Label, dcp4.Value);

                        XamChart_NICPieChart.Series[0].DataSource = table.DefaultView;

                        // The legend is built from the same five counts, colours and tooltips as
                        // the slices.
                        List<Status> statusList = new List<Status>();
                        statusList.Add(new Status(dcp0.Label, cp0.Color, (int)dcp0.Value) { ToolTip = dcp0.ToolTip as string });
                        statusList.Add(new Status(dcp1.Label, cp1.Color, (int)dcp1.Value) { ToolTip = dcp1.ToolTip as string });
                        statusList.Add(new Status(dcp2.Label, cp2.Color, (int)dcp2.Value) { ToolTip = dcp2.ToolTip as string });
                        statusList.Add(new Status(dcp3.Label, cp3.Color, (int)dcp3.Value) { ToolTip = dcp3.ToolTip as string });
                        statusList.Add(new Status(dcp4.Label, cp4.Color, (int)dcp4.Value) { ToolTip = dcp4.ToolTip as string });

                        ItemsControl_Legend.ItemsSource = statusList;

                        // Grid_Chart is made visible here, but the ChartType check below decides
                        // which of the chart and the table actually stays shown.
                        Grid_Chart.Visibility = System.Windows.Visibility.Visible;

                        allNics = nics;

                        if (ChartType == ChartType.Column)
                        {
                            Grid_Table.Visibility = System.Windows.Visibility.Collapsed;
                            Grid_Chart.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            Grid_Table.Visibility = System.Windows.Visibility.Visible;
                            Grid_Chart.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        // The detail table is rebuilt from the new rows with the same -1 selection
                        // the table radio button uses.
                        NicDetailsTable.UpdateNodeList(-1, allNics);

                    }
                    Portlet portlet = this.Parent as Portlet;
                    if (portlet != null)
                    {
                        portlet.IsLongWorkInProgressing = false;
                    }
                };

                bk.RunWorkerAsync(new WorkerParam { branchParameter = BranchParameter });
        }

        /// <summary>
        /// Before the control is loaded only the mode is stored; UpdateView then applies the
        /// visibility when its results arrive.
        /// </summary>
        private void RadioButton_Pie_Checked(object sender, RoutedEventArgs e)
        {
            this.ChartType = Infragistics.Windows.Chart.ChartType.Column;

            if (this.IsLoaded)
            {
                Grid_Table.Visibility = System.Windows.Visibility.Collapsed;
                Grid_Chart.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Switching to the table closes any drill-in and returns the portlet to its default state
        /// unless it is maximized, then shows the rows of the last query.
        /// </summary>
        private void RadioButton_Table_Checked(object sender, RoutedEventArgs e)
        {
            this.ChartType = ChartType.Line;
            
            if (this.IsLoaded)
            {
                Grid_Table.Visibility = System.Windows.Visibility.Visible;
                Grid_Chart.Visibility = System.Windows.Visibility.Collapsed;

                RemovePieBack();
                DrillInControl_NICDetail.Visibility = System.Windows.Visibility.Hidden;

                Portlet p = this.Parent as Portlet;
                if (p.PortletStatus != PortletStatus.Maximized)
                {
                    p.PortletStatus = PortletStatus.Default;
                }
                NicDetailsTable.UpdateNodeList(-1, allNics);
            }
        }

        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// If the chosen file cannot be opened, OK inserts "-copy" and shows the dialog again, so
        /// "nic.csv" becomes "nic-copy.csv"; Cancel or closing the dialog leaves fs null and
        /// nothing is written.
        /// </summary>
        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = "CSV File|*.csv";
            sfd.DefaultExt = "csv";
            sfd.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report306_NICReport);

            Stream fs = null;
            while (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fs = null;               

                try
                {
                    fs = sfd.OpenFile();
                    break;
                }
                catch (Exception)
                {
                    MessageBoxResult result = MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, sfd.FileName),
                                    WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                    if (result == MessageBoxResult.OK)
                    {
                        sfd.FileName = sfd.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }
                break;
            }

            // The stream is disposed whether or not a file was opened; the writer is flushed
            // before each CSVGenerator call, which writes straight to fs, so the header lines stay
            // ahead of the table rows.
            using (fs)
            {
                if (fs != null)
                {
                    StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                    StringBuilder titleBuilder = new StringBuilder();
                    titleBuilder.Append(WPFDashboard.ReportName_NICReport);
                    titleBuilder.Append(" - ");
                    titleBuilder.Append(DateTime.Now.ToString("G"));
                    sw.WriteLine(titleBuilder.ToString());

                    // The branch name may carry &lt; and &gt; entities, and these are turned back
                    // into angle brackets for the CSV text.
                    string branchDescriptionString = string.Format("{0} {1}", WPFDashboard.Branch, 
                        CentralModeUtil.GetBranchName(BranchParameter).Replace("&lt;", "<").Replace("&gt;", ">"));
                    // The second line holds the escaped branch description and the node filter
                    // text, separated by a comma.
                    sw.WriteLine(string.Format("{0},{1}", CSVGenerator.EscapeToCSV(branchDescriptionString), DashboardFilterUtil.GetNodeFilterString(NodeFilter)));
                    sw.Flush();

                    if (RadioButton_Pie.IsChecked == true)
                    {
                        if (XamChart_NICPieChart.Series[0].DataSource is DataView)
                        {
                            // In pie view the export writes a copy of the bucket table; when a
                            // slice is drilled into, its heading and detail rows follow after a
                            // blank line.
                            DataTable dataTable = (XamChart_NICPieChart.Series[0].DataSource as DataView).Table.Copy();
                            CSVGenerator.Save(fs, dataTable);
                        }

                        if (DrillInControl_NICDetail.IsVisible)
                        {
                            sw.WriteLine();
                            sw.WriteLine(CSVGenerator.EscapeToCSV(DrillInControl_NICDetail.CloseButtonText));
                            sw.Flush();
                            CSVGenerator.Save(fs, subWin.GetDataTable().DefaultView, subWin.GetColumnOrder());
                        }
                    }
                    else if (RadioButton_Table.IsChecked == true)
                    {
                        // In table view only the detail table is exported, in its own column
                        // order.
                        CSVGenerator.Save(fs, NicDetailsTable.GetDataTable().DefaultView, NicDetailsTable.GetColumnOrder());
                    }
                }
            }
        }

        /// <summary>
        /// CreateReport saves the chart image to the temporary file and returns the report text,
        /// which PrintUtil then prints.
        /// </summary>
        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string tempGifName = @"\NICReport.gif";

            PrintUtil.Print(CreateReport(true, tempGifName));
        }
        /// <summary>
        /// A hit test finds the clicked slice; any earlier explosion is cleared first so that only
        /// one slice is exploded at a time, and clicks that miss every slice do nothing.
        /// </summary>
        private void XamChart_NICPieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //have to do HitTest to get the selected DataPoint
            HitTestArgs hitInfo = XamChart_NICPieChart.HitTest(e);
            DataPoint dp = hitInfo.SelectedObject as DataPoint;

            if (dp == null)
                return;

            RemovePieBack();
            dp.ChartParameters.Add(ChartParameterType.IsExploded, true);
            this._explodedDP = dp;
            RefreshSubWin((int)_explodedDP.ExtraParameters);

            DrillInControl_NICDetail.Visibility = System.Windows.Visibility.Visible;
            // The slice tooltip, such as "100 Mbps : 3, 25.00%", becomes the drill-in caption and
            // also heads the drill-in section of the CSV and the report.
            DrillInControl_NICDetail.CloseButtonText = dp.ToolTip == null ? "" : dp.ToolTip.ToString();
            DrillInControl_NICDetail.ToolTip = dp.ToolTip == null ? "" : dp.ToolTip.ToString();
            //portlet for dashboard
            Portlet parent = (Portlet)this.Parent;

            // A maximized portlet stays maximized; any other state becomes Maximizable while the
            // drill-in is open.
            if (parent.PortletStatus != PortletStatus.Maximized)
            {
                parent.PortletStatus = PortletStatus.Maximizable;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Reverses a slice click: the slice goes back into the pie, the panel is hidden and the
        /// portlet returns to Default unless it is maximized.
        /// </summary>
        private void DrillInControl_NICDetail_Closing(object sender, RoutedEventArgs e)
        {
            RemovePieBack();
            DrillInControl_NICDetail.Visibility = System.Windows.Visibility.Hidden;

            Portlet p = this.Parent as Portlet;
            if (p.PortletStatus != PortletStatus.Maximized)
            {
                p.PortletStatus = PortletStatus.Default;
            }
        }

        /// <summary>
        /// An open drill-in shares the height equally with the summary row; when it is closed its
        /// row shrinks to its content.
        /// </summary>
        private void DrillInControl_NICDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DrillInControl_NICDetail.IsVisible)
            {
                DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                DrillInControlRowDefinition.Height = GridLength.Auto;
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Only the first IsExploded parameter is found; it is set to false and then removed from
        /// the slice, while _explodedDP keeps pointing at the slice.
        /// </summary>
        private void RemovePieBack()
        {
            if (this._explodedDP != null)
            {
                ChartParameter param = null;

                foreach (ChartParameter p in this._explodedDP.ChartParameters)
                {
                    if (p.Type.Equals(ChartParameterType.IsExploded))
                    {
                        param = p;
                        break;
                    }
                }

                if (param != null)
                {
                    param.Value = false;
                    this._explodedDP.ChartParameters.Remove(param);
                }
            }
        }

        /// <summary>
        /// Needs _explodedDP to be set already, because the selected item is taken from its label;
        /// the first call builds the detail view and later calls only reload it with the current
        /// rows.
        /// </summary>
        private void RefreshSubWin(int selection)
        {
            if (subWin == null)
            {
                subWin = new NicDetailReport(selection, allNics);
            }
            else
            {
                subWin.UpdateNodeList(selection, allNics);
            }
            subWin.SelectedItem = this._explodedDP.Label;
            DrillInControl_NICDetail.Content = subWin;
        }
        #endregion

        /// <summary>
        /// The report text goes into the mail body, and the chart image is attached only in pie
        /// view, although CreateReport writes the image in both views.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog dialog = new SendEmailDialog();

            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = ((Portlet)this.Parent).Title;

            string tempGifName = @"\NICReport.gif";
            dialog.MailContent = CreateReport(false, tempGifName);

            if (ChartType == ChartType.Column)
            {
                dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + tempGifName);
            }

            dialog.ShowDialog();
        }

        /// <summary>
        /// A name without a leading backslash gets one, so "NICReport.gif" becomes "\NICReport.gif"
        /// under the relative temporary path.
        /// </summary>
        private string CreateReport(bool isPrint, string tempGifName)
        {
            Portlet portlet = (Portlet)this.Parent;

            NicReportTemplate reportTemplate = new NicReportTemplate();
            reportTemplate.Title = portlet.Title;
            reportTemplate.Description = portlet.Description;

            reportTemplate.NodeFilter = NodeFilter;
            reportTemplate.BranchName = CentralModeUtil.GetBranchName(BranchParameter);

            if (!tempGifName.StartsWith("\\"))
            {
                tempGifName = "\\" + tempGifName;
            }
            // If the legend is taller than the default chart height, the image is rendered at the
            // default width and the legend height plus 5, so the whole legend fits.
            if (ItemsControl_Legend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(tempGifName, Grid_Chart, border_Summary, PrintUtil.DefaultChartWidth, ItemsControl_Legend.ActualHeight + 5);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(tempGifName, Grid_Chart, border_Summary);
            }
            reportTemplate.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);

            // In pie view the report shows the chart and adds the drill-in rows only while a slice
            // is open; in table view the chart is hidden and the detail rows are used.
            if (RadioButton_Pie.IsChecked == true)
            {
                reportTemplate.IsChartVisible = true;
                if (DrillInControl_NICDetail.IsVisible)
                {
                    reportTemplate.DrillinDescription = DrillInControl_NICDetail.CloseButtonText;
                    reportTemplate.DataContext = subWin.GetDataTable();  
                    reportTemplate.ColumnOrder = subWin.GetColumnOrder();
                }

            }
            else if (RadioButton_Table.IsChecked == true)
            {
                reportTemplate.IsChartVisible = false;
                reportTemplate.DataContext = NicDetailsTable.GetDataTable();
                reportTemplate.ColumnOrder = NicDetailsTable.GetColumnOrder();
            }

            return reportTemplate.ToString();
        }

        /// <summary>
        /// Changes made before the control is loaded are dropped here; the first query comes from
        /// NicReport_Loaded instead.
        /// </summary>
        public void Refresh()
        {
            if (IsLoaded)
            {
                UpdateView(0);
            }
        }
    }
}
