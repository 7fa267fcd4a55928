/*
 * Shows a portlet chart of daily node counts per backup location (replication, disk, cloud, tape
 * onsite, tape offsite), filtered by branch, backup server, day range and node filters, with a
 * drill-in detail view, CSV export, print and email. Filter changes reach UpdateView through
 * SelectionChanged or Refresh. UpdateView fetches RPONode rows on a BackgroundWorker and, on
 * completion, binds a DataTable to the chart's five series. Clicking a column records the marked
 * point and media type, and RefreshSubWin builds an RPODetailReport inside the drill-in control.
 * The CSV, print and email paths read the chart's DataContext and the subWin tables, so they show
 * the last completed fetch and the current drill-in.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Input;
using System.IO;
using ad = ObmeLix.UI.Dashboard.Resource.WPFDashboard;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using Infragistics.Windows.Chart;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UIControl;
using System.Windows.Data;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.BranchNavigation;
using System.Collections.Generic;

namespace ObmeLix.UI.Dashboard.Dashboard.RecoveryPointObjectiveReport
{
    /// <summary>
    /// Interaction logic for RPOControl.xaml
    /// </summary>
    public partial class RPOControl : UserControl, IPortlet, IDashboardFilter
    {
        #region Dependency Properties

        /// <summary>
        /// Defaults to "%", the Tag of the first "all servers" entry that
        /// comboBox_BackupServerName_Initialized adds; the CSV and report code print the
        /// all-servers text when the value is "%".
        /// </summary>
        public static readonly DependencyProperty ServerNameProperty =
            DependencyProperty.Register("ServerName", typeof(string), typeof(RPOControl), new PropertyMetadata("%"));


        /// <summary>
        /// Days to show, 7 by default; UpdateView and RefreshSubWin cap the value at 90 before
        /// querying, while the CSV header and report text print the stored value.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof(int), typeof(RPOControl), new PropertyMetadata(7));

        /// <summary>
        /// An empty pattern is the default; the value goes into NodeFilter.NamePattern.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(RPOControl), new PropertyMetadata(""));

        /// <summary>
        /// The value goes into NodeFilter.Tier as it is.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(RPOControl), new PropertyMetadata(-1));
        /// <summary>
        /// The getter reads this property, but the BranchParameter setter never calls SetValue on
        /// it directly.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(RPOControl), new PropertyMetadata(UIBranchParameter.DefaultValue));

        /// <summary>
        /// Registered and marked as a preference, so PreferUtil can restore and save it along with
        /// the other filters.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(RPOControl), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(RPOControl), new PropertyMetadata(null));

        #endregion

        #region Properties



        /// <summary>
        /// PreferenceAttribute marks the properties that PreferUtil.InitPreference restores and
        /// PreferUtil.SavePreference writes, both wired up in rpoReport_Initialized.
        /// </summary>
        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set { SetValue(NodeNamePatternProperty, value); }
        }

        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            // The value is handed to CentralModeUtil with the branch combo box, so what the getter
            // returns afterwards depends on that helper.
            set { CentralModeUtil.SetBranchParameter(ComboBox_Branch, value); }
        }

        [PreferenceAttribute]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set { SetValue(NodeTierProperty, value); }
        }



        [PreferenceAttribute]
        public string ServerName
        {
            get { return (string)GetValue(ServerNameProperty); }
            set {
                // Stores the value only if it equals the Tag of an existing item; otherwise the
                // previous value stays. If the combo box has no items yet, every assignment is
                // dropped.
                foreach (ComboBoxItem item in comboBox_BackupServerName.Items)
                {
                    if (((string)item.Tag) == value)
                    {
                        SetValue(ServerNameProperty, value);
                    }
                }
            }
        }

        [PreferenceAttribute]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }

        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set { SetValue(IsGroupFilterEnabledProperty, value); }
        }


        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set { SetValue(SelectedNodeGroupProperty, value); }
        }

        /// <summary>
        /// Builds a new filter on every read; the group comes from the group box, not from
        /// SelectedNodeGroup.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get {
                return new NodeFilter
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier,
                };
            }
        }
        #endregion
        /// <summary>
        /// Makes the first Loaded event do the initial fetch and set up the width binding exactly
        /// once; later Loaded events skip both.
        /// </summary>
        bool isLoadedFirstTime = true;
        /// <summary>
        /// The last drill-in report built by RefreshSubWin; the CSV and report code read its tables
        /// while the drill-in is visible.
        /// </summary>
        RPODetailReport subWin;
        /// <summary>
        /// Media type of the last clicked column; if a clicked series label matches none of the
        /// checks, the previous value stays.
        /// </summary>
        MediaType mtype;
        /// <summary>
        /// The data point that currently carries the selection marker, or null before the first
        /// click.
        /// </summary>
        DataPoint _markedDP = null;
        /// <summary>
        /// The most recently started fetch; completions from older workers compare unequal and are
        /// ignored.
        /// </summary>
        BackgroundWorker _currentWorker;
        public RPOControl()
        {
            InitializeComponent();

            // Group, pattern and tier changes refresh directly, unlike the combo boxes, which go
            // through SelectionChanged and also close the drill-in.
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { Refresh(); };
            nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => { Refresh(); };
            nodeTierBox_NodeTier.ValueChanged += (sender, e) => { Refresh(); };
        }

        #region EventHandlers

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The server combo box may not exist yet while XAML is still initializing. The branch
            // box is disabled while its ItemsSource is swapped, so selection events raised during
            // the swap are ignored here.
            if (comboBox_BackupServerName != null && comboBox_BackupServerName.IsInitialized && ComboBox_Branch.IsEnabled)
            {
                // While groups reload for the new branch, any Refresh raised meanwhile returns
                // early from UpdateView instead of fetching with a half-updated filter.
                IsUpdateViewDisabled = true;
                NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                IsUpdateViewDisabled = false;
                // Rebuilds the server list for the new branch; its final SelectedIndex = 0 raises
                // a selection change, and that change is what starts the fetch.
                comboBox_BackupServerName_Initialized(null, EventArgs.Empty);
            }
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Keeps the branch list in step with navigation changes while the control is loaded,
            // then applies the current list at once.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null) return;
            // Disabling the box first makes ComboBox_Branch_SelectionChanged ignore the change
            // caused by the ItemsSource swap. Setting SelectedIndex after it is re-enabled raises
            // the one change that is acted on.
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }

        private void rpoReport_Initialized(object sender, EventArgs e)
        {
            // Preferences are restored before the groups load, so LoadGroups sees the restored
            // BranchParameter.
            PreferUtil.InitPreference(this);

            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
            PreferenceManager.getInstance().Save += (s, ee) => { PreferUtil.SavePreference(this); };
        }

        private void rpoReport_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                // Initial fetch; after this, fetches come only from Refresh or from selection
                // changes.
                UpdateView();
                isLoadedFirstTime = false;

                // The chart grid's width is bound through MultiWidthConverter to the scroll viewer
                // width and the toolbar width, with the toolbar grid passed as the converter
                // parameter.
                MultiBinding mBinding = new MultiBinding();
                mBinding.Converter = new MultiWidthConverter();
                mBinding.ConverterParameter = grid_ToolBar;
                mBinding.Bindings.Add(new Binding("ActualWidth") { Source = scrollViewer_Portal });
                mBinding.Bindings.Add(new Binding("ActualWidth") { Source = grid_ToolBar });

                grid_Chart.SetBinding(WidthProperty, mBinding);
            }

            // When the control is reloaded with the drill-in open, the portlet goes back to
            // DrillIn status unless it is maximized.
            Portlet parent = this.Parent as Portlet;
            if (parent != null && drillInControl_RPODetail != null && drillInControl_RPODetail.IsVisible && parent.PortletStatus != PortletStatus.Maximize)
            {
                parent.PortletStatus = PortletStatus.DrillIn;
            }
        }

        private void SelectionChanged()
        {
            // Any combo-box filter change closes an open drill-in: it clears the content, removes
            // the marker, collapses the control and resets the row height, then refetches.
            if (drillInControl_RPODetail != null && drillInControl_RPODetail.Content != null)
            {

                drillInControl_RPODetail.Content = null;
                RemoveStackBack();
                drillInControl_RPODetail.Visibility = Visibility.Collapsed;
                grid_Chart.RowDefinitions[1].Height = GridLength.Auto;
            }
            Refresh();
        }

        private void comboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            SelectionChanged();
        }

        private void comboBox_BackupMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged();
        }

        private void comboBox_BackupServerName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The box is disabled while comboBox_BackupServerName_Initialized rebuilds its items,
            // so selection changes during the rebuild do not trigger fetches.
            if (comboBox_BackupServerName.IsEnabled)
            {
                SelectionChanged();
            }
        }

        private void UpdateView()
        {
            // Skips the fetch before initialization and while the branch handler has suppressed
            // updates.
            if (!IsInitialized || this.IsUpdateViewDisabled)
            {
                return;
            }

            // Collapses the drill-in while data is refetched.
            if (drillInControl_RPODetail.IsVisible)
            {
                drillInControl_RPODetail.Visibility = Visibility.Collapsed;
            }

            int dayMax = this.DateRange;
            // Caps the range at 90 days: a DateRange of 120 queries 90 days, and 30 stays 30.
            if (dayMax > 90) dayMax = 90;

            // Each call starts a new worker and replaces _currentWorker, so only the newest one
            // updates the chart.
            var backgroundWorker = new BackgroundWorker();
            _currentWorker = backgroundWorker;
            // Filter values are captured here on the UI thread because dependency properties can
            // only be read on the thread that owns the control, and DoWork runs on a pool thread.
            string bkpServerName = ServerName;
            var filter = NodeFilter;
            backgroundWorker.DoWork += (sender, e) =>
            {
                // DoWork runs off the UI thread, so the portlet's busy flag is set through the
                // dispatcher.
                this.Dispatcher.Invoke(
                     System.Windows.Threading.DispatcherPriority.Normal,
                     new Action(() =>
                     {
                         Portlet p = this.Parent as Portlet;
                         p.IsLongWorkInProgressing = true;
                     })
                 );
                // The branch arrives through the worker argument, which was captured when
                // RunWorkerAsync was called.
                e.Result = ServiceManager.ASDB.GetRPONodesDaily(bkpServerName, dayMax, filter,
                    new BranchParameter[1] { ((WorkerParam)e.Argument).branchParameter });
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // Only the most recently started fetch may update the chart.
                if (sender != _currentWorker) return;
                // On error or cancellation the chart keeps its old data, but the busy flag is
                // still cleared below. Stale workers return earlier without touching the flag.
                if (e.Error == null && !e.Cancelled)
                {
                    RPONode[] result = e.Result as RPONode[];

                    // The column order matches the index writes dr[0] to dr[5] below.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("BackupStartDate", typeof(string));
                    dt.Columns.Add("ReplicaNodeCount", typeof(int));
                    dt.Columns.Add("DiskNodeCount", typeof(int));
                    dt.Columns.Add("CloudNodeCount", typeof(int));
                    dt.Columns.Add("TapeOnsiteNodeCount", typeof(int));
                    dt.Columns.Add("TapeOffsiteNodeCount", typeof(int));

                    // Keeps the largest TotalNodes across all days; it decides the Y-axis unit
                    // below.
                    int maxTick = 0;
                    foreach (RPONode r in result)
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = DateTimeUtil.ToAxisString(r.Date);
                        dr[1] = r.Replication;
                        dr[2] = r.Disk;
                        dr[3] = r.Cloud;
                        dr[4] = r.TapeOnsite;
                        dr[5] = r.TapeOffsite;
                        if (r.TotalNodes > maxTick)
                        {
                            maxTick = r.TotalNodes;
                        }
                        dt.Rows.Add(dr);
                    }
                    // The raw array is kept as DataContext; the CSV export reads it back from
                    // there.
                    xamChart_RpoColumnChart.DataContext = result;
                    xamChart_RpoColumnChart.Series[0].DataSource = dt;
                    xamChart_RpoColumnChart.Series[1].DataSource = dt;
                    xamChart_RpoColumnChart.Series[2].DataSource = dt;
                    xamChart_RpoColumnChart.Series[3].DataSource = dt;
                    xamChart_RpoColumnChart.Series[4].DataSource = dt;
                    // The legend is built from each series' fill, label and tooltip.
                    var q = from s in xamChart_RpoColumnChart.Series select new { Fill = s.Fill, Legend = s.Label, Tooltip = s.ToolTip };
                    itemsControl_RpoColumnChartLegend.ItemsSource = q;

                    foreach (Series serie in xamChart_RpoColumnChart.Series)
                    {
                        // Point i is matched to result[i] by position, and the day's date is
                        // stored in ExtraParameters. This requires each series to have one point
                        // per result row.
                        for (int i = 0; i < serie.DataPoints.Count; i++)
                        {
                            DataPoint dp = serie.DataPoints[i];
                            dp.ExtraParameters = result[i].Date;
                            dp.ToolTip = CompositeToolTip(dp, serie);
                            dp.MouseEnter += new MouseEventHandler(dp_MouseEnter);
                            dp.MouseLeave += new MouseEventHandler(dp_MouseLeave);
                        }
                    }
                    // A peak of 6 nodes sets the unit to 1, so the axis steps by whole nodes. A
                    // peak of 0 or 25 sets 0.
                    if (maxTick <= 10 && maxTick >= 1)
                    {
                        AxisY.Unit = 1;
                    }
                    else
                    {
                        AxisY.Unit = 0;
                    }
                    if (drillInControl_RPODetail.IsVisible)
                    {
                        // If the drill-in is visible when the data arrives, it is rebuilt so it
                        // reflects the new fetch.
                        RefreshSubWin();
                    }
                }
                // Runs whether the fetch succeeded or failed.
                Portlet p = this.Parent as Portlet;
                if (p != null)
                {
                    p.IsLongWorkInProgressing = false;
                }
            };
            // The branch is read now on the UI thread and travels to DoWork as the argument.
            backgroundWorker.RunWorkerAsync(new WorkerParam { branchParameter = BranchParameter });
        }
        /// <summary>
        /// Maps the series label to the tooltip name and appends the value. A series labelled
        /// BackupLocation_Disk with value 12 gives RTORPO_Disk + " : 12". An unmatched label gives
        /// just " : " and the value.
        /// </summary>
        private string CompositeToolTip(DataPoint dp, Series series)
        {
            string ret = "";
            // Replication is matched against RTORPO_Replication; the other locations are matched
            // against BackupLocation_* labels.
            if (ad.RTORPO_Replication.Equals(series.Label))
            {
                ret = ad.RTORPO_Replication;
            }
            else if (ad.BackupLocation_Disk.Equals(series.Label))
            {
                ret = ad.RTORPO_Disk;
            }
            else if (ad.BackupLocation_Cloud.Equals(series.Label))
            {
                ret = ad.RTORPO_Cloud;
            }
            else if (ad.BackupLocation_Onsite.Equals(series.Label))
            {
                ret = ad.RTORPO_TapeOnsite;
            }
            else if (ad.BackupLocation_Offsite.Equals(series.Label))
            {
                ret = ad.RTORPO_TapeOffsite;
            }
            ret += " : " + dp.Value.ToString();
            return ret;
        }
        /// <summary>
        /// Restores the arrow cursor that dp_MouseEnter replaced.
        /// </summary>
        void dp_MouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// A hand cursor over a column shows that it can be clicked to drill in.
        /// </summary>
        void dp_MouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Reapplies the composed tooltips whenever the chart rebinds, but only once the first
        /// series has points.
        /// </summary>
        private void xamChart_RpoColumnChart_DataBind(object sender, DataBindEventArgs e)
        {
            if (xamChart_RpoColumnChart.Series[0].DataPoints != null
                && xamChart_RpoColumnChart.Series[0].DataPoints.Count > 0)
            {
                foreach (Series serie in xamChart_RpoColumnChart.Series)
                {
                    foreach (DataPoint dp in serie.DataPoints)
                    {
                        dp.ToolTip = CompositeToolTip(dp, serie);
                    }
                }
            }
        }

        private void comboBox_BackupServerName_Initialized(object sender, EventArgs e)
        {
            // Nothing happens until a branch is set; the service call needs one.
            if (this.BranchParameter == null) return;
            try
            {
                // While disabled, selection changes raised by Clear and Add are ignored by
                // comboBox_BackupServerName_SelectionChanged.
                comboBox_BackupServerName.IsEnabled = false;
                comboBox_BackupServerName.Items.Clear();
                string[] result = ServiceManager.ASDB.GetCurrentDomainServers(Environment.MachineName,
                    new BranchParameter[1] { BranchParameter });
                // The all-servers entry always comes first, with Tag "%", which matches the
                // ServerName default.
                ComboBoxItem alltheservers = new ComboBoxItem();
                alltheservers.Content = ad.AllTheServers;
                alltheservers.Tag = "%";
                comboBox_BackupServerName.Items.Add(alltheservers);

                foreach (string item in result)
                {
                    // A "%" returned by the service is skipped so there is only one all-servers
                    // entry; names are trimmed for both Tag and Content.
                    if (item != "%")
                    {
                        ComboBoxItem cbi = new ComboBoxItem();
                        cbi.Tag = item.Trim();
                        cbi.Content = item.Trim();
                        comboBox_BackupServerName.Items.Add(cbi);
                    }
                }

                // Re-enabling before SelectedIndex = 0 makes that selection trigger a fetch. If
                // the service call throws, the exception is discarded and the box stays disabled.
                comboBox_BackupServerName.IsEnabled = true;
                comboBox_BackupServerName.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }

        internal void image_Refresh_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Refresh();
        }

        private void RemoveStackBack()
        {
            // Clears the marker on the last marked point; _markedDP itself is not reset.
            if (_markedDP != null)
            {
                _markedDP.ClearValue(DataPoint.MarkerProperty);
            }
        }

        /// <summary>
        /// A left click on a column marks it, works out the media type from the series or point
        /// label, and opens the drill-in for that day and location.
        /// </summary>
        private void xamChart_RpoColumnChart_LeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                HitTestArgs hitTestArgs = xamChart_RpoColumnChart.HitTest(e);
                DataPoint dp = hitTestArgs.SelectedObject as DataPoint;
                // Clicks that do not land on a data point leave the marker and the drill-in as
                // they are.
                if (dp == null)
                {
                    return;
                }

                RemoveStackBack();

                dp.Marker = new Marker { };


                _markedDP = dp;


                // Each media type is found by series label or point label, except Replica, which
                // is matched only by series label.
                if (((Series)dp.Parent).Label == ad.BackupLocation_Disk || dp.Label == ad.RTORPO_Disk)
                {
                    mtype = MediaType.Disk;
                }
                else if (((Series)dp.Parent).Label == ad.BackupLocation_Cloud || dp.Label == ad.RTORPO_Cloud)
                {
                    mtype = MediaType.Cloud;
                }
                else if (((Series)dp.Parent).Label == ad.RTORPO_Replication)
                {
                    mtype = MediaType.Replica;
                }
                else if (((Series)dp.Parent).Label == ad.BackupLocation_Onsite || dp.Label == ad.RTORPO_TapeOnsite)
                {
                    mtype = MediaType.TapeOnsite;
                }
                else if (((Series)dp.Parent).Label == ad.BackupLocation_Offsite || dp.Label == ad.RTORPO_TapeOffsite)
                {
                    mtype = MediaType.TapeOffsite;
                }

                // Must run after mtype and _markedDP are set, because RefreshSubWin reads both.
                RefreshSubWin();
                drillInControl_RPODetail.Visibility = Visibility.Visible;
                Portlet parent = this.Parent as Portlet;
                // Maximized portlets keep their state; otherwise the portlet switches to DrillIn.
                if (parent.PortletStatus != PortletStatus.Maximize)
                {
                    parent.PortletStatus = PortletStatus.DrillIn;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the point's position in its own series, which is also the day index, because
        /// UpdateView builds point i from result[i]. Returns -1 if the point is not found and
        /// throws on null.
        /// </summary>
        int GetDayIndexInStackedColumnChart(DataPoint dataPoint)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException("dataPoint");
            }
            Series series = dataPoint.Parent as Series;
            for (int i = 0; i < series.DataPoints.Count; i++)
            {
                if (dataPoint == series.DataPoints[i])
                {
                    return i;
                }
            }
            return -1;
        }

        private void RefreshSubWin()
        {
            // A new detail report is built on every call. Days is capped at 90 the same way
            // UpdateView caps it, so a DateRange of 120 gives 90.
            subWin = new RPODetailReport(this.Parent as Portlet)
            {
                BkpServerName = ServerName,
                Days = DateRange > 90 ? 90 : DateRange,
                MediaType = mtype,
                DayIndex = GetDayIndexInStackedColumnChart(_markedDP),
                NodeFilter = this.NodeFilter,
                SelectDataPoint = _markedDP,
                SelectBranchParameter = BranchParameter
            };
            drillInControl_RPODetail.Content = subWin;
        }

        /// <summary>
        /// Closing the drill-in removes the marker, collapses the control and restores the portlet
        /// unless it is maximized.
        /// </summary>
        private void drillInControl_RPODetail_Closing(object sender, RoutedEventArgs e)
        {
            RemoveStackBack();
            drillInControl_RPODetail.Visibility = Visibility.Collapsed;
            Portlet parent = this.Parent as Portlet;
            if (parent.PortletStatus != PortletStatus.Maximize)
            {
                parent.PortletStatus = PortletStatus.Restore;
            }
        }

        private void drillInControl_RPODetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (drillInControl_RPODetail.IsVisible)
            {
                // While the drill-in is visible it takes a star share of the height; when
                // collapsed, its row shrinks to Auto and the summary keeps its star share.
                drillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                drillInControlRowDefinition.Height = GridLength.Auto;
            }
            summaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);
        }

        private void image_Save_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Nothing is written when the generator returns null. Otherwise the output is a title
            // line, a filter line, the main table, and then the drill-in tables if the drill-in is
            // visible.
            using (StreamWriter sw = CSVGenerator.GetCSVStreamWriter(DefaultCSVNames.Report201_RPOReport))
            {
                if (sw != null)
                {
                    sw.WriteLine(string.Format(ad.RPOTitle_CSV, DateTime.Now.ToString("G")));

                    // The branch name arrives with &lt; and &gt; entities, which are turned back
                    // into angle brackets for plain-text CSV.
                    string br = string.Format("{0} {1}", ad.Branch, CentralModeUtil.GetBranchName(this.BranchParameter).Replace("&lt;", "<").Replace("&gt;", ">"));
                    sw.Write(string.Format("{0},", CSVGenerator.EscapeToCSV(br)));

                    // The unclamped DateRange is printed here.
                    sw.Write(ad.Last + " " + DateRange.ToString() + " " + ad.days + ",");
                    sw.Write(ad.ServerName + (ServerName == "%" ? ad.AllTheServers : ServerName) + ",");
                    sw.WriteLine(DashboardFilterUtil.GetNodeFilterString(NodeFilter));

                    sw.Flush();

                    // Before the first completed fetch, DataContext is not an RPONode array, and
                    // the table keeps only its headers when it is null.
                    RPONode[] rpoNodes = (RPONode[])xamChart_RpoColumnChart.DataContext;
                    DataTable dt = new DataTable();
                    dt.Columns.Add(ad.Date);
                    dt.Columns.Add(ad.RTORPO_Replication);
                    dt.Columns.Add(ad.BackupLocation_Disk);
                    dt.Columns.Add(ad.BackupLocation_Cloud);
                    dt.Columns.Add(ad.BackupLocation_Onsite);
                    dt.Columns.Add(ad.BackupLocation_Offsite);

                    if (rpoNodes != null)
                    {
                        foreach (RPONode node in rpoNodes)
                        {
                            // Rows use the raw Date value, not the axis string used for the chart.
                            dt.Rows.Add(node.Date, node.Replication, node.Disk, node.Cloud, node.TapeOnsite, node.TapeOffsite);
                        }
                    }
                    CSVGenerator.Save(sw, dt);

                    // save drillin data
                    if (subWin != null && drillInControl_RPODetail.IsVisible)
                    {
                        if (subWin.RpoNodeNameDT != null)
                        {
                            sw.WriteLine();
                            sw.WriteLine(string.Format(ad.RTORPOTitleSpecLocation_CSV, subWin.MediaType));

                            sw.Flush();

                            // Headers follow the list view's current column order.
                            var rpoNodeNameListColHeaders = GetDrillinOrderedDTColumnNames(subWin.alterNativeRowColoredListView_RPONodeName);
                            string[] rpoNodeNameListColHeadersArray = new string[rpoNodeNameListColHeaders.Count];
                            rpoNodeNameListColHeaders.CopyTo(rpoNodeNameListColHeadersArray, 0);

                            // Rows follow the list view's sort, and columns carry the display
                            // names from the column map.
                            DataTable rpoNodeNameDTCloned = NormalizeDrillinTable(subWin.RpoNodeNameDT, subWin.alterNativeRowColoredListView_RPONodeName, subWin.RpoNodeNameDTColumnMap);
                            CSVGenerator.Save(sw, rpoNodeNameDTCloned.DefaultView, rpoNodeNameListColHeaders);
                        }
                        if (subWin.RpoDetailDT != null)
                        {
                            sw.WriteLine();

                            // The heading names the node and branch of the row selected in the
                            // node list.
                            sw.WriteLine(ad.NodeName + ": " 
                                + ((DataRowView)subWin.alterNativeRowColoredListView_RPONodeName.SelectedValue)["NodeName"].ToString()
                                + " (" + ad.BranchColumnName + ": "
                                + ((DataRowView)subWin.alterNativeRowColoredListView_RPONodeName.SelectedValue)["BranchName"].ToString()
                                + ")");

                            sw.Flush();

                            var rpoSessionsListColHeaders = GetDrillinOrderedDTColumnNames(subWin.alterNativeRowColoredListView_RPODetail);
                            string[] rpoSessionsListColHeadersArray = new string[rpoSessionsListColHeaders.Count];
                            rpoSessionsListColHeaders.CopyTo(rpoSessionsListColHeadersArray, 0);

                            DataTable rpoDetailCloned = NormalizeDrillinTable(subWin.RpoDetailDT, subWin.alterNativeRowColoredListView_RPODetail, subWin.RpoDetailDTColumnMap);
                            CSVGenerator.Save(sw, rpoDetailCloned.DefaultView, rpoSessionsListColHeaders);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects header texts from the list view's GridView in display order, using
        /// Header.ToString for each column.
        /// </summary>
        private IList<string> GetDrillinOrderedDTColumnNames(ListView lv)
        {
            IList<string> DTColumnNames = new List<string>();
            GridView gv = (GridView)lv.View;
            foreach (GridViewColumn column in gv.Columns)
            {
                DTColumnNames.Add(column.Header.ToString());
            }
            return DTColumnNames;
        }

        private DataTable NormalizeDrillinTable(DataTable origDT, AlterNativeRowColoredListView lv, Dictionary<string, string> columnMap)
        {
            // Clone copies the schema only; rows are added next in the order given by the list
            // view's SortString.
            DataTable rpoNodeNameDTCloned = origDT.Clone();

            foreach (DataRow row in origDT.Select(null, lv.SortString))
            {
                DataRow newRow = rpoNodeNameDTCloned.NewRow();

                foreach (DataColumn col in rpoNodeNameDTCloned.Columns)
                {
                    // Values are copied by column name, so the source and the clone line up even
                    // if their column positions differ.
                    newRow[col] = row[col.ColumnName];
                }
                rpoNodeNameDTCloned.Rows.Add(newRow);
            }

            // Each map key is renamed to its value after copying. A key with no matching column
            // makes Columns[colName] null, and the rename throws.
            foreach(string colName in columnMap.Keys)
            {
                rpoNodeNameDTCloned.Columns[colName].ColumnName = columnMap[colName];
            }
            return rpoNodeNameDTCloned;
        }

        private string CreateReport(bool isForPrint)
        {
            // The chart image is written first under this name; the email path attaches the same
            // file name from the temp folder.
            string imageName = @"\RPOColumnReport.gif";

            PrintUtil.SaveChartImageToFile(imageName, grid_RpoChart, border_Summary);

            // Title and description come from the hosting portlet.
            Portlet parent = (this.Parent as Portlet);

            RecoveryPointObjectiveReportTemplate template = new RecoveryPointObjectiveReportTemplate();
            template.IsPrint = isForPrint;
            template.Title = parent.Title;
            template.Description = parent.Description;
            template.DataRange = ad.Last + " " + DateRange.ToString() + " " + ad.days;
            template.BackupServer = ServerName == "%" ? ad.AllTheServers : ServerName;
            template.NodeFilter = this.NodeFilter;
            template.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);

            // Drill-in sections are added only while the drill-in is visible: L holds the node
            // list and R holds the selected node's details.
            if (subWin != null && drillInControl_RPODetail.IsVisible)
            {
                template.DrillinTitle = drillInControl_RPODetail.CloseButtonText;

                if (subWin.RpoNodeNameDT != null)
                {
                    var rpoNodeNameListColHeaders = GetDrillinOrderedDTColumnNames(subWin.alterNativeRowColoredListView_RPONodeName);
                    string[] rpoNodeNameListColHeadersArray = new string[rpoNodeNameListColHeaders.Count];
                    rpoNodeNameListColHeaders.CopyTo(rpoNodeNameListColHeadersArray, 0);

                    DataTable rpoNodeNameDTCloned = NormalizeDrillinTable(subWin.RpoNodeNameDT, subWin.alterNativeRowColoredListView_RPONodeName, subWin.RpoNodeNameDTColumnMap);

                    template.LDrillinDataSrc = rpoNodeNameDTCloned;
                    template.LDrillinColumnSeq = rpoNodeNameListColHeadersArray;
                }
                if (subWin.RpoDetailDT != null)
                {
                    var rpoSessionsListColHeaders = GetDrillinOrderedDTColumnNames(subWin.alterNativeRowColoredListView_RPODetail);
                    string[] rpoSessionsListColHeadersArray = new string[rpoSessionsListColHeaders.Count];
                    rpoSessionsListColHeaders.CopyTo(rpoSessionsListColHeadersArray, 0);

                    DataTable rpoDetailCloned = NormalizeDrillinTable(subWin.RpoDetailDT, subWin.alterNativeRowColoredListView_RPODetail, subWin.RpoDetailDTColumnMap);

                    // The title names the node and branch of the row selected in the node list.
                    template.RDrillinTitle = ad.NodeName + ": "
                        + ((DataRowView)subWin.alterNativeRowColoredListView_RPONodeName.SelectedValue)["NodeName"].ToString();
                    template.RDrillinTitle += " (" + ad.BranchColumnName + ": "
                        + ((DataRowView)subWin.alterNativeRowColoredListView_RPONodeName.SelectedValue)["BranchName"].ToString()
                        + ")";

                    template.RDrillinDataSrc = rpoDetailCloned;
                    template.RDrillinColumnSeq = rpoSessionsListColHeadersArray;
                }
            }
            // The template's text is what is printed and what is used as the mail body.
            return template.ToString();
        }

        private void image_Print_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Builds the report in print mode and sends the text to the printer.
            string html = CreateReport(true);
            PrintUtil.Print(html.ToString());
            e.Handled = true;
        }

        private void image_Email_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The report is built in non-print mode as the mail body; CreateReport also saves the
            // chart image that is attached below.
            var dlg = new SendEmailDialog()
            {
                Owner = Application.Current.MainWindow,
                DefaultMailSubject = ad.RPO_Title,
                MailContent = CreateReport(false)
            };

            // The path uses the same file name that CreateReport just saved, under PrintUtil's
            // temp folder.
            dlg.MailAttachments.Add(PrintUtil.RelativeTempPath + @"\RPOColumnReport.gif");

            dlg.ShowDialog();
        }

        #endregion



        #region IPortlet

        /// <summary>
        /// Before the first Loaded event nothing is fetched here; rpoReport_Loaded does the first
        /// fetch.
        /// </summary>
        public void Refresh()
        {
            if (this.IsLoaded)
            {
                this.UpdateView();
            }
        }

        #endregion


        #region IDashboardFilter Members


        /// <summary>
        /// While true, UpdateView returns without fetching; the branch change handler sets it
        /// around the group reload.
        /// </summary>
        public bool IsUpdateViewDisabled
        { get; set; }

        /// <summary>
        /// Forwards to the group filter box, which holds the group list.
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
        /// The group box raises SelectedGroupChanged, and the handler wired in the constructor
        /// refreshes from that event.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion
    }
}
