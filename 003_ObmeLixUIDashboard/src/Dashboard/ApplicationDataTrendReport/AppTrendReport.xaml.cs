/*
 * Charts stored data size per application type over time, with a forecast tail, as a dashboard
 * portlet, and lets the user drill in from a chart point to per-node details. Any node or branch
 * filter change runs UpdateView, which clears the chart and fetches the time range and application
 * types in the background, then builds the filter items and one series per type plus an aggregate.
 * LoadData then fetches the history, fills the per-type buffers, builds the aggregate buffer and
 * calls DrawChart. Clicking a historical point runs ShowApplicationDetails to fill the drill-in
 * list, and selecting a row there fetches that node's history and overlays it as a thicker line.
 * The counters _queryVersion and _detailsVersion let late background results be dropped, and
 * export, print and email read the series and drill-in list as they are currently shown.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using Infragistics.Windows.Chart;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommFoundationClient = ObmeLix.CommunicationFoundation.Client;

namespace ObmeLix.UI.Dashboard.Dashboard.ApplicationDataTrendReport
{
    /// <summary>
    /// Interaction logic for AppTrendReport.xaml
    /// </summary>
    public partial class AppTrendReport : UserControl, IPortletEx, IPortlet, IDashboardFilter
    {
        #region Fields

        /// <summary>
        /// Key for the aggregate series and buffer. It is cast from -1 so that it can sit in the
        /// same ApplicationType-keyed dictionaries as the real types.
        /// </summary>
        private const ApplicationType ALL_APPLICATION_TYPE = (ApplicationType)(-1);
        /// <summary>
        /// Assigned to _lastHighLightedApp by Reset.
        /// </summary>
        private const ApplicationType NONE_APPLICATION_TYPE = (ApplicationType)(-1);

        /// <summary>
        /// Per-type history buffers produced by FillBuffers in LoadData. The field stays null until
        /// data arrives, and the scrollbar, view-change and filter-change handlers use null to mean
        /// "nothing loaded yet" and skip redrawing.
        /// </summary>
        private Dictionary<ApplicationType, IHistoryDataBuffer> _dataBuffers;
        /// <summary>
        /// Buffer drawn under ALL_APPLICATION_TYPE. It is the server's aggregate buffer when every
        /// application is selected, a summed buffer of the selected types otherwise, and null when
        /// fewer than two are selected.
        /// </summary>
        private IHistoryDataBuffer _allDataBuffers;
        /// <summary>
        /// One reusable Series per type plus the aggregate. DrawChart clears and refills their
        /// points, and OnApplicationHighLighted searches it to map a clicked legend series back to
        /// its type.
        /// </summary>
        private Dictionary<ApplicationType, Series> _dataSeries;
        /// <summary>
        /// Computes the visible axis window and the forecast end, and is bound to the chart
        /// scrollbar.
        /// </summary>
        private IDataTrendTracker _tracker;
        private Series _dummySeries;
        /// <summary>
        /// Marks the point the user clicked. DrawChart re-attaches it to the new point with the
        /// same key after each redraw.
        /// </summary>
        private ClickedDataPoint _clickedDataPoint;
        private ApplicationFilters _appFilters;
        /// <summary>
        /// Loaded can fire again when the control is re-added to the visual tree, so this flag
        /// limits the automatic UpdateView to the first Loaded.
        /// </summary>
        private bool _isFirstLoaded;
        /// <summary>
        /// Type whose series was last brought to the front from the legend. DrawChart adds it last
        /// so that it is drawn on top.
        /// </summary>
        private ApplicationType _lastHighLightedApp;
        /// <summary>
        /// The selected drill-in row, its node history buffer and its overlay series always change
        /// together, and ResetSelectedItem clears all three.
        /// </summary>
        private UiAppDetail _lastSelectedItem;
        private IHistoryDataBuffer _lastSelectedItemBuffer;
        private Series _lastSelectedItemSeries;
        /// <summary>
        /// Last whole scrollbar position that was drawn. Int64.MinValue makes sure the next real
        /// position counts as a change.
        /// </summary>
        private long _lastScrollBarValue;
        /// <summary>
        /// Incremented by each UpdateView. Completions of UpdateView and LoadData drop their result
        /// when it no longer matches: if two refreshes start with versions 1 and 2, the first to
        /// finish sees 1 != 2 and returns.
        /// </summary>
        private int _queryVersion;
        /// <summary>
        /// Same staleness counter as _queryVersion, but for drill-in detail requests only.
        /// </summary>
        private int _detailsVersion;

        #endregion

        #region Properties

        /// <summary>
        /// These dependency properties back the [Preference] settings. ResetAll finds them by
        /// reflection over the public static fields and restores each registered default.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(AppTrendReport), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(AppTrendReport), new PropertyMetadata(null));

        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(AppTrendReport), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(AppTrendReport), new PropertyMetadata(-1));

        public static readonly DependencyProperty ViewModeProperty =
            DependencyProperty.Register("ViewMode", typeof(DateViewMode), typeof(AppTrendReport), new PropertyMetadata(DateViewMode.Week));

        public static readonly DependencyProperty CustomViewRangeProperty =
            DependencyProperty.Register("CustomViewRange", typeof(int), typeof(AppTrendReport), new PropertyMetadata(10));

        public static readonly DependencyProperty CustomViewUnitProperty =
            DependencyProperty.Register("CustomViewUnit", typeof(CustomViewUnit), typeof(AppTrendReport), new PropertyMetadata(CustomViewUnit.Day));

        public static readonly DependencyProperty ForecastRangeProperty =
            DependencyProperty.Register("ForecastRange", typeof(int), typeof(AppTrendReport), new PropertyMetadata(7));        

        /// <summary>
        /// Forwards to the branch filter control instead of a dependency property, so ResetAll does
        /// not reset it.
        /// </summary>
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get { return BranchFilter_Branch.BranchParameter; }
            set { BranchFilter_Branch.BranchParameter = value; }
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
            get { return (DateViewMode)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        [Preference]
        public int CustomViewRange
        {
            get { return (int)GetValue(CustomViewRangeProperty); }
            set { SetValue(CustomViewRangeProperty, value); }
        }

        [Preference]
        public CustomViewUnit CustomViewUnit
        {
            get { return (CustomViewUnit)GetValue(CustomViewUnitProperty); }
            set { SetValue(CustomViewUnitProperty, value); }
        }

        [Preference]
        public int ForecastRange
        {
            get { return (int)GetValue(ForecastRangeProperty); }
            set { SetValue(ForecastRangeProperty, value); }
        }

        /// <summary>
        /// Serialized application selection, used as a preference. The setter has no effect while
        /// _appFilters is null, which is why the constructor creates _appFilters before anything
        /// else.
        /// </summary>
        [Preference]
        public string ApplicationFilters
        {
            set
            {
                if (_appFilters != null)
                {
                    _appFilters.Preference = value;
                }
            }
            get
            {
                if (_appFilters == null)
                {
                    return null;
                }
                return _appFilters.Preference;
            }
        }

        /// <summary>
        /// The local is assigned field by field without new, which C# allows only for a struct, so
        /// each read returns a fresh value snapshot of the three view properties.
        /// </summary>
        public ViewModeItem ViewModeItem
        {
            get
            {
                ViewModeItem modeItem;
                modeItem.ViewMode = ViewMode;
                modeItem.CustomRange = CustomViewRange;
                modeItem.CustomUnit = CustomViewUnit;
                return modeItem;
            }
        }

        public ForecastItem ForecastItem
        {
            get
            {
                ForecastItem forecastItem;
                forecastItem.Range = ForecastRange;
                return forecastItem;
            }
        }

        /// <summary>
        /// Builds a new filter on every read from the group control and the dependency properties.
        /// Callers capture it on the UI thread before starting background work, because dependency
        /// properties cannot be read from a worker thread.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter()
                {
                    Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier
                };
            }
        }

        /// <summary>
        /// Write-only. It shows the busy state on the hosting Portlet when the direct parent is one
        /// and does nothing otherwise.
        /// </summary>
        private bool IsBusy
        {
            set
            {
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    portlet.IsLongWorkInProgressing = value;
                }
            }
        }

    #endregion

        public AppTrendReport()
        {
            _isFirstLoaded = true;
            _lastScrollBarValue = Int64.MinValue;
            _appFilters = new ApplicationFilters();
            InitializeComponent();

            #region Event

            // IsUpdateViewDisabled blocks any OnRefresh that reloading the groups may trigger
            // through SelectedGroupChanged, so a single refresh runs once the groups are loaded.
            BranchFilter_Branch.BranchFilterChanged +=
                delegate
                {
                    IsUpdateViewDisabled = true;
                    NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                    IsUpdateViewDisabled = false;
                    OnRefresh();
                };

            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged +=
                delegate
                {
                    OnRefresh();
                };

            NodeNamePatternBox_NodeNamePattern.PatternChanged +=
                delegate
                {
                    OnRefresh();
                };

            NodeTierBox_NodeTier.ValueChanged +=
                delegate
                {
                    OnRefresh();
                };            

            // Forecast and view-mode changes only re-window data already loaded, whereas node
            // filter changes above go through OnRefresh and query the server again.
            ForecastBox_ForecastRange.ForecastRangeChanged +=
                delegate
                {
                    OnViewChanged();
                };

            MultiFilterSelector_ApplicationType.FilterChanged +=
                e =>
                {
                    OnApplicationFilterChanged(e);
                };

            ViewModeSelector_ViewMode.ViewModeChanged +=
                delegate
                {
                    OnViewChanged();
                };

            // Closing the drill-in clears the click marker and the selected node. The chart is
            // redrawn only when an overlay line was actually selected, since nothing else on it
            // changes.
            CommonReport_All.DrillinClosed +=
                delegate
                {
                    bool isSelectedItemReset = _lastSelectedItem != null;
                    _clickedDataPoint.Reset();
                    ResetSelectedItem();

                    if (isSelectedItemReset)
                    {
                        DrawChart();
                    }
                };
            #endregion


            // The tracker is bound to the scrollbar so that it can set its range and react to its
            // position.
            _tracker = new DailyDataTrendTracker(ScrollBar_ChartAxis);
            _dummySeries = DataTrendUtil.CreateDummySeries();
            _clickedDataPoint = new ClickedDataPoint();
            Axis_Date.Label.Format = DateTimeUtil.AxisDailyFormat;
            // The first data load waits for Loaded because OnRefresh and the redraw handlers
            // require IsLoaded.
            Loaded += delegate
            {
                if (_isFirstLoaded)
                {
                    UpdateView();
                    _isFirstLoaded = false;
                }
            };
        }

        #region Private Method

        /// <summary>
        /// Shared entry for filter changes and IPortlet.Refresh. It skips work before the control
        /// is loaded and while a batch of filter updates has disabled updating.
        /// </summary>
        private void OnRefresh()
        {
            if (this.IsLoaded && !IsUpdateViewDisabled)
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Legend order is the aggregate first (only when more than one application is selected),
        /// then each selected type, then the selected node overlay. The source is nulled first so
        /// that an early return leaves the legend empty.
        /// </summary>
        private void UpdateLegend()
        {
            ItemsControl_Legend.ItemsSource = null;

            if (_dataSeries == null || _appFilters == null)
            {
                return;
            }

            List<Series> legends = new List<Series>();

            if (_appFilters.SelectedApplications.Count() > 1 && _dataSeries.ContainsKey(ALL_APPLICATION_TYPE))
            {
                legends.Add(_dataSeries[ALL_APPLICATION_TYPE]);
            }

            foreach (ApplicationType type in _appFilters.SelectedApplications)
            {
                legends.Add(_dataSeries[type]);
            }

            if (_lastSelectedItemSeries != null)
            {
                legends.Add(_lastSelectedItemSeries);
            }

            ItemsControl_Legend.ItemsSource = legends;
        }

        private void ResetSelectedItem()
        {
            _lastSelectedItem = null;
            _lastSelectedItemBuffer = null;
            _lastSelectedItemSeries = null;
        }

        /// <summary>
        /// Clears the data, the selection and the tracker, and leaves only the dummy series so the
        /// chart still shows empty axes. UpdateLegend runs after _dataSeries is nulled, which
        /// empties the legend.
        /// </summary>
        private void Reset()
        {
            _dataBuffers = null;
            _allDataBuffers = null;
            _dataSeries = null;

            _tracker.Reset();

            _lastScrollBarValue = Int64.MinValue;
            _lastHighLightedApp = NONE_APPLICATION_TYPE;

            DataTrendUtil.ResetScatterLineChart(_dummySeries, Axis_Date, Axis_Size);

            ResetSelectedItem();

            XamChart_Summary.Series.Clear();

            UpdateLegend();

            XamChart_Summary.Series.Add(_dummySeries);
            MultiFilterSelector_ApplicationType.Items = null;
            CommonReport_All.IsDrillinVisible = false;

            _clickedDataPoint.Reset();
        }

        /// <summary>
        /// Every type gets a line style with a type-specific fill. DrawChart switches the chart
        /// type to Scatter when only one point is visible.
        /// </summary>
        private Series CreateSeries(ApplicationType type)
        {
            return new Series()
            {
                ChartType = ChartType.ScatterLine,
                StrokeThickness = 4,
                Fill = ApplicationDataTrendUtil.GetLineHistoryFill(type),
                Label = ApplicationUtil.TypeToString(type)
            };
        }

        /// <summary>
        /// First stage of a two-stage load: it fetches the entry with the time range and available
        /// types, and its completion calls LoadData for the actual history.
        /// </summary>
        private void UpdateView()
        {
            IsBusy = true;
            Reset();
            // Pre-increment gives this run a new version, which makes any older UpdateView or
            // LoadData still in flight stale.
            int version = ++_queryVersion;

            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            // Captured on the UI thread before DoWork runs on a worker thread.
            var filter = NodeFilter;
            var parameters = new BranchParameter[] { BranchParameter };

            worker.DoWork += (sender, e) =>
            {
                e.Result = CommFoundationClient.ServiceManager.ASDB.GetApplicationDataTrendEntry(filter, parameters);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (version != _queryVersion)
                {
                    return;
                }

                // IsBusy is cleared only by the current query. A stale completion returns before
                // this line, leaving the newer query's busy state alone.
                IsBusy = false;
                if (e.Cancelled || e.Error != null)
                {
                    return;
                }

                var entry = e.Result as ApplicationDataEntry;
                // An entry with no types, or with its start after its end, leaves the chart in the
                // empty state set by Reset.
                if (entry == null || entry.StartTime > entry.EndTime || entry.AllTypes == null || entry.AllTypes.Length == 0)
                {
                    return;
                }

                // The tracker needs the data range, forecast and view mode set before Update
                // computes the axis window and forecast end that the two labels show.
                _tracker.StartTime = entry.StartTime;
                _tracker.EndTime = entry.EndTime;
                _tracker.ForecastItem = ForecastItem;
                _tracker.ViewModeItem = ViewModeItem;
                _tracker.Update();
                TextBlock_Start.Text = string.Format(DateTimeUtil.AxisDailyFormat, _tracker.StartTime);
                TextBlock_End.Text = string.Format(DateTimeUtil.AxisDailyFormat, _tracker.ForecastEndTime);

                // The filter is loaded with the types actually present so the selector lists them;
                // the saved preference decides which of them are selected.
                _appFilters.Load(entry.AllTypes);
                MultiFilterSelector_ApplicationType.Items = _appFilters.GetUIItems();

                _dataSeries = new Dictionary<ApplicationType, Series>();
                foreach (ApplicationType type in entry.AllTypes)
                {
                    _dataSeries.Add(type, CreateSeries(type));
                }

                if (entry.AllTypes.Length > 0)
                {
                    _dataSeries.Add(ALL_APPLICATION_TYPE, CreateSeries(ALL_APPLICATION_TYPE));
                }

                // TimeSpan.Days counts whole days, so a span of 31 days enables year mode and a
                // span of exactly 30 days does not.
                ViewModeSelector_ViewMode.IsYearModeEnabled = (entry.EndTime - entry.StartTime).Days > 30;

                LoadData();
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Reads _queryVersion without incrementing it, so an UpdateView started while this request
        /// is running makes its result stale.
        /// </summary>
        private void LoadData()
        {
            IsBusy = true;
            int version = _queryVersion;

            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            var filter = NodeFilter;
            var parameters = new BranchParameter[] { BranchParameter };
            // The query covers the tracker's full data range, not the visible axis window, so
            // later scrolling and view changes need no new request.
            var from = _tracker.StartTime;
            var to = _tracker.EndTime;

            worker.DoWork += (sender, e) =>
            {
                e.Result = CommFoundationClient.ServiceManager.ASDB.GetApplicationData(filter, parameters, from, to);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (version != _queryVersion)
                {
                    return;
                }

                IsBusy = false;
                if (e.Cancelled || e.Error != null)
                {
                    return;
                }

                ApplicationData[] data = e.Result as ApplicationData[];
                if (data == null || data.Length == 0)
                {
                    return;
                }

                // The buffers are built with the tracker's end time, which separates history from
                // forecast. The aggregate buffer is then rebuilt from the current selection before
                // anything is drawn.
                _dataBuffers = ApplicationDataTrendUtil.FillBuffers(data, _tracker.EndTime);
                ResetAllDataBuffer();
                DrawChart();
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Example with types A, B and C and only A and B selected: a new buffer holds, for each
        /// timestamp, A's value plus B's value. If every application is selected, the server's
        /// aggregate buffer is used as it is. With fewer than two selected, the field stays null
        /// and no aggregate line is drawn.
        /// </summary>
        private void ResetAllDataBuffer()
        {
            _allDataBuffers = null;

            if (_appFilters == null)
            {
                return;
            }

            if (_appFilters.SelectedApplications.Count() < 2 || _dataBuffers == null || !_dataBuffers.ContainsKey(ALL_APPLICATION_TYPE))
            {
                return;
            }

            if (_appFilters.IsAllSelected)
            {
                _allDataBuffers = _dataBuffers[ALL_APPLICATION_TYPE];
            }
            else
            {
                _allDataBuffers = new HistoryDataBuffer();
                foreach (ApplicationType type in _appFilters.SelectedApplications)
                {
                    if (_dataBuffers.ContainsKey(type))
                    {
                        foreach (var entry in _dataBuffers[type].AllValue)
                        {
                            _allDataBuffers.Add(entry.Key, entry.Value, HistoryDataBufferAddOptions.Sum);
                        }
                    }
                }

                // The summed buffer gets a forecast set up with the aggregate buffer's forecaster
                // up to the tracker's end time, so the aggregate line still has a forecast tail.
                ApplicationDataTrendUtil.SetForecaster(_dataBuffers[ALL_APPLICATION_TYPE].Forecaster, _allDataBuffers, _tracker.EndTime);
            }
        }

        /// <summary>
        /// Takes the largest value of every selected type and of the aggregate over the visible
        /// range including the forecast. A maximum of 0 becomes 1 so the size axis never has an
        /// empty range.
        /// </summary>
        private void SetAxisMaxValue()
        {
            double max = 0;
            DateTime start = _tracker.StartTime;
            DateTime end = _tracker.ForecastEndTime;

            foreach (ApplicationType type in _appFilters.SelectedApplications)
            {
                if (!_dataBuffers.ContainsKey(type))
                {
                    continue;
                }

                var appRange = AxisSizeUtil.GetMinAndMaxValue(_dataBuffers[type], start, end);
                max = Math.Max(max, appRange.Value);
            }

            var allAppRange = AxisSizeUtil.GetMinAndMaxValue(_allDataBuffers, start, end);
            max = Math.Max(max, allAppRange.Value);

            if (max == 0)
            {
                max = 1;
            }

            DataTrendUtil.SetAxisMaximum(Axis_Size, max);
        }

        /// <summary>
        /// Rebuilds every visible series from the buffers for the tracker's current axis window. It
        /// is called after loading, scrolling, view, filter and selection changes.
        /// </summary>
        private void DrawChart()
        {
            DateTime startDate = _tracker.AxisStartTime;
            DateTime endDate = _tracker.AxisEndTime;

            DataTrendUtil.SetAxisDateRange(Axis_Date, _tracker);
            SetAxisMaxValue();

            // the series shows in the front => the popup to view details
            var appsShow = from item in MultiFilterSelector_ApplicationType.Items
                           where item.IsEnabled && item.IsSelected && _dataBuffers.ContainsKey((ApplicationType)item.Data) && _dataSeries.ContainsKey((ApplicationType)item.Data)
                           select (ApplicationType)item.Data;

            // Chart series are drawn in collection order, so later entries appear in front. The
            // list order therefore decides which line is on top and which point gets the click.
            List<ApplicationType> appList = new List<ApplicationType>(appsShow);

            // add All App Type at the end if there are more than two items
            if (appList.Count > 1 && _allDataBuffers != null)
            {
                appList.Add(ALL_APPLICATION_TYPE); // every checked application
            }

            // set the last highlight item to the front
            if (_lastSelectedItem == null && appList.Contains(_lastHighLightedApp))
            {
                appList.Remove(_lastHighLightedApp);
                appList.Add(_lastHighLightedApp);
            }

            XamChart_Summary.Series.Clear();
            foreach (ApplicationType type in appList)
            {
                var buffer = type == ALL_APPLICATION_TYPE ? _allDataBuffers : _dataBuffers[type];
                // Values are grouped into buckets of Axis_Date.Unit days between the axis start
                // and end.
                var data = buffer.GetValue(startDate, endDate, TimeSpan.FromDays(Axis_Date.Unit));
                _dataSeries[type].DataPoints.Clear();

                if (data.Count == 0)
                {
                    continue;
                }

                // A single point cannot form a line, so it is shown as a scatter marker.
                _dataSeries[type].ChartType = data.Count == 1 ? ChartType.Scatter : ChartType.ScatterLine;
                foreach (var point in data)
                {
                    DataPoint dataPoint = new DataPoint();
                    // Negative values, which can come from the forecast, are shown as 0.
                    double showValue = DataSizeUtil.Precision(point.Value < 0 ? 0 : point.Value);
                    dataPoint.ChartParameters.Add(ChartParameterType.ValueX, point.Key);
                    dataPoint.ChartParameters.Add(ChartParameterType.ValueY, showValue);
                    // Points before EndTime use the history fill and later points the forecast
                    // fill. A lone point always uses the history fill. With EndTime on 10 March, a
                    // point on 9 March is history and a point on 10 March is forecast, though it
                    // stays clickable below.
                    dataPoint.Fill = (point.Key < _tracker.EndTime || data.Count == 1) ? ApplicationDataTrendUtil.GetLineHistoryFill(type) : ApplicationDataTrendUtil.GetLineForecastFill(type);

                    if (point.Key <= _tracker.EndTime) // Forecast time can't be queried via webservice
                    {
                        dataPoint.MouseEnter += delegate
                        {
                            XamChart_Summary.Cursor = Cursors.Hand;
                        };
                        dataPoint.MouseLeave += delegate
                        {
                            XamChart_Summary.Cursor = Cursors.Arrow;
                        };
                        dataPoint.MouseLeftButtonDown += OnDataPointClicked;
                    }
                    // The click handler reads the type from Tag and the bucket time from
                    // ExtraParameters, so both must be set on every point.
                    dataPoint.Tag = type;
                    dataPoint.ExtraParameters = point.Key;
                    dataPoint.ToolTip = string.Format(Resource.WPFDashboard.AppDataTrend_TooltipFormat_LineChart, DateTimeUtil.ToToolTipString(point.Key), showValue);

                    // keep the clicked point marked after the chart is redrawn
                    if (_clickedDataPoint.HasSameKeyWith(dataPoint))
                    {
                        _clickedDataPoint.Attach(dataPoint);
                    }

                    _dataSeries[type].DataPoints.Add(dataPoint);
                }

                XamChart_Summary.Series.Add(_dataSeries[type]);
            }

            // draw the selected line in the drillin list
            DrawSelectedLineChart(startDate, endDate);

            // When no series has data, the dummy series is refitted to the axis window so the axes
            // still show.
            if (XamChart_Summary.Series.Count == 0)
            {
                DataTrendUtil.ResetScatterLineSeries(_dummySeries, startDate, endDate);
                XamChart_Summary.Series.Add(_dummySeries);
            }

            UpdateLegend();
        }

        /// <summary>
        /// Draws the selected node's history as a thicker series. Its points get no Tag or click
        /// handler, so clicking them does not start a drill-in.
        /// </summary>
        private void DrawSelectedLineChart(DateTime start, DateTime end)
        {
            if (_lastSelectedItem == null || _lastSelectedItemBuffer == null || !_lastSelectedItemBuffer.HasData)
            {
                return;
            }

            _lastSelectedItemSeries = new Series();
            _lastSelectedItemSeries.StrokeThickness = 6;
            _lastSelectedItemSeries.Fill = ApplicationDataTrendUtil.SelectedLineHistoryFill;
            _lastSelectedItemSeries.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_SelectedNode;

            // Uses the same bucket size and window as DrawChart so the overlay lines up with the
            // application lines.
            var data = _lastSelectedItemBuffer.GetValue(start, end, TimeSpan.FromDays(Axis_Date.Unit));
            if (data.Count == 0)
            {
                return;
            }

            _lastSelectedItemSeries.ChartType = data.Count == 1 ? ChartType.Scatter : ChartType.ScatterLine;
            foreach (var point in data)
            {
                DataPoint dataPoint = new DataPoint();
                double showValue = DataSizeUtil.Precision(point.Value < 0 ? 0 : point.Value);
                dataPoint.ChartParameters.Add(ChartParameterType.ValueX, point.Key);
                dataPoint.ChartParameters.Add(ChartParameterType.ValueY, showValue);
                dataPoint.Fill = point.Key < _tracker.EndTime || data.Count == 1 ? ApplicationDataTrendUtil.SelectedLineHistoryFill : ApplicationDataTrendUtil.SelectedLineForecastFill;
                dataPoint.ToolTip = string.Format(Resource.WPFDashboard.AppDataTrend_TooltipFormat_LineChart, DateTimeUtil.ToToolTipString(point.Key), showValue);

                _lastSelectedItemSeries.DataPoints.Add(dataPoint);
            }

            XamChart_Summary.Series.Add(_lastSelectedItemSeries);
        }

        // drillin
        private void OnDataPointClicked(object sender, MouseButtonEventArgs e)
        {
            // Marks the click as handled so the chart does not process it further.
            e.Handled = true;
            DataPoint point = sender as DataPoint;
            if (point == null || !(point.Tag is ApplicationType) || !(point.ExtraParameters is DateTime))
            {
                return;
            }

            ApplicationType type = (ApplicationType)point.Tag;
            DateTime start = (DateTime)point.ExtraParameters;
            if (!_dataBuffers.ContainsKey(type))
            {
                return;
            }

            _clickedDataPoint.Attach(point);

            // A bucket time may not exist in the buffer. Example: a click at 10 March with no
            // entry there falls back to the previous entry, say 9 March, or, if there is none, to
            // the next entry. The marker's ExtraParameters is moved to the time actually shown.
            IHistoryDataBuffer buffer = _dataBuffers[type];
            if (buffer.ContainsTime(start))
            {
                ShowApplicationDetails(start, type);
            }
            else
            {
                DateTime? previousTime = buffer.GetPreviousTime(start);
                if (previousTime != null)
                {
                    ShowApplicationDetails(previousTime.Value, type);
                    _clickedDataPoint.ExtraParameters = previousTime.Value;
                }
                else
                {
                    DateTime? nextTime = buffer.GetNextTime(start);
                    if (nextTime != null)
                    {
                        ShowApplicationDetails(nextTime.Value, type);
                        _clickedDataPoint.ExtraParameters = nextTime.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the drill-in at once and, when the buffer has an exact value for the time, sets
        /// the title right away. Otherwise the title is built from the returned details.
        /// </summary>
        private void ShowApplicationDetails(DateTime time, ApplicationType appType)
        {
            IsBusy = true;

            bool isDrillinTitleSet = false;
            // The old rows are cleared first so they are not shown under the new title while the
            // request runs.
            SortListView_Drillin.ItemsSource = null;
            CommonReport_All.IsDrillinVisible = true;

            IHistoryDataBuffer dataBuffer = appType == ALL_APPLICATION_TYPE ? _allDataBuffers : _dataBuffers[appType];
            var historyData = dataBuffer.AllValue;
            if (historyData.ContainsKey(time))
            {
                CommonReport_All.DrillinTitle = string.Format(Resource.WPFDashboard.AppDataTrend_DrillinTitleFormat, DateTimeUtil.ToToolTipString(time), ApplicationUtil.TypeToString(appType), DataSizeUtil.Precision(historyData[time]));
                isDrillinTitleSet = true;
            }

            var worker = new System.ComponentModel.BackgroundWorker();
            var filter = NodeFilter;
            var parameters = new BranchParameter[] { BranchParameter };

            // appTypes stays null only for the aggregate when every application is selected.
            // Otherwise it holds the clicked type alone, or the selected types for the aggregate.
            ApplicationType[] appTypes = null;
            if (appType != ALL_APPLICATION_TYPE || !_appFilters.IsAllSelected)
            {
                appTypes = appType == ALL_APPLICATION_TYPE ? _appFilters.SelectedApplications.ToArray() : new ApplicationType[] { appType };
            }

            // Each click supersedes earlier detail requests, so only the latest click fills the
            // list.
            int version = ++_detailsVersion;
            worker.DoWork += (sender, e) =>
            {
                e.Result = CommFoundationClient.ServiceManager.ASDB.GetApplicationDetails(filter, parameters, time, appTypes);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (version != _detailsVersion)
                {
                    return;
                }

                IsBusy = false;
                if (e.Cancelled || e.Error != null)
                {
                    return;
                }

                ApplicationDetails[] details = e.Result as ApplicationDetails[];
                if (details == null)
                {
                    return;
                }

                if (!isDrillinTitleSet)
                {
                    CommonReport_All.DrillinTitle = ApplicationDataTrendUtil.GetDrillinTitle(time, details, appType);
                }
                SortListView_Drillin.ItemsSource = ApplicationDataTrendUtil.GetUiDetails(details);
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Restores the saved preferences before loading the node groups, because the groups are
        /// loaded for the restored BranchParameter. It then registers to save the preferences
        /// whenever the preference manager saves.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }

        // Export
        private void OnSave()
        {
            CSVExporter exporter = new CSVExporter();

            // file name
            exporter.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report403_ApplicationDataTrendReport);

            // title
            exporter.Title = Resource.WPFDashboard.AppDataTrend_Title;

            // filter
            exporter.Filters.Add(DashboardFilterUtil.GetBranchNameString(BranchParameter.Name));
            exporter.Filters.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));
            exporter.Filters.Add(DataTrendUtil.GetForecastString(ForecastItem));
            exporter.Filters.Add(DataTrendUtil.GetViewModeString(ViewModeItem));

            // all app
            exporter.AddRow(Resource.WPFDashboard.Header_ApplicationName, Resource.WPFDashboard.Header_IsInstalled, Resource.WPFDashboard.Header_IsSelected);
            // An empty application list writes a single no-data row so that the section is not
            // blank.
            if (MultiFilterSelector_ApplicationType.Items.Count() == 0)
            {
                exporter.AddRow(Resource.WPFDashboard.TableStatus_NoData);
            }
            else
            {
                foreach (var item in MultiFilterSelector_ApplicationType.Items)
                {
                    exporter.AddRow(item,
                                    item.IsEnabled ? Resource.WPFDashboard.Yes : Resource.WPFDashboard.No,
                                    item.IsSelected ? Resource.WPFDashboard.Yes : Resource.WPFDashboard.No);
                }
            }
            exporter.AddRow();

            // chart
            exporter.AddRow(Resource.WPFDashboard.Date, Resource.WPFDashboard.Header_ApplicationName, Resource.WPFDashboard.Header_DataSizeInGb);
            foreach (var seriesItem in XamChart_Summary.Series)
            {
                if (seriesItem == _dummySeries)
                {
                    continue;
                }

                foreach (var point in seriesItem.DataPoints)
                {
                    exporter.AddRow(
                        DateTimeUtil.ToToolTipString((DateTime)point.ChartParameters[0].Value),
                        seriesItem.Label,
                        (double)point.ChartParameters[1].Value);
                }
            }

            // drillin
            if (CommonReport_All.IsDrillinVisible)
            {
                exporter.AddRow();
                exporter.AddRow(CommonReport_All.DrillinTitle);
                exporter.AddRow();

                exporter.AddTable(SimpleListViewUtil.GetDataTable(SortListView_Drillin));

                if (_lastSelectedItem != null)
                {
                    exporter.AddRow();
                    exporter.AddRow(string.Format(Resource.WPFDashboard.AppTrend_SelectedNodeFormat, _lastSelectedItem.NodeName, _lastSelectedItem.Application));

                    exporter.AddRow(Resource.WPFDashboard.Date, Resource.WPFDashboard.Header_DataSizeInGb);
                    if (_lastSelectedItemSeries != null)
                    {
                        foreach (var point in _lastSelectedItemSeries.DataPoints)
                        {
                            exporter.AddRow(
                                DateTimeUtil.ToToolTipString((DateTime)point.ChartParameters[0].Value),
                                (double)point.ChartParameters[1].Value);
                        }
                    }
                }
            }

            exporter.Save();
        }

        /// <summary>
        /// Saves the chart as an image and builds the HTML-like template that print and email
        /// share. When the legend is taller than the default chart height, the image height is the
        /// legend's height plus 20 so that the legend is not cut off.
        /// </summary>
        private string CreateReport(bool isPrint, string gif)
        {
            if (ItemsControl_Legend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(gif, Grid_Summary, Border_Summary,
                                               PrintUtil.DefaultChartWidth, ItemsControl_Legend.ActualHeight + 20);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(gif, Grid_Summary, Border_Summary);
            }

            SimplePrintTemplate template = new SimplePrintTemplate();

            // title
            template.Title = Resource.WPFDashboard.AppDataTrend_Title;
            template.Description = Resource.WPFDashboard.AppDataTrend_Description;

            // filter
            template.Filters.Add(DashboardFilterUtil.GetBranchNameString(BranchParameter.Name));
            template.Filters.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));
            template.Filters.Add(DataTrendUtil.GetForecastString(ForecastItem));
            template.Filters.Add(DataTrendUtil.GetViewModeString(ViewModeItem));

            // all apps
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add(Resource.WPFDashboard.Header_ApplicationName);
            dt.Columns.Add(Resource.WPFDashboard.Header_IsInstalled);
            dt.Columns.Add(Resource.WPFDashboard.Header_IsSelected);
            foreach (var item in MultiFilterSelector_ApplicationType.Items)
            {
                dt.Rows.Add(item.ToString(),
                            item.IsEnabled ? Resource.WPFDashboard.Yes : Resource.WPFDashboard.No,
                            item.IsSelected ? Resource.WPFDashboard.Yes : Resource.WPFDashboard.No);
            }
            template.ExtraFilter = PrintTemplateUtil.GetDataTable(dt);

            // summary and drillin
            string gifFile = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + gif, isPrint);
            template.Summary = PrintTemplateUtil.GetImage(gifFile);
            template.IsDrillinVisible = CommonReport_All.IsDrillinVisible;
            if (CommonReport_All.IsDrillinVisible)
            {
                template.DrillinTitle = CommonReport_All.DrillinTitle;
                if (_lastSelectedItem != null)
                {
                    template.DrillinTitleEx = string.Format(Resource.WPFDashboard.AppTrend_SelectedNodeFormat, _lastSelectedItem.NodeName, _lastSelectedItem.Application);
                }
                template.Drillin = PrintTemplateUtil.GetDataTable(SimpleListViewUtil.GetDataTable(SortListView_Drillin));
            }

            return template.ToString();
        }

        private void OnPrint()
        {
            // Print and email use different image file names, so neither overwrites the other's
            // image.
            string gif = "\\ApplicationDataTrendReport-Print.gif";
            PrintUtil.Print(CreateReport(true, gif));
        }

        private void OnEmail()
        {
            ObmeLix.UI.Dashboard.Collaboration.Mail.SendEmailDialog dialog = new ObmeLix.UI.Dashboard.Collaboration.Mail.SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = ObmeLix.UI.Dashboard.Resource.WPFDashboard.AppDataTrend_Title;

            string gif = "\\ApplicationDataTrendReport-Email.gif";
            dialog.MailContent = CreateReport(false, gif);

            // The image is also attached, using the same relative path the email content refers
            // to.
            dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + gif);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Ignored while the tracker itself is updating the scrollbar range. The value is cut to a
        /// whole number, so moving from 12.3 to 12.8 stays at 12 and does not redraw.
        /// </summary>
        private void ScrollBar_ChartAxis_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.IsLoaded && _dataBuffers != null && !_tracker.IsUpdateRange)
            {
                long value = (long)ScrollBar_ChartAxis.Value;
                if (_lastScrollBarValue != value)
                {
                    _lastScrollBarValue = value;
                    DrawChart();
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Re-windows the loaded data without querying the server again. Only the end label
        /// changes, because the start comes from the data range.
        /// </summary>
        private void OnViewChanged()
        {
            if (this.IsLoaded && _dataBuffers != null)
            {
                _tracker.ViewModeItem = ViewModeItem;
                _tracker.ForecastItem = ForecastItem;
                _tracker.Update();
                DrawChart();
                TextBlock_End.Text = string.Format(DateTimeUtil.AxisDailyFormat, _tracker.ForecastEndTime);
            }
        }

        /// <summary>
        /// A change of selection closes the drill-in and clears the selected node, since both
        /// belong to the previous selection. The aggregate buffer is rebuilt before DrawChart reads
        /// it.
        /// </summary>
        private void OnApplicationFilterChanged(IEnumerable<UISelectableDataItem> items)
        {
            CommonReport_All.IsDrillinVisible = false;
            ResetSelectedItem();
            _clickedDataPoint.Reset();

            if (items != null)
            {
                var keyValuePairs = from uiItem in items
                                    select new KeyValuePair<ApplicationType, bool>((ApplicationType)uiItem.Data, uiItem.IsSelected);

                _appFilters.Update(keyValuePairs);
            }

            ResetAllDataBuffer();
            if (_dataBuffers != null)
            {
                DrawChart();
            }
        }

        private void SortListView_Drillin_ItemContextMenuOpening(string nodeName, long branchID, Point location)
        {
            NodeInfoDialog.ShowDialog(location, nodeName, branchID);
        }

        /// <summary>
        /// Expects the clicked legend Grid to carry its Series in Tag. The series is removed and
        /// re-added so that it is drawn on top, and its type is remembered so that later redraws
        /// keep it in front.
        /// </summary>
        private void OnApplicationHighLighted(object sender, MouseButtonEventArgs e)
        {
            var grid = sender as Grid;
            if (grid == null)
            {
                return;
            }

            var series = grid.Tag as Series;
            if (series == null || series.DataPoints.Count == 0)
            {
                return;
            }

            XamChart_Summary.Series.Remove(series);
            XamChart_Summary.Series.Add(series);
            if (_dataSeries.ContainsValue(series))
            {
                _lastHighLightedApp = _dataSeries.First(item => item.Value == series).Key;
            }
        }

        #endregion

        #region IPortlet

        public void Refresh()
        {
            OnRefresh();
        }

        /// <summary>
        /// Set around batches of filter changes so that OnRefresh runs once at the end rather than
        /// after each change.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// DeclaredOnly limits the reflection to the static fields of this class, and
        /// non-dependency-property fields are skipped. BranchParameter is not a dependency
        /// property, so it keeps its value.
        /// </summary>
        public void ResetAll()
        {
            var dependencyProperties = this.GetType().GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
            foreach (var prop in dependencyProperties)
            {
                var dp = prop.GetValue(this) as DependencyProperty;
                if (dp == null) continue;
                this.SetValue(dp, dp.DefaultMetadata.DefaultValue);
            }

            MultiFilterSelector_ApplicationType.ResetAll();
            _appFilters.Reset();
        }

        #endregion

        #region Node Group Filter

        public System.Collections.Generic.IEnumerable<string> AllNodeGroups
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
        /// Enables or disables the group filter on the group control and sets its group.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion

        #region Portlet Dialog

        /// <summary>
        /// Clears the previous overlay before reading the new selection. With nothing selected, the
        /// chart is redrawn without the overlay.
        /// </summary>
        private void SortListView_Drillin_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ResetSelectedItem();
            _lastSelectedItem = SortListView_Drillin.SelectedItem as UiAppDetail;
            if (_lastSelectedItem == null)
            {
                DrawChart();
                return;
            }

            IsBusy = true;
            // Copied so that the completion can tell whether the selection changed while the
            // request ran. A newer selection makes this result stale.
            var selectedItem = _lastSelectedItem;
            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (s, ex) =>
            {
                ex.Result = CommFoundationClient.ServiceManager.ASDB.GetNodeApplicationData(selectedItem.OriginalData, _tracker.StartTime, _tracker.EndTime);
            };

            worker.RunWorkerCompleted += (s, ex) =>
            {
                IsBusy = false;
                if (ex.Cancelled || ex.Error != null || selectedItem != _lastSelectedItem)
                {
                    return;
                }

                // The node's history is buffered the same way as the application data, but only
                // the row's own application type is kept for the overlay.
                var data = ApplicationDataTrendUtil.FillBuffers(ex.Result as ApplicationData[], _tracker.EndTime);
                if (data.ContainsKey(_lastSelectedItem.OriginalData.Type))
                {
                    _lastSelectedItemBuffer = data[_lastSelectedItem.OriginalData.Type];
                }

                DrawChart();
            };

            worker.RunWorkerAsync();
        }

        #endregion
    }
}
