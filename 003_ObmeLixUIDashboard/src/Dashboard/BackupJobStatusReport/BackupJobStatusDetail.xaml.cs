/*
 * A WPF user control that shows a backup job report in two linked tables: the jobs matching the
 * filters given to the constructor, and one page at a time of log records for the selected job.
 * The constructor runs UpdateJobList on a background thread, and its completion callback selects
 * the first job on the UI thread. That selection, like a severity or sort change, sends the
 * pagination bar to its first page, and page changes from the bar reach UpdateLogs, which fetches
 * logs on another background thread. Both fetches marshal their results back through the
 * Dispatcher and raise the portlet ancestor's IsLongWorkInProgressing flag while they run. They
 * also check IsAttached, so a reply arriving after the control is closed only lowers that flag.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using System.Windows.Interop;
using System.Windows.Forms;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport
{
    /// <summary>
    /// Interaction logic for BackupJobStatusDetail.xaml
    /// </summary>
    public partial class BackupJobStatusDetail : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Day range passed to both service queries; UpdateLogs copies it on the UI thread when a
        /// request is made.
        /// </summary>
        private int _days = 0;
        public int Days
        {
            get { return _days; }
            set { _days = value; }
        }

        private string _serverName = null;
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        /// <summary>
        /// Set by the constructor and passed unchanged to the job list query.
        /// </summary>
        public BackupType BackupType { set; get; }

        public String JobNamePattern { set; get; }

        /// <summary>
        /// Starts as JobStatus_All, but the constructor always overwrites it with its status
        /// argument.
        /// </summary>
        private JSStatus _status = JSStatus.JobStatus_All;
        public JSStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public BranchParameter[] BranchParameters { get; set; }

        /// <summary>
        /// Assigned on the UI thread only after a successful job list load, so it stays null while
        /// the first fetch runs or if it fails.
        /// </summary>
        public DataTable JobList { get; set; }
        public DataTable LogList { get; set; }

        /// <summary>
        /// It is used to avoiding the crash.
        /// When close the window to soon, it may cause some UI updating exception.
        /// </summary>
        public bool IsAttached { get; set; }

        /// <summary>
        /// Owner of the busy flag: each fetch sets IsLongWorkInProgressing before it starts and
        /// posts an action to clear it when it ends, except for a stale log reply, which leaves
        /// clearing to the newer request.
        /// </summary>
        private Portlet PortletAncestor { get; set; }
        
        /// <summary>
        /// Passed to both the job query and the log query.
        /// </summary>
        private int IndexOfStackedColumnChart { get; set; }

        /// <summary>
        /// Sort column and direction for the log query; they start empty and ascending and are
        /// replaced only by column header clicks.
        /// </summary>
        private string SortName { get; set; }

        private bool IsASC { get; set; }

        public BackupJobStatusDetail(int days, string serverName, BackupType backupType, JSStatus status, Portlet ancestor, int indexOfStackedColumnChart ,
            string jobNamePattern, BranchParameter[] branchParameters)
        {
            this.FocusVisualStyle = null;
            IsAttached = true;
            Days = days;
            ServerName = serverName;
            BackupType = backupType;
            Status = status;
            this.JobNamePattern = jobNamePattern;
            this.BranchParameters = branchParameters;

            this.InitializeComponent();

            PortletAncestor = ancestor;
            SortName = string.Empty;
            IsASC = true;
            IndexOfStackedColumnChart = indexOfStackedColumnChart;

            // The callback passed to BeginInvoke runs on a pool thread once UpdateJobList
            // completes, whether it returned or threw, and EndInvoke is not called on the result.
            var task = new Action(UpdateJobList);
            PortletAncestor.IsLongWorkInProgressing = true;
            TextBlock_JobTableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
            TextBlock_LogTableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
            task.BeginInvoke(
                delegate
                {
                    // UpdateJobList posts its binding at Normal priority before it returns, so
                    // this Invoke at the same priority is queued behind it and sees the bound
                    // rows. If the load failed or the control was detached, HasItems is false and
                    // the log table shows the no-job message.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        if (ListView_JobList.HasItems)
                        {
                            // Selecting the first job raises SelectionChanged, which is what
                            // triggers the first log load.
                            ListView_JobList.SelectedItem = ListView_JobList.Items[0];
                        }
                        else
                        {
                            TextBlock_LogTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData_Job;
                        }
                    }));
                }, null);
        }

        /// <summary>
        /// Runs on a background thread. It fetches the job list, builds a DataTable from it and
        /// posts the binding to the UI thread; no control is touched directly here.
        /// </summary>
        private void UpdateJobList()
        {
            BackupJobStatusJobInfo[] jobInfos;
            DataTable dt;
            try
            {
                // Blocking service call; NodeFilter.DefaultValue is always sent as the node
                // filter.
                jobInfos = ServiceManager.ASDB.GetBackupJobStatusReportJobInfoList(Days,
                        ServerName,
                        BackupType,
                        Status ,
                        IndexOfStackedColumnChart,
                        this.JobNamePattern,

                        NodeFilter.DefaultValue,

                        this.BranchParameters);
                // Checked after the slow call returns: if the control was closed meanwhile, only
                // the busy flag is cleared and no table is built or bound.
                if (!IsAttached)
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                                    (Action)(() =>
                                                        {
                                                            PortletAncestor.IsLongWorkInProgressing = false;
                                                        }));
                    return;
                }

                // Rows below are filled by index, so column order here must match row[0] through
                // row[11]; adding or moving a column means renumbering those indexes.
                dt = new DataTable();

                var column = dt.Columns.Add();
                column.ColumnName = "JobName";
                column.DataType = typeof(string);
                column = dt.Columns.Add();
                column.ColumnName = "BackupServer";
                column.DataType = typeof(string);
                column = dt.Columns.Add();
                column.ColumnName = "JobNo";
                column.DataType = typeof(int);
                column = dt.Columns.Add();
                column.ColumnName = "MostRecentStatus";
                column.DataType = typeof(string);
                column = dt.Columns.Add();
                column.ColumnName = "CommonJobId";
                column.DataType = typeof(int);
                column = dt.Columns.Add();
                column.ColumnName = "MakeupJobStatus";
                column.DataType = typeof(string);
                column = dt.Columns.Add();
                column.ColumnName = "BranchId";
                column.DataType = typeof(long);
                column = dt.Columns.Add();
                column.ColumnName = "BranchName";
                column.DataType = typeof(string);
                column = dt.Columns.Add();
                column.ColumnName = "StartTime";
                column.DataType = typeof(DateTime);
                column = dt.Columns.Add();
                column.ColumnName = "EndTime";
                column.DataType = typeof(DateTime);
                column = dt.Columns.Add();
                column.ColumnName = "TotalSize";
                column.DataType = typeof(long);
                column = dt.Columns.Add();
                column.ColumnName = "NumberOfFiles";
                column.DataType = typeof(int);
                
                foreach (var jobInfo in jobInfos)
                {
                    var row = dt.NewRow();
                    // Trim needs JobName and BackupServer to be non-null; a null throws into the
                    // catch block, as does any service failure.
                    row[0] = jobInfo.JobName.Trim();
                    row[1] = jobInfo.BackupServer.Trim();
                    row[2] = jobInfo.JobNo;
                    row[3] = JobBackupStatusUtil.JobStatusToString(jobInfo.MostRecentStatus);
                    row[4] = jobInfo.CommonJobId;
                    // The makeup status text depends on both the makeup status and the most recent
                    // status.
                    row[5] = JobBackupStatusUtil.MakeupJobStatusToString(jobInfo.MakeupJobStatus, jobInfo.MostRecentStatus);
                    row[6] = jobInfo.BranchId;
                    row[7] = jobInfo.BranchName;
                    row[8] = jobInfo.StartTime;
                    row[9] = jobInfo.EndTime;
                    row[10] = jobInfo.TotalSize;
                    row[11] = jobInfo.FileCount;
                    dt.Rows.Add(row);
                }
            }
            catch
            {
                // A failure after the control was closed only clears the busy flag, with no status
                // text change and no rethrow.
                if (!IsAttached)
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                                    (Action)(() =>
                                                    {
                                                        PortletAncestor.IsLongWorkInProgressing = false;
                                                    }));
                    return;
                }

                Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                                    (Action)(() =>
                                                    {
                                                        PortletAncestor.IsLongWorkInProgressing = false;
                                                        TextBlock_JobTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
                                                    }));

                // The rethrow ends the background call; the constructor's callback still runs and,
                // finding no items, shows the no-job message on the log table.
                throw;
            }
            
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(
                () =>
                {
                    // The table is both the DataContext and, through its default view, the job
                    // list's items source.
                    DataContext = dt;
                    ListView_JobList.ItemsSource = dt.DefaultView;
                    // An empty result means no selection will happen, so the log table is told
                    // there is no job rather than left on its retrieving text.
                    if (dt.Rows.Count == 0)
                    {
                        TextBlock_LogTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData_Job;
                    }

                    JobList = dt;
                    PortletAncestor.IsLongWorkInProgressing = false;
                    TextBlock_JobTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
                }));
        }

        /// <summary>
        /// A new job restarts the log paging; the null check covers events raised before the
        /// pagination bar field is set.
        /// </summary>
        private void ListView_JobList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (paginationBar_Logs != null)
            {
                paginationBar_Logs.PerformGoFirstPage();
            }
        }

        /// <summary>
        /// Loads one page of log records for the selected job. Page -1 asks the service for the
        /// last page. Every request raises _operaId so that replies to earlier requests can be
        /// recognised and dropped.
        /// </summary>
        private void UpdateLogs(int page)
        {
            // With no job selected, nothing is fetched and neither the busy flag nor the log table
            // is changed.
            var jobRow = ListView_JobList.SelectedValue as DataRowView;
            if (jobRow == null)
            {
                return;
            }
            // Page size and severity filter are read here on the UI thread, because the background
            // task must not touch controls.
            var countPage = paginationBar_Logs.CountPage;
            var type = GetSeverityFilter();
            // The id is captured here on the UI thread when the request is made.
            var operaId = ++_operaId;
            // CommonJobId is an int column, so the direct cast holds; BranchId is converted
            // through its string form instead.
            var commonJobId = (int)jobRow["CommonJobId"];
            var branchId = 0L;

            branchId = long.Parse(jobRow["BranchId"].ToString());

            // Days is copied now, but SortName, IsASC and IndexOfStackedColumnChart are read
            // inside the task, so a change made before it runs is picked up.
            var days = Days;

            var task = new Action(() =>
            {
                try
                {
                    // Page may be -1, which asks the service for the last page.
                    var pagination = new Pagination
                                        {
                                            CountPage = countPage,
                                            Page = page,
                                            SortName = SortName,
                                            IsASC = IsASC
                                        };
                    int total;

                    // Total is the full record count across all pages; the pagination bar gets it
                    // after binding.
                    var logRecords = ServiceManager.ASDB.GetBackupJobStatusReportLogRecord(days, commonJobId, IndexOfStackedColumnChart, type, pagination, out total, branchId);

                    if (!IsAttached)
                    {
                        Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                                     (Action)(() =>
                                                     {
                                                         PortletAncestor.IsLongWorkInProgressing = false;
                                                     }));
                        return;
                    }

                    // Example: page 2 is requested with id 5, then page 3 with id 6; when the id 5
                    // reply arrives, _operaId is 6, so it is dropped and the busy flag is left for
                    // the id 6 request to clear.
                    if (operaId != this._operaId)
                    {
                        Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                                     (Action)(() =>
                                                     {
                                                         //do nothing, the view model is out of date.
                                                     }));
                        return;
                    }

                    // As with the job table, columns are filled by index, so this order must match
                    // row[0] through row[7].
                    var dt = new DataTable();
                    var column = dt.Columns.Add();
                    column.ColumnName = "LogTime";
                    column.DataType = typeof(DateTime);
                    column = dt.Columns.Add();
                    column.ColumnName = "ServerHost";
                    column.DataType = typeof(string);
                    column = dt.Columns.Add();
                    column.ColumnName = "AgentHost";
                    column.DataType = typeof(string);
                    column = dt.Columns.Add();
                    column.ColumnName = "JobId";
                    column.DataType = typeof(int);
                    column = dt.Columns.Add();
                    column.ColumnName = "SessionNumber";
                    column.DataType = typeof(int);
                    column = dt.Columns.Add();
                    column.ColumnName = "Severity";
                    column.DataType = typeof(string);
                    column = dt.Columns.Add();
                    column.ColumnName = "MsgText";
                    column.DataType = typeof(string);
                    column = dt.Columns.Add();
                    column.ColumnName = "MsgId";
                    column.DataType = typeof(int);
                    foreach (var logRecord in logRecords)
                    {
                        var row = dt.NewRow();
                        row[0] = logRecord.LogTime;
                        row[1] = logRecord.ServerHost;
                        row[2] = logRecord.AgentHost;
                        row[3] = logRecord.JobId;
                        row[4] = logRecord.SessionNumber;
                        // Severity holds the display text, while the MsgId column gets the raw
                        // numeric severity code; an unknown code throws from
                        // GetDescFromMessageTypeId into the catch block.
                        row[5] = GetDescFromMessageTypeId(logRecord.Severity);
                        row[6] = logRecord.MsgText;
                        row[7] = logRecord.Severity;
                        dt.Rows.Add(row);
                    }

                    // Posted at Normal priority before the status update at the end of the task,
                    // so the rows and the total are bound first.
                    Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(
                        () =>
                        {
                            ListView_Logs.ItemsSource = dt.DefaultView;
                            LogList = dt;
                            paginationBar_Logs.Total = total;
                        }));

                }
                catch
                {
                    // As with the job list, a failure after closing only clears the busy flag and
                    // does not rethrow.
                    if (!IsAttached)
                    {
                        Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                                     (Action)(() =>
                                                     {
                                                         PortletAncestor.IsLongWorkInProgressing = false;
                                                     }));
                        return;
                    }

                    Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                                     (Action)(() =>
                                                     {
                                                         PortletAncestor.IsLongWorkInProgressing = false;

                                                         TextBlock_LogTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData_Job;
                                                     }));
                    
                    // The exception ends the background call; since no callback or EndInvoke is
                    // used, the busy flag and status text set above are all the UI sees of it.
                    throw;
                }

                Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    PortletAncestor.IsLongWorkInProgressing = false;
                    TextBlock_LogTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData_Job;
                }));
            });
            // Set before the task starts so the busy state and the cleared log list show at once,
            // and rows from the previous page are not left on screen during the fetch.
            PortletAncestor.IsLongWorkInProgressing = true;
            TextBlock_LogTableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
            ListView_Logs.ItemsSource = null;

            task.BeginInvoke(null, null);
        }

       
        /// <summary>
        /// Maps the service's numeric severity codes 0x2, 0x8 and 0x100 to localized text. Any
        /// other code throws ArgumentOutOfRangeException, which in UpdateLogs aborts the whole
        /// page.
        /// </summary>
        private string GetDescFromMessageTypeId(int msgId)
        {
            switch (msgId)
            {
                case 0x2:
                    return Resource.WPFDashboard.Severity_Information;
                case 0x8:
                    return Resource.WPFDashboard.Severity_Error;
                case 0x100:
                    return Resource.WPFDashboard.Severity_Warning;
                default:
                    throw new ArgumentOutOfRangeException("msgId", "Only 0x2, 0x8, 0x100 are valid.");
            }
        }

        /// <summary>
        /// A filter change restarts from the first page, because the severity filter is applied by
        /// the service query and not locally.
        /// </summary>
        private void SeverityFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (paginationBar_Logs != null)
            {
                paginationBar_Logs.PerformGoFirstPage();
            }
        }

        private void SetSeverityFilter(DataView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            switch (ComboBox_SeverityFilter.SelectedIndex)
            {
                case 0:
                    view.RowFilter = null;
                    break;
                case 1:
                    view.RowFilter = string.Format("Severity = '{0}'", Resource.WPFDashboard.Severity_Information);
                    break;
                case 2:
                    view.RowFilter = string.Format("Severity = '{0}'", Resource.WPFDashboard.Severity_Error);
                    break;
                case 3:
                    view.RowFilter = string.Format("Severity = '{0}'", Resource.WPFDashboard.Severity_Warning);
                    break;
                case 4:
                    view.RowFilter = string.Format("Severity = '{0}' or Severity = '{1}'", Resource.WPFDashboard.Severity_Warning, Resource.WPFDashboard.Severity_Error);
                    break;
            }
        }

        /// <summary>
        /// Maps the combo box index to the service's log type: 0 gives Highest, 1 gives
        /// ActivityLog, and any other index, or a combo box not yet created, gives All.
        /// </summary>
        private LogType GetSeverityFilter()
        {
            if (ComboBox_SeverityFilter == null)
            {
                return LogType.LogType_All;
            }

            switch (ComboBox_SeverityFilter.SelectedIndex)
            {
                case 0:
                    return LogType.LogType_Highest;
                case 1:
                    return LogType.LogType_ActivityLog;
                default:
                    return LogType.LogType_All;
            }
        }
        
        /// <summary>
        /// Request counter, incremented only on the UI thread in UpdateLogs and read by background
        /// tasks to spot stale replies.
        /// </summary>
        private int _operaId;

        private void paginationBar_Logs_PageChanged(object sender, PaginationEventArgs e)
        {
            // A jump to the last page is sent as page -1, so the service, not the client, works
            // out which page that is.
            UpdateLogs(e.IsLastPage ? -1 : e.Page);
        }

        private void ListView_Logs_ColumnHeaderClicked(object sender, ColumnHeaderClickedArgs e)
        {
            // The sort is applied by the service, so the new column and direction take effect only
            // through the refetch started below.
            SortName = e.SortName;
            IsASC = e.IsASC;
            if (paginationBar_Logs != null)
            {
                paginationBar_Logs.PerformGoFirstPage();
            }
        }

        private void ListView_Logs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button double-click opens help, and only those clicks are marked
            // handled.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var selectedValue = ListView_Logs.SelectedValue as DataRowView;
                if (selectedValue != null && selectedValue["MsgText"] != null)
                {
                    // The log's message text is passed to the help lookup; a value that is not a
                    // string arrives as null because of the as cast.
                    HelpUtil.ShowHelp(selectedValue["MsgText"] as string);
                }
                e.Handled = true;
            }
        }
    }
}
