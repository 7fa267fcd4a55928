/*
 * Lists the backup nodes whose last backup failed, for a chosen branch, date range and node
 * filter, and shows the logs of a picked node in a drill-in pane below the list. UpdateView takes
 * a snapshot of the query inputs and runs the query on a BackgroundWorker. The completion handler
 * rebuilds a DataTable, selects the first row and flags the drill-in for rebuilding. A selection
 * change records a pending node and branch and restarts a half-second timer; the timer tick, or a
 * click on a row while the pane is closed, copies the pending values into the current ones and
 * rebuilds the logs report. Save, Print and SendViaEmail export the stored table in the grid's
 * current column and sort order, and add the logs section only while the drill-in pane is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Dashboard.TopBackupFailedNodesReport;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;


namespace ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport
{
    public partial class NodesWhoesLastBackupFailedReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// Holds the query inputs, gathered on the UI thread and passed as the worker argument, so
        /// DoWork never reads dependency properties or controls from its background thread.
        /// </summary>
        private class BkWorkerParam
        {
            public int dateRange;
            public NodeFilter filter;
            public BranchParameter[] BranchParameters;
        }

        /// <summary>
        /// At 100 ns per tick, 5,000,000 ticks is a 0.5 second delay; it becomes the selection
        /// timer's interval.
        /// </summary>
        private const long selectDelayTicks = 5 * 1000 * 1000;

        /// <summary>
        /// The current pair identifies the node and branch whose logs the drill-in pane shows.
        /// </summary>
        private long currentBranchId = 0;
        private string currentBranchName = "";
        /// <summary>
        /// The pending pair holds the latest list selection that has not yet been applied to the
        /// drill-in pane.
        /// </summary>
        private long pendingBranchId = 0;
        private string pendingBranchName = "";

        /// <summary>
        /// Guards the one-time setup in This_Loaded, because Loaded can fire again each time the
        /// control re-enters the visual tree.
        /// </summary>
        private bool isNeverLoaded = true;
        private bool isDrillInViewShown = true;
        /// <summary>
        /// Keeps the last completed result and is replaced as a whole on each reload; CSV, print
        /// and e-mail exports read rows from here, not from the list's items.
        /// </summary>
        private DataTable nodeDataTable = null;
        private string currentNodeName = "";
        /// <summary>
        /// Passed unchanged to every new logs report; nothing in this control changes it.
        /// </summary>
        private int currentSeverityFilter = 2;
        private string pendingNodeName = "";
        private double drillInViewHeight;
        /// <summary>
        /// Set after a reload selects the first row, so the next tick or row click rebuilds the
        /// logs even when the node and branch match the ones already shown.
        /// </summary>
        private bool needRefreshDrillInView = false;
        /// <summary>
        /// While true, UpdateView returns at once, so any Refresh raised during a group reload is
        /// ignored and only the explicit Refresh after it starts a query.
        /// </summary>
        private bool isUpdateViewDisabled = false;
        private DispatcherTimer selectChangeTimer = null;
        private BackgroundWorker bkWorkerGetData = null;

        /* Report's calling parameter */
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(NodesWhoesLastBackupFailedReport), new PropertyMetadata(7));
        /// <summary>
        /// These two values are persisted through the Preference attribute; the query's group is
        /// read from the group box's GroupFilter, not from these properties.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(NodesWhoesLastBackupFailedReport), new PropertyMetadata(false));
        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(NodesWhoesLastBackupFailedReport), new PropertyMetadata(null));
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(NodesWhoesLastBackupFailedReport), new PropertyMetadata(""));
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(NodesWhoesLastBackupFailedReport), new PropertyMetadata(-1));

        /* Data model */
        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(NodesWhoesLastBackupFailedReport), new PropertyMetadata(UIBranchParameter.DefaultValue));

        /// <summary>
        /// Maps each data column to its localized header. GetOrderedColumnList matches these
        /// display names against the GridView headers, so a grid column appears in exports only if
        /// its header equals one of these strings; the order here does not affect export order.
        /// </summary>
        private static List<TableColumnDefinition> nodeListColumnList = new List<TableColumnDefinition>()
        {
            new TableColumnDefinition("BranchName", WPFDashboard.BranchColumnName, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("NodeName", WPFDashboard.NodeName, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("FailureTime", WPFDashboard.FailureTime, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("Throughput", WPFDashboard.Throughput, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("FailureCount", WPFDashboard.FailedCount, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("DaysSinceLastSuccess", WPFDashboard.DaysSinceLastSuccessful, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("JobName", WPFDashboard.JobName, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("JobId", WPFDashboard.JobStatus_Column_ID, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("MakeupJobStatus", WPFDashboard.MakeupJobStatus, TableColumnDefinition.HorizontalAlignment.Center)
        };


        /// <summary>
        /// Used only to build the printed and e-mailed logs section; SaveNodeLogs renames the raw
        /// log columns itself.
        /// </summary>
        private static List<TableColumnDefinition> nodeLogsColumnList = new List<TableColumnDefinition>()
        {
            new TableColumnDefinition("Severity", WPFDashboard.JobLog_Column_Severity, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("LogTime", WPFDashboard.JobLog_Column_Time, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("MsgText", WPFDashboard.JobLog_Column_Message, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("ServerHost", WPFDashboard.JobLog_Column_Server, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("AgentHost", WPFDashboard.JobLog_Column_Agent, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("JobId", WPFDashboard.JobLog_Column_ID, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("SessionNumber", WPFDashboard.JobLog_Column_Number, TableColumnDefinition.HorizontalAlignment.Center)
        };

        #region Initialization and Events
        /// <summary>
        /// Wires every handler before the first load. The selection timer stays disabled until a
        /// selection change starts it.
        /// </summary>
        public NodesWhoesLastBackupFailedReport()
        {
            InitializeComponent();

            this.selectChangeTimer = new DispatcherTimer();
            this.selectChangeTimer.Tick += new EventHandler(selectChangeTimer_Tick);
            this.selectChangeTimer.IsEnabled = false;

            // Starts with an empty table that has the full schema, so an export before the first
            // query completes writes headers and no rows.
            this.nodeDataTable = new DataTable();
            AddColumnsToNodeDataTable(nodeDataTable);

            this.Loaded += new RoutedEventHandler(This_Loaded);
            // Each filter control change ends in Refresh, which does nothing until the control has
            // loaded.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { Refresh(); };
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => { Refresh(); };
            this.nodeTierBox_NodeTier.ValueChanged += (sender, e) => { Refresh(); };

            // Registered with handledEventsToo set to true, because ListView items mark
            // MouseLeftButtonDown as handled while selecting; without it, clicks on rows would
            // never reach this handler.
            this.listView_NodeList.AddHandler(ListView.MouseLeftButtonDownEvent, new RoutedEventHandler(listView_NodeList_MouseLeftButtonDown), true);
            this.listView_NodeList.SelectionChanged += new SelectionChangedEventHandler(listView_NodeList_SelectionChanged);

            this.drillInControl_NodeLogs.Closing += new RoutedEventHandler(drillInControl_NodeLogs_Closing);

            this.image_Refresh.MouseLeftButtonDown += new MouseButtonEventHandler(image_Refresh_MouseLeftButtonDown);
            this.image_Save.MouseLeftButtonDown += new MouseButtonEventHandler(image_Save_MouseLeftButtonDown);
            this.image_Print.MouseLeftButtonDown += new MouseButtonEventHandler(image_Print_MouseLeftButtonDown);
            this.image_Email.MouseLeftButtonDown += new MouseButtonEventHandler(image_Email_MouseLeftButtonDown);

            this.listView_NodeList.RightButtonDownSelection = false;

            // Creates the first worker; UpdateView replaces it whenever a fetch is still running.
            InitGetDataBackgroundWorker();
        }

        /// <summary>
        /// Subscribes to branch changes through BranchNavigationEventDispatcher and applies the
        /// branches it already holds, so the combo is filled before the control loads.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// Disabling the combo while swapping ItemsSource makes ComboBox_Branch_SelectionChanged
        /// ignore the selection change caused by the swap. Setting index 0 after re-enabling then
        /// raises one change that reloads groups and refreshes.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Before the first load, a branch change only updates the combo; the first fetch comes
            // from This_Loaded.
            if (this.IsLoaded && ComboBox_Branch.IsEnabled)
            {
                // Group loading is wrapped in the disabled flag so a group change it causes cannot
                // start a fetch for a half-updated filter; Refresh runs once afterwards.
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;
                Refresh();
            }
        }

        /// <summary>
        /// The getter reads BranchParameterProperty, but the setter never writes it directly; it
        /// hands the value to CentralModeUtil together with the branch combo.
        /// </summary>
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            set { CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value); }
        }

        /// <summary>
        /// Raises PropertyChanged but does not refresh; the reload comes from the pattern box's
        /// PatternChanged handler.
        /// </summary>
        [Preference]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                NotifyPropertyChanged("NodeNamePattern");
            }
        }

        /// <summary>
        /// Like NodeNamePattern, this only stores and notifies; the reload comes from the tier
        /// box's ValueChanged handler.
        /// </summary>
        [Preference]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set
            {
                SetValue(NodeTierProperty, value);
                NotifyPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// Gives the summary row and the drill-in row equal star heights, so each takes half of the
        /// report area.
        /// </summary>
        private void ShowDrillInView()
        {
            this.gridRow_SummaryView.Height = new GridLength(1, GridUnitType.Star);
            this.gridRow_DrillInView.Height = new GridLength(1, GridUnitType.Star);
            this.drillInControl_NodeLogs.Visibility = Visibility.Visible;
            this.isDrillInViewShown = true;
        }

        /// <summary>
        /// The drill-in row becomes Auto-sized, so the collapsed pane takes no space and the
        /// summary row fills the rest.
        /// </summary>
        private void HideDrillInView()
        {
            this.drillInViewHeight = this.gridRow_DrillInView.ActualHeight;
            this.gridRow_DrillInView.Height = GridLength.Auto;
            this.drillInControl_NodeLogs.Visibility = Visibility.Collapsed;
            this.isDrillInViewShown = false;
        }

        /// <summary>
        /// WorkerSupportsCancellation must be true, or the CancelAsync call in UpdateView throws
        /// InvalidOperationException.
        /// </summary>
        private void InitGetDataBackgroundWorker()
        {
            this.bkWorkerGetData = new BackgroundWorker();
            this.bkWorkerGetData.DoWork += new DoWorkEventHandler(bkWorkerGetData_DoWork);
            this.bkWorkerGetData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorkerGetData_RunWorkerCompleted);
            this.bkWorkerGetData.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Runs on every refresh. It returns early before initialization, while updates are
        /// disabled, or when no branch is selected. Otherwise it closes the pane and clears the
        /// list before starting the new fetch.
        /// </summary>
        private void UpdateView()
        {
            if (!this.IsInitialized || IsUpdateViewDisabled) return;

            if (this.BranchParameter == null) return;
            
            HideDrillInView();
            this.listView_NodeList.ItemsSource = null;

            // A fetch still running is asked to cancel and a fresh worker replaces it, so its late
            // completion cannot reach the new worker's handler; the old worker's own completion
            // still fires but is ignored.
            if (this.bkWorkerGetData.IsBusy)
            {
                this.bkWorkerGetData.CancelAsync();
                InitGetDataBackgroundWorker();
            }

            // The snapshot turns the single selected branch into a one-element array of
            // BranchParameter for the query.
            BkWorkerParam param = new BkWorkerParam();
            param.dateRange = DateRange;
            param.filter = NodeFilter;
            param.BranchParameters = new BranchParameter[] { (BranchParameter)this.BranchParameter };

            this.bkWorkerGetData.RunWorkerAsync(param);
            this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
            this.textBlock_TableStatus.Visibility = Visibility.Visible;

            (this.Parent as Portlet).IsLongWorkInProgressing = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Any exception thrown by the query is caught by
        /// BackgroundWorker and comes back as Error in the completion handler. DoWork never checks
        /// CancellationPending, so a superseded query still runs to its end.
        /// </summary>
        private void bkWorkerGetData_DoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            BkWorkerParam param = (BkWorkerParam)eventArgs.Argument;
            DBService ASDB = ServiceManager.ASDB;
            NodeWhoseLastBackupFailed[] result = ASDB.QueryNodesWhoseLastBackupFailed(param.dateRange, param.filter, param.BranchParameters);
            eventArgs.Result = result;
        }

        /// <summary>
        /// An error or a cancellation both become an empty array, so the list shows the no-data
        /// message instead of an error.
        /// </summary>
        private void bkWorkerGetData_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            NodeWhoseLastBackupFailed[] nodeArray = null;
            if (eventArgs.Error != null)
            {
                //error
                nodeArray = new NodeWhoseLastBackupFailed[0];
            }
            else if (eventArgs.Cancelled)
            {
                nodeArray = new NodeWhoseLastBackupFailed[0];
            }
            else
            {
                nodeArray = eventArgs.Result as NodeWhoseLastBackupFailed[];
            }

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Only the completion of the worker currently held applies its result. A replaced
                // worker's late completion returns here, leaving the list and the busy flag to the
                // newer fetch.
                if (eventSender != this.bkWorkerGetData) return;
                UpdateNodeList_AfterGetDataComplete(nodeArray);

                Portlet portlet = this.Parent as Portlet;
                portlet.IsLongWorkInProgressing = false;
            }));
        }

        /// <summary>
        /// One schema serves both the initial table and each rebuilt one. The names must match
        /// nodeListColumnList and the by-name reads of NodeName, BranchID and BranchName in the
        /// selection and context-menu handlers.
        /// </summary>
        private void AddColumnsToNodeDataTable(DataTable dataTable)
        {
            dataTable.Columns.Add("NodeName", typeof(string));
            dataTable.Columns.Add("FailureTime", typeof(DateTime));
            dataTable.Columns.Add("Throughput", typeof(double));
            dataTable.Columns.Add("FailureCount", typeof(int));
            dataTable.Columns.Add("DaysSinceLastSuccess", typeof(int));
            dataTable.Columns.Add("JobName", typeof(string));
            dataTable.Columns.Add("JobId", typeof(int));
            dataTable.Columns.Add("MakeupJobStatus", typeof(string));
            dataTable.Columns.Add("BranchName", typeof(string));
            dataTable.Columns.Add("BranchID", typeof(long));
        }

        /// <summary>
        /// Builds a fresh table, binds its default view to the list, and only then swaps it into
        /// nodeDataTable, so exports always see a complete result.
        /// </summary>
        private void UpdateNodeList_AfterGetDataComplete(NodeWhoseLastBackupFailed[] nodeArray)
        {
            DataTable dataTable = new DataTable();
            AddColumnsToNodeDataTable(dataTable);

            foreach (NodeWhoseLastBackupFailed node in nodeArray)
            {
                DataRow row = dataTable.NewRow();
                row["BranchName"] = node.BranchName;
                row["BranchID"] = node.BranchID;
                row["NodeName"] = node.NodeName;
                row["FailureTime"] = node.FailureTime;
                row["Throughput"] = node.Throughput;
                row["FailureCount"] = node.FailureCount;
                row["DaysSinceLastSuccess"] = node.DaysSinceLastSuccess;
                row["JobName"] = node.JobName;
                row["JobId"] = node.JobId;
                // The raw makeup status is stored as display text, converted with JSStatus.Unknown
                // as the second argument.
                row["MakeupJobStatus"] = JobBackupStatusUtil.MakeupJobStatusToString(node.MakeupJobStatus, JSStatus.Unknown);
                dataTable.Rows.Add(row);
            }

            this.listView_NodeList.ItemsSource = dataTable.DefaultView;

            // A pane still open at this point is closed, and the portlet is marked dirty unless it
            // is maximized.
            if (this.drillInControl_NodeLogs.Visibility != Visibility.Collapsed)
            {
                HideDrillInView();

                Portlet portlet = (Portlet)this.Parent;
                if (portlet.PortletStatus != PortletStatus.Maximized)
                {
                    portlet.PortletStatus = PortletStatus.IsDirty;
                }
            }

            // Selecting the first row fires SelectionChanged, which records the pending node and
            // starts the timer. The pane is closed, so the tick does nothing and the flag stays
            // set; the user's next row click opens the pane and rebuilds the logs, even for the
            // same node.
            if (listView_NodeList.Items.Count > 0)
            {
                listView_NodeList.SelectedItem = listView_NodeList.Items[0];
                this.needRefreshDrillInView = true;
            }
            
            this.nodeDataTable = dataTable;
            // With no rows, the no-data message stays visible and the list's alignment is left
            // unchanged.
            if (listView_NodeList.Items.Count == 0)
            {
                textBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                textBlock_TableStatus.Visibility = Visibility.Visible;
                return;
            }
            textBlock_TableStatus.Visibility = Visibility.Hidden;
            listView_NodeList.VerticalAlignment = VerticalAlignment.Stretch;
        }

        /// <summary>
        /// Replaces the pane's content with a new logs report for the current node and branch, and
        /// does nothing while the pane is closed. The exports later cast this content back to
        /// TopBackupFailedNodeLogsReport.
        /// </summary>
        private void UpdateNodeLogs()
        {
            if (!this.isDrillInViewShown) return;

            this.drillInControl_NodeLogs.CloseButtonText = this.currentNodeName;
            this.drillInControl_NodeLogs.TitleToolTip = this.currentNodeName;

            TopBackupFailedNodeLogsReport r 
                = new TopBackupFailedNodeLogsReport(this.Parent as Portlet, this.DateRange, this.currentNodeName, this.currentSeverityFilter, true, this.currentBranchId);
            this.drillInControl_NodeLogs.Content = r;
        }
        #endregion
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Event Handlers
        /// <summary>
        /// Restores saved preferences before loading groups, so LoadGroups sees the restored
        /// branch. It also registers a handler that writes preferences back each time
        /// PreferenceManager raises Save.
        /// </summary>
        private void This_Initialized(object eventSender, EventArgs eventArgs)
        {
            PreferUtil.InitPreference(this);

            NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);

            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }


        /// <summary>
        /// Runs its body only on the first Loaded: it closes the pane, binds the report width, then
        /// starts the first fetch.
        /// </summary>
        private void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
        {
            if (this.isNeverLoaded == true)
            {
                HideDrillInView();

                // The report grid's width is recomputed by MultiWidthConverter, with the toolbar
                // grid as parameter, whenever the scroll viewer's or the toolbar's ActualWidth
                // changes.
                MultiBinding widthBinding = new MultiBinding();
                widthBinding.Converter = new MultiWidthConverter();
                widthBinding.ConverterParameter = this.grid_Toolbar;

                Binding scrollViewerBinding = new Binding();
                scrollViewerBinding.ElementName = "scrollViewer_Portlet";
                scrollViewerBinding.Path = new PropertyPath("ActualWidth");
                widthBinding.Bindings.Add(scrollViewerBinding);

                Binding toolbarBinding = new Binding();
                toolbarBinding.ElementName = "grid_Toolbar";
                toolbarBinding.Path = new PropertyPath("ActualWidth");
                widthBinding.Bindings.Add(toolbarBinding);

                this.grid_Report.SetBinding(Grid.WidthProperty, widthBinding);
                UpdateView();
                this.isNeverLoaded = false;
            }
        }

        /// <summary>
        /// Writes preferences again when the application exits.
        /// </summary>
        private void Application_Exit(object eventSender, ExitEventArgs eventArgs)
        {
            PreferUtil.SavePreference(this);
        }
        #endregion

        /// <summary>
        /// Routes date-range text edits through IPortlet.Refresh, which runs only after the control
        /// has loaded.
        /// </summary>
        private void comboBox_DateRange_TextChanged(object eventSender, TextChangedEventArgs eventArgs)
        {
            (this as IPortlet).Refresh();
        }
        
        /// <summary>
        /// Records the newly selected row as pending and restarts the timer. Moving through five
        /// rows within 0.5 s therefore produces a single tick, for the last row only.
        /// </summary>
        private void listView_NodeList_SelectionChanged(object eventSender, SelectionChangedEventArgs eventArgs)
        {
            DataRowView rowView = (DataRowView)listView_NodeList.SelectedItem;
            if (rowView == null) return;
            this.pendingNodeName = (string)rowView["NodeName"];
            // The unboxing cast requires BranchID to stay a long column, as
            // AddColumnsToNodeDataTable declares it.
            this.pendingBranchId = (long)rowView["BranchID"];
            object branchName = rowView["BranchName"];
            // A missing branch name becomes an empty string, so the later comparison and display
            // never deal with DBNull.
            if (branchName == null || branchName is DBNull)
                pendingBranchName = string.Empty;
            else
                pendingBranchName = (string)branchName;

            this.selectChangeTimer.Stop();
            this.selectChangeTimer.Interval = new TimeSpan(selectDelayTicks);
            this.selectChangeTimer.Start();
        }

        /// <summary>
        /// Stopping first makes the timer fire once per burst of selections. While the pane is
        /// closed, the pending values are kept for the row-click handler.
        /// </summary>
        private void selectChangeTimer_Tick(object eventSender, EventArgs eventArgs)
        {
            this.selectChangeTimer.Stop();
            if (this.isDrillInViewShown)
            {
                if (this.currentNodeName != this.pendingNodeName ||
                    currentBranchId != pendingBranchId ||
                    this.needRefreshDrillInView)
                {
                    this.currentNodeName = this.pendingNodeName;
                    this.currentBranchName = this.pendingBranchName;
                    this.currentBranchId = this.pendingBranchId;
                    this.needRefreshDrillInView = false;
                    UpdateNodeLogs();
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element to its ListViewItem. Clicks on headers
        /// or empty space find none and are ignored.
        /// </summary>
        private void listView_NodeList_MouseLeftButtonDown(object eventSender, RoutedEventArgs eventArgs)
        {
            DependencyObject obj = (DependencyObject)eventArgs.OriginalSource;

            while (obj != null && (obj is ListViewItem) == false)
                obj = VisualTreeHelper.GetParent(obj);

            if (obj == null) return;

            // Only a click while the pane is closed has an effect here: it opens the pane, expands
            // the portlet unless maximized, and applies the pending selection at once instead of
            // waiting for the timer. Clicks while the pane is open are left to the selection
            // timer.
            if (this.isDrillInViewShown == false)
            {
                ShowDrillInView();
                Portlet portlet = (Portlet)this.Parent;
                if (portlet.PortletStatus != PortletStatus.Maximized)
                {
                    portlet.PortletStatus = PortletStatus.Expanded;
                }

                if (this.currentNodeName != this.pendingNodeName || currentBranchId != pendingBranchId || this.needRefreshDrillInView)
                {
                    this.currentNodeName = this.pendingNodeName;
                    this.currentBranchName = this.pendingBranchName;
                    this.currentBranchId = this.pendingBranchId;
                    this.needRefreshDrillInView = false;
                    UpdateNodeLogs();
                }
            }

        }

        /// <summary>
        /// Closing the pane marks the portlet dirty unless it is maximized, matching the close in
        /// UpdateNodeList_AfterGetDataComplete.
        /// </summary>
        private void drillInControl_NodeLogs_Closing(object eventSender, RoutedEventArgs eventArgs)
        {
            HideDrillInView();
            Portlet portlet = (Portlet)this.Parent;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.IsDirty;
            }
        }

        /// <summary>
        /// The sender's content is the row's DataRowView. BranchID is parsed from its text form
        /// before the node dialog opens at the cursor's screen position.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem typedSender = sender as ListBoxItem;
            DataRow data = ((DataRowView)typedSender.Content).Row;
            string nodeName = (string)data["NodeName"];
            Point screenPoint = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            long branchID = long.Parse(data["BranchID"].ToString());
            NodeInfoDialog.ShowDialog(screenPoint, nodeName, branchID);
        }

        private void image_Refresh_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            IPortlet portlet = this as IPortlet;
            if (portlet != null) portlet.Refresh();
        }


        private void image_Save_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            Save();
        }

        private void image_Print_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            Print();
        }

        private void image_Email_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            SendViaEmail();
        }

        #region IPortlet
        /// <summary>
        /// Before the first load this does nothing; This_Loaded performs the first fetch itself.
        /// </summary>
        public void Refresh()
        {
            if (this.IsLoaded) UpdateView();
            return;
        }
        #endregion

        #region IDashboardFilter

        /// <summary>
        /// Asks for a target file until one opens or the user cancels. Then it writes, in order,
        /// the header, the node list and, only while the pane is open, the logs, all to one stream
        /// that the using block closes.
        /// </summary>
        public void Save()
        {
            Stream stream = null;

            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Filter = "CSV Files|*.csv";
            dialog.DefaultExt = "csv";
            dialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report206_NodesWhoseLastBackupFailed);
            bool doCancel = false;

            while (true)
            {
                System.Windows.Forms.DialogResult result = dialog.ShowDialog();
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    doCancel = true;
                    break;
                }

                try
                {
                    stream = dialog.OpenFile();
                }
                catch
                {
                    MessageBoxResult boxResult = MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, dialog.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Hand);
                    if (boxResult == MessageBoxResult.OK)
                    {
                        // Retrying inserts -copy before the extension, so report.csv becomes
                        // report-copy.csv, and the dialog opens again with that name.
                        dialog.FileName = dialog.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                    else
                    {
                        doCancel = true;
                        break;
                    }
                }
                break;
            }
            if (doCancel) return;
            using (stream)
            {
                SaveHeader(stream);
                SaveNodeList(stream);
                if (this.isDrillInViewShown)
                {
                    SaveNodeLogs(stream);
                }
            }
        }

        /// <summary>
        /// The writer is flushed but not disposed, because disposing a StreamWriter closes the
        /// underlying stream that the later sections still write to.
        /// </summary>
        private void SaveHeader(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            // The first line holds the report name and the current local time in the general "G"
            // format.
            string line1 = CSVGenerator.EscapeToCSV(string.Format("{0} - {1}", WPFDashboard.ReportName_NodesWhoseLastBackupFailed, DateTime.Now.ToString("G")));
            writer.WriteLine(line1);
            writer.Flush();

            List<string> parameterList = new List<string>();
            string line2 = string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter));
            parameterList.Add(CSVGenerator.EscapeToCSV(line2));
            // With DateRange 7, this field reads the localized Last text, then 7, then the
            // localized days text.
            parameterList.Add(CSVGenerator.EscapeToCSV(string.Format("{0} {1} {2}", WPFDashboard.Last, this.DateRange.ToString(), WPFDashboard.days)));
            parameterList.Add(DashboardFilterUtil.GetNodeFilterString(this.NodeFilter));
            // Joins the branch, range and filter fields with commas, with no comma before the
            // first field.
            for (int i = 0; i < parameterList.Count; i++)
            {
                if (i != 0)
                    writer.Write(",");
                writer.Write(parameterList[i]);
            }
            writer.WriteLine();
            writer.Flush();
        }

        /// <summary>
        /// Builds an all-string table with localized headers in the grid's current column order and
        /// rows in the list's current sort. Data columns the grid does not show are left out.
        /// </summary>
        private DataTable GetDataViewForUI()
        {
            DataTable dataView = new DataTable();
            List<TableColumnDefinition> orderedColumnList = GetOrderedColumnList(nodeListColumnList, listView_NodeList);

            foreach (TableColumnDefinition column in orderedColumnList)
            {
                dataView.Columns.Add(new DataColumn(column.displayName, typeof(string)));
            }

            TopBackupFailedNodesReport.LastDayConverter daysConv = new TopBackupFailedNodesReport.LastDayConverter();

            // Select with a null filter returns every row, ordered by the list's SortString.
            foreach (DataRow data in nodeDataTable.Select(null, listView_NodeList.SortString))
            {
                DataRow newData = dataView.NewRow();
                foreach (TableColumnDefinition column in orderedColumnList)
                {
                    string convertedData = "";
                    object rawData = data[column.columnName];

                    // Days since the last success goes through LastDayConverter with the UI
                    // culture; every other value uses ToString.
                    if (column.columnName == "DaysSinceLastSuccess")
                    {
                        convertedData = (string)daysConv.Convert(rawData, typeof(string), null, System.Threading.Thread.CurrentThread.CurrentUICulture);
                    }
                    else
                    {
                        convertedData = rawData.ToString();
                    }
                    newData[column.displayName] = convertedData;
                }
                dataView.Rows.Add(newData);
            }

            return dataView;
        }

        private void SaveNodeList(Stream stream)
        {
            DataTable newDataTable = GetDataViewForUI();
            CSVGenerator.Save(stream, newDataTable);
        }

        /// <summary>
        /// Writes a blank separator line, then the node, branch, severity filter and page
        /// description taken from the open logs report, then the log rows.
        /// </summary>
        private void SaveNodeLogs(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            TopBackupFailedNodeLogsReport report = (TopBackupFailedNodeLogsReport)this.drillInControl_NodeLogs.Content;

            writer.WriteLine();
            writer.Flush();

            DataRowView selectedRowView = this.listView_NodeList.SelectedItem as DataRowView;
            if (selectedRowView != null)
            {
                writer.WriteLine(WPFDashboard.TopBackupFailedNdPrint_NodeName + selectedRowView["NodeName"] + " (" + WPFDashboard.Branch + ": " + selectedRowView["BranchName"] +  ")");
                writer.WriteLine(WPFDashboard.Severity_Filter + report.ComboBox_SeverityFilter.Text);
                writer.WriteLine(WPFDashboard.Page + " " + report.paginationBar_Logs.PageDescription);
                writer.Flush();
            }

            DataView rawColumnView = report.lv.ItemsSource as DataView;
            if (rawColumnView != null)
            {
                IList<string> headerList = new List<string>();
                GridView grid = (GridView)report.lv.View;
                foreach (GridViewColumn column in grid.Columns)
                {
                    headerList.Add(column.Header.ToString());
                }

                // Clone copies only the schema, so the loop below fills rows in the order given by
                // the logs list's sort string.
                DataTable sortedDataTable = rawColumnView.ToTable().Clone();

                foreach (DataRow row in rawColumnView.ToTable().Select(null, report.lv.SortString))
                {
                    DataRow newRow = sortedDataTable.NewRow();
                    foreach (DataColumn newColumn in sortedDataTable.Columns)
                    {
                        newRow[newColumn] = row[newColumn.ColumnName];
                    }
                    sortedDataTable.Rows.Add(newRow);
                }

                // Renames the raw log columns to the same localized strings used for headers. Each
                // of these columns must exist in the logs view, or the indexer lookup fails.
                sortedDataTable.Columns["LogTime"].ColumnName = WPFDashboard.JobLog_Column_Time;
                sortedDataTable.Columns["ServerHost"].ColumnName = WPFDashboard.JobLog_Column_Server;
                sortedDataTable.Columns["AgentHost"].ColumnName = WPFDashboard.JobLog_Column_Agent;
                sortedDataTable.Columns["JobId"].ColumnName = WPFDashboard.JobLog_Column_ID;
                sortedDataTable.Columns["SessionNumber"].ColumnName = WPFDashboard.JobLog_Column_Number;
                sortedDataTable.Columns["Severity"].ColumnName = WPFDashboard.JobLog_Column_Severity;
                sortedDataTable.Columns["MsgText"].ColumnName = WPFDashboard.JobLog_Column_Message;
                CSVGenerator.Save(stream, sortedDataTable.DefaultView, headerList);
            }
        }

        /// <summary>
        /// Linear search by data column name; an unknown name yields an empty string.
        /// </summary>
        private string GetColumnDisplayName(List<TableColumnDefinition> columnList, string columnName)
        {
            foreach (TableColumnDefinition column in columnList)
            {
                if (column.columnName == columnName)
                    return column.displayName;
            }
            return "";
        }

        /// <summary>
        /// An empty sort string gives "None". Otherwise the first space-separated token is treated
        /// as the column name, so "FailureTime DESC" becomes the FailureTime header and the
        /// direction is dropped.
        /// </summary>
        private string GetOrderByString(List<TableColumnDefinition> columnList, string sortString)
        {
            if (sortString == "")
                return "None";

            String[] orders = sortString.Split(' ');
            string columnName = GetColumnDisplayName(columnList, orders[0]);

            return columnName;
        }

        /// <summary>
        /// Fills a PrintTemplate whose text is shared by Print and SendViaEmail. The node list is
        /// already sorted by GetDataViewForUI, while the logs are passed unsorted along with their
        /// sort string.
        /// </summary>
        private string BuildHtmlReport()
        {
            PrintTemplate report = new PrintTemplate();
            report.Title = WPFDashboard.ReportName_NodesWhoseLastBackupFailed;
            report.Description = WPFDashboard.ReportDesc_NodesWhoseLastBackupFailed;
            report.DateRange = this.DateRange;
            report.NodeFilter = this.NodeFilter;
            report.NodeListColumns = GetOrderedColumnList(nodeListColumnList, listView_NodeList);
            report.NodeListData = GetDataViewForUI();
            report.NodeListOrderBy = GetOrderByString(nodeListColumnList, listView_NodeList.SortString);
            report.HasNodeLogs = isDrillInViewShown;
            report.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter, false);

            if (isDrillInViewShown)
            {
                TopBackupFailedNodeLogsReport nodeLogReport = (TopBackupFailedNodeLogsReport)this.drillInControl_NodeLogs.Content;
                report.DrillinTitle = this.drillInControl_NodeLogs.CloseButtonText;
                report.SeverityFilter = nodeLogReport.ComboBox_SeverityFilter.Text;
                report.PageDescription = nodeLogReport.paginationBar_Logs.PageDescription;

                DataView view = nodeLogReport.lv.ItemsSource as DataView;
                DataTable table = view.ToTable();
                report.NodeLogsColumns = GetOrderedColumnList(nodeLogsColumnList, nodeLogReport.lv);
                report.NodeLogsData = table;
                report.NodeLogsSortString = nodeLogReport.lv.SortString;
                report.NodeLogsOrderBy = GetOrderByString(nodeLogsColumnList, nodeLogReport.lv.SortString);
            }

            return report.ToString();
        }

        /// <summary>
        /// Follows the grid's current column order, which changes when a user drags columns, and
        /// keeps only definitions whose display name equals a header. If JobName is dragged before
        /// NodeName, JobName comes first in the result.
        /// </summary>
        private List<TableColumnDefinition> GetOrderedColumnList(List<TableColumnDefinition> rawColumnList, ListView listView)
        {
            GridView grid = listView.View as GridView;
            List<TableColumnDefinition> ret = new List<TableColumnDefinition>();
            foreach (GridViewColumn column in grid.Columns)
            {
                foreach (TableColumnDefinition c in rawColumnList)
                {
                    if (c.displayName == (string)column.Header)
                    {
                        ret.Add(c);
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Prints the same HTML that the e-mail dialog sends.
        /// </summary>
        public void Print()
        {
            PrintUtil.Print(BuildHtmlReport());
        }

        /// <summary>
        /// Opens a modal mail dialog owned by the main window, with the report's HTML as its body.
        /// </summary>
        public void SendViaEmail()
        {
            SendEmailDialog sendDialog = new SendEmailDialog();
            sendDialog.Owner = Application.Current.MainWindow;
            sendDialog.DefaultMailSubject = WPFDashboard.ReportName_NodesWhoseLastBackupFailed;
            sendDialog.MailContent = BuildHtmlReport();
            sendDialog.ShowDialog();
        }

        /// <summary>
        /// Unlike the other preference setters, this one calls UpdateView directly, which returns
        /// early until the control is initialized and a branch is set.
        /// </summary>
        [Preference]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                SetValue(DateRangeProperty, value);
                UpdateView();
                NotifyPropertyChanged("DateRange");
            }
        }

        [Preference]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set
            {
                SetValue(IsGroupFilterEnabledProperty, value);
            }
        }

        [Preference]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set
            {
                SetValue(SelectedNodeGroupProperty, value);
            }
        }

        /// <summary>
        /// Builds a new filter on each read, taking the group from the group box and the pattern
        /// and tier from the dependency properties.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter()
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier
                };
            }
        }

        public bool IsUpdateViewDisabled
        {
            get { return isUpdateViewDisabled; }
            set { isUpdateViewDisabled = value; }
        }

        /// <summary>
        /// Reads and writes pass straight through to the group box.
        /// </summary>
        public IEnumerable<string> AllNodeGroups
        {
            get { return this.NodeGroupBox_NodeGroupFilter.Groups; }
            set { this.NodeGroupBox_NodeGroupFilter.Groups = value; }
        }

        /// <summary>
        /// Delegates to the group box; any resulting group change reaches Refresh through
        /// SelectedGroupChanged.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        #endregion
    }
}
