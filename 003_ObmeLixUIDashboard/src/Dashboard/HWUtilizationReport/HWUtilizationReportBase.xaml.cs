/*
 * Hosts a hardware utilization chart with a drill-in table, leaving the data queries and the
 * column and CSV details to derived controls. A change to any filter, or the first Loaded event,
 * runs UpdateView: it clears the chart and fetches the all-nodes summary on a background worker.
 * Clicking a summary point runs ShowDetails, which loads the drill-in rows for that time.
 * Selecting a row loads that item's own trend line and overlays it in green. Each of the three
 * loads keeps its own version counter, and the chart, legend, axes and CSV, print and email output
 * all read the same private fields.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.HWUtilizationReport
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Reflection;

    using Infragistics.Windows.Chart;

    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Dashboard.BranchNavigation;
    using ObmeLix.UI.Dashboard.Common;
    using ObmeLix.UI.Dashboard.Common.Controls;
    using ObmeLix.UI.Dashboard.Collaboration.Mail;
    using ObmeLix.UI.Dashboard.Resource;
    using ObmeLix.UI.Dashboard.Util;
    using ObmeLix.UIControl;

    public abstract partial class HWUtilizationReportBase : UserControl, IPortlet, IDashboardFilter
    {
        #region "Dependency Properties"

        /// <summary>
        /// Registered with default false. The wrapper below exposes it as a saved preference.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(HWUtilizationReportBase),
            new PropertyMetadata(false));

        /// <summary>
        /// Registered with default null. The query filter itself reads its group from the group
        /// filter box, not from this property.
        /// </summary>
        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(HWUtilizationReportBase),
            new PropertyMetadata(null));

        /// <summary>
        /// Defaults to an empty string. NodeFilter passes it on as the name pattern.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(HWUtilizationReportBase),
            new PropertyMetadata(string.Empty));

        /// <summary>
        /// Defaults to -1. NodeFilter passes it on as the tier.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(HWUtilizationReportBase),
            new PropertyMetadata(-1));

        /// <summary>
        /// Defaults to Day. The CLR setter accepts only Day and Week, but bindings and direct
        /// SetValue calls skip that wrapper.
        /// </summary>
        public static readonly DependencyProperty ViewModeProperty =
            DependencyProperty.Register("ViewMode", typeof(DateViewMode), typeof(HWUtilizationReportBase),
            new PropertyMetadata(DateViewMode.Day));

        #endregion

        #region "Private Members"

        /// <summary>
        /// The last all-nodes summary, kept only when its Start is set and before its End. The Y
        /// axis, node-trend time range and CSV export read it.
        /// </summary>
        private TrendLineData _allNodesLineData;

        /// <summary>
        /// The trend line of the item selected in the drill-in list, or null when no item is
        /// selected.
        /// </summary>
        private TrendLineData _singleNodeLineData;

        /// <summary>
        /// The summary point that currently carries the click marker, so the marker can be removed
        /// from it later.
        /// </summary>
        private DataPoint _lastClickedDataPoint;

        /// <summary>
        /// The drill-in row whose trend is shown. The legend label and CSV rows come from it.
        /// </summary>
        private object _lastSelectedItem;

        /// <summary>
        /// Set in the constructor and cleared on the first Loaded, so later Loaded events do not
        /// rebuild the view.
        /// </summary>
        private bool _isFirstLoaded;

        /// <summary>
        /// Each summary, node-trend and details load increments its own counter and remembers the
        /// value. A completed worker whose value is no longer current drops its result. Example:
        /// refreshes 1 and 2 start, and 1 finishes last; it sees 1 != 2 and is ignored.
        /// </summary>
        private int _summaryVersion;

        private int _nodeTrendVersion;

        private int _detailsVersion;

        #endregion

        #region "CLR Properties"

        /// <summary>
        /// Pass-through to the branch filter control. Each query wraps this value in a one-element
        /// array.
        /// </summary>
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get
            {
                return this.BranchFilter_Branch.BranchParameter;
            }

            set
            {
                this.BranchFilter_Branch.BranchParameter = value;
            }
        }

        [Preference]
        public bool IsGroupFilterEnabled
        {
            get
            {
                return (bool)base.GetValue(IsGroupFilterEnabledProperty);
            }

            set
            {
                this.SetValue(IsGroupFilterEnabledProperty, value);
            }
        }

        [Preference]
        public string SelectedNodeGroup
        {
            get
            {
                return (string)base.GetValue(SelectedNodeGroupProperty);
            }

            set
            {
                this.SetValue(SelectedNodeGroupProperty, value);
            }
        }

        [Preference]
        public string NodeNamePattern
        {
            get
            {
                return (string)base.GetValue(NodeNamePatternProperty);
            }

            set
            {
                this.SetValue(NodeNamePatternProperty, value);
            }
        }

        [Preference]
        public int NodeTier
        {
            get
            {
                return (int)base.GetValue(NodeTierProperty);
            }

            set
            {
                this.SetValue(NodeTierProperty, value);
            }
        }

        [Preference]
        public DateViewMode ViewMode
        {
            get
            {
                return (DateViewMode)base.GetValue(ViewModeProperty);
            }

            set
            {
                // Other view modes are dropped without an error, so the property keeps its
                // previous value.
                if (value == DateViewMode.Day || value == DateViewMode.Week)
                {
                    this.SetValue(ViewModeProperty, value);
                }
            }
        }

        #endregion

        #region "Protected Properties"

        /// <summary>
        /// Setter only. It raises or clears the busy flag on the parent Portlet, writing only when
        /// the value differs. It has no effect when the control is not hosted directly in a
        /// Portlet.
        /// </summary>
        private bool IsBusy
        {
            set
            {
                Portlet parent = this.Parent as Portlet;
                if (parent != null && parent.IsLongWorkInProgressing != value)
                {
                    parent.IsLongWorkInProgressing = value;
                }
            }
        }

        /// <summary>
        /// Builds a new snapshot on every read. Callers read it on the UI thread before starting a
        /// worker.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter()
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier
                };
            }
        }

        /// <summary>
        /// Always reports a fixed custom unit of Day and a range of 0. Only ViewMode varies.
        /// </summary>
        public ViewModeItem ViewModeItem
        {
            get
            {
                var item = new ViewModeItem();
                item.ViewMode = this.ViewMode;
                item.CustomUnit = CustomViewUnit.Day;
                item.CustomRange = 0;
                return item;
            }
        }

        /// <summary>
        /// Null when the parent is not a Portlet. The CSV title, the print title and the email
        /// subject use it.
        /// </summary>
        public string ReportTitle
        {
            get
            {
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    return portlet.Title;
                }
                return null;
            }
        }

        public string ReportDescription
        {
            get
            {
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    return portlet.Description;
                }
                return null;
            }
        }

        #endregion

        #region "Private Properties"

        /// <summary>
        /// Axis step in days: 1 in Day mode and 7 in Week mode. Reset also uses it as the length of
        /// the placeholder span.
        /// </summary>
        private double CurrentAxisUnit
        {
            get
            {
                return this.ViewMode == DateViewMode.Day ? 1 : 7;
            }
        }

        /// <summary>
        /// Week mode maps to DateType.Month, not to a week type. Every query and axis-time
        /// conversion uses this value.
        /// </summary>
        private DateType CurrentDateType
        {
            get
            {
                if (this.ViewMode == DateViewMode.Day)
                {
                    return DateType.Day;
                }
                else
                {
                    return DateType.Month;
                }
            }
        }

        /// <summary>
        /// The text used for the view-mode filter line in both the CSV export and the print
        /// template.
        /// </summary>
        private string ViewModeDesc
        {
            get
            {
                string modeStr = this.ViewMode == DateViewMode.Week ? WPFDashboard.Utilization_WeekMode : WPFDashboard.Utilization_DayMode;
                return string.Format("{0} {1}", WPFDashboard.Label_DateMode, modeStr);
            }
        }

        #endregion

        #region "Protected Methods and Properties"

        /// <summary>
        /// Header text for the value column in each CSV trend block.
        /// </summary>
        public abstract string AxisValueLabel
        {
            get;
        }

        /// <summary>
        /// Called on the UI thread with the original point time and the value after FormatValue.
        /// </summary>
        protected abstract string GetDrillinTitle(DateTime time, double value);

        /// <summary>
        /// Read from the base constructor, so an override runs before the derived constructor body
        /// and must not depend on state set there. Null means no drill-in columns are added.
        /// </summary>
        protected abstract GridViewColumnHeaderDefinition[] ColumnHeaders
        {
            get;
        }

        protected abstract string CsvFileName
        {
            get;
        }

        /// <summary>
        /// Gives the text of the green legend entry for the selected drill-in row.
        /// </summary>
        protected abstract string GetSelectedItemLegendLabel(object selectedItem);

        /// <summary>
        /// Called during CSV export only when a node trend is loaded. Each returned string becomes
        /// one row before that trend's data.
        /// </summary>
        protected abstract IEnumerable<string> GetSelectedItemCSV(object selectedItem);

        /// <summary>
        /// When false, UpdateYAxis leaves the value axis unchanged.
        /// </summary>
        protected virtual bool IsFixedAxisValue
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Applied to every plotted value, so tooltips, click data and CSV rows share one rounding.
        /// By default it floors, so 42.9 becomes 42.
        /// </summary>
        protected virtual double FormatValue(double value)
        {
            return Math.Floor(value);
        }

        /// <summary>
        /// The value passed in has already gone through FormatValue, while the time is the raw data
        /// time, not the axis time.
        /// </summary>
        protected virtual string GetChartTooltip(DateTime time, double value)
        {
            string strTime = (this.ViewMode == DateViewMode.Day ? DateTimeUtil.ToDailyTooltip(time) : DateTimeUtil.ToWeeklyTooltip(time));
            return string.Format(WPFDashboard.CPUUtilization_TooltipFormat_LineChart, strTime, value);
        }

        #endregion

        #region "Abstract Methods"

        /// <summary>
        /// Runs on a BackgroundWorker thread, so an implementation must not touch UI elements. The
        /// result draws the purple all-nodes line.
        /// </summary>
        protected abstract TrendLineData GetSummary(NodeFilter filter, BranchParameter[] parameters, DateType type);

        /// <summary>
        /// Runs on a worker thread. The result should be an IEnumerable; anything else leaves the
        /// drill-in list empty.
        /// </summary>
        protected abstract object GetDetails(NodeFilter filter, BranchParameter[] parameters, DateTime time, DateType type);

        /// <summary>
        /// Runs on a worker thread. from and to are the first and last keys of the all-nodes data.
        /// </summary>
        protected abstract TrendLineData GetNodeTrendData(object detail, DateType type, DateTime from, DateTime to);

        #endregion

        #region "Constructor"

        public HWUtilizationReportBase()
        {
            this._isFirstLoaded = true;

            // The columns and handlers below use the named XAML elements, so they must come after
            // InitializeComponent.
            InitializeComponent();

            // Add columns
            LoadDrillinColumns();

            // Event handler
            this.BranchFilter_Branch.BranchFilterChanged += () =>
                {
                    // Suppresses OnRefresh while the groups reload for the new branch, so the
                    // branch change leads to a single refresh afterwards.
                    IsUpdateViewDisabled = true;
                    NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                    IsUpdateViewDisabled = false;
                    OnRefresh();
                };
            // Every filter change goes through OnRefresh, which does nothing before the control is
            // loaded or while updates are disabled.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => OnRefresh();
            this.NodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => OnRefresh();
            this.NodeTierBox_NodeTier.ValueChanged += (sender, e) => OnRefresh();
            this.ViewModeSelector_ViewMode.ViewModeChanged += (sender, e) => OnRefresh();
            this.CommonReport_All.DrillinClosed += () => OnDrillinClosed();

            // Starts in daily format. UpdateXAxis switches it to hourly in Day mode.
            this.Axis_Date.Label.Format = DateTimeUtil.AxisDailyFormat;

            // The first load always draws the view, even while IsUpdateViewDisabled is set,
            // because it calls UpdateView directly.
            this.Loaded += (sender, e) =>
                {
                    if (this._isFirstLoaded)
                    {
                        this._isFirstLoaded = false;
                        this.UpdateView();
                    }
                };
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Builds one sortable column for each header: a Border holding a TextBlock whose Text
        /// binds to the header's path with its converter and parameter. It returns early when there
        /// are no headers or the list view has no GridView.
        /// </summary>
        private void LoadDrillinColumns()
        {
            if (ColumnHeaders == null)
            {
                return;
            }

            var view = SortListView_Detail.View as GridView;
            if (view == null)
            {
                return;
            }

            foreach(var header in ColumnHeaders)
            {
                var col = new SortGridViewColumn();
                col.Header = header.Header;
                var dataTemplate = new DataTemplate();
                col.CellTemplate = dataTemplate;
                var border = new FrameworkElementFactory(typeof(Border));
                border.SetResourceReference(Border.StyleProperty, "style_Border");
                dataTemplate.VisualTree = border;
                var textBlock = new FrameworkElementFactory(typeof(TextBlock));
                textBlock.SetResourceReference(Border.StyleProperty, "style_TextBlock");
                border.AppendChild(textBlock);
                var binding = new System.Windows.Data.Binding(header.BindingPath);
                binding.Converter = header.Converter;
                binding.ConverterParameter = header.ConverterParameters;
                textBlock.SetBinding(TextBlock.TextProperty, binding);
                view.Columns.Add(col);
            }
        }

        /// <summary>
        /// Purple and green match the fills DrawChart gives to the all-nodes and single-node
        /// series.
        /// </summary>
        private void UpdateLegend()
        {
            var legends = new List<object>();

            // all nodes
            legends.Add(new { Color = Brushes.Purple, Text = WPFDashboard.String_AllNodes });

            // single node
            if (this._lastSelectedItem != null)
            {
                legends.Add(new { Color = Brushes.Green, Text = this.GetSelectedItemLegendLabel(this._lastSelectedItem) });
            }

            ItemsControl_Legend.ItemsSource = legends;
        }

        /// <summary>
        /// Aligns the axis to whole days. start is reduced to day precision. end moves to the next
        /// day boundary unless it is already on one; for example, an end of the 3rd at 14:00
        /// becomes the 4th at 00:00.
        /// </summary>
        private void UpdateXAxis(DateTime start, DateTime end)
        {
            start = DateTimeUtil.PrecisionToDay(start);
            DateTime maxTime = DateTimeUtil.PrecisionToDay(end);
            if (end != maxTime)
            {
                end = maxTime.AddDays(1);
            }

            DataTrendUtil.ResetAxisX(this.Axis_Date, start, end, this.CurrentAxisUnit);
            this.Axis_Date.Label.Format =
                this.ViewMode == DateViewMode.Day ? DateTimeUtil.AxisHourlyFormat : DateTimeUtil.AxisDailyFormat;

            // Show date range for day view.
            this.TextBlock_DayViewDateRange.Visibility =
                this.ViewMode == DateViewMode.Day ? Visibility.Visible : Visibility.Collapsed;
            // The range label ends on the day before the axis end. For an end of 4th 00:00 it
            // reads up to the 3rd.
            this.TextBlock_DayViewDateRange.Text =
                string.Format("{0} - {1}",
                string.Format(DateTimeUtil.AxisDailyFormat, start),
                string.Format(DateTimeUtil.AxisDailyFormat, end.AddDays(-1)));

            // The dummy series is stretched over the same span as the axis.
            DataTrendUtil.ResetScatterLineSeries(Series_Dummy, start, end);
        }

        /// <summary>
        /// The axis runs from 0 to GetAxisMaximum of the largest value over both lines. With no
        /// data, or only negative values, that input is 0. The step is a fifth of the maximum, so
        /// the axis shows five intervals, and auto-ranging is turned off.
        /// </summary>
        private void UpdateYAxis()
        {
            if (!this.IsFixedAxisValue)
            {
                return;
            }

            double maximum = 0;

            // Consider 'All Nodes' trend line.
            if (this._allNodesLineData != null && this._allNodesLineData.Data != null && this._allNodesLineData.Data.Count > 0)
            {
                var max = this._allNodesLineData.Data.Values.Max();
                maximum = Math.Max(maximum, max);
            }

            // Consider 'selected node' trend line.
            if (this._singleNodeLineData != null && this._singleNodeLineData.Data != null && this._singleNodeLineData.Data.Count > 0)
            {
                var max = this._singleNodeLineData.Data.Values.Max();
                maximum = Math.Max(maximum, max);
            }

            this.Axis_Value.Minimum = 0;
            this.Axis_Value.Maximum = HWUtilizationReportUtil.GetAxisMaximum(maximum);
            this.Axis_Value.Unit = this.Axis_Value.Maximum / 5;
            this.Axis_Value.AutoRange = false;
        }

        /// <summary>
        /// Clears all chart state. It sets a placeholder axis of one step ending today: one day in
        /// Day mode, seven days in Week mode.
        /// </summary>
        private void Reset()
        {
            this._allNodesLineData = null;
            this._singleNodeLineData = null;
            this._lastClickedDataPoint = null;
            this._lastSelectedItem = null;

            // Reset axes
            DateTime timeTo = DateTime.Today;
            DateTime timeFrom = timeTo.AddDays(-1 * this.CurrentAxisUnit);

            // Fix span of axis
            DataTrendUtil.ResetScatterLineSeries(Series_Dummy, timeFrom, timeTo);
            DataTrendUtil.ResetAxisX(this.Axis_Date, timeFrom, timeTo, this.CurrentAxisUnit);
            // Runs after the line data is nulled, so the axis is computed from a maximum of 0.
            UpdateYAxis();

            // clear chart
            Series sDummy = this.Series_Dummy;
            this.XamChart_Summary.Series.Clear();
            this.XamChart_Summary.Series.Add(sDummy);
            UpdateLegend();

            // close drill-in
            this.CommonReport_All.IsDrillinVisible = false;
        }

        /// <summary>
        /// Clears the view at once, then fetches the summary off the UI thread. The filter, branch
        /// and date type are captured first because the worker cannot read dependency properties.
        /// </summary>
        private void UpdateView()
        {
            IsBusy = true;

            Reset();

            var worker = new BackgroundWorker();

            var filter = this.NodeFilter;
            var parameters = new BranchParameter[] { (BranchParameter)this.BranchParameter };
            var dateType = this.CurrentDateType;

            int version = ++this._summaryVersion;

            worker.DoWork += (sender, e) =>
            {
                e.Result = GetSummary(filter, parameters, dateType);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // A stale result returns without clearing IsBusy and leaves that to the newest
                // worker.
                if (version != this._summaryVersion)
                {
                    return;
                }

                if (e.Error != null)
                {
                    ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e.Error);
                }
                else if (!e.Cancelled)
                {
                    var data = e.Result as TrendLineData;
                    if (data != null)
                    {
                        // A result with no Start, or with Start not before End, leaves the chart
                        // in its reset state.
                        if (data.Start != default(DateTime) && data.Start < data.End)
                        {
                            // update Axis
                            this._allNodesLineData = data;
                            this.UpdateXAxis(data.Start, data.End);
                            this.UpdateYAxis();

                            // update chart
                            DrawChart(data, true);
                        }
                    }
                }

                IsBusy = false;
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Plots at the axis time from GetAxisTime, but stores the raw time and formatted value in
        /// ExtraParameters. The click handler and AddSeries read that pair back.
        /// </summary>
        private void AddDataPoint(Series s, DateTime time, double value, bool clickable)
        {
            if (s == null)
            {
                return;
            }

            var dp = new DataPoint();
            DateTime t = HWUtilizationReportUtil.GetAxisTime(time, this.CurrentDateType);
            double v = FormatValue(value);
            dp.ChartParameters.Add(ChartParameterType.ValueX, t);
            dp.ChartParameters.Add(ChartParameterType.ValueY, v);
            dp.ToolTip = GetChartTooltip(time, v);
            // for click event
            dp.ExtraParameters = new KeyValuePair<DateTime, double>(time, v);
            if (clickable)
            {
                dp.MouseEnter += (sender, e) => XamChart_Summary.Cursor = Cursors.Hand;
                dp.MouseLeave += (sender, e) => XamChart_Summary.Cursor = Cursors.Arrow;
                dp.MouseLeftButtonDown += OnDataPointMouseLeftButtonDown;
            }
            s.DataPoints.Add(dp);
        }

        private void OnDataPointMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marked handled so the click does not bubble further up to the chart.
            e.Handled = true;
            DataPoint dp = sender as DataPoint;
            if (dp == null)
            {
                return;
            }

            // markers
            if (this._lastClickedDataPoint != dp)
            {
                if (this._lastClickedDataPoint != null)
                {
                    this._lastClickedDataPoint.Marker = null;
                }
                dp.Marker = new Marker();
                dp.Marker.Format = " ";
                this._lastClickedDataPoint = dp;
            }

            // show details
            var p = dp.ExtraParameters as KeyValuePair<DateTime, double>?;
            if (p != null)
            {
                ShowDetails(p.Value.Key, p.Value.Value);
            }
        }

        /// <summary>
        /// Empty series are skipped. A single point is drawn as a scatter marker because a line
        /// needs two points.
        /// </summary>
        private void AddSeries(Series s)
        {
            if (s == null || s.DataPoints.Count == 0)
            {
                return;
            }

            s.ChartType = s.DataPoints.Count == 1 ? ChartType.Scatter : ChartType.ScatterLine;
            s.StrokeThickness = 3;

            // Add dummy data point, otherwise the last point disappears.
            if (s.DataPoints.Count > 1)
            {
                DataPoint lastOne = s.DataPoints[s.DataPoints.Count - 1];
                var p = lastOne.ExtraParameters as KeyValuePair<DateTime, double>?;
                if (p != null)
                {
                    AddDataPoint(s, p.Value.Key.AddMinutes(30), p.Value.Value, false);
                }
            }

            this.XamChart_Summary.Series.Add(s);
        }

        /// <summary>
        /// GetDiscreteLineData splits the data into segments, and each segment becomes its own
        /// series. A clickable line is the purple all-nodes line; the other is the green
        /// single-node line.
        /// </summary>
        private void DrawChart(TrendLineData lineData, bool clickable)
        {
            // draw line chart
            var discreteLinedatas = HWUtilizationReportUtil.GetDiscreteLineData(lineData.Data, this.CurrentDateType);
            if (discreteLinedatas == null || discreteLinedatas.Count() == 0)
            {
                return;
            }

            foreach (var data in discreteLinedatas)
            {
                Series s = new Series();
                // ClearLastSelectedTrendLine finds the single-node series by this exact shared
                // Brushes.Green instance.
                s.Fill = clickable ? Brushes.Purple : Brushes.Green; // for line mode
                foreach (var item in data)
                {
                    AddDataPoint(s, item.Key, item.Value, clickable);
                }
                AddSeries(s);
            }
        }

        /// <summary>
        /// Opens the drill-in right away with its title and an empty list, then fills the list when
        /// the worker completes. Only the newest request's rows are applied.
        /// </summary>
        private void ShowDetails(DateTime time, double value)
        {
            IsBusy = true;

            // reset drill-in GUI
            this.CommonReport_All.DrillinTitle = GetDrillinTitle(time, value);
            this.SortListView_Detail.ItemsSource = null;
            this.CommonReport_All.IsDrillinVisible = true;

            var worker = new BackgroundWorker();

            var filter = this.NodeFilter;
            var parameters = new BranchParameter[] { (BranchParameter)this.BranchParameter };
            var dateType = this.CurrentDateType;
            int version = ++this._detailsVersion;

            worker.DoWork += (sender, e) =>
                {
                    e.Result = this.GetDetails(filter, parameters, time, dateType);
                };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (version != this._detailsVersion)
                {
                    return;
                }

                if (e.Error != null)
                {
                    ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(e.Error);
                }
                else if (!e.Cancelled)
                {
                    SortListView_Detail.ItemsSource = e.Result as IEnumerable;
                }

                IsBusy = false;
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Removes the point marker and clears the selected item and the rows. The single-node data
        /// and its green series are not touched here.
        /// </summary>
        private void OnDrillinClosed()
        {
            if (this._lastClickedDataPoint != null)
            {
                this._lastClickedDataPoint.Marker = null;
                this._lastClickedDataPoint = null;
            }
            this._lastSelectedItem = null;
            this.SortListView_Detail.ItemsSource = null;
        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// Restores the saved preferences, then loads the groups for the restored branch. It also
        /// subscribes so that the preferences are written on every PreferenceManager save.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            PreferenceManager prefManager = PreferenceManager.getInstance();
            prefManager.Save += (s, ee) => PreferUtil.SavePreference(this);
        }

        /// <summary>
        /// Changes made before load are ignored because the first Loaded event draws the view
        /// anyway.
        /// </summary>
        private void OnRefresh()
        {
            if (this.IsLoaded && !this.IsUpdateViewDisabled)
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Writes a header row of Date and AxisValueLabel, then one row per point with a daily or
        /// weekly date and the value after FormatValue. The header is still written when Data is
        /// null.
        /// </summary>
        private void AddLineData(CSVExporter exporter, TrendLineData lineData)
        {
            if (exporter == null || lineData == null)
            {
                return;
            }

            exporter.AddRow(
                WPFDashboard.Date,
                this.AxisValueLabel);

            if (lineData.Data == null)
            {
                return;
            }

            string time;
            foreach (var data in lineData.Data)
            {
                time = this.ViewMode == DateViewMode.Day ? DateTimeUtil.ToDailyText(data.Key) : DateTimeUtil.ToWeeklyText(data.Key);
                exporter.AddRow(
                    time,
                    FormatValue(data.Value));
            }
        }

        /// <summary>
        /// Builds the CSV in this order: the filters, the all-nodes block, and then, only while the
        /// drill-in is open, a blank row, the title, a blank row and the table. If a node trend is
        /// loaded, a blank row, the item's CSV rows and its trend block follow.
        /// </summary>
        private void OnSave()
        {
            CSVExporter exporter = new CSVExporter();

            exporter.FileName = this.CsvFileName;
            exporter.Title = ReportTitle;
            exporter.Filters.Add(DashboardFilterUtil.GetBranchNameString(this.BranchParameter.Name));
            exporter.Filters.AddRange(DashboardFilterUtil.GetNodeFilters(this.NodeFilter));
            exporter.Filters.Add(this.ViewModeDesc);

            // all nodes
            AddLineData(exporter, this._allNodesLineData);

            // drill-in
            if (this.CommonReport_All.IsDrillinVisible)
            {
                exporter.AddRow();
                exporter.AddRow(this.CommonReport_All.DrillinTitle);
                exporter.AddRow();

                // table
                DataTable dt = SimpleListViewUtil.GetDataTable(SortListView_Detail);
                exporter.AddTable(dt);

                // line mode
                if (this._singleNodeLineData != null && this._singleNodeLineData.Data != null)
                {
                    exporter.AddRow();

                    var itemsCSV = GetSelectedItemCSV(this._lastSelectedItem);
                    foreach (var itemCSV in itemsCSV)
                    {
                        exporter.AddRow(itemCSV);
                    }

                    AddLineData(exporter, this._singleNodeLineData);
                }
            }

            exporter.Save();
        }

        /// <summary>
        /// Saves the summary chart as an image under the given name first, then builds the print
        /// template around it. isPrint chooses how ResolveUrl resolves the image path. The drill-in
        /// table is included only while it is visible.
        /// </summary>
        private string CreateReport(bool isPrint, string gif)
        {
            PrintUtil.SaveChartImageToFile(gif, this.Grid_Summary, this.Border_Summary);

            SimplePrintTemplate template = new SimplePrintTemplate();
            template.Title = this.ReportTitle;
            template.Description = this.ReportDescription;
            template.Filters.Add(DashboardFilterUtil.GetBranchNameString(this.BranchParameter.Name));
            template.Filters.Add(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            template.Filters.Add(this.ViewModeDesc);
            string summaryFilePath = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + gif, isPrint);
            template.Summary = PrintTemplateUtil.GetImage(summaryFilePath);

            template.IsDrillinVisible = this.CommonReport_All.IsDrillinVisible;
            if (this.CommonReport_All.IsDrillinVisible)
            {
                template.DrillinTitle = this.CommonReport_All.DrillinTitle;
                template.Drillin = PrintTemplateUtil.GetDataTable(SimpleListViewUtil.GetDataTable(SortListView_Detail));
            }

            return template.ToString();
        }

        /// <summary>
        /// The print and email images use different file names, so one output does not overwrite
        /// the other's image.
        /// </summary>
        private void OnPrint()
        {
            // filename
            string summaryGif = @"\HardwareUtilizationReport-Print.gif";

            string print = this.CreateReport(true, summaryGif);
            PrintUtil.Print(print);
        }

        private void OnEmail()
        {
            // Create a new message
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = this.ReportTitle;

            // filename
            string summaryGif = @"\HardwareUtilizationReport-Email.gif";
            dialog.MailContent = CreateReport(false, summaryGif);
            // The attachment path is formed the same way as the image URL in CreateReport: the
            // relative temp path plus the file name.
            dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + summaryGif);

            // show dialog
            dialog.ShowDialog();
        }

        /// <summary>
        /// Opens the node info dialog at the menu location for the given node name and branch.
        /// </summary>
        private void SortListView_Detail_ItemContextMenuOpening(string nodeName, long branchID, Point location)
        {
            NodeInfoDialog.ShowDialog(location, nodeName, branchID);
        }

        /// <summary>
        /// Removes every green series, then rebuilds the legend and rescales the Y axis to the
        /// all-nodes data alone.
        /// </summary>
        private void ClearLastSelectedTrendLine()
        {
            this._singleNodeLineData = null;
            this._lastSelectedItem = null;

            // databinding cause clear selection therefore use this brush color instead
            List<Series> toBeDeleted = new List<Series>();
            foreach (Series s in this.XamChart_Summary.Series)
            {
                if (s.Fill == Brushes.Green)
                {
                    toBeDeleted.Add(s);
                }
            }

            // Removal happens in a second loop because a collection cannot be changed while a
            // foreach is running over it.
            foreach (Series s in toBeDeleted)
            {
                this.XamChart_Summary.Series.Remove(s);
            }

            // update legend
            UpdateLegend();

            // update axis
            this.UpdateYAxis();
        }

        /// <summary>
        /// Reads a public instance property by name through reflection. It returns null when obj is
        /// null or the property is not found. This overload is separate from the DependencyObject
        /// GetValue the wrappers call.
        /// </summary>
        private object GetValue(object obj, string propertyName)
        {
            if (obj == null)
            {
                return null;
            }

            PropertyInfo p = obj.GetType().GetProperty(propertyName);
            if (p == null)
            {
                return null;
            }

            return p.GetValue(obj, null);
        }

        /// <summary>
        /// Any previous trend is removed before the new selection is read. When there is no
        /// selection or no summary data it returns without setting IsBusy.
        /// </summary>
        private void SortListView_Detail_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ClearLastSelectedTrendLine();

            this._lastSelectedItem = this.SortListView_Detail.SelectedItem;
            if (this._lastSelectedItem == null || this._allNodesLineData == null ||
                this._allNodesLineData.Data == null || this._allNodesLineData.Data.Count == 0)
            {
                return;
            }

            IsBusy = true;
            var worker = new BackgroundWorker();

            var selectedItem = this.SortListView_Detail.SelectedItem;
            // The trend range is the first and last keys of the summary data in enumeration order.
            DateTime timeFrom = this._allNodesLineData.Data.Keys.First();
            DateTime timeTo = this._allNodesLineData.Data.Keys.Last();
            var dateType = CurrentDateType;
            int version = ++this._nodeTrendVersion;

            worker.DoWork += (s, ex) =>
                {
                    ex.Result = this.GetNodeTrendData(selectedItem, dateType, timeFrom, timeTo);
                };

            worker.RunWorkerCompleted += (s, ex) =>
            {
                if (version != this._nodeTrendVersion)
                {
                    return;
                }

                if (ex.Error != null)
                {
                    ObmeLix.UI.Dashboard.Common.ExceptionLogger.LogException(ex.Error);
                }
                else if (!ex.Cancelled && this._lastSelectedItem == selectedItem)
                {
                    // The legend needs only _lastSelectedItem, so it can update before the trend
                    // data is stored.
                    this.UpdateLegend();
                    this._singleNodeLineData = ex.Result as TrendLineData;


                    // update y axis
                    this.UpdateYAxis();

                    // draw chart
                    DrawChart(this._singleNodeLineData, false);
                }

                IsBusy = false;
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Goes through the same IsLoaded and IsUpdateViewDisabled checks as the filter events.
        /// </summary>
        public void Refresh()
        {
            OnRefresh();
        }

        /// <summary>
        /// While true, filter changes and Refresh do not rebuild the view. The first Loaded rebuild
        /// still runs.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// Reads and writes the group list of the node group filter box directly.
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
        /// Forwards to the group filter box, which may start a refresh through its
        /// SelectedGroupChanged event.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        #endregion
    }
}
