/*
 * A dashboard portlet that reports media assurance status, either as a pie chart of status counts
 * or as a paged table of sessions. Filter changes (date range, name pattern, tier, node group,
 * branch), report type switches, paging, sorting and the refresh button all funnel into
 * UpdateView. UpdateView clears the current display, copies the filter state into a parameter
 * object, and starts a new BackgroundWorker that queries the ASDB service. The completion handler
 * keeps only the newest worker's result, renders it, and clears the parent portlet's busy flag.
 * Clicking a slice opens a drill-in view under the summary. Save, print and email export the
 * visible view, plus the drill-in contents when it is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.IO;

using Infragistics.Windows.Chart;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.MediaAssuranceReport
{
    public partial class MediaAssuranceReport : System.Windows.Controls.UserControl, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// Registered in the static constructor; each has a CLR wrapper below that is tagged with
        /// PreferenceAttribute.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ReportTypeProperty;
        public static readonly System.Windows.DependencyProperty DateRangeProperty;
        public static readonly System.Windows.DependencyProperty NodeNamePatternProperty;
        public static readonly System.Windows.DependencyProperty NodeTierProperty;
        public static readonly System.Windows.DependencyProperty BranchParameterProperty;
        public static readonly System.Windows.DependencyProperty IsGroupFilterEnabledProperty;
        public static readonly System.Windows.DependencyProperty SelectedNodeGroupProperty;

        /// <summary>
        /// Holds the worker for the latest request. It is replaced on every UpdateView, so the
        /// completion handler can drop results from older workers by comparing references.
        /// </summary>
        private BackgroundWorker bkWorkerGetData;
        /// <summary>
        /// Holds the last pie chart data that arrived. Only the pie branch of the CSV export reads
        /// it, and it is never reset when a table result arrives.
        /// </summary>
        private MediaAssuranceStatusItem[] statusItems;
        /// <summary>
        /// While true, UpdateView returns at once. The branch change handler sets it around
        /// LoadGroups so that only its single explicit Refresh starts a request.
        /// </summary>
        private bool isUpdateViewDisabled = false;

        /// <summary>
        /// Created on the first read of the Pagination property and reused afterwards, so sort name
        /// and direction carry over between requests.
        /// </summary>
        private Pagination pagination = null;

        /// <summary>
        /// WPF can raise Loaded more than once, for example when the control is re-parented. This
        /// flag makes the width binding and the first data load run only once.
        /// </summary>
        private bool isNeverLoaded = true;

        /// <summary>
        /// Copies filter values on the UI thread for DoWork, which runs on a pool thread and must
        /// not read dependency properties.
        /// </summary>
        private class BkWorkerParam
        {
            public int dateRange { get; set; }
            public NodeFilter nodeFilter { get; set; }
            public BranchParameter[] parameters { get; set; }
            public TReportType reportType { get; set; }
            /// <summary>
            /// Holds the same Pagination instance cached in the pagination field, not a copy.
            /// </summary>
            public Pagination pagination { get; set; }
        }

        /// <summary>
        /// Passes straight through to the node group box, whose GroupFilter feeds NodeFilter.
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
        /// Forwards the enable flag and group name to the group box. NodeFilter reads the resulting
        /// group from that box on the next request.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        /// <summary>
        /// These defaults (pie chart, 7 days, empty pattern, tier -1, default branch, group filter
        /// off, no group) apply until preferences are loaded in This_Initialized.
        /// </summary>
        static MediaAssuranceReport()
        {
            ReportTypeProperty = System.Windows.DependencyProperty.Register("ReportType", typeof(TReportType), typeof(MediaAssuranceReport), new System.Windows.PropertyMetadata(TReportType.PieChart));
            DateRangeProperty = System.Windows.DependencyProperty.Register("DateRange", typeof(int), typeof(MediaAssuranceReport), new System.Windows.PropertyMetadata(7));
            NodeNamePatternProperty = System.Windows.DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(MediaAssuranceReport), new System.Windows.PropertyMetadata(""));
            NodeTierProperty = System.Windows.DependencyProperty.Register("NodeTier", typeof(int), typeof(MediaAssuranceReport), new System.Windows.PropertyMetadata(-1));
            BranchParameterProperty = System.Windows.DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(MediaAssuranceReport), new System.Windows.PropertyMetadata(UIBranchParameter.DefaultValue));
            IsGroupFilterEnabledProperty = System.Windows.DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(MediaAssuranceReport), new System.Windows.PropertyMetadata(false));
            SelectedNodeGroupProperty = System.Windows.DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(MediaAssuranceReport), new System.Windows.PropertyMetadata(null));
        }

        /// <summary>
        /// Only wires handlers here; the first request waits for Loaded, because UpdateView needs
        /// the parent Portlet.
        /// </summary>
        public MediaAssuranceReport()
        {
            InitializeComponent();

            this.Loaded += new System.Windows.RoutedEventHandler(this.This_Loaded);

            RegisterFilterEventHandlers();
            RegisterToolbarButtonHandlers();

            drillInControl_DrillInView.Closing += new System.Windows.RoutedEventHandler(drillInControl_DrillInView_Closing);

            // A group selection change reloads directly. UpdateView itself skips the call before
            // initialization or while updates are disabled.
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (s, e) => UpdateView();
        }

        /// <summary>
        /// Loads saved preferences into the tagged properties first, so LoadGroups sees the
        /// restored BranchParameter. It then subscribes so the same properties are written back
        /// whenever the preference manager raises Save.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            //Init preference manager
            PreferUtil.InitPreference(this);
            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);

            //Save preference when close UD app
            PreferenceManager.getInstance().Save += (s, ee) =>
            { PreferUtil.SavePreference(this); };
        }

        /// <summary>
        /// Runs once. It hides the drill-in view, binds the report grid's width to the scroll
        /// viewer and toolbar widths, and then issues the first data request.
        /// </summary>
        private void This_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.isNeverLoaded)
            {
                // Always hide drill in view
                this.HideDrillInView();

                //Calculate the grid_ReportViewGrid width
                System.Windows.Data.MultiBinding reportViewGrid_WidthBinding = new System.Windows.Data.MultiBinding();
                // The converter receives the scroll viewer's ActualWidth and grid_Toolbar's
                // ActualWidth, in that order, with grid_Toolbar itself as the parameter. Either
                // width changing re-evaluates the report width.
                reportViewGrid_WidthBinding.Converter = new MultiWidthConverter();
                reportViewGrid_WidthBinding.ConverterParameter = this.grid_Toolbar;

                System.Windows.Data.Binding binding_ScrollViewerWidth = new System.Windows.Data.Binding();
                binding_ScrollViewerWidth.ElementName = "scrollViewer_Portlet";
                binding_ScrollViewerWidth.Path = new System.Windows.PropertyPath("ActualWidth");
                reportViewGrid_WidthBinding.Bindings.Add(binding_ScrollViewerWidth);

                System.Windows.Data.Binding binding_ToolbarGridWidth = new System.Windows.Data.Binding();
                binding_ToolbarGridWidth.ElementName = "grid_Toolbar";
                binding_ToolbarGridWidth.Path = new System.Windows.PropertyPath("ActualWidth");
                reportViewGrid_WidthBinding.Bindings.Add(binding_ToolbarGridWidth);

                this.grid_Report.SetBinding(System.Windows.FrameworkElement.WidthProperty, reportViewGrid_WidthBinding);

                // The first load happens here rather than in the constructor, because UpdateView
                // casts Parent to Portlet and sets its busy flag.
                this.UpdateView();

                this.isNeverLoaded = false;
            }
        }

        /// <summary>
        /// Tagged for the PreferUtil load and save calls in This_Initialized. Like the properties
        /// below, it stores its value in the matching dependency property.
        /// </summary>
        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)this.GetValue(IsGroupFilterEnabledProperty); }
            set { this.SetValue(IsGroupFilterEnabledProperty, value); }
        }

        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string)this.GetValue(SelectedNodeGroupProperty); }
            set { this.SetValue(SelectedNodeGroupProperty, value); }
        }

        [PreferenceAttribute]
        public TReportType ReportType
        {
            get { return (TReportType)this.GetValue(ReportTypeProperty); }
            set { this.SetValue(ReportTypeProperty, value); }
        }

        [PreferenceAttribute]
        public int DateRange
        {
            get { return (int)this.GetValue(DateRangeProperty); }
            set { this.SetValue(DateRangeProperty, value); }
        }

        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)this.GetValue(NodeNamePatternProperty); }
            set { this.SetValue(NodeNamePatternProperty, value); }
        }

        [PreferenceAttribute]
        public int NodeTier
        {
            get { return (int)this.GetValue(NodeTierProperty); }
            set { this.SetValue(NodeTierProperty, value); }
        }

        /// <summary>
        /// The getter and setter are asymmetric. Reads come from BranchParameterProperty, while
        /// writes go through CentralModeUtil with the branch combo box and never call SetValue
        /// here.
        /// </summary>
        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get { return ((UIBranchParameter)this.GetValue(BranchParameterProperty)); }
            set { CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value); }
        }

        /// <summary>
        /// Only the pattern box and tier box are wired in code. Date range, report type and branch
        /// arrive through the handlers named below.
        /// </summary>
        private void RegisterFilterEventHandlers()
        {
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>(this.nodeNamePatternBox_NodeNamePattern_PatternChanged);
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>(this.nodeTierBox_NodeTier_ValueChanged);
        }


        /// <summary>
        /// Handler for the report type radio button checked events.
        /// </summary>
        /// <param name="eventSender"></param>
        /// <param name="eventArgs"></param>
        private void radioButton_ReportType_Checked(object eventSender, System.Windows.RoutedEventArgs eventArgs)
        {
            // Checked can fire while the XAML is still loading. Skipping it then avoids a request,
            // and This_Loaded performs the first load anyway.
            if (!this.IsLoaded)
            {
                return;
            }

            // Re-render the pie chart if current view is drilled in.
            if (this.IsDrillInViewShown)
            {
                this.HideDrillInView();
            }

            // The pie case first removes any exploded slice from the old points before reloading.
            // UpdateView clears the points anyway, but the chart no longer holds an exploded
            // state.
            switch (this.ReportType)
            {
                case TReportType.PieChart:
                    this.ExplodeChartDataPoint(null);
                    this.UpdateView();
                    break;
                case TReportType.Table:
                    this.UpdateView();
                    break;
            }
        }

        /// <summary>
        /// Handler for the changed events of the date range text box.
        /// </summary>
        /// <param name="eventSender"></param>
        /// <param name="eventArgs"></param>
        private void comboBox_DateRange_TextChanged(object eventSender, System.Windows.Controls.TextChangedEventArgs eventArgs)
        {
            // Fires on every text change, so typing several characters starts several requests.
            // Only the last worker's result is shown.
            if (this.IsLoaded)
            {
                IPortlet iP = this as IPortlet;
                iP.Refresh();
            }
        }

        /// <summary>
        /// Handler for the node name pattern box pattern changed events.
        /// </summary>
        /// <param name="eventSender"></param>
        /// <param name="eventArgs"></param>
        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            if (this.IsLoaded)
            {
                IPortlet iP = this as IPortlet;
                iP.Refresh();
            }
        }

        /// <summary>
        /// Handler for the node tier box value change events.
        /// </summary>
        /// <param name="eventSender"></param>
        /// <param name="eventArgs"></param>
        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            if (this.IsLoaded)
            {
                IPortlet iP = this as IPortlet;
                iP.Refresh();
            }
        }

        /// <summary>
        /// The first read creates the object with page 1, ascending order, no sort name, and the
        /// bar's current page size. Every later read overwrites Page from the bar: CurrentPage 3
        /// gives Page 3, and CurrentPage 0 or less gives Page 1. CountPage is copied only at
        /// creation.
        /// </summary>
        public Pagination Pagination
        {
            get
            {
                if (this.pagination == null)
                {
                    this.pagination = new Pagination()
                    {
                        CountPage = this.paginationBar_Details.CountPage,
                        Page = 1,
                        SortName = string.Empty,
                        IsASC = true,
                    };
                }
                else
                {
                    this.pagination.Page = this.paginationBar_Details.CurrentPage > 0 ? this.paginationBar_Details.CurrentPage : 1;
                }
                return this.pagination;
            }
        }

        /// <summary>
        /// Triggers a view update.
        /// </summary>
        void IPortlet.Refresh()
        {
            this.UpdateView();
        }

        /// <summary>
        /// Set by the branch change handler around group reloading. Any code that sets it must
        /// clear it again, or the view stops updating.
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get { return isUpdateViewDisabled; }
            set { this.isUpdateViewDisabled = value; }
        }

        /// <summary>
        /// Updates the view.
        /// </summary>
        private void UpdateView()
        {
            // IsInitialized guards calls that arrive while the XAML is still being built, such as
            // early SelectedGroupChanged events.
            if (!IsInitialized || this.IsUpdateViewDisabled)
            {
                return;
            }

            // Always hide drill in view
            if (this.IsDrillInViewShown)
            {
                this.HideDrillInView();
            }

            // Assumes the control is hosted directly inside a Portlet. The flag set here is
            // cleared only in the completion handler of the newest worker.
            var parent = this.Parent as Portlet;
            parent.IsLongWorkInProgressing = true;

            // Clears the old data before the request so stale results are not shown while loading.
            // In table mode, the status text switches to the retrieving message.
            switch (this.ReportType)
            {
                case TReportType.PieChart:
                    {
                        this.itemsControl_PieChartLegend.ItemsSource = null;

                        this.xamChart_PieChart.Series[0].DataPoints.Clear();
                        break;
                    }

                case TReportType.Table:
                    {
                        this.listView_SessionList.ItemsSource = null;

                        this.textBlock_SessionList_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
                        break;
                    }

                default:
                    break;
            }

            if (this.bkWorkerGetData != null &&
                this.bkWorkerGetData.IsBusy)
            {
                // CancelAsync only sets the pending flag. DoWork never checks it, so the old
                // request runs to the end. Its RunWorkerCompleted still fires with Cancelled false,
                // and the handler ignores it because it is no longer the current worker.
                this.bkWorkerGetData.CancelAsync();
            }

            // A new worker every time; its reference is the only thing that marks it as current.
            this.bkWorkerGetData = new BackgroundWorker();
            this.bkWorkerGetData.DoWork += new DoWorkEventHandler(this.bkWorkerGetData_DoWork);
            this.bkWorkerGetData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkWorkerGetData_RunWorkerCompleted);
            this.bkWorkerGetData.WorkerSupportsCancellation = true;
            // Every value is read here on the UI thread. NodeFilter and Pagination are property
            // reads that build or refresh their objects at this moment.
            var param = new BkWorkerParam()
            {
                dateRange = this.DateRange,
                nodeFilter = this.NodeFilter,
                parameters = new BranchParameter[] { this.BranchParameter },
                pagination = this.Pagination,
                reportType = this.ReportType
            };
            this.bkWorkerGetData.RunWorkerAsync(param);
        }

        /// <summary>
        /// Runs on a pool thread and reads only the parameter object. The pie case returns a status
        /// array, the table case returns one page of sessions wrapped with the total count, and any
        /// other type leaves Result null.
        /// </summary>
        private void bkWorkerGetData_DoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            var param = (BkWorkerParam)eventArgs.Argument;
            NodeFilter filter = param.nodeFilter;
            switch (param.reportType)
            {
                case TReportType.PieChart:
                    eventArgs.Result = ServiceManager.ASDB.GetMediaAssuranceStatus(param.dateRange, filter, param.parameters);
                    break;
                case TReportType.Table:
                    int total;
                    var sessions = ServiceManager.ASDB.GetMediaAssuranceSessionsForNodes(param.dateRange, filter, param.parameters, param.pagination, out total);
                    eventArgs.Result = new PaginationResult<MediaAssuranceReportSession>()
                    {
                        Results = sessions,
                        Total = total
                    };
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Runs on the UI thread that created the worker. Stale workers return before the try
        /// block, so only the current worker clears the portlet's busy flag.
        /// </summary>
        private void bkWorkerGetData_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            if (!ReferenceEquals(eventSender, this.bkWorkerGetData))
            {
                return;
            }

            try
            {
                // Error is checked before Cancelled and Result, because reading Result throws when
                // the worker failed or was cancelled. The no-data text is set regardless of report
                // type.
                if (eventArgs.Error != null)
                {
                    this.textBlock_SessionList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                    return;
                }

                if (eventArgs.Cancelled)
                {
                    return;
                }

                // The runtime type of Result picks the renderer; at most one of the two casts
                // succeeds. A null result (unknown report type) renders nothing.
                var statusItems = eventArgs.Result as MediaAssuranceStatusItem[];
                if (statusItems != null)
                {
                    this.RenderChart(statusItems);
                    // Stored after rendering for later CSV export of the pie view.
                    this.statusItems = statusItems;
                }

                var result = eventArgs.Result as PaginationResult<MediaAssuranceReportSession>;
                if (result != null)
                {
                    this.FillListView(result.Results);
                    this.paginationBar_Details.Total = result.Total;
                    // An empty page shows the no-data text. Otherwise the first row is selected so
                    // the context menu has a target.
                    if (!this.listView_SessionList.HasItems)
                    {
                        this.textBlock_SessionList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                    }
                    else
                    {
                        this.listView_SessionList.SelectedIndex = 0;
                    }
                }
            }
            finally
            {
                // Runs for every non-stale completion, including errors and cancellation, so the
                // busy indicator never stays on for the current request.
                var portlet = this.Parent as Portlet;
                portlet.IsLongWorkInProgressing = false;
            }
        }

        /// <summary>
        /// Builds two parallel views from the same items: chart data points, and a DataTable of
        /// string columns bound as the legend. Slice size is each item's share of the total count.
        /// For counts 3 and 1, the total is 4, the slice values are 0.75 and 0.25, and the tooltips
        /// show 75 and 25 percent.
        /// </summary>
        private void RenderChart(MediaAssuranceStatusItem[] statusItems)
        {
            ///Render chart
            if (statusItems == null)
            {
                //No data to render
                return;
            }

            // If the total is zero, every slice value becomes 0 instead of dividing by zero.
            var totalCount = 0;
            foreach (var statusItem in statusItems)
            {
                totalCount += statusItem.Count;
            }

            //Remove the DataPoint from the Series that configured in XAML markup
            this.xamChart_PieChart.Series[0].DataPoints.Clear();

            //Render Desktop Version
            var desktopDataTable = new System.Data.DataTable();
            desktopDataTable.Columns.Add("Fill");
            desktopDataTable.Columns.Add("Label");
            desktopDataTable.Columns.Add("Value");
            desktopDataTable.Columns.Add("ToolTip");

            foreach (var statusItem in statusItems)
            {
                var dataPoint = new Infragistics.Windows.Chart.DataPoint();
                var desktopDataRow = desktopDataTable.NewRow();

                // Only the two known status types get a colour. Any other type keeps the chart's
                // default fill and an empty Fill cell in the legend.
                switch (statusItem.StatusType)
                {
                    case MediaAssuranceStatusType.NodesWithAssuredSessions:
                        dataPoint.Fill = System.Windows.Media.Brushes.DarkGreen;
                        desktopDataRow["Fill"] = "DarkGreen";
                        break;
                    case MediaAssuranceStatusType.NodesWithoutAssuredSessions:
                        dataPoint.Fill = System.Windows.Media.Brushes.DarkRed;
                        desktopDataRow["Fill"] = "DarkRed";
                        break;
                    default:
                        break;
                }

                dataPoint.Label = this.GetStatusTypeName(statusItem.StatusType);
                desktopDataRow["Label"] = dataPoint.Label;

                dataPoint.Value = totalCount != 0 ? (double)statusItem.Count / (double)totalCount : 0;
                desktopDataRow["Value"] = statusItem.Count.ToString();

                dataPoint.ToolTip = this.FormatChartTooltip(statusItem.StatusType,
                    statusItem.Count, totalCount);
                desktopDataRow["ToolTip"] = dataPoint.ToolTip;


                //Save StatusType in the data point.
                dataPoint.ExtraParameters = statusItem;
                this.xamChart_PieChart.Series[0].DataPoints.Add(dataPoint);

                //Add a row to desktop DataTable.
                desktopDataTable.Rows.Add(desktopDataRow);
            }

            this.itemsControl_PieChartLegend.ItemsSource = desktopDataTable.DefaultView;
        }

        /// <summary>
        /// Projects sessions into an anonymous type for display. OnContextMenuOpening reads
        /// NodeName and BranchId back by reflection, so renaming or retyping those members breaks
        /// it. The query is deferred, so each enumeration builds new objects with new GUIDs.
        /// TapeRandomId becomes at least four uppercase hex digits, for example 255 becomes 00FF.
        /// </summary>
        private void FillListView(MediaAssuranceReportSession[] sessionItems)
        {
            var modelItems = from session in sessionItems
                             select new
                             {
                                 BranchId = session.BranchId,
                                 BranchName = session.BranchName,
                                 SessionId = System.Guid.NewGuid(), ///Use a dummy GUID
                                 NodeName = session.NodeName,
                                 TapeName = session.TapeName,
                                 TapeRandomId = string.Format("{0:X4}", session.TapeRandomId),
                                 TapeSequenceNumber = session.TapeSequenceNumber,
                                 TapeSerialNumber = session.TapeSerialNumber,
                                 ScanStatus = MediaAssuranceUtilities.SessionScanStatusToString(session.ScanStatus),
                                 ScanMethod = MediaAssuranceUtilities.SessionScanMethodToString(session.ScanMethod),
                                 ScanTime = session.ScanTime,
                                 SessionNumber = session.SessionNumber,
                                 SourcePath = session.SourcePath,
                                 StartTime = session.StartTime,
                                 EndTime = session.EndTime,
                                 TotalFiles = session.TotalFiles,
                                 TotalKB = session.TotalKB,
                                 BackupMethod = this.GetBackupMethodName(session.BackupMethod)
                             };

            this.listView_SessionList.ItemsSource = modelItems;
        }

        /// <summary>
        /// Returns an empty string for status types other than the two known ones. Chart labels,
        /// tooltips and CSV rows then show no name.
        /// </summary>
        private string GetStatusTypeName(MediaAssuranceStatusType statusType)
        {
            //translate pie chart labels
            var statusTypeName = string.Empty;
            switch (statusType)
            {
                case MediaAssuranceStatusType.NodesWithAssuredSessions:
                    statusTypeName = WPFDashboard.MediaAssuranceReport_StatusItemType_NodesWithAssuredSessions;
                    break;
                case MediaAssuranceStatusType.NodesWithoutAssuredSessions:
                    statusTypeName = WPFDashboard.MediaAssuranceReport_StatusItemType_NodesWithoutAssuredSessions;
                    break;
                default:
                    break;
            }

            return statusTypeName;
        }

        /// <summary>
        /// Passes three format arguments: the status name, the count, and the percentage as a
        /// float. Count 1 of total 4 gives (1*100)/4 = 25. A zero total gives 0.
        /// </summary>
        private string FormatChartTooltip(MediaAssuranceStatusType statusType, int count, int totalCount)
        {
            return string.Format(WPFDashboard.MediaAssuranceReport_ChartTooltipFormat,
                this.GetStatusTypeName(statusType), count,
                totalCount != 0 ? (float)(count * 100) / (float)totalCount : 0);
        }

        /// <summary>
        /// Maps to localized labels; unknown methods return an empty string.
        /// </summary>
        private string GetBackupMethodName(BackupMethod backupMethod)
        {
            switch (backupMethod)
            {
                case BackupMethod.All:
                    return WPFDashboard.BackupMethod_ALL;
                case BackupMethod.Differential:
                    return WPFDashboard.BackupMethod_DIFF;
                case BackupMethod.Full:
                    return WPFDashboard.BackupMethod_FULL;
                case BackupMethod.Incremental:
                    return WPFDashboard.BackupMethod_INCR;
                default:
                    return "";
            }
        }

        #region ToolBar Events Handler

        /// <summary>
        /// The toolbar uses images rather than buttons, so clicks are taken from
        /// MouseLeftButtonDown.
        /// </summary>
        private void RegisterToolbarButtonHandlers()
        {
            this.image_Refresh.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(image_Refresh_MouseLeftButtonDown);
            this.image_Save.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(image_Save_MouseLeftButtonDown);
            this.image_Print.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(image_Print_MouseLeftButtonDown);
            this.image_Email.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(image_Email_MouseLeftButtonDown);
        }

        /// <summary>
        /// Goes through the interface so the refresh button and filter changes share one path into
        /// UpdateView.
        /// </summary>
        private void image_Refresh_MouseLeftButtonDown(object eventSender, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            IPortlet portlet = this;
            if (portlet != null)
            {
                portlet.Refresh();
            }
        }

        private void image_Save_MouseLeftButtonDown(object eventSender, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            this.SaveAsCSV();
        }

        private void image_Print_MouseLeftButtonDown(object eventSender, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            this.Print();
        }

        private void image_Email_MouseLeftButtonDown(object eventSender, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            this.SendViaEmail();
        }
        #endregion

        #region Drill in Report View

        /// <summary>
        /// The drill-in panel's Visibility is the only record of whether drill-in is open; Show and
        /// Hide switch it.
        /// </summary>
        private bool IsDrillInViewShown
        {
            get { return this.drillInControl_DrillInView.Visibility == System.Windows.Visibility.Visible; }
        }

        /// <summary>
        /// Clicks that hit no data point are ignored. For a slice, it explodes only that slice,
        /// shows the drill-in panel, and marks the portlet DrilledIn unless it is maximized. It
        /// then builds a new drill-in view with the same date range, node filter and branch as this
        /// report.
        /// </summary>
        private void xamChart_PieChart_MouseLeftButtonDown(object eventSender, System.Windows.Input.MouseButtonEventArgs eventArgs)
        {
            var hitTestArgs = this.xamChart_PieChart.HitTest(eventArgs);

            var dataPoint = hitTestArgs.SelectedObject as Infragistics.Windows.Chart.DataPoint;
            if (dataPoint == null)
            {
                return;
            }

            this.ExplodeChartDataPoint(dataPoint);

            // Show drill in view
            if (!this.IsDrillInViewShown)
            {
                this.ShowDrillInView();
            }

            // Set portlet to drill in view
            var portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.DrilledIn;
            }

            var statusItem = (MediaAssuranceStatusItem)dataPoint.ExtraParameters;

            var drillInView = new MediaAssuranceDrillInView(statusItem.StatusType);
            drillInView.Portlet = this.Parent as Portlet;
            drillInView.DateRange = this.DateRange;
            drillInView.NodeFilter = this.NodeFilter;
            drillInView.Parameters = new BranchParameter[] { this.BranchParameter };

            // Set drill in view title
            string closeButtonText = this.FormatDrillInViewTitle(statusItem.StatusType, statusItem.Count);
            this.drillInControl_DrillInView.CloseButtonText = closeButtonText;
            this.drillInControl_DrillInView.Content = drillInView;

            // Called only after all filters are assigned, so the drill-in's first query uses them.
            drillInView.Refresh();
        }

        /// <summary>
        /// Both rows get a 1-star height, so the summary and the drill-in split the available
        /// height equally.
        /// </summary>
        private void ShowDrillInView()
        {
            this.gridRow_SummaryView.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
            this.gridRow_DrillInView.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
            this.drillInControl_DrillInView.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// The drill-in row shrinks to Auto and the control collapses, so it takes no space. The
        /// summary row keeps its star height.
        /// </summary>
        private void HideDrillInView()
        {
            this.gridRow_DrillInView.Height = System.Windows.GridLength.Auto;
            this.drillInControl_DrillInView.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Mirrors the click handler in reverse. Maximized portlets keep their status, and no slice
        /// stays exploded.
        /// </summary>
        private void drillInControl_DrillInView_Closing(object sender, System.Windows.RoutedEventArgs e)
        {
            this.HideDrillInView();

            var portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.DrillInClosed;
            }
            this.ExplodeChartDataPoint(null);
        }

        /// <summary>
        /// Uses the same status names as GetStatusTypeName, combined with the count through the
        /// localized title format. The result becomes the close button text.
        /// </summary>
        private string FormatDrillInViewTitle(MediaAssuranceStatusType statusType, int count)
        {
            var statusTypeName = string.Empty;
            switch (statusType)
            {
                case MediaAssuranceStatusType.NodesWithAssuredSessions:
                    statusTypeName = WPFDashboard.MediaAssuranceReport_StatusItemType_NodesWithAssuredSessions;
                    break;
                case MediaAssuranceStatusType.NodesWithoutAssuredSessions:
                    statusTypeName = WPFDashboard.MediaAssuranceReport_StatusItemType_NodesWithoutAssuredSessions;
                    break;
                default:
                    break;
            }

            return string.Format(WPFDashboard.MediaAssuranceReport_DrillInTitleFormat,
                statusTypeName, count);
        }
        #endregion

        /// <summary>
        /// Clears the Exploded parameter from every point, then explodes the given point if there
        /// is one; passing null only clears. Breaking right after Remove stops the enumeration of a
        /// collection that was just changed, so at most one Exploded entry is removed per point.
        /// </summary>
        private void ExplodeChartDataPoint(DataPoint toBeExploded)
        {
            foreach (var dataPoint in this.xamChart_PieChart.Series[0].DataPoints)
            {
                foreach (var chartParameter in dataPoint.ChartParameters)
                {
                    if (chartParameter.Type == ChartParameterType.Exploded)
                    {
                        dataPoint.ChartParameters.Remove(chartParameter);
                        break;
                    }
                }
            }

            if (toBeExploded != null)
            {
                toBeExploded.ChartParameters.Add(
                    ChartParameterType.Exploded,
                    true);
            }
        }

        /// <summary>
        /// Writes a title with the local timestamp, a comma-joined filter row, the pagination line,
        /// the report body, and the drill-in sections when they are shown. If GetCSVStreamWriter
        /// returns null, nothing is written.
        /// </summary>
        private void SaveAsCSV()
        {
            StreamWriter outputWriter = CSVGenerator.GetCSVStreamWriter(DefaultCSVNames.Report213_MediaAssuranceReport);
            if (outputWriter == null)
            {
                return;
            }

            try
            {
                //Add Title
                string reportTitle = CSVGenerator.EscapeToCSV(
                    string.Format("{0} - {1}", WPFDashboard.MediaAssuranceReport_Title, DateTime.Now.ToString("G")));
                // DateTime.Now.ToString("G") uses the current culture's general date/time pattern.
                outputWriter.WriteLine(reportTitle);
                outputWriter.WriteLine();

                //Add filter summary
                List<string> filterParts = new List<string>();
                filterParts.Add(CSVGenerator.EscapeToCSV(
                    string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter, false))));

                filterParts.Add(CSVGenerator.EscapeToCSV(
                    string.Format("{0} {1} {2}", WPFDashboard.MediaAssuranceReport_bkpInLast, this.DateRange.ToString(), WPFDashboard.days)));
                filterParts.Add(DashboardFilterUtil.GetNodeFilterString(this.NodeFilter));

                for (int index = 0; index < filterParts.Count; index++)
                {
                    if (index != 0)
                    {
                        outputWriter.Write(",");
                    }

                    outputWriter.Write(filterParts[index]);
                }
                outputWriter.WriteLine();
                // CSVGenerator.Save writes to BaseStream directly, bypassing the writer's buffer.
                // Each Flush before such a call keeps the buffered text ahead of the table in the
                // file.
                outputWriter.Flush();

                //Add this report as a plain table
                //Add pagination descriptions
                outputWriter.WriteLine(CSVGenerator.EscapeToCSV(
                   string.Format("{0} {1}", paginationBar_Details.PageDescription, this.TextBlock_PaginationCountPage.Text)));
                outputWriter.Flush();

                switch (this.ReportType)
                {
                    case TReportType.PieChart:
                        {
                            if (this.statusItems != null)
                            {
                                // Exports the status items kept from the last pie result, as
                                // "name,count" rows. Nothing is read from the chart controls here.
                                for (int index = 0; index < this.statusItems.Length; index++)
                                {
                                    outputWriter.Write(CSVGenerator.EscapeToCSV(GetStatusTypeName(this.statusItems[index].StatusType)));
                                    outputWriter.Write(",");
                                    outputWriter.Write(this.statusItems[index].Count);
                                    outputWriter.WriteLine();
                                }
                            }
                            break;
                        }

                    case TReportType.Table:
                        {
                            // Exports the currently shown page of sessions, with dates and numbers
                            // reformatted by GetSessionListDataTable.
                            var dataTable = this.GetSessionListDataTable(this.listView_SessionList);
                            CSVGenerator.Save(outputWriter.BaseStream, dataTable);
                            break;
                        }

                    default:
                        break;
                }
                outputWriter.WriteLine();

                if (this.IsDrillInViewShown)
                {
                    outputWriter.Flush();
                    var drillInView = (this.drillInControl_DrillInView.Content as MediaAssuranceDrillInView);
                    // The drill-in title reuses the close button text, which holds the status name
                    // and count.
                    outputWriter.WriteLine(CSVGenerator.EscapeToCSV(this.drillInControl_DrillInView.CloseButtonText));
                    outputWriter.Flush();

                    //Output DrillInView
                    var nodeListDataTable = new System.Data.DataTable();
                    ListViewLinqUtil.GetDataTable(drillInView.listView_NodeList, ref nodeListDataTable);
                    CSVGenerator.Save(outputWriter.BaseStream, nodeListDataTable);
                    outputWriter.WriteLine();

                    var title = string.Format(WPFDashboard.MediaAssuranceReport_Print_SessionListTitleFormat,
                        drillInView.CurrentNode.BranchName, drillInView.CurrentNode.Name);
                    outputWriter.WriteLine(CSVGenerator.EscapeToCSV(title));
                    outputWriter.Flush();

                    var dataTable = this.GetSessionListDataTable(drillInView.listView_SessionList);
                    CSVGenerator.Save(outputWriter.BaseStream, dataTable);
                    outputWriter.WriteLine();
                }
            }
            finally
            {
                // Closing in finally releases the file even when writing throws, and it also
                // flushes any text still buffered.
                outputWriter.Close();
            }
        }

        /// <summary>
        /// Converts a session list view to a DataTable, then rewrites three columns found by their
        /// localized header names. ScanTime goes through the date converter, and TotalFiles and
        /// TotalKB go through the number converter. Cells are cast to string, and values that fail
        /// to parse keep their original text.
        /// </summary>
        private System.Data.DataTable GetSessionListDataTable(System.Windows.Controls.ListView listView_SessionList)
        {
            var dataTable = new System.Data.DataTable();
            ListViewLinqUtil.GetDataTable(listView_SessionList, ref dataTable);

            var dateConverter = new DefaultDateTimeToNAConverter();
            var numberToStringConverter = new NumberToStringConverter();
            //Format the date string
            foreach (DataRow row in dataTable.Rows)
            {
                DateTime dateValue;
                if (DateTime.TryParse((string)row[WPFDashboard.MediaAssuranceReport_SessionList_ScanTime], out dateValue))
                {
                    row[WPFDashboard.MediaAssuranceReport_SessionList_ScanTime] = dateConverter.Convert(dateValue, typeof(string), null, null);
                }

                int i;
                if (int.TryParse((string)row[WPFDashboard.MediaAssuranceReport_SessionList_TotalFiles], out i))
                {
                    row[WPFDashboard.MediaAssuranceReport_SessionList_TotalFiles] = numberToStringConverter.Convert(i, typeof(string), null, null);
                }

                long l;
                if (long.TryParse((string)row[WPFDashboard.MediaAssuranceReport_SessionList_TotalKB], out l))
                {
                    row[WPFDashboard.MediaAssuranceReport_SessionList_TotalKB] = numberToStringConverter.Convert(l, typeof(string), null, null);
                }

            }
            return dataTable;
        }

        /// <summary>
        /// Prints the same HTML that email uses, built with forEmail false.
        /// </summary>
        private void Print()
        {
            PrintUtil.Print(this.BuildHtmlReport(false));
        }

        /// <summary>
        /// BuildHtmlReport runs before the attachment is added. In pie mode it writes the GIF that
        /// is then attached from the temp path.
        /// </summary>
        private void SendViaEmail()
        {
            var dialog = new SendEmailDialog();
            dialog.Owner = System.Windows.Application.Current.MainWindow;
            dialog.DefaultMailSubject = WPFDashboard.MediaAssuranceReport_Title;
            dialog.MailContent = this.BuildHtmlReport(true);
            if (this.ReportType == TReportType.PieChart)
            {
                dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + "\\MediaAssuranceReport.gif");
            }
            dialog.ShowDialog();
        }

        /// <summary>
        /// In pie mode, the chart area is rendered to a GIF in the temp path and referenced by URL.
        /// In table mode, the current session page is exported as a table. A drill-in section is
        /// added whenever the drill-in view is visible.
        /// </summary>
        private string BuildHtmlReport(bool forEmail)
        {
            string chartImage = "";
            System.Data.DataTable dataTable = null;

            if (this.ReportType == TReportType.PieChart)
            {
                string chartImagePath = "\\MediaAssuranceReport.gif";
                // A legend taller than the default chart height enlarges the image to the legend's
                // height plus 5. For example, a 300-unit legend gives a 305-high image at the
                // default width.
                if (this.itemsControl_PieChartLegend.ActualHeight > PrintUtil.DefaultChartHeight)
                {
                    PrintUtil.SaveChartImageToFile(chartImagePath, this.grid_Summary, this.border_Summary,
                        PrintUtil.DefaultChartWidth, this.itemsControl_PieChartLegend.ActualHeight + 5 /*5 is for margin*/);
                }
                else
                {
                    PrintUtil.SaveChartImageToFile(chartImagePath, this.grid_Summary, this.border_Summary);
                }
                chartImage = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + chartImagePath, !forEmail);

            }
            else if (this.ReportType == TReportType.Table)
            {
                dataTable = GetSessionListDataTable(this.listView_SessionList);
            }

            // Setup print template
            var reportTemplate = new MediaAssuranceReportPrintTemplate();
            reportTemplate.Title = WPFDashboard.MediaAssuranceReport_Title;
            reportTemplate.Description = WPFDashboard.MediaAssuranceReport_Desc;
            reportTemplate.ReportType = this.ReportType;
            reportTemplate.DateRange = this.DateRange;
            reportTemplate.NodeFilter = this.NodeFilter;
            reportTemplate.ChartImagePath = chartImage;
            reportTemplate.SessionList = dataTable;
            reportTemplate.HasDrillInView = false;
            reportTemplate.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);
            reportTemplate.PageDesc = this.paginationBar_Details.PageDescription;
            reportTemplate.PageCountDesc = this.TextBlock_PaginationCountPage.Text;

            if (this.IsDrillInViewShown)
            {
                var drillInView = (this.drillInControl_DrillInView.Content as MediaAssuranceDrillInView);
                var drillInNodeList = new System.Data.DataTable();
                ListViewLinqUtil.GetDataTable(drillInView.listView_NodeList, ref drillInNodeList);

                var drillInSessionList = this.GetSessionListDataTable(drillInView.listView_SessionList);

                var drillInSessionListTitle = string.Format(WPFDashboard.MediaAssuranceReport_Print_SessionListTitleFormat,
                        drillInView.CurrentNode.BranchName, drillInView.CurrentNode.Name);

                reportTemplate.HasDrillInView = true;
                reportTemplate.DrillInStatusType = this.drillInControl_DrillInView.CloseButtonText;
                reportTemplate.DrillInNodeList = drillInNodeList;
                reportTemplate.DrillInSessionListTitle = drillInSessionListTitle;
                reportTemplate.DrillInSessionList = drillInSessionList;
            }

            return reportTemplate.ToString();
        }

        /// <summary>
        /// Does nothing when no row is selected. It reads NodeName and BranchId from the anonymous
        /// row built in FillListView, so BranchId must be a long for the cast to succeed. It then
        /// shows node details at the cursor's screen position.
        /// </summary>
        private void OnContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            var obj = this.listView_SessionList.SelectedItem;
            if (obj == null)
                return;

            string nodeName = (string)obj.GetType().GetProperty("NodeName").GetValue(obj, null);
            long branchId = (long)obj.GetType().GetProperty("BranchId").GetValue(obj, null);

            var point = this.PointToScreen(new System.Windows.Point(e.CursorLeft, e.CursorTop));
            NodeInfoDialog.ShowDialog(point, nodeName, branchId);
        }

        /// <summary>
        /// The IsEnabled check ignores the selection changes caused while the list is refilled
        /// below. Disabling updates during LoadGroups means one Refresh runs for the new branch
        /// instead of several.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.IsLoaded && this.ComboBox_Branch.IsEnabled)
            {
                IPortlet portlet = this;

                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                this.IsUpdateViewDisabled = false;

                portlet.Refresh();
            }
        }

        /// <summary>
        /// Subscribes for as long as the control stays loaded, then applies the branch list already
        /// published by the dispatcher.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// Disabling the combo box while ItemsSource is swapped keeps
        /// ComboBox_Branch_SelectionChanged from acting. Setting SelectedIndex after re-enabling it
        /// triggers the single refresh for the first branch. A null list leaves the box unchanged.
        /// </summary>
        void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
            {
                return;
            }

            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        /// <summary>
        /// Assigns -1 for the last page and the page number otherwise, then reloads. UpdateView
        /// reads the Pagination property again, which resets Page from the bar.
        /// </summary>
        private void paginationBar_Details_PageChanged(object sender, PaginationEventArgs e)
        {
            this.Pagination.Page = e.IsLastPage ? -1 : e.Page;
            this.UpdateView();
        }

        /// <summary>
        /// Stores the sort column and direction on the shared pagination object. Reloading is left
        /// to the bar's go-to-first-page action rather than to a direct UpdateView call here.
        /// </summary>
        private void listView_SessionList_ColumnHeaderClicked(object sender, ColumnHeaderClickedArgs e)
        {
            this.Pagination.SortName = e.SortName;
            this.Pagination.IsASC = e.IsASC;

            if (this.paginationBar_Details != null)
                paginationBar_Details.PerformGoFirstPage();
        }

        /// <summary>
        /// Builds a new filter on each read from the group box, the name pattern and the tier.
        /// Requests, the drill-in view and exports each get the values current at that moment.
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
    }
}
