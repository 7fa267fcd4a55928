/*
 * A WPF dashboard portlet that lists the nodes with the most failed backups for a chosen branch,
 * date range, top count and node filter, and lets the user drill into one node's job logs. Filter
 * changes call Refresh, which calls UpdateView; UpdateView copies the current settings into a
 * BkWorkerParam and runs QueryFieldNodes on a thread-pool thread. That worker calls the service,
 * builds a DataTable and posts it back to the dispatcher as DataContext and as the list's
 * ItemsSource. The CSV export, print and email paths all read that DataContext table and, when the
 * drill-in panel is visible, the child logs report's list. They rename columns to localized
 * headers before output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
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

namespace ObmeLix.UI.Dashboard.Dashboard.TopBackupFailedNodesReport
{
    public partial class TopBackupFailedNodesReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// Default of 7 is used until preferences or the date combo set another value; it is passed
        /// unchanged to the service query and the drill-in logs report.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof(int), typeof(TopBackupFailedNodesReport), new PropertyMetadata(7));

        /// <summary>
        /// Default of 5 caps how many nodes the service query returns.
        /// </summary>
        public static readonly DependencyProperty TopCountProperty =
            DependencyProperty.Register("TopCount", typeof(int), typeof(TopBackupFailedNodesReport), new PropertyMetadata(5));

        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(TopBackupFailedNodesReport), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(TopBackupFailedNodesReport), new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(TopBackupFailedNodesReport), new PropertyMetadata(""));

        /// <summary>
        /// Default tier -1 is copied into every NodeFilter built by the NodeFilter property.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(TopBackupFailedNodesReport), new PropertyMetadata(-1));

        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(TopBackupFailedNodesReport), new PropertyMetadata(UIBranchParameter.DefaultValue));

        /// <summary>
        /// WPF can raise Loaded more than once for the same control, so this flag makes the first
        /// query and the chart width binding in UserControl_Loaded run only once.
        /// </summary>
        private bool isLoadedFirstTime = true;

        [Preference]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            // The setter does not call SetValue; it hands the value to CentralModeUtil together
            // with the branch combo box, while the getter reads BranchParameterProperty directly.
            set { CentralModeUtil.SetBranchParameter(ComboBox_Branch, value); }
        }

        [Preference]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            // Setters of this kind write the dependency property and also raise
            // INotifyPropertyChanged; the IsGroupFilterEnabled and SelectedNodeGroup setters below
            // only call SetValue.
            set
            {
                SetValue(DateRangeProperty, value);
                OnPropertyChanged("DateRange");
            }
        }

        [Preference]
        public int TopCount
        {
            get { return (int)GetValue(TopCountProperty); }
            set
            {
                SetValue(TopCountProperty, value);
                OnPropertyChanged("TopCount");
            }
        }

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

        /// <summary>
        /// Builds a new NodeFilter on each read from the group box's current filter plus the
        /// pattern and tier properties, so callers get a snapshot and changing it has no effect on
        /// the control.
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

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first keeps a handler removed on another thread from
            // leaving a null between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public TopBackupFailedNodesReport()
        {
            InitializeComponent();
            // Passing true registers for handled events too; ListView items mark
            // MouseLeftButtonDown handled when they select, so a normal handler would not see
            // clicks on rows.
            lv.AddHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(ListView_Nodes_MouseLeftButtonDown), true);
            // Each filter control refreshes the report on its own change event; Refresh does
            // nothing until the control is loaded.
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => Refresh();
            nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => Refresh();
            nodeTierBox_NodeTier.ValueChanged += (sender, e) => Refresh();
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Subscribes through the branch navigation dispatcher for as long as the control is
            // loaded; the next line applies the current branch list at once, so the combo is not
            // left empty until the first notification.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // The combo is disabled while ItemsSource is replaced so that
            // ComboBox_Branch_SelectionChanged, which checks IsEnabled, ignores the selection
            // changes caused by the swap. Setting SelectedIndex after re-enabling then raises one
            // change that is handled.
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded && ComboBox_Branch.IsEnabled)
            {
                // Refreshes raised while the groups reload for the new branch, such as through the
                // SelectedGroupChanged handler, hit this flag in UpdateView and return early, so
                // the report queries once, after the flag is cleared.
                IsUpdateViewDisabled = true;
                NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                IsUpdateViewDisabled = false;
                Refresh();
            }
        }

        private void UserControl_Initialized(object sender, EventArgs e)
        {
            // Runs before LoadGroups, so the groups are loaded for whatever BranchParameter holds
            // once preferences are initialized.
            PreferUtil.InitPreference(this);
            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
            // The lambda captures this control, so each time the preference manager raises Save it
            // saves this instance's preference properties.
            PreferenceManager.getInstance().Save += (s, ee) => PreferUtil.SavePreference(this);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!isLoadedFirstTime)
            {
                return;
            }

            // The first query happens here rather than through Refresh, and the flag is cleared
            // afterwards so later Loaded events return at the guard above.
            UpdateView();
            isLoadedFirstTime = false;

            // The chart width is bound to both the portal scroll viewer's and the toolbar's
            // ActualWidth, so the converter re-runs whenever either changes; it also receives the
            // toolbar grid as its parameter.
            MultiBinding widthBinding = new MultiBinding();
            widthBinding.Converter = new MultiWidthConverter();
            widthBinding.ConverterParameter = Grid_ToolBar;

            Binding portalWidth = new Binding();
            portalWidth.ElementName = "ScrollViewer_Portal";
            portalWidth.Path = new PropertyPath("ActualWidth");
            widthBinding.Bindings.Add(portalWidth);

            Binding toolBarWidth = new Binding();
            toolBarWidth.ElementName = "Grid_ToolBar";
            toolBarWidth.Path = new PropertyPath("ActualWidth");
            widthBinding.Bindings.Add(toolBarWidth);

            chart.SetBinding(FrameworkElement.WidthProperty, widthBinding);
        }

        private void UpdateView()
        {
            // Skips the query before initialization and while IsUpdateViewDisabled is set, for
            // example during a branch change that reloads the groups.
            if (!IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }

            // Dependency properties can only be read on the UI thread, so every value the worker
            // needs is copied here before the work moves to the thread pool.
            BkWorkerParam param = new BkWorkerParam();
            param.dateRange = DateRange;
            param.topCount = TopCount;
            param.filter = NodeFilter;
            // The query takes an array of branches, but this report always sends just the one
            // selected branch, converted from the UI type.
            param.BranchParameters = new BranchParameter[] { (BranchParameter)BranchParameter };

            Action<BkWorkerParam> worker = QueryFieldNodes;
            // The delegate's BeginInvoke runs QueryFieldNodes on a thread-pool thread; there is no
            // callback and no EndInvoke, and the delegate itself is only passed as the state
            // object.
            worker.BeginInvoke(param, null, worker);
        }

        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            Refresh();
        }

        private void ComboBox_TopCount_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Unlike the date range combo, the top count combo refreshes only when
            // ComboBoxTextChangedHandler.Handle returns true.
            if (!ComboBoxTextChangedHandler.Handle(this, sender as ComboBox))
            {
                return;
            }
            Refresh();
        }

        private void QueryFieldNodes(BkWorkerParam bkWorkerParam)
        {
            try
            {
                // Posted at Send priority and not awaited, so clearing the list, showing the busy
                // state and collapsing the drill-in panel are queued on the UI thread while the
                // service call below runs here.
                Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    DataContext = null;
                    lv.ItemsSource = null;
                    ((Portlet)Parent).IsLongWorkInProgressing = true;
                    TextBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
                    DrillInControl_RowDefinition.Height = GridLength.Auto;
                    DrillInControl_NodeLogs.Visibility = Visibility.Collapsed;
                }));

                // A blocking service call; it runs on the worker thread so the UI stays responsive
                // while it waits.
                NodeFailsReport[] reports = ServiceManager.ASDB.QueryTopBackupFailedNodes(
                    bkWorkerParam.topCount, bkWorkerParam.dateRange, bkWorkerParam.filter, bkWorkerParam.BranchParameters);

                // Cells are filled by index, so the column order must match the row assignments
                // below. The column names are read elsewhere: NodeName and BranchID when drilling
                // in or opening node info, and DaysSinceLastSuccessful in export and print.
                DataTable dt = new DataTable();
                dt.Columns.Add("NodeName", typeof(string));
                dt.Columns.Add("FailedCount", typeof(int));
                dt.Columns.Add("SuccessCounts", typeof(int));
                dt.Columns.Add("DaysSinceLastSuccessful", typeof(int));
                dt.Columns.Add("BranchName", typeof(string));
                dt.Columns.Add("BranchID", typeof(long));

                // An empty result gives an empty table, which is still posted and bound.
                foreach (NodeFailsReport report in reports)
                {
                    DataRow row = dt.NewRow();
                    row[0] = report.NodeName;
                    row[1] = report.FailedCount;
                    row[2] = report.SuccessCounts;
                    row[3] = report.DaysSinceLastSuccessful;
                    row[4] = report.BranchName;
                    row[5] = report.BranchId;
                    dt.Rows.Add(row);
                }

                // Posted at Normal priority before the finally block posts at the same priority,
                // so the dispatcher binds the data first and then clears the busy flag. If the
                // query throws, this step is skipped but the finally step still runs.
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    DataContext = dt;
                    // Clearing SortDescriptions keeps a sort the user applied to the previous
                    // result from carrying over to the new view.
                    lv.Items.SortDescriptions.Clear();
                    lv.ItemsSource = dt.DefaultView;
                }));
            }
            finally
            {
                // In every outcome this clears the portlet's busy flag and sets the status text to
                // the no-data string.
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    ((Portlet)Parent).IsLongWorkInProgressing = false;
                    TextBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                }));
            }
        }

        private void print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(GetPrintString());
            // Marking the event handled stops it from bubbling to parent elements.
            e.Handled = true;
        }

        private void save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Filter = "CSV File|*.csv";
            dialog.DefaultExt = "csv";
            dialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report101_TopBackupFailedReport);

            Stream stream;
            // Keeps prompting until a file opens or the user cancels either the save dialog or the
            // error message box.
            while (true)
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                stream = null;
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
                    if (result == MessageBoxResult.OK)
                    {
                        // Retries with a derived name; for example, report.csv is suggested again
                        // as report-copy.csv.
                        dialog.FileName = dialog.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }
                // Reached after a successful open, or after a failed one where the user picked
                // Cancel, leaving stream null.
                break;
            }

            // A using block accepts a null resource and skips disposal, so the null check inside
            // can simply return.
            using (stream)
            {
                if (stream == null)
                {
                    return;
                }

                StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
                // The title line has the current local time in the general "G" format. Flushing
                // after the filter line is needed because CSVGenerator writes to the same stream,
                // and unflushed writer text would land after its output.
                writer.WriteLine("Top Nodes With Failed Backups - " + DateTime.Now.ToString("G"));
                // The filter line holds branch, date range, top count and node filter; only the
                // branch and top parts go through EscapeToCSV.
                writer.WriteLine(string.Format("{0},{1},{2},{3}",
                    CSVGenerator.EscapeToCSV(string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(BranchParameter, false))),
                    DashboardFilterUtil.GetLastDaysString(DateRange),
                    CSVGenerator.EscapeToCSV(string.Format("{0} {1}", WPFDashboard.Top, TopCount)),
                    DashboardFilterUtil.GetNodeFilterString(NodeFilter)));
                writer.Flush();

                if (DataContext is DataTable)
                {
                    // The list's current header texts become the column sequence passed to
                    // CSVGenerator; the table's columns are renamed to WPFDashboard strings below
                    // before both are saved.
                    IList<string> columnSeq = new List<string>();
                    GridView gridView = (GridView)lv.View;
                    foreach (GridViewColumn column in gridView.Columns)
                    {
                        columnSeq.Add(column.Header.ToString());
                    }

                    // Clone copies only the schema, so the empty copy can still change
                    // DaysSinceLastSuccessful to string, which lets negative counts be replaced
                    // with text.
                    DataTable summary = ((DataTable)DataContext).Clone();
                    summary.Columns["DaysSinceLastSuccessful"].DataType = typeof(string);
                    // Rows are copied in the order given by the list's SortString, so the file
                    // follows the on-screen sort. For example, -1 days is written as the
                    // NoSuccessfulBackup text, while 4 becomes "4".
                    foreach (DataRow source in ((DataTable)DataContext).Select(null, lv.SortString))
                    {
                        DataRow target = summary.NewRow();
                        foreach (DataColumn column in summary.Columns)
                        {
                            if (column.ColumnName == "DaysSinceLastSuccessful")
                            {
                                if ((int)source[column.ColumnName] < 0)
                                {
                                    target[column] = WPFDashboard.NoSuccessfulBackup;
                                }
                                else
                                {
                                    target[column] = source[column.ColumnName].ToString();
                                }
                            }
                            else
                            {
                                target[column] = source[column.ColumnName];
                            }
                        }
                        summary.Rows.Add(target);
                    }

                    summary.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
                    summary.Columns["NodeName"].ColumnName = WPFDashboard.NodeName;
                    summary.Columns["FailedCount"].ColumnName = WPFDashboard.FailedCount;
                    summary.Columns["SuccessCounts"].ColumnName = WPFDashboard.SuccessCounts;
                    summary.Columns["DaysSinceLastSuccessful"].ColumnName = WPFDashboard.DaysSinceLastSuccessful;
                    CSVGenerator.Save(stream, summary.DefaultView, columnSeq);
                }

                // The drill-in section is appended only while the logs panel is showing.
                if (DrillInControl_NodeLogs.IsVisible)
                {
                    TopBackupFailedNodeLogsReport logsReport = (TopBackupFailedNodeLogsReport)DrillInControl_NodeLogs.Content;
                    writer.WriteLine();
                    writer.Flush();

                    // The selected summary row provides the branch and node lines; the severity
                    // and page lines come from the child logs report's current state.
                    DataRowView selected = lv.SelectedItem as DataRowView;
                    if (selected != null)
                    {
                        writer.WriteLine(string.Concat(WPFDashboard.Branch, selected["BranchName"]));
                        writer.WriteLine(string.Concat(WPFDashboard.TopBackupFailedNdPrint_NodeName, selected["NodeName"]));
                        writer.WriteLine(WPFDashboard.Severity_Filter + logsReport.ComboBox_SeverityFilter.Text);
                        writer.WriteLine(WPFDashboard.Page + " " + logsReport.paginationBar_Logs.PageDescription);
                        writer.Flush();
                    }

                    DataView logView = logsReport.lv.ItemsSource as DataView;
                    if (logView != null)
                    {
                        IList<string> logColumnSeq = new List<string>();
                        GridView logGridView = (GridView)logsReport.lv.View;
                        foreach (GridViewColumn column in logGridView.Columns)
                        {
                            logColumnSeq.Add(column.Header.ToString());
                        }

                        // ToTable applies the view's own row filter and sort; the copied rows are
                        // then ordered by the logs list's SortString.
                        DataTable logSource = logView.ToTable();
                        DataTable logs = logSource.Clone();
                        foreach (DataRow source in logSource.Select(null, logsReport.lv.SortString))
                        {
                            DataRow target = logs.NewRow();
                            foreach (DataColumn column in logs.Columns)
                            {
                                target[column] = source[column.ColumnName];
                            }
                            logs.Rows.Add(target);
                        }

                        logs.Columns["LogTime"].ColumnName = WPFDashboard.JobLog_Column_Time;
                        logs.Columns["ServerHost"].ColumnName = WPFDashboard.JobLog_Column_Server;
                        logs.Columns["AgentHost"].ColumnName = WPFDashboard.JobLog_Column_Agent;
                        logs.Columns["JobId"].ColumnName = WPFDashboard.JobLog_Column_ID;
                        logs.Columns["SessionNumber"].ColumnName = WPFDashboard.JobLog_Column_Number;
                        logs.Columns["Severity"].ColumnName = WPFDashboard.JobLog_Column_Severity;
                        logs.Columns["MsgText"].ColumnName = WPFDashboard.JobLog_Column_Message;
                        CSVGenerator.Save(stream, logs.DefaultView, logColumnSeq);
                    }
                }
            }
        }

        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Refresh();
        }

        private void UpdateLogView()
        {
            // A direct cast, so no selection gives null and the method returns without opening
            // anything.
            DataRowView selected = (DataRowView)lv.SelectedItem;
            if (selected == null)
            {
                return;
            }

            // Used when the panel opens for the first time; if the panel is already open, the logs
            // report's current severity selection is carried over so switching nodes keeps the
            // user's choice.
            int severityIndex = 2;
            if (!DrillInControl_NodeLogs.IsVisible)
            {
                DrillInControl_NodeLogs.Visibility = Visibility.Visible;
                // Both rows get one star each, so the summary list and the logs panel share the
                // height equally.
                DrillInControl_RowDefinition.Height = new GridLength(1d, GridUnitType.Star);
                SummaryReport_RowDefinition.Height = new GridLength(1d, GridUnitType.Star);
                Portlet portlet = Parent as Portlet;
                // A maximized portlet keeps its status; otherwise it switches to the drill-in
                // layout.
                if (portlet.PortletStatus != PortletStatus.Maximized)
                {
                    portlet.PortletStatus = PortletStatus.DrillIn;
                }
            }
            else
            {
                severityIndex = ((TopBackupFailedNodeLogsReport)DrillInControl_NodeLogs.Content).ComboBox_SeverityFilter.SelectedIndex;
            }

            string nodeName = (string)selected["NodeName"];
            // BranchID is stored as a boxed long, and it is parsed from its string form into a
            // long.
            long branchId = long.Parse(selected["BranchID"].ToString());
            DrillInControl_NodeLogs.CloseButtonText = nodeName;
            DrillInControl_NodeLogs.TitleToolTip = nodeName;
            DrillInControl_NodeLogs.CloseButtonToolTip = nodeName;
            // A new logs report replaces the previous one each time a row is clicked, built from
            // the current date range, node, branch and severity index.
            DrillInControl_NodeLogs.Content = new TopBackupFailedNodeLogsReport((Portlet)Parent, DateRange, nodeName, severityIndex, false, branchId);
        }

        private void DrillInControl_NodeLogs_Closing(object sender, RoutedEventArgs e)
        {
            // Reverses what UpdateLogView did on opening: the logs row shrinks to Auto, the panel
            // collapses, and a non-maximized portlet returns to drill-out status.
            DrillInControl_RowDefinition.Height = GridLength.Auto;
            DrillInControl_NodeLogs.Visibility = Visibility.Collapsed;
            Portlet portlet = Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.DrillOut;
            }
        }

        private void ListView_Nodes_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            if (!IsLoaded)
            {
                return;
            }

            // Walks up the visual tree from the clicked element; clicks on headers or empty space
            // find no ListViewItem and do not open the logs.
            DependencyObject element = (DependencyObject)e.OriginalSource;
            while (element != null && !(element is ListViewItem))
            {
                element = VisualTreeHelper.GetParent(element);
            }

            if (element is ListViewItem)
            {
                UpdateLogView();
            }
        }

        /// <summary>
        /// Builds the same summary and drill-in tables as the CSV export, but hands them to a print
        /// template whose ToString output is used for both printing and email.
        /// </summary>
        private string GetPrintString()
        {
            Portlet portlet = (Portlet)Parent;
            TopBackupFailedNodesReportPrintTemplate template = new TopBackupFailedNodesReportPrintTemplate();
            template.Title = portlet.Title;
            template.Description = portlet.Description;
            template.BranchName = CentralModeUtil.GetBranchName(BranchParameter);
            template.DateRange = DateRange;
            template.TopNum = TopCount;
            template.NodeFilter = NodeFilter;

            if (DataContext is DataTable)
            {
                IList<string> columnSeq = new List<string>();
                GridView gridView = (GridView)lv.View;
                foreach (GridViewColumn column in gridView.Columns)
                {
                    columnSeq.Add(column.Header.ToString());
                }

                DataTable summary = ((DataTable)DataContext).Clone();
                DataRow[] rows = ((DataTable)DataContext).Select(null, lv.SortString);
                summary.Columns["DaysSinceLastSuccessful"].DataType = typeof(string);
                foreach (DataRow source in rows)
                {
                    DataRow target = summary.NewRow();
                    foreach (DataColumn column in summary.Columns)
                    {
                        if (column.ColumnName == "DaysSinceLastSuccessful")
                        {
                            if ((int)source[column.ColumnName] < 0)
                            {
                                target[column] = WPFDashboard.NoSuccessfulBackup;
                            }
                            else
                            {
                                target[column] = source[column.ColumnName].ToString();
                            }
                        }
                        else
                        {
                            target[column] = source[column.ColumnName];
                        }
                    }
                    summary.Rows.Add(target);
                }

                summary.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
                summary.Columns["NodeName"].ColumnName = WPFDashboard.NodeName;
                summary.Columns["FailedCount"].ColumnName = WPFDashboard.FailedCount;
                summary.Columns["SuccessCounts"].ColumnName = WPFDashboard.SuccessCounts;
                summary.Columns["DaysSinceLastSuccessful"].ColumnName = WPFDashboard.DaysSinceLastSuccessful;
                template.SummaryTable = summary;
                template.SummaryColumnSeq = columnSeq.ToArray();
            }

            if (DrillInControl_NodeLogs.IsVisible)
            {
                TopBackupFailedNodeLogsReport logsReport = (TopBackupFailedNodeLogsReport)DrillInControl_NodeLogs.Content;
                DataRowView selected = lv.SelectedItem as DataRowView;
                if (selected != null)
                {
                    template.DrillinTitle = DrillInControl_NodeLogs.CloseButtonText;
                    DataView logView = logsReport.lv.ItemsSource as DataView;
                    template.Severity = logsReport.ComboBox_SeverityFilter.Text;
                    template.PageDescription = logsReport.paginationBar_Logs.PageDescription;
                    if (logView != null)
                    {
                        IList<string> logColumnSeq = new List<string>();
                        GridView logGridView = (GridView)logsReport.lv.View;
                        foreach (GridViewColumn column in logGridView.Columns)
                        {
                            logColumnSeq.Add(column.Header.ToString());
                        }

                        // Unlike the export, this copies rows from the view's underlying table
                        // with Select, using the view's RowFilter and the logs list's SortString.
                        DataTable logs = logView.Table.Clone();
                        DataRow[] logRows = logView.Table.Select(logView.RowFilter, logsReport.lv.SortString);
                        foreach (DataRow source in logRows)
                        {
                            DataRow target = logs.NewRow();
                            foreach (DataColumn column in logs.Columns)
                            {
                                target[column] = source[column.ColumnName];
                            }
                            logs.Rows.Add(target);
                        }

                        logs.Columns["LogTime"].ColumnName = WPFDashboard.JobLog_Column_Time;
                        logs.Columns["ServerHost"].ColumnName = WPFDashboard.JobLog_Column_Server;
                        logs.Columns["AgentHost"].ColumnName = WPFDashboard.JobLog_Column_Agent;
                        logs.Columns["JobId"].ColumnName = WPFDashboard.JobLog_Column_ID;
                        logs.Columns["SessionNumber"].ColumnName = WPFDashboard.JobLog_Column_Number;
                        logs.Columns["Severity"].ColumnName = WPFDashboard.JobLog_Column_Severity;
                        logs.Columns["MsgText"].ColumnName = WPFDashboard.JobLog_Column_Message;
                        template.DrillinDataSrc = logs;
                        template.DrillinColumnSeq = logColumnSeq.ToArray();
                    }
                }
            }

            return template.ToString();
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Modal dialog owned by the main window; the mail body is the same text that printing
            // produces.
            new SendEmailDialog
            {
                Owner = Application.Current.MainWindow,
                DefaultMailSubject = WPFDashboard.TopBackupFailedNdRepTitle,
                MailContent = GetPrintString()
            }.ShowDialog();
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The handler is attached to the item containers, so sender is the row's ListBoxItem
            // and its Content is the bound DataRowView.
            ListBoxItem item = sender as ListBoxItem;
            DataRow row = ((DataRowView)item.Content).Row;
            string nodeName = (string)row["NodeName"];
            // The cursor offsets are turned into screen coordinates through this control, so the
            // node info dialog appears near the click.
            Point point = PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            long branchId = long.Parse(row["BranchID"].ToString());
            NodeInfoDialog.ShowDialog(point, nodeName, branchId);
        }

        /// <summary>
        /// Queries are skipped until the control is loaded; UserControl_Loaded performs the first
        /// one.
        /// </summary>
        public void Refresh()
        {
            if (IsLoaded)
            {
                UpdateView();
            }
        }

        /// <summary>
        /// When set, UpdateView returns at once, so several filter changes can be applied without a
        /// query for each.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// Forwards directly to the node group box, which holds the group list.
        /// </summary>
        public IEnumerable<string> AllNodeGroups
        {
            get { return NodeGroupBox_NodeGroupFilter.Groups; }
            set { NodeGroupBox_NodeGroupFilter.Groups = value; }
        }

        /// <summary>
        /// Passes the setting to the group box; any refresh follows from that box's
        /// SelectedGroupChanged event.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        /// <summary>
        /// Carries the UI-thread snapshot of the query settings to the worker thread.
        /// </summary>
        private class BkWorkerParam
        {
            public int dateRange;
            public int topCount;
            public NodeFilter filter;
            public BranchParameter[] BranchParameters;
        }
    }
}
