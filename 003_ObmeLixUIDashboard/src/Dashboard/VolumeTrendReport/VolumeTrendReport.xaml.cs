/*
 * Shows a dashboard portlet that charts a volume's used and free space over time, with a forecast
 * tail, and feeds a drill-in detail panel for the clicked date. Filter changes go through
 * OnRefresh to UpdateView, which clears everything and fetches the overall time range and data
 * keys on a background worker. It then calls LoadData, which fetches the series, fills the two
 * history buffers and draws them. View-mode, forecast and scroll-bar changes redraw from the
 * existing buffers through the shared tracker without going back to the server. The rest of the
 * code exports the current chart and drill-in as CSV, print or email content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.Chart;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.VolumeTrendReport
{
    /// <summary>
    /// Interaction logic for VolumeTrendReport.xaml
    /// </summary>
    public partial class VolumeTrendReport : UserControl, IPortlet, IDashboardFilter
    {
        #region Fields

        /// <summary>
        /// Registered with default false; like the other [Preference] properties here, it is read
        /// and written by PreferUtil in This_Initialized and on PreferenceManager's Save event.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled",
                                                                                                            typeof(bool),
                                                                                                            typeof(VolumeTrendReport),
                                                                                                            new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup",
                                                                                                            typeof(string),
                                                                                                            typeof(VolumeTrendReport),
                                                                                                            new PropertyMetadata(null));

        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern",
                                                                                                       typeof(string),
                                                                                                       typeof(VolumeTrendReport),
                                                                                                       new PropertyMetadata(string.Empty));
        
        /// <summary>
        /// Defaults to -1, and that value is copied as-is into NodeFilter.Tier.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier",
                                                                                                 typeof(int),
                                                                                                 typeof(VolumeTrendReport),
                                                                                                 new PropertyMetadata(-1));

        public static readonly DependencyProperty ViewModeProperty = DependencyProperty.Register("ViewMode",
                                                                                                 typeof(DateViewMode),
                                                                                                 typeof(VolumeTrendReport),
                                                                                                 new PropertyMetadata(DateViewMode.Week));

        /// <summary>
        /// CustomViewRange (default 10) and CustomViewUnit (default Day) are copied together into
        /// ViewModeItem, along with ViewMode.
        /// </summary>
        public static readonly DependencyProperty CustomViewRangeProperty = DependencyProperty.Register("CustomViewRange",
                                                                                                       typeof(int),
                                                                                                       typeof(VolumeTrendReport),
                                                                                                       new PropertyMetadata(10));

        public static readonly DependencyProperty CustomViewUnitProperty = DependencyProperty.Register("CustomViewUnit",
                                                                                                       typeof(CustomViewUnit),
                                                                                                       typeof(VolumeTrendReport),
                                                                                                       new PropertyMetadata(CustomViewUnit.Day));

        /// <summary>
        /// Defaults to 7 and becomes ForecastItem.Range, which the tracker uses to compute
        /// ForecastEndTime.
        /// </summary>
        public static readonly DependencyProperty ForecastRangeProperty = DependencyProperty.Register("ForecastRange",
                                                                                                     typeof(int),
                                                                                                     typeof(VolumeTrendReport),
                                                                                                     new PropertyMetadata(7));

        /// <summary>
        /// The two history buffers are null until LoadData gets a non-empty result, and Reset sets
        /// them back to null. Handlers that only redraw check them for null to tell whether there
        /// is anything to draw.
        /// </summary>
        private IHistoryDataBuffer _usedSpaceBuffer;
        private IHistoryDataBuffer _freeSpaceBuffer;
        /// <summary>
        /// Built in the constructor around the chart's scroll bar. It holds the data range, the
        /// visible axis window and the forecast end that every drawing and export step reads.
        /// </summary>
        private IDataTrendTracker _tracker;
        /// <summary>
        /// Remembers the selected point so that AddDataPoints can re-attach it to the matching new
        /// point after each redraw.
        /// </summary>
        private ClickedDataPoint _clickedDataPoint;

        /// <summary>
        /// Lets the Loaded handler call UpdateView only on the first Loaded event, so a later
        /// Loaded event does not fetch again.
        /// </summary>
        private bool _isFirstLoaded;
        /// <summary>
        /// Data keys from the last entry query, passed to the drill-in panel once a full load
        /// finishes.
        /// </summary>
        private VolumeDataKey[] _keys;
        /// <summary>
        /// long.MinValue is a sentinel, so the first real scroll-bar value always counts as a
        /// change and triggers a redraw.
        /// </summary>
        private long _lastScrollBarValue;

        #endregion

        #region Properties

        [Preference]
        public UIBranchParameter BranchParameter
        {
            // Stored by the branch filter control itself, so this property and that control always
            // agree.
            get { return this.BranchFilter_Branch.BranchParameter; }
            set { this.BranchFilter_Branch.BranchParameter = value; }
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
            set { SetValue(NodeNamePatternProperty, value); }
        }

        [Preference]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set { SetValue(NodeTierProperty, value); }
        }

        [Preference]
        public DateViewMode ViewMode
        {
            get { return (DateViewMode)this.GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        [Preference]
        public int CustomViewRange
        {
            get { return (int)this.GetValue(CustomViewRangeProperty); }
            set { SetValue(CustomViewRangeProperty, value); }
        }
        
        [Preference]
        public CustomViewUnit CustomViewUnit
        {
            get { return (CustomViewUnit)this.GetValue(CustomViewUnitProperty); }
            set { SetValue(CustomViewUnitProperty, value); }
        }

        [Preference]
        public int ForecastRange
        {
            get { return (int)this.GetValue(ForecastRangeProperty); }
            set { SetValue(ForecastRangeProperty, value); }
        }

        /// <summary>
        /// Reads and writes the busy flag of the parent Portlet. If the parent is not a Portlet,
        /// the getter returns false and the setter does nothing. The setter writes only when the
        /// value actually changes.
        /// </summary>
        private bool IsBusy
        {
            get
            {
                Portlet portlet = this.Parent as Portlet;
                return portlet != null && portlet.IsLongWorkInProgressing;
            }
            set
            {
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null && portlet.IsLongWorkInProgressing != value)
                {
                    portlet.IsLongWorkInProgressing = value;
                }
            }
        }

        /// <summary>
        /// Returns a new filter on each read. The group comes from the group box control, not from
        /// the SelectedNodeGroup property.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier
                };
            }
        }

        /// <summary>
        /// ViewModeItem is a value type (its fields are assigned without new), so each read is an
        /// independent snapshot of the three view properties.
        /// </summary>
        public ViewModeItem ViewModeItem
        {
            get
            {
                ViewModeItem viewMode;
                viewMode.ViewMode = ViewMode;
                viewMode.CustomRange = CustomViewRange;
                viewMode.CustomUnit = CustomViewUnit;
                return viewMode;
            }
        }

        public ForecastItem ForecastItem
        {
            get
            {
                ForecastItem forecastRange;
                forecastRange.Range = ForecastRange;
                return forecastRange;
            }
        }

        /// <summary>
        /// While true, OnRefresh skips UpdateView. The branch handler sets it so that reloading the
        /// groups does not start its own refresh.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }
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

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeTrendReport"/> class.
        /// </summary>
        public VolumeTrendReport()
        {
            InitializeComponent();

            // A branch change reloads the group list for the new branch and then refreshes once,
            // after the guard flag is cleared again.
            this.BranchFilter_Branch.BranchFilterChanged += () =>
            {
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;
                this.OnRefresh();
            };

            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) =>
            {
                this.OnRefresh();
            };

            this.NodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) =>
            {
                this.OnRefresh();
            };

            this.NodeTierBox_NodeTier.ValueChanged += (sender, e) =>
            {
                this.OnRefresh();
            };

            // Forecast and view-mode changes only redraw from the current buffers; they never call
            // the server.
            this.ForecastBox_ForecastRange.ForecastRangeChanged += (sender, e) =>
            {
                this.OnLineTrendViewChanged();
            };

            this.ViewModeSelector_ViewMode.ViewModeChanged += (sender, e) =>
            {
                this.OnLineTrendViewChanged();
            };
            
            // Without this flag, the first Loaded event would do nothing, because OnRefresh calls
            // run before load are ignored.
            this._isFirstLoaded = true;

            this._tracker = new DailyDataTrendTracker(this.ScrollBar_ChartAxis);
            this._clickedDataPoint = new ClickedDataPoint();
            this._lastScrollBarValue = long.MinValue;

            Series_FreeSize.StrokeThickness = 4.0;
            Series_UsedSize.StrokeThickness = 4.0;

            // The same format is used for the axis labels and for the start and end text blocks
            // set in UpdateView.
            Axis_Date.Label.Format = DateTimeUtil.AxisDailyFormat;

            this.Loaded += (sender, e) =>
            {
                if (this._isFirstLoaded)
                {
                    this.UpdateView();
                    this._isFirstLoaded = false;
                }
            };
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Before the control is loaded, refresh requests are dropped; the first Loaded event
        /// performs the initial UpdateView instead.
        /// </summary>
        private void OnRefresh()
        {
            if (this.IsLoaded && !IsUpdateViewDisabled)
            {
                this.UpdateView();
            }
        }

        /// <summary>
        /// Returns the chart, tracker, drill-in title, detail panel and selection to their empty
        /// state. The title shows the no-data text until a load succeeds.
        /// </summary>
        private void Reset()
        {
            this._usedSpaceBuffer = null;
            this._freeSpaceBuffer = null;
            this._tracker.Reset();
            this._lastScrollBarValue = long.MinValue;

            DataTrendUtil.ResetScatterLineChart(Series_UsedSize, Axis_Date, Axis_Size);
            DataTrendUtil.ResetScatterLineChart(Series_FreeSize, Axis_Date, Axis_Size);

            CommonReport_All.DrillinTitle = WPFDashboard.TableStatus_NoData;
            VolumeTrendDetail_Drillin.Reset();
            this._clickedDataPoint.Reset();
        }

        /// <summary>
        /// Loads in two stages: first the time range and data keys, then, inside the completion
        /// handler, the series data through LoadData. IsBusy is set before Reset so the portlet
        /// shows as busy for the whole fetch.
        /// </summary>
        private void UpdateView()
        {
            this.IsBusy = true;
            this.Reset();

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            // The filter and branch are read here on the UI thread, because DoWork runs on a pool
            // thread and must not read the dependency properties.
            NodeFilter filter = this.NodeFilter;
            BranchParameter[] parameters = { this.BranchParameter };

            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = ServiceManager.ASDB.GetVolumeTrendEntry(filter, parameters);
            };

            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // On error this clears IsBusy and returns, leaving the empty chart from Reset.
                if (e.Error != null)
                {
                    ExceptionLogger.LogException(e.Error);
                    this.IsBusy = false;
                    return;
                }

                if (!e.Cancelled)
                {
                    // An entry with no keys, no result, or a start later than its end leaves the
                    // chart as Reset left it.
                    VolumeTrendEntry result = e.Result as VolumeTrendEntry;

                    // Check whether there is data for current node group. If not, return directly.
                    if (result == null || result.StartTime > result.EndTime || result.DataKeys == null || result.DataKeys.Length == 0)
                    {
                        this.IsBusy = false;
                        return;
                    }

                    this._keys = result.DataKeys;

                    // All four inputs are set before Update, and ForecastEndTime is read only
                    // after Update has run.
                    this._tracker.StartTime = result.StartTime;
                    this._tracker.EndTime = result.EndTime;
                    this._tracker.ForecastItem = this.ForecastItem;
                    this._tracker.ViewModeItem = this.ViewModeItem;
                    this._tracker.Update();
                    this.TextBlock_Start.Text = string.Format(DateTimeUtil.AxisDailyFormat, this._tracker.StartTime);
                    this.TextBlock_End.Text = string.Format(DateTimeUtil.AxisDailyFormat, this._tracker.ForecastEndTime);

                    // TimeSpan.Days counts whole days. For example, a span of 30 days and 23 hours
                    // gives 30, so year mode stays off; 31 days turns it on.
                    this.ViewModeSelector_ViewMode.IsYearModeEnabled = (result.EndTime - result.StartTime).Days > 30;

                    this.LoadData(false, null);
                }
            };

            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// With onlyUpdateChart true (a drill-in key selection change), only the two series are
        /// cleared and refilled, leaving the axes, title and drill-in as they are. With false
        /// (called from UpdateView), the drill-in is also loaded afterwards. excludedKeys is passed
        /// to the server query.
        /// </summary>
        private void LoadData(bool onlyUpdateChart, VolumeDataKey[] excludedKeys)
        {
            if (onlyUpdateChart)
            {
                this.IsBusy = true;

                this._usedSpaceBuffer = null;
                this._freeSpaceBuffer = null;
                DataTrendUtil.ResetScatterLineSeries(Series_UsedSize);
                DataTrendUtil.ResetScatterLineSeries(Series_FreeSize);
            }

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            NodeFilter filter = this.NodeFilter;
            BranchParameter[] parameters = { this.BranchParameter };
            // The query covers only the actual data range; forecast points are produced later from
            // the buffers.
            DateTime from = this._tracker.StartTime;
            DateTime to = this._tracker.EndTime;

            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = ServiceManager.ASDB.GetVolumeTrendData(filter, parameters, from, to, excludedKeys);
            };

            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    ExceptionLogger.LogException(e.Error);
                }
                else
                {
                    if (!e.Cancelled)
                    {
                        VolumeTrendData[] results = e.Result as VolumeTrendData[];
                        if (results != null && results.Length > 0)
                        {
                            // If the result is empty or the call fails, the buffers keep the null
                            // values set earlier, so scroll and view-mode handlers will not
                            // redraw.
                            VolumeTrendUtil.FillBuffers(results, this._tracker.EndTime, out this._usedSpaceBuffer, out this._freeSpaceBuffer);
                            this.DrawChart();
                        }
                    }
                }

                // The chart-only path stops here and clears IsBusy, so the user's key selection in
                // the drill-in panel is not reloaded.
                if (onlyUpdateChart)
                {
                    this.IsBusy = false;
                    return;
                }

                // After a full load, the drill-in opens at the latest data time, 'to'.
                this.UpdateDrillinTitle(to);
                this.VolumeTrendDetail_Drillin.CurrentTime = to;
                this.VolumeTrendDetail_Drillin.Portlet = this.Parent as Portlet;
                this.VolumeTrendDetail_Drillin.LoadVolumeDataKeys(this._keys);
            };

            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The Y axis spans the start of the data to the forecast end, not just the visible window,
        /// so the scale stays fixed while scrolling. Key is used as the minimum and Value as the
        /// maximum. For example, used max 80, free max 120 and free min -5 give an axis from -5 to
        /// 120. A non-negative free minimum gives a floor of 0.
        /// </summary>
        private void SetAxisMaxValue()
        {
            KeyValuePair<double, double> usedSpaceRange = AxisSizeUtil.GetMinAndMaxValue(this._usedSpaceBuffer, this._tracker.StartTime, this._tracker.ForecastEndTime);
            KeyValuePair<double, double> freeSpaceRange = AxisSizeUtil.GetMinAndMaxValue(this._freeSpaceBuffer, this._tracker.StartTime, this._tracker.ForecastEndTime);

            double maxValue = Math.Max(usedSpaceRange.Value, freeSpaceRange.Value);
            double minValue = freeSpaceRange.Key < 0 ? freeSpaceRange.Key : 0;

            DataTrendUtil.SetAxisMaxAndMin(Axis_Size, maxValue, minValue);
        }

        /// <summary>
        /// The date axis and Y range are set before the points are added, and both series are drawn
        /// for the tracker's current axis window.
        /// </summary>
        private void DrawChart()
        {
            DateTime axisStartTime = this._tracker.AxisStartTime;
            DateTime axisEndTime = this._tracker.AxisEndTime;

            DataTrendUtil.SetAxisDateRange(Axis_Date, this._tracker);
            SetAxisMaxValue();

            AddDataPoints(Series_UsedSize, this._usedSpaceBuffer, axisStartTime, axisEndTime, Brushes.CornflowerBlue);
            AddDataPoints(Series_FreeSize, this._freeSpaceBuffer, axisStartTime, axisEndTime, Brushes.Plum);
        }

        /// <summary>
        /// Rebuilds one series from the buffer, sampled at the axis unit in days over the visible
        /// window. The series' ExtraParameters records whether any point was added, and OnSave
        /// reads this flag before exporting.
        /// </summary>
        private void AddDataPoints(Series series, IHistoryDataBuffer buffer, DateTime axisStartTime, DateTime axisEndTime, Brush forecastBrush)
        {
            series.DataPoints.Clear();

            SortedDictionary<DateTime, double> dataSet = buffer.GetValue(axisStartTime, axisEndTime, TimeSpan.FromDays(Axis_Date.Unit));
            series.ExtraParameters = dataSet.Count != 0;

            // A single point is drawn as Scatter because a line needs two points. An empty window
            // resets the series to the window's range.
            if (dataSet.Count == 0)
            { // no data in [axisStartTime, axisEndTime)
                DataTrendUtil.ResetScatterLineSeries(series, axisStartTime, axisEndTime);
            }
            else if (dataSet.Count == 1)
            {
                series.ChartType = ChartType.Scatter;
            }
            else
            {
                series.ChartType = ChartType.ScatterLine;
            }

            foreach (KeyValuePair<DateTime, double> data in dataSet)
            {
                DataPoint point = new DataPoint();

                // X is added before Y, and OnSave relies on this order when it reads
                // ChartParameters[0] and [1].
                double dataSizeValue = DataSizeUtil.Precision(data.Value);
                point.ChartParameters.Add(ChartParameterType.ValueX, data.Key);
                point.ChartParameters.Add(ChartParameterType.ValueY, dataSizeValue);

                // A point exactly at EndTime is both forecast-coloured and clickable. A lone point
                // is never recoloured.
                if (data.Key >= this._tracker.EndTime && dataSet.Count > 1)
                { // the data is forecast
                    point.Fill = forecastBrush;
                }

                // Only points at or before EndTime get the hand cursor and the click handler;
                // forecast points cannot be drilled into.
                if (data.Key <= this._tracker.EndTime)
                { // enable drillin
                    point.MouseEnter += delegate
                    {
                        this.XamChart_Summary.Cursor = Cursors.Hand;
                    };

                    point.MouseLeave += delegate
                    {
                        this.XamChart_Summary.Cursor = Cursors.Arrow;
                    };
                    point.MouseLeftButtonDown += new MouseButtonEventHandler(this.OnDataPointClicked);
                }

                // OnDataPointClicked needs the buffer in Tag and the DateTime in ExtraParameters,
                // and ignores clicks whose point has anything else there.
                point.Tag = buffer;
                point.ExtraParameters = data.Key;
                point.ToolTip = string.Format(WPFDashboard.AppDataTrend_TooltipFormat_LineChart,
                    DateTimeUtil.ToToolTipString(data.Key),
                    dataSizeValue);

                // Keeps the selection highlight on the same date after scrolling or a view change
                // rebuilds the points.
                if (this._clickedDataPoint.HasSameKeyWith(point))
                {
                    this._clickedDataPoint.Attach(point);
                }

                series.DataPoints.Add(point);
            }
        }

        /// <summary>
        /// Marking the event handled keeps the chart from also processing the click. If the clicked
        /// buffer has no value at that time, the nearest earlier time with data is used, or else
        /// the nearest later one. For example, with data on the 1st and 5th, a click on the 3rd
        /// drills into the 1st.
        /// </summary>
        private void OnDataPointClicked(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            DataPoint point = sender as DataPoint;
            if (point == null ||
                !(point.Tag is IHistoryDataBuffer) ||
                !(point.ExtraParameters is DateTime))
            { // if the click is invalid, return directly
                return;
            }

            IHistoryDataBuffer buffer = (IHistoryDataBuffer)point.Tag;
            DateTime time = (DateTime)point.ExtraParameters;
            this._clickedDataPoint.Attach(point);

            if (buffer.ContainsTime(time))
            { // if the clicked node contains the time
                this.UpdateDrillinData(time);
            }
            else
            { // the buffer has no data at the clicked time, so use the nearest time that has data
                DateTime? previous = buffer.GetPreviousTime(time);
                if (previous != null)
                { // the previous instance is drilled on the time
                    this.UpdateDrillinData((DateTime)previous);
                    // make sure that the previous instance is the clicked instance;
                    this._clickedDataPoint.ExtraParameters = previous;
                }
                else
                { // the next instance is drilled on the time
                    DateTime? next = buffer.GetNextTime(time);
                    if (next != null)
                    {
                        this.UpdateDrillinData((DateTime)next);
                        // make sure that the next instance is the clicked instance;
                        this._clickedDataPoint.ExtraParameters = next;
                    }
                }
            }
        }

        /// <summary>
        /// The title changes only when both buffers have a value at that time; otherwise the
        /// previous title stays, which after Reset is the no-data text.
        /// </summary>
        private void UpdateDrillinTitle(DateTime time)
        {
            bool isBufferNotNull = false;
            if (this._usedSpaceBuffer != null && this._freeSpaceBuffer != null)
            {
                isBufferNotNull = this._usedSpaceBuffer.ContainsTime(time) && this._freeSpaceBuffer.ContainsTime(time);
            }

            if (isBufferNotNull)
            {
                CommonReport_All.DrillinTitle = string.Format(WPFDashboard.VolumeTrend_DrillinTitleFormat,
                                                              DateTimeUtil.ToToolTipString(time),
                                                              this._usedSpaceBuffer[time],
                                                              this._freeSpaceBuffer[time]);
            }
        }

        private void UpdateDrillinData(DateTime time)
        {
            this.UpdateDrillinTitle(time);
            this.VolumeTrendDetail_Drillin.LoadVolumeDetail(time);
        }

        /// <summary>
        /// Redraws only when data has been loaded. Otherwise the new settings are applied on the
        /// next UpdateView, which reads them again.
        /// </summary>
        private void OnLineTrendViewChanged()
        {
            if (!this.IsLoaded || this._usedSpaceBuffer == null || this._freeSpaceBuffer == null)
            {
                return;
            }

            this._tracker.ViewModeItem = this.ViewModeItem;
            this._tracker.ForecastItem = this.ForecastItem;
            this._tracker.Update();
            this.DrawChart();
            // Only the end text changes, because the start time comes from the data and does not
            // depend on the view or forecast settings.
            this.TextBlock_End.Text = string.Format(DateTimeUtil.AxisDailyFormat, this._tracker.ForecastEndTime);
        }

        private void This_Initialized(object sender, EventArgs e)
        {
            // Preferences are restored before the groups are loaded, so LoadGroups uses the
            // restored branch.
            PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            PreferenceManager.getInstance().Save += (s, ee) =>
                {
                    PreferUtil.SavePreference(this);
                };
        }

        #endregion

        #region for export

        /// <summary>
        /// Writes the filters, then a row for each drawn point in the visible window, then the
        /// drill-in title and details.
        /// </summary>
        private void OnSave()
        {
            CSVExporter exporter = new CSVExporter();
            exporter.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report402_VolumeTrendReport);
            exporter.Title = WPFDashboard.VolumeTrend_Title;
            exporter.Filters.Add(DashboardFilterUtil.GetBranchNameString(this.BranchParameter.Name));
            exporter.Filters.AddRange(DashboardFilterUtil.GetNodeFilters(this.NodeFilter));
            exporter.Filters.Add(DataTrendUtil.GetForecastString(this.ForecastItem));
            exporter.Filters.Add(DataTrendUtil.GetViewModeString(this.ViewModeItem));

            exporter.AddRow(WPFDashboard.Date
                , WPFDashboard.Header_VolumeUsedSpace
                , WPFDashboard.Header_VolumeFreeSpace);

            // Rows pair the used and free points by index, up to the shorter series, and skip any
            // point outside start..forecast end.
            if ((Series_UsedSize.ExtraParameters as bool?) ?? false)
            {
                int valuesCount = Math.Min(Series_UsedSize.DataPoints.Count
                    , Series_FreeSize.DataPoints.Count);
                for (int i = 0; i < valuesCount; i++)
                {
                    DateTime time = (DateTime)Series_UsedSize.DataPoints[i]
                        .ChartParameters[0].Value;

                    if (this._tracker == null || this._tracker.StartTime > time || this._tracker.ForecastEndTime < time)
                    {
                        continue;
                    }

                    double value = (double)Series_UsedSize.DataPoints[i]
                        .ChartParameters[1].Value;
                    double freeValue = (double)Series_FreeSize.DataPoints[i]
                        .ChartParameters[1].Value;

                    exporter.AddRow(DateTimeUtil.ToToolTipString(time)
                        , value
                        , freeValue);
                }
            }
            // Empty rows separate the chart section from the drill-in section.
            exporter.AddRow();

            exporter.AddRow(CommonReport_All.DrillinTitle);
            exporter.AddRow();
            VolumeTrendDetail_Drillin.Save(exporter);

            exporter.Save();
        }

        /// <summary>
        /// Create report content
        /// </summary>
        /// <param name="isPrint">Is print or not</param>
        /// <param name="gif">Gif file name</param>
        /// <returns>The content of report</returns>
        private string CreateReport(bool isPrint, string gif)
        {
            // The chart image is written to the temp file first, and the template then refers to
            // it through a path that PrintUtil.ResolveUrl builds differently for print and email.
            PrintUtil.SaveChartImageToFile(gif, this.Grid_Summary, this.Border_Summary);

            SimplePrintTemplate printTemplate = new SimplePrintTemplate();
            printTemplate.Title = WPFDashboard.VolumeTrend_Title;
            printTemplate.Description = WPFDashboard.VolumeTrend_Description;
            printTemplate.Filters.Add(DashboardFilterUtil.GetBranchNameString(this.BranchParameter.Name));
            printTemplate.Filters.AddRange(DashboardFilterUtil.GetNodeFilters(this.NodeFilter));
            printTemplate.Filters.Add(DataTrendUtil.GetForecastString(this.ForecastItem));
            printTemplate.Filters.Add(DataTrendUtil.GetViewModeString(this.ViewModeItem));

            string imageSaveFullName = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + gif, isPrint);
            printTemplate.Summary = PrintTemplateUtil.GetImage(imageSaveFullName);

            printTemplate.IsDrillinVisible = true;
            printTemplate.DrillinTitle = CommonReport_All.DrillinTitle;
            printTemplate.Drillin = this.VolumeTrendDetail_Drillin.Print();

            return printTemplate.ToString();
        }

        private void OnPrint()
        {
            // Print and email use different image file names, so the two reports write separate
            // image files.
            string gif = @"\VolumeTrendReport-Print.gif";
            string result = CreateReport(true, gif);
            PrintUtil.Print(result);
        }

        private void OnEmail()
        {
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = WPFDashboard.VolumeTrend_Title;

            string gif = @"\VolumeTrendReport-Email.gif";
            dialog.MailContent = CreateReport(false, gif);

            // The email attaches the same image file that CreateReport has just written.
            dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + gif);

            dialog.ShowDialog();
        }
        #endregion

        #region Chart Events
        private void ScrollBar_ChartAxis_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // IsUpdateRange skips redraws while the tracker is moving the scroll bar itself.
            if (this.IsLoaded &&
                !this._tracker.IsUpdateRange &&
                this._usedSpaceBuffer != null &&
                this._freeSpaceBuffer != null)
            {
                // The value is truncated to a whole number, so a movement within the same whole
                // value does not redraw.
                long value = (long)this.ScrollBar_ChartAxis.Value;
                if (this._lastScrollBarValue != value)
                {
                    this._lastScrollBarValue = value;
                    DrawChart();
                }
            }

            e.Handled = true;
        }

        #endregion

        /// <summary>
        /// A key selection change in the drill-in refetches the series without the excluded keys
        /// and leaves everything else as it is.
        /// </summary>
        private void VolumeTrendDetail_Drillin_KeySelectionChanged(VolumeDataKey[] excludedKeys)
        {
            LoadData(true, excludedKeys);
        }

        #region IPortlet/IDashboardFilter
        public void Refresh()
        {
            // External refreshes follow the same rules as filter changes: they are ignored before
            // load or while the update guard is set.
            OnRefresh();
        }

        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            // Group box changes here lead to OnRefresh through its SelectedGroupChanged
            // subscription, if the control raises that event.
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        #endregion
    }
}
