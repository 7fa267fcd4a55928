/*
 * A WPF user control that pages through the backup log records of one node, fetched from a service
 * query, with severity filtering and column sorting. The constructor stores the node, date range,
 * branch and last-job flag, selects the severity index and asks the pagination bar for its first
 * page. The bar's PageChanged handler calls UpdateView, which queries on a background thread,
 * fills a DataTable and hands it back to the UI thread through the Dispatcher. Changing the
 * severity or clicking a column header also restarts from the first page, and double-clicking a
 * row opens help for its message text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Windows.Input;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows.Threading;
using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.TopBackupFailedNodesReport
{
	/// <summary>
	/// Interaction logic for TopBackupFailedNodeLogsReport.xaml
	/// </summary>
	public partial class TopBackupFailedNodeLogsReport : UserControl
	{
        /// <summary>
        /// Its IsLongWorkInProgressing flag is raised while a query runs and cleared when the query
        /// ends.
        /// </summary>
        private Portlet Portlet { get; set; }

        private int DateRange { get; set; }

        private string NodeName { get; set; }

        /// <summary>
        /// Starts empty and is replaced by each column header click; it is sent to the server in
        /// the Pagination object, so sorting is done by the query and not on the client.
        /// </summary>
        private string SortName { get; set; }

        private bool IsASC { get; set; }

        private long BranchID { get; set; }

        private bool OnlyShowLogsForLastJob { get; set; }

        /// <summary>
        /// severityIndex is a combo box index from 0 to 4, read back later by GetSeverityFilter.
        /// </summary>
        public TopBackupFailedNodeLogsReport(Portlet portlet, int dateRange, string nodeName, int severityIndex, bool onlyShowLogsForLastJob, long branchID)
        {
            this.Portlet = portlet;
            this.DateRange = dateRange;
            this.NodeName = nodeName;
            this.BranchID = branchID;

            this.InitializeComponent();
            this.ComboBox_SeverityFilter.SelectedIndex = severityIndex;
            this.SortName = string.Empty;
            this.IsASC = true;
            this.OnlyShowLogsForLastJob = onlyShowLogsForLastJob; ;

            // The bar is created by InitializeComponent, so this guard only matters if the markup
            // lacks it.
            if (this.paginationBar_Logs != null)
            {
                this.paginationBar_Logs.PerformGoFirstPage();
            }
        }

        private void SeverityFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.paginationBar_Logs != null)
            {
                this.paginationBar_Logs.PerformGoFirstPage();
            }
        }

        /// <summary>
        /// Filters an already loaded view on the client by the MsgId column, which UpdateView fills
        /// with the raw severity value. For example, index 4 keeps rows whose MsgId is 8 or 0x100.
        /// An index outside 0 to 4 leaves the current RowFilter unchanged, and a null view throws.
        /// </summary>
        private void SetSeverityFilter(DataView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            switch (this.ComboBox_SeverityFilter.SelectedIndex)
            {
                case 0: /* All */
                    view.RowFilter = null;
                    break;
                case 1: /* Information */
                    view.RowFilter = "MsgId = 2";
                    break;
                case 2: /* Error */
                    view.RowFilter = "MsgId = 8";
                    break;
                case 3: /* Warning */
                    view.RowFilter = "MsgId = 0x100";
                    break;
                case 4: /* Error and Warning */
                    view.RowFilter = "MsgId = 8 or MsgId = 0x100";
                    break;
            }
        }

        /// <summary>
        /// Maps the combo box index to LogType flags for the server query. Index 4 combines Error
        /// and Warning bitwise, and any other index, such as -1 when nothing is selected, falls
        /// back to Error.
        /// </summary>
        private LogType GetSeverityFilter()
        {
            LogType result;

            switch (this.ComboBox_SeverityFilter.SelectedIndex)
            {
                case 0: /* All */
                    result = LogType.ALL;
                    break;
                case 1: /* Information */
                    result = LogType.Information;
                    break;
                case 2: /* Error */
                    result = LogType.Error;
                    break;
                case 3: /* Warning */
                    result = LogType.Warning;
                    break;
                case 4: /* Error and Warning */
                    result = LogType.Error | LogType.Warning;
                    break;
                default:
                    result = LogType.Error;
                    break;

            }

            return result;
        }

        /// <summary>
        /// page is the page number to fetch, or -1 when the bar asks for the last page.
        /// </summary>
        private void UpdateView(int page)
        {
            this.Portlet.IsLongWorkInProgressing = true;
            this.TextBlock_LogTableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
            // The page size and severity are read here on the UI thread, because WPF controls
            // can't be read from the worker thread the delegate runs on.
            int countPage = this.paginationBar_Logs.CountPage;
            LogType type = GetSeverityFilter();
            Action actionQueryNodeLogs = delegate
            {
                try
                {
                    int total;
                    Pagination pagination = new Pagination
                    {
                        CountPage = countPage,
                        Page = page,
                        SortName = this.SortName,
                        IsASC = this.IsASC
                    };
                    // total receives the full record count, which the pagination bar needs in
                    // order to size its page list.
                    BackupStatusOfNodesLogRecord[] result = ServiceManager.ASDB.QueryBackupStatusOfNodesLogRecord(this.DateRange, BackupType.ALL, this.NodeName, -1, type, pagination, out total, this.OnlyShowLogsForLastJob, this.BranchID);

                    // Columns are added in the same order as the index-based assignments below, so
                    // indexes 0 to 7 must stay in step with this order.
                    DataTable dt = new DataTable();
                    DataColumn dc = dt.Columns.Add();
                    dc.ColumnName = "LogTime";
                    dc.DataType = typeof(DateTime);
                    dc = dt.Columns.Add();
                    dc.ColumnName = "ServerHost";
                    dc.DataType = typeof(string);
                    dc = dt.Columns.Add();
                    dc.ColumnName = "AgentHost";
                    dc.DataType = typeof(string);
                    dc = dt.Columns.Add();
                    dc.ColumnName = "JobId";
                    dc.DataType = typeof(int);
                    dc = dt.Columns.Add();
                    dc.ColumnName = "SessionNumber";
                    dc.DataType = typeof(int);
                    dc = dt.Columns.Add();
                    dc.ColumnName = "Severity"; // Severity is set to the level text
                    dc.DataType = typeof(string);
                    dc = dt.Columns.Add();
                    dc.ColumnName = "MsgText";
                    dc.DataType = typeof(string);
                    dc = dt.Columns.Add();
                    dc.ColumnName = "MsgId"; // MessageID is set to the level value
                    dc.DataType = typeof(int);

                    foreach (BackupStatusOfNodesLogRecord rec in result)
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = rec.LogTime;
                        dr[1] = rec.ServerHost;
                        dr[2] = rec.AgentHost;
                        dr[3] = rec.JobId;
                        dr[4] = rec.SessionNumber;
                        // Any severity other than 0x2, 0x8 or 0x100 throws here. That abandons the
                        // whole page, and the list is cleared.
                        dr[5] = this.GetDescFromMessageTypeId(rec.Severity);
                        dr[6] = rec.MsgText;
                        dr[7] = rec.Severity;
                        dt.Rows.Add(dr);
                    }
                    // Invoke blocks the worker until the UI thread has bound the new view and
                    // total.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        this.lv.ItemsSource = dt.DefaultView;
                        this.paginationBar_Logs.Total = total;
                    }));
                }
                catch (Exception ex)
                {
                    // On failure the exception is traced and the list is emptied, while the bar
                    // keeps its previous total.
                    System.Diagnostics.Trace.WriteLine(ex);
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        this.lv.ItemsSource = null;
                    }));
                }
                finally
                {
                    // Runs after both success and failure, so the busy flag is always cleared. The
                    // status text becomes the no-data text in every case.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            this.Portlet.IsLongWorkInProgressing = false;
                            this.TextBlock_LogTableStatus.Text = WPFDashboard.TableStatus_NoData_Node;
                        }));
                }
            };

            // BeginInvoke runs the delegate on a thread-pool thread, so this method returns before
            // the data arrives.
            actionQueryNodeLogs.BeginInvoke(null, null);
        }

        /// <summary>
        /// Turns a severity value into its display text: 0x2 gives Information, 0x8 Error and 0x100
        /// Warning.
        /// </summary>
        private string GetDescFromMessageTypeId(int msgId)
        {
            switch (msgId)
            {
                case 0x2:
                    return WPFDashboard.Severity_Information;
                case 0x100:
                    return WPFDashboard.Severity_Warning;
                case 0x8:
                    return WPFDashboard.Severity_Error;
                default:
                    throw new ArgumentOutOfRangeException("msgId", "Only 0x2, 0x8, 0x100 are valid.");
            }
        }

        private void paginationBar_Logs_PageChanged(object sender, PaginationEventArgs e)
        {
            // For the last page, -1 is passed instead of a page number.
            if (e.IsLastPage)
            {
                this.UpdateView(-1);
            }
            else
            {
                this.UpdateView(e.Page);
            }
        }

        /// <summary>
        /// Stores the sort the header reports and goes back to page one, so the new server-side
        /// order starts from its first rows.
        /// </summary>
        private void lv_ColumnHeaderClicked(object sender, ColumnHeaderClickedArgs e)
        {
            this.SortName = e.SortName;
            this.IsASC = e.IsASC;
            if (this.paginationBar_Logs != null)
            {
                this.paginationBar_Logs.PerformGoFirstPage();
            }
        }

        private void lv_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a double click with the left button opens help.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DataRowView rowView = this.lv.SelectedValue as DataRowView;
                // SelectedValue is null when no row is selected, so the as-cast yields null and
                // nothing is shown.
                if (rowView != null && rowView["MsgText"] != null)
                {
                    HelpUtil.ShowHelp(rowView["MsgText"] as string);
                }
                // The event is marked handled whenever the left button was used, even when there
                // was no row to show.
                e.Handled = true;
            }
        }
	}
}
