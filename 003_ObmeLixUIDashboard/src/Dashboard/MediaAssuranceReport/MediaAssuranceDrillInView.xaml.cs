/*
 * Shows the media assurance nodes for one status type and, below them, the sessions of the
 * selected node, loading each list from the service on a background worker. Refresh starts the
 * node query from DateRange, NodeFilter and Parameters; its completion binds the nodes and selects
 * the first one, which raises SelectionChanged and so starts the session query by node name and
 * branch id. Each query gets a new worker stored in a field, and a completion handler whose sender
 * is no longer that field drops its result. Portlet's busy flag is raised when a query starts and
 * cleared in each completion's finally block, and a node row's context menu event opens
 * NodeInfoDialog for that node.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;

using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Common.Controls;

using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.MediaAssuranceReport
{
    /// <summary>
    /// Interaction logic for MediaAssuranceDrillInView.xaml
    /// </summary>
    public partial class MediaAssuranceDrillInView : UserControl
    {
        /// <summary>
        /// Query inputs copied on the UI thread and passed as the RunWorkerAsync argument, so
        /// DoWork reads no control or property; the node query fills statusType, dateRange, filter
        /// and parameters, the session query fills statusType, nodeName, dateRange and branchId,
        /// and the fields left unset keep their defaults.
        /// </summary>
        private class BkWorkerParam
        {
            public MediaAssuranceStatusType statusType;
            public string nodeName = "";
            public int dateRange;
            public NodeFilter filter;
            public BranchParameter[] parameters;
            public Int64 branchId;
        }

        /// <summary>
        /// Optional host; when null, the busy flag steps are skipped and loading still works.
        /// </summary>
        public Portlet Portlet { get; set; }
        /// <summary>
        /// Node whose sessions are shown, or null when nothing is selected; UpdateSessionView reads
        /// its Name and BranchId.
        /// </summary>
        public MediaAssuranceNode CurrentNode { get; set; }

        /// <summary>
        /// Set once by the constructor and sent with both queries.
        /// </summary>
        private MediaAssuranceStatusType statusType = MediaAssuranceStatusType.None;
        /// <summary>
        /// Worker of the latest node query; its completion handler compares its sender with this
        /// field to detect stale results.
        /// </summary>
        private BackgroundWorker bkWorkerGetNodeList;
        private BackgroundWorker bkWorkerUpdateSessionView;
        /// <summary>
        /// Last node list result, or null when the result was not a node array.
        /// </summary>
        private MediaAssuranceNode[] nodeArray;
        /// <summary>
        /// Parameters and NodeFilter are read only by Refresh, so changes take effect on the next
        /// Refresh; DateRange is also read by UpdateSessionView and so applies to the next
        /// selection change too.
        /// </summary>
        public BranchParameter[] Parameters { get; set; }
        public int DateRange { get; set; }
        public NodeFilter NodeFilter { get; set; }

        public MediaAssuranceDrillInView(MediaAssuranceStatusType statusType)
        {
            this.InitializeComponent();

            this.CurrentNode = null;

            this.statusType = statusType;
            // Hooked here so that selecting the first node in the node completion handler loads
            // its sessions without a separate call.
            this.listView_NodeList.SelectionChanged += new SelectionChangedEventHandler(listView_NodeList_SelectionChanged);
            this.listView_NodeList.RightButtonDownSelection = false;
        }

        /// <summary>
        /// Touches controls, so it must run on the UI thread; set DateRange, NodeFilter and
        /// Parameters before calling it.
        /// </summary>
        public void Refresh()
        {
            if (this.Portlet != null)
            {
                this.Portlet.IsLongWorkInProgressing = true;
            }

            // Unbinding the node list clears any selection, and the resulting SelectionChanged
            // sets CurrentNode to null, so UpdateSessionView returns without a query.
            this.listView_NodeList.ItemsSource = null;
            this.listView_SessionList.ItemsSource = null;

            this.textBlock_NodeList_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
            this.textBlock_SessionList_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
            // CancelAsync only raises a flag that the DoWork handler never checks, so the old
            // query runs to the end. A fresh worker is created here and the old one is not
            // awaited; its completion still runs its handler, which ignores its result.
            if ((this.bkWorkerGetNodeList != null) && this.bkWorkerGetNodeList.IsBusy)
            {
                this.bkWorkerGetNodeList.CancelAsync();
            }
            // A new worker per call makes the field itself the marker of the current query.
            this.bkWorkerGetNodeList = new BackgroundWorker();
            this.bkWorkerGetNodeList.DoWork += new DoWorkEventHandler(bkWorkerGetData_GetNodeList_DoWork);
            this.bkWorkerGetNodeList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorkerGetData_GetNodeList_RunWorkerCompleted);
            this.bkWorkerGetNodeList.WorkerSupportsCancellation = true;

            BkWorkerParam param = new BkWorkerParam();
            param.statusType = this.statusType;
            param.dateRange = this.DateRange;
            param.filter = this.NodeFilter;
            param.parameters = this.Parameters;

            this.bkWorkerGetNodeList.RunWorkerAsync(param);
        }

        /// <summary>
        /// Runs on a pool thread; an exception from the service reaches the completion handler as
        /// eventArgs.Error instead of being thrown.
        /// </summary>
        private void bkWorkerGetData_GetNodeList_DoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            BkWorkerParam workerParam = eventArgs.Argument as BkWorkerParam;
            eventArgs.Result = ServiceManager.ASDB.GetMediaAssuranceNodeList(workerParam.statusType, workerParam.dateRange, workerParam.filter, workerParam.parameters);
        }

        private void bkWorkerGetData_GetNodeList_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            try
            {
                // A result from a worker replaced by a later Refresh is ignored, but the finally
                // block below still runs.
                if (eventSender != this.bkWorkerGetNodeList)
                {
                    return;
                }

                // On failure both tables show no data and the node list stays empty, since Refresh
                // already unbound it.
                if (eventArgs.Error != null)
                {
                    this.textBlock_NodeList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                    this.textBlock_SessionList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                }
                else if (!eventArgs.Cancelled)
                {
                    // The as-cast yields null for anything but a node array, which leaves the list
                    // empty and falls into the no-data branch below.
                    this.nodeArray = eventArgs.Result as MediaAssuranceNode[];
                    if (this.nodeArray != null)
                    {
                        this.listView_NodeList.ItemsSource = this.nodeArray;
                    }

                    if (this.listView_NodeList.Items.Count == 0)
                    {
                        this.textBlock_NodeList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                        this.textBlock_SessionList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                    }
                    else
                    {
                        // Selecting index 0 raises SelectionChanged synchronously; for three
                        // returned nodes, node 0 becomes CurrentNode and its sessions are queried
                        // at once.
                        this.listView_NodeList.SelectedIndex = 0;
                    }
                }
            }
            finally
            {
                if (this.Portlet != null)
                {
                    this.Portlet.IsLongWorkInProgressing = false;
                }
            }
        }

        /// <summary>
        /// SelectedItem is null when the selection is cleared, which makes UpdateSessionView return
        /// early.
        /// </summary>
        private void listView_NodeList_SelectionChanged(object eventSender, SelectionChangedEventArgs eventArgs)
        {
            this.CurrentNode = this.listView_NodeList.SelectedItem as MediaAssuranceNode;

            this.UpdateSessionView();
        }

        private void UpdateSessionView()
        {
            if (this.CurrentNode == null)
            {
                return;
            }

            if (this.Portlet != null)
            {
                this.Portlet.IsLongWorkInProgressing = true;
            }

            this.listView_SessionList.ItemsSource = null;
            this.textBlock_SessionList_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
            // Same replace-the-worker pattern as Refresh, so with quick selection changes only the
            // last node's sessions are shown.
            if ((this.bkWorkerUpdateSessionView != null) && this.bkWorkerUpdateSessionView.IsBusy)
            {
                this.bkWorkerUpdateSessionView.CancelAsync();
            }
            this.bkWorkerUpdateSessionView = new BackgroundWorker();
            this.bkWorkerUpdateSessionView.DoWork += new DoWorkEventHandler(bkWorkerGetData_UpdateSessionView_DoWork);
            this.bkWorkerUpdateSessionView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorkerGetData_UpdateSessionView_RunWorkerCompleted);
            this.bkWorkerUpdateSessionView.WorkerSupportsCancellation = true;

            // filter and parameters stay null; sessions are keyed by node name, branch id, status
            // type and date range.
            BkWorkerParam param = new BkWorkerParam();
            param.statusType = this.statusType;
            param.nodeName = this.CurrentNode.Name;
            param.dateRange = this.DateRange;
            param.branchId = this.CurrentNode.BranchId;

            this.bkWorkerUpdateSessionView.RunWorkerAsync(param);
        }

        private void bkWorkerGetData_UpdateSessionView_DoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            BkWorkerParam workerParam = eventArgs.Argument as BkWorkerParam;
            eventArgs.Result = ServiceManager.ASDB.GetMediaAssuranceSessions(workerParam.statusType, workerParam.nodeName, workerParam.dateRange, workerParam.branchId);
        }

        private void bkWorkerGetData_UpdateSessionView_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            try
            {
                // Drops sessions of a node that was selected before the latest selection change.
                if (eventSender != this.bkWorkerUpdateSessionView)
                {
                    return;
                }

                if (eventArgs.Error != null)
                {
                    this.textBlock_SessionList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                }
                else if (!eventArgs.Cancelled)
                {
                    MediaAssuranceReportSession[] allSessions = eventArgs.Result as MediaAssuranceReportSession[];
                    if (allSessions != null)
                    {
                        // The query is deferred, so the projection runs each time the list
                        // enumerates it and ExchangeID gets new Guid values each time; the X4
                        // format prints uppercase hex padded to four digits, for example 255
                        // becomes "00FF" and 74565 becomes "12345".
                        var viewSource = from session in allSessions 
                                         select new
                                         {
                                            ExchangeID = Guid.NewGuid(),
                                            TapeName = session.TapeName,
                                            TapeRandomHexId = String.Format("{0:X4}", session.TapeRandomId),
                                            TapeSeqNumber = session.TapeSequenceNumber,
                                            TapeSerialNumber = session.TapeSerialNumber,
                                            ScanStatus = MediaAssuranceUtilities.SessionScanStatusToString(session.ScanStatus),
                                            ScanMethod = MediaAssuranceUtilities.SessionScanMethodToString(session.ScanMethod),
                                            ScanTime = session.ScanTime,
                                            SessionNo = session.SessionNumber,
                                            SourcePath = session.SourcePath,
                                            StartTime = session.StartTime,
                                            EndTime = session.EndTime,
                                            TotalFiles = session.TotalFiles,
                                            TotalKB = session.TotalKB,
                                            BackupMethod = this.GetBackupMethodName(session.BackupMethod)
                                         };
                        this.listView_SessionList.ItemsSource = viewSource;
                    }

                    // Reading Items.Count enumerates the bound query; a null or empty result gives
                    // zero.
                    if (this.listView_SessionList.Items.Count == 0)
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
                if (this.Portlet != null)
                {
                    this.Portlet.IsLongWorkInProgressing = false;
                }
            }
        }

        /// <summary>
        /// Maps a backup method to its resource label; any value not listed gives an empty string,
        /// so that cell shows blank.
        /// </summary>
        private string GetBackupMethodName(BackupMethod backupMethod)
        {
            switch (backupMethod)
            {
                case BackupMethod.Copy:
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

        /// <summary>
        /// The hard cast needs the handler to be attached to ListViewItem elements; a row whose
        /// content is not a node is skipped without setting e.Handled, and otherwise the dialog
        /// opens at the cursor converted to screen coordinates by this view, keyed by the same
        /// branch id and node name as the session query.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            MediaAssuranceNode node = (((ListViewItem)(sender)).Content) as MediaAssuranceNode;

            if (null == node)
                return;

            long branchID = node.BranchId;
            String nodeName = node.Name;
            System.Windows.Point position = this.PointToScreen(new System.Windows.Point(e.CursorLeft, e.CursorTop));       
            NodeInfoDialog.ShowDialog(position, nodeName, branchID);
        }
    }
}
