/*
 * Fetches per-node RTO/RPO detail from a backup service the first time the control loads and shows
 * it as a table of media marks. The Loaded handler copies the filter properties into an EArgument
 * and starts a BackgroundWorker. Its DoWork calls ServiceManager.ASDB, and the completion handler
 * runs on the UI thread, where it turns the returned array into a DataTable, binds it to the list
 * and updates the enclosing drill-in control's title. IsRefresh gates fetching: it is cleared when
 * a fetch starts and set again only after an error or cancellation. The hosting portlet's busy
 * flag is raised for the whole fetch.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UIControl;
using System.ComponentModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using System.Data;

namespace ObmeLix.UI.Dashboard.Dashboard.RTORPO
{
    /// <summary>
    /// RTORPODetailReport.xaml 的交互逻辑
    /// </summary>
    public partial class RTORPODetailReport : UserControl
    {
        /// <summary>
        /// Host whose IsLongWorkInProgressing flag is set when a fetch starts and cleared when it
        /// completes, whether it succeeded or not.
        /// </summary>
        private Portlet portlet;

        public RTORPODetailReport(Portlet portlet)
        {
            InitializeComponent();
            this.portlet = portlet;
            this.Loaded +=new RoutedEventHandler(RTORPODetailReport_Loaded);

            // Starts true so the first Loaded event fetches data; Loaded can fire again when the
            // control is re-added to the tree, and the cleared flag then stops a second fetch
            // after a success.
            IsRefresh = true;
        }

        #region Properties
        /// <summary>
        /// These query properties must be set before the control loads; they are read only when a
        /// fetch starts, so later changes do not alter a running query.
        /// </summary>
        public String BkpServerName
        {
            get;
            set;
        }

        public Int32 Days { get; set; }

        public BackupMethod BkpMethod { get; set; }

        public MediaType MediaType { get; set; }

        public NodeFilter NodeFilter { get; set; }
        public Boolean IsRefresh { get; set; }
        public BranchParameter Parameter { get; set; }

        /// <summary>
        /// Holds the table from the last successful fetch; it stays null until one completes.
        /// </summary>
        public DataTable RTORPONodesDetail { get; set; }
       
        #endregion

        #region Event
        private void RTORPODetailReport_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded && IsRefresh)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                portlet.IsLongWorkInProgressing = true;
                TextBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_RetrievingData;
                // Passes a snapshot of the properties, so the worker thread never reads the
                // control's own properties.
                worker.RunWorkerAsync(new EArgument(BkpServerName,BkpMethod, Days, MediaType, NodeFilter, Parameter));
                IsRefresh = false;
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                TextBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                // Result is null when DoWork found no ASDB service; the empty-array fallback below
                // then gives a table with no rows and leaves the no-data status text in place.
                RTORPONodeDetail[] nodeDetailArray = e.Result as RTORPONodeDetail[];
                DataTable tempTable = new DataTable();
                tempTable.Columns.Add("NodeName", typeof(String));
                tempTable.Columns.Add("Replication", typeof(String));
                tempTable.Columns.Add("Disk", typeof(String));
                tempTable.Columns.Add("Cloud", typeof(String));
                tempTable.Columns.Add("TapeOnsite", typeof(String));
                tempTable.Columns.Add("TapeOffsite", typeof(String));
                tempTable.Columns.Add("BranchName", typeof(string));
                tempTable.Columns.Add("BranchID", typeof(long));

                DataRow tempRow;
                foreach (RTORPONodeDetail node in nodeDetailArray ?? new RTORPONodeDetail[0])
                {
                    // Positional indexes follow the column order added above, so reordering those
                    // columns would shift these values.
                    tempRow = tempTable.NewRow();
                    tempRow[0] = node.NodeName;
                    // Any count above zero becomes "X": a Disk count of 3 gives "X", and a count
                    // of 0 gives an empty cell.
                    tempRow[1] = node.Replication > 0 ? "X" : String.Empty;
                    tempRow[2] = node.Disk > 0 ? "X" : String.Empty;
                    tempRow[3] = node.Cloud > 0 ? "X" : String.Empty;
                    tempRow[4] = node.TapeOnsite > 0 ? "X" : String.Empty;
                    tempRow[5] = node.TapeOffSite > 0 ? "X" : String.Empty;
                    tempRow["BranchName"] = node.BranchName;
                    tempRow["BranchID"] = node.BranchID;
                    tempTable.Rows.Add(tempRow);
                }
                lv.ItemsSource = tempTable.DefaultView;
                RTORPONodesDetail = tempTable;
                // The title is updated only when this control sits directly inside a
                // DrillInControl.
                DrillInControl dic = this.Parent as DrillInControl;
                if (dic != null)
                {
                    dic.CloseButtonText = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.RTORPO_DrillinTitle_F, DateTime.Now, GetBackupMethodName(BkpMethod), RTORPONodesDetail == null ? 0 : RTORPONodesDetail.Rows.Count);
                }
            }
            else
            {
                // A cancellation without an error shows the no-data text; IsRefresh is reset so
                // the next Loaded event retries the fetch.
                TextBlock_TableStatus.Text = e.Error != null ? e.Error.Message : ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                IsRefresh = true;
            }
            
            portlet.IsLongWorkInProgressing = false;
        }

        /// <summary>
        /// Values not listed, like ALL itself, get the ALL label.
        /// </summary>
        private string GetBackupMethodName(BackupMethod backupMethod)
        {
            switch (backupMethod)
            {
                case BackupMethod.ALL:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_ALL;
                case BackupMethod.DIFF:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_DIFF;
                case BackupMethod.FULL:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_FULL;
                case BackupMethod.INCR:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_INCR;
                default:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_ALL;
            }
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so it must not touch UI elements; when ASDB is null, Result
            // stays null and the completion handler treats that as an empty result.
            if (ServiceManager.ASDB != null)
                e.Result = ServiceManager.ASDB.GetRTORPONodesDetail(((EArgument)e.Argument).bkpServerName, ((EArgument)e.Argument).bkpMethod, ((EArgument)e.Argument).days, ((EArgument)e.Argument).mediaType, ((EArgument)e.Argument).filter, new BranchParameter[] { ((EArgument)e.Argument).parameter});
        }

        /// <summary>
        /// A value type holding the query arguments, so the worker receives its own copy of them.
        /// </summary>
        private struct EArgument
        {
            public String bkpServerName;
            public BackupMethod bkpMethod;
            public Int32 days;
            public MediaType mediaType;
            public NodeFilter filter;
            public BranchParameter parameter;
            public EArgument(String bkpServerName, BackupMethod bkpMethod, Int32 days, MediaType mediaType, NodeFilter filter, BranchParameter param)
            {
                this.bkpServerName = bkpServerName;
                this.bkpMethod = bkpMethod;
                this.days = days;
                this.mediaType = mediaType;
                this.filter = filter;
                this.parameter = param;
            }
        }
        #endregion

        /// <summary>
        /// Expects to be attached to list items whose content is a row of the table built above, so
        /// it can read the NodeName and BranchID columns and open the node dialog at the cursor's
        /// screen position.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem item = sender as ListBoxItem;
            DataRow row = ((DataRowView)item.Content).Row;
            string nodeName = (string)row["NodeName"];
            Point p = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            long branchID = (long)row["BranchID"];
            NodeInfoDialog.ShowDialog(p, nodeName, branchID);
        }
    }
}
