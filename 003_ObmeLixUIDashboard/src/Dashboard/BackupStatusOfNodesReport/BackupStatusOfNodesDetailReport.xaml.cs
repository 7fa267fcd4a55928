/*
 * Shows a two-level drill-down for one branch. The upper list holds the nodes that match the days,
 * backup type, status, chart index and node filter given to the constructor. The lower list is a
 * paged, sortable list of logs for whichever node is selected. Both lists are fetched from
 * ServiceManager.ASDB on thread-pool threads through delegate BeginInvoke, and every control
 * update is sent back through the Dispatcher. The owning portlet's IsLongWorkInProgressing flag is
 * raised before each fetch and lowered on each completion path, including early exits. Node
 * selection, severity changes and header sorts all send the pagination bar back to its first page.
 * Page changes call UpdateLogs, and an incrementing request id lets replies from superseded
 * requests be dropped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFDashboard = ObmeLix.UI.Dashboard.Resource.WPFDashboard;
using System.Data;
using ObmeLix.UIControl;
using System.Windows.Threading;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;


namespace ObmeLix.UI.Dashboard.Dashboard.BackupStatusOfNodesReport
{
    /// <summary>
    /// Interaction logic for BackupStatusOfNodesDetailReport.xaml
    /// </summary>
    public partial class BackupStatusOfNodesDetailReport : UserControl
    {
        private int _days;
        private BackupType _backupType;
        private JSStatusExtention _status;
        private NodeFilter _nodeFilter;
        /// <summary>
        /// Filled on the worker thread with branch and node columns only. The list view binds to a
        /// separate table built on the UI thread, which also carries BranchID.
        /// </summary>
        public DataTable NodeDataTable = null;
        private ObmeLix.CommunicationFoundation.TransferObject.BranchParameter branchParam;
        /// <summary>
        /// Written by the worker in UpdateTreeView and then read by the dispatched UI delegate that
        /// builds the bound node table.
        /// </summary>
        private BackupStatusNodeInfo[] _nodeArray;
        /// <summary>
        /// 记录处理的ID，应对快速点击
        /// </summary>
        private int _operaId = 0;

        /// <summary>
        /// 报告的天数
        /// </summary>
        public int Days
        {
            set { _days = value; }
            get { return _days; }
        }
        /// <summary>
        /// 备份类型
        /// </summary>
        public BackupType BackupType
        {
            set { _backupType = value; }
            get { return _backupType; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public JSStatusExtention Status
        {
            set { _status = value; }
            get { return _status; }
        }

        public NodeFilter NodeFilter
        {
            get { return _nodeFilter; }
            set { _nodeFilter = value; }
        }

        /// <summary>
        /// 用于当离开页面后时，不再进行附件任务。
        /// </summary>
        public bool IsAttached
        {
            get;
            set;
        }

        /// <summary>
        /// This is the owner whose busy flag is raised and lowered around every fetch in this
        /// control.
        /// </summary>
        private Portlet PortletAncestor
        {
            get;
            set;
        }
        /// <summary>
        /// 用来保存从other pages中传过来的节点名
        /// </summary>
        public string SelectedNodeName { get; set; }

        /// <summary>
        /// 使用来接收从other pages中传过来的节点表
        /// </summary>
        public DataTable SelectNodeInfo { get; set; }

        public string[] NodeNames { get; set; }

        public string SelectedBranchName { get; set; }

        /// <summary>
        /// All query inputs are assigned before the node fetch starts, because UpdateTreeView reads
        /// them on another thread.
        /// </summary>
        public BackupStatusOfNodesDetailReport(int days, BackupType backupType, JSStatusExtention status, Portlet ancestor, int indexOfStackedColumnChart, NodeFilter filter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter param)
        {
            this.FocusVisualStyle = null;
            // IsAttached starts true, so results are applied until a caller clears it when the
            // page is left.
            this.IsAttached = true;
            this.NodeFilter = filter;
            InitializeComponent();

            this.Days = days;
            this.BackupType = backupType;
            this.Status = status;
            this.IndexOfStackedColumnChart = indexOfStackedColumnChart;

            // An empty sort name and ascending order are the defaults sent with log requests until
            // a column header is clicked.
            this.SortName = string.Empty;
            this.IsASC = true;
            this.branchParam = param;

            this.PortletAncestor = ancestor;
            // UpdateTreeView lowers this flag again on success, on failure and when the control is
            // found detached.
            this.PortletAncestor.IsLongWorkInProgressing = true;
            this.TextBlock_NodeTableStatus.Text = WPFDashboard.TableStatus_RetrievingData;

            this.TextBlock_LogTableStatus.Text = WPFDashboard.TableStatus_RetrievingData;

            ListView_Nodes.RightButtonDownSelection = false;            
            // UpdateTreeView queues its ItemsSource assignment on the dispatcher before it
            // returns, and this callback then calls Dispatcher.Invoke at the same Normal priority.
            // The dispatcher therefore runs the assignment first, and HasItems reflects the
            // fetched nodes. Selecting row 0 raises selection change, which starts the first log
            // load. If the query threw, the list stays empty and the callback shows the no-node
            // text.
            Action action = UpdateTreeView;
            action.BeginInvoke((ar) =>
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
                {
                    if (ListView_Nodes.HasItems)
                    {
                        ListView_Nodes.SelectedItem = ListView_Nodes.Items[0];
                    }
                    else
                    {
                        this.TextBlock_LogTableStatus.Text = WPFDashboard.TableStatus_NoData_Node;
                    }

                });
            }, null);
        }

        /// <summary>
        /// Runs on a worker thread. It queries the nodes, fills NodeDataTable, and then posts a
        /// bound table to the UI. If the control was detached while the query ran, it only lowers
        /// the busy flag and returns.
        /// </summary>
        private void UpdateTreeView()
        {

            try
            {
                // The single branch parameter is wrapped in a one-element array because the query
                // takes an array of branches.
                this._nodeArray = ServiceManager.ASDB.QueryNodeListForBackupStatusOfNodesDetail(Days, BackupType, Status, IndexOfStackedColumnChart, NodeFilter,new ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[]{branchParam});
                NodeDataTable = new DataTable();
                NodeDataTable.Columns.Add(new DataColumn("BranchName", typeof(string)));
                NodeDataTable.Columns.Add(new DataColumn("Node", typeof(string)));
                foreach (var item in _nodeArray)
                {
                    DataRow nodeRow = NodeDataTable.NewRow();
                    nodeRow[0] = item.BranchName;
                    nodeRow[1] = item.NodeName;
                    NodeDataTable.Rows.Add(nodeRow);
                }
                if (!this.IsAttached)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
                    {
                        this.PortletAncestor.IsLongWorkInProgressing = false;
                    });
                    return;
                }
            }
            catch
            {
                if (!this.IsAttached)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
                    {
                        this.PortletAncestor.IsLongWorkInProgressing = false;
                    });
                    return;
                }
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
                {
                    this.PortletAncestor.IsLongWorkInProgressing = false;
                    this.TextBlock_NodeTableStatus.Text = WPFDashboard.TableStatus_NoData;
                });

                // The UI cleanup is queued first, so the busy flag and status text are updated
                // before the exception leaves the worker delegate.
                throw;
            }

            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
            {
                // Built on the UI thread with a third BranchID column. UpdateLogs reads that
                // column by index 2, and the context menu reads it by name.
                DataTable nodeTable = new DataTable();
                nodeTable.Columns.Add("BranchName", typeof(string));
                nodeTable.Columns.Add("Node", typeof(string));
                nodeTable.Columns.Add("BranchID", typeof(long));
                foreach (var item in _nodeArray)
                {
                    nodeTable.Rows.Add(item.BranchName, item.NodeName, item.BranchID);
                }
                this.ListView_Nodes.ItemsSource = nodeTable.DefaultView;
                this.PortletAncestor.IsLongWorkInProgressing = false;
                this.TextBlock_NodeTableStatus.Text = WPFDashboard.TableStatus_NoData;
            });
        }
        private int IndexOfStackedColumnChart { get; set; }
        private string SortName { get; set; }
        private bool IsASC { get; set; }

        /// <summary>
        /// The null check covers selection events raised before the pagination bar field is
        /// assigned.
        /// </summary>
        private void ListView_Nodes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.paginationBar_Logs != null)
                this.paginationBar_Logs.PerformGoFirstPage();
        }

        /// <summary>
        /// Loads one page of logs for the selected node off the UI thread. The page number comes
        /// from paginationBar_Logs_PageChanged.
        /// </summary>
        private void UpdateLogs(int page)
        {
            // The id is captured here on the UI thread when the request is made.
            int operaId = ++this._operaId;

            // The id is incremented even when no node is selected, so a pending reply for an
            // earlier request is still discarded.
            if (this.ListView_Nodes.SelectedIndex < 0)
            {
                return;
            }

            // The selected row comes from the UI-built node table: index 0 is the branch name, 1
            // is the node name and 2 is the BranchID. BranchID is parsed from its text form
            // because the cell is read back as object.
            string branchName = (string)((DataRowView)ListView_Nodes.SelectedValue)[0];
            string hostName = (string)((DataRowView)ListView_Nodes.SelectedValue)[1];
            long branchId = long.Parse(((DataRowView)ListView_Nodes.SelectedValue)[2].ToString());
            this.PortletAncestor.IsLongWorkInProgressing = true;
            this.TextBlock_LogTableStatus.Text = WPFDashboard.TableStatus_RetrievingData;

            // The old page is cleared at once, so stale logs are not shown while the request is
            // pending.
            this.lv.ItemsSource = null;

            // Page size and severity flags are read here on the UI thread because WPF controls may
            // not be touched from the worker delegate.
            int countPage = paginationBar_Logs.CountPage;
            LogType type = GetSeverityFilter();
            Action action = new Action(delegate()
            {
                int total;
                DataTable logTable;

                try
                {
                    Pagination pagination = new Pagination { CountPage = countPage, Page = page, SortName = this.SortName, IsASC = this.IsASC };

                    BackupStatusOfNodesLogRecord[] logs;

                    // total receives the full record count, which later sets
                    // paginationBar_Logs.Total.
                    logs = ServiceManager.ASDB.QueryBackupStatusOfNodesLogRecord(Days, BackupType, hostName, IndexOfStackedColumnChart, type, pagination, out total, true, branchId);  
                    if (!this.IsAttached)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
                        {
                            this.PortletAncestor.IsLongWorkInProgressing = false;
                        });

                        return;
                    }

                    // A newer request has started since this one began. For example, clicking node
                    // A and then node B gives ids 1 and 2; A's reply carries 1, which is not 2, so
                    // it is dropped and only B's page is shown.
                    if (operaId != this._operaId)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
                        {
                            this.PortletAncestor.IsLongWorkInProgressing = false;
                        });

                        return;
                    }

                    logTable = new DataTable();
                    var column = logTable.Columns.Add(); column.ColumnName = "LogTime"; column.DataType = typeof(DateTime);
                    column = logTable.Columns.Add(); column.ColumnName = "ServerHost"; column.DataType = typeof(string);
                    column = logTable.Columns.Add(); column.ColumnName = "AgentHost"; column.DataType = typeof(string);
                    column = logTable.Columns.Add(); column.ColumnName = "JobId"; column.DataType = typeof(int);
                    column = logTable.Columns.Add(); column.ColumnName = "SessionNumber"; column.DataType = typeof(int);
                    column = logTable.Columns.Add(); column.ColumnName = "Severity"; column.DataType = typeof(string);
                    column = logTable.Columns.Add(); column.ColumnName = "MsgText"; column.DataType = typeof(string);
                    column = logTable.Columns.Add(); column.ColumnName = "MsgId"; column.DataType = typeof(int);
                    // Severity fills two columns: a localized label for display in Severity, and
                    // the raw code in MsgId.
                    foreach (var log in logs)
                    {
                        DataRow row = logTable.NewRow();
                        row[0] = log.LogTime;
                        row[1] = log.ServerHost;
                        row[2] = log.AgentHost;
                        row[3] = log.JobId;
                        row[4] = log.SessionNumber;
                        // An unknown severity code throws here, which sends control to the catch
                        // block below.
                        row[5] = GetDescFromMessageTypeId(log.Severity);
                        row[6] = log.MsgText;
                        row[7] = log.Severity;
                        logTable.Rows.Add(row);

                    }
                }
                catch
                {
                    if (!this.IsAttached)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
                        {
                            this.PortletAncestor.IsLongWorkInProgressing = false;
                        });

                        return;
                    }

                    // After a failed query the busy flag is lowered and the status text is updated
                    // before the exception is rethrown.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
                    {
                        this.PortletAncestor.IsLongWorkInProgressing = false;
                        this.TextBlock_LogTableStatus.Text = WPFDashboard.TableStatus_NoData_Node;
                    });

                    throw;
                }

                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)delegate
                {
                    // The node and branch names are stored only after a successful load, so they
                    // always match the log table that is shown.
                    this.DataContext = logTable;
                    this.SelectedNodeName = hostName;
                    this.SelectedBranchName = branchName;
                    this.SelectNodeInfo = logTable;
                    this.lv.ItemsSource = logTable.DefaultView;
                    this.paginationBar_Logs.Total = total;
                    this.PortletAncestor.IsLongWorkInProgressing = false;
                    this.TextBlock_LogTableStatus.Text = WPFDashboard.TableStatus_NoData_Node;

                });
            });
            action.BeginInvoke(null, null);
        }

        /// <summary>
        /// Maps severity codes to localized labels: 0x2 is Information, 0x100 is Warning and 0x8 is
        /// Error. Any other code throws ArgumentOutOfRangeException.
        /// </summary>
        private string GetDescFromMessageTypeId(int msgId)
        {
            switch (msgId)
            {
                case 0x2:
                    return WPFDashboard.JobLog_Filter_Information;
                case 0x100:
                    return WPFDashboard.JobLog_Filter_Warning;
                case 0x8:
                    return WPFDashboard.JobLog_Filter_Error;
                default:
                    throw new ArgumentOutOfRangeException("msgId", "Only 0x2, 0x8, 0x100 are valid.");
            }
        }

        /// <summary>
        /// A change of severity sends paging back to the first page, so the new filter is queried
        /// from the start.
        /// </summary>
        private void SeverityFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.paginationBar_Logs != null)
                this.paginationBar_Logs.PerformGoFirstPage();
        }

        #region privat method

        /// <summary>
        /// Filters an already loaded view in memory by comparing label text in its Severity column.
        /// Index 0 clears the filter, and indexes outside 0–4 leave the current filter in place.
        /// </summary>
        private void SetSeverityFilter(DataView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            switch (this.ComboBox_SeverityFilter.SelectedIndex)
            {
                case 0:
                    {
                        view.RowFilter = null;
                    }
                    break;

                case 1:
                    {
                        view.RowFilter = "Severity = 'Information'";
                    }
                    break;

                case 2:
                    {
                        view.RowFilter = "Severity = 'Error'";
                    }
                    break;

                case 3:
                    {
                        view.RowFilter = "Severity = 'Warning'";
                    }
                    break;

                case 4:
                    {
                        view.RowFilter = "Severity = 'Warning' or Severity = 'Error'";
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns the combo selection into the LogType flags sent with the log query. Index 0 gives
        /// warnings, 1 gives errors, and 2 or any other index, including -1 when nothing is
        /// selected, gives both. If the combo does not exist yet, both flags are returned.
        /// </summary>
        private LogType GetSeverityFilter()
        {
            if (this.ComboBox_SeverityFilter == null)
            {
                return LogType.ERROR | LogType.WARNING;
            }

            switch (this.ComboBox_SeverityFilter.SelectedIndex)
            {
                case 0:
                    {
                        return LogType.WARNING;
                    }

                case 1:
                    {
                        return LogType.ERROR;
                    }

                case 2:
                default:
                    {
                        return LogType.ERROR | LogType.WARNING;
                    }
            }
        }

        #endregion
        /// <summary>
        /// On the last page, -1 is passed in place of a page number.
        /// </summary>
        private void paginationBar_Logs_PageChanged(object sender, PaginationEventArgs e)
        {
            this.UpdateLogs(e.IsLastPage ? -1 : e.Page);
        }

        /// <summary>
        /// Stores the column and direction that UpdateLogs places into its Pagination request, then
        /// restarts at the first page.
        /// </summary>
        private void lv_ColumnHeaderClicked(object sender, ColumnHeaderClickedArgs e)
        {
            this.SortName = e.SortName;
            this.IsASC = e.IsASC;
            if (this.paginationBar_Logs != null)
                this.paginationBar_Logs.PerformGoFirstPage();
        }

        #region private method
        /// <summary>
        /// Opens the node info dialog at the cursor for the right-clicked node row. sender is that
        /// row's ListBoxItem, whose content is a row of the UI-built table with Node and BranchID
        /// columns.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var listviewitem = sender as ListBoxItem;
            DataRow selectedRow = ((DataRowView)listviewitem.Content).Row;
            string hostName = (string)selectedRow["Node"];
            var point = this.PointToScreen(new System.Windows.Point(e.CursorLeft, e.CursorTop));
            long branchId=long.Parse(selectedRow["BranchID"].ToString());
            NodeInfoDialog.ShowDialog(point, hostName, branchId);
        }
        #endregion

        /// <summary>
        /// Only a left-button double-click opens help for the selected log message, and the event
        /// is marked handled in that case.
        /// </summary>
        private void lv_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DataRowView dataView = this.lv.SelectedValue as DataRowView;
                if (dataView != null && dataView["MsgText"] != null)
                {
                    HelpUtil.ShowHelp(dataView["MsgText"] as string);
                }
                e.Handled = true;
            }
        }

    }
}
