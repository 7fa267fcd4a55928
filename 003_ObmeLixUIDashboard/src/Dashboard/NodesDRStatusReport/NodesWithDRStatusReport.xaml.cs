/*
 * Code-behind for a user control that lists nodes with their most recent successful DR backup and
 * the tapes it used. When the control loads, UpdateView marks the hosting Portlet busy and starts
 * a BackgroundWorker that calls ServiceManager.ASDB.DR_GetNodesWithDRStatus with copies of the
 * date range, node filter and branch parameters. The completion handler runs back on the UI
 * thread, clears the busy flag and fills the list with flattened rows. The context menu handler
 * reads the selected row back by reflection to open a node information dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using System.ComponentModel;
using System.Windows.Threading;
using ObmeLix.UIControl;
using Common.Utilities;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesDRStatusReport
{
    public partial class NodesWithDRStatusReport : UserControl
    {
        public BranchParameter[] BranchParameters = null;
        public Portlet Portlet { get; set; }
        /// <summary>
        /// Carries the inputs to the worker thread as copies taken when the job starts, so the
        /// background code never reads the control's own properties.
        /// </summary>
        private class BkWorkerParam
        {
            public int DateRange;
            public NodeFilter filter;
            public BranchParameter[] BranchParameters;
        }
        public int DateRange { get; set; }
        public ObmeLix.CommunicationFoundation.TransferObject.NodeFilter NodeFilter { get; set; }
        public NodesWithDRStatusReport(ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] branchParameters)
        {
            this.InitializeComponent();
            this.BranchParameters = branchParameters;
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.UpdateView();
        }

        private void UpdateView()
        {
            // Before the control is loaded the call does nothing; Loaded makes the first call, so
            // DateRange or NodeFilter set earlier still take effect.
            if (!this.IsLoaded)
            {
                return;
            }
            if (this.Portlet != null)
            {
                this.Portlet.IsLongWorkInProgressing = true;
            }
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork +=
                delegate(object sender, DoWorkEventArgs e)
                {
                    // Invoke blocks the worker until the UI thread has shown the retrieving-data
                    // status, because the text block can only be touched on its own thread.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData; }));
                    BkWorkerParam bkParam = e.Argument as BkWorkerParam;
                    e.Result = ObmeLix.CommunicationFoundation.Client.ServiceManager.ASDB.DR_GetNodesWithDRStatus(bkParam.DateRange, bkParam.filter, bkParam.BranchParameters);
                };
            backgroundWorker.RunWorkerCompleted +=
                delegate(object sender, RunWorkerCompletedEventArgs e)
                {
                    if (this.Portlet != null)
                    {
                        this.Portlet.IsLongWorkInProgressing = false;
                    }
                    // On error or cancel the list and Tag keep their previous contents. On error
                    // the status text shows the error message.
                    if (e.Error != null)
                    {
                        this.textBlock_TableStatus.Text = e.Error.Message;
                        return;
                    }
                    if (e.Cancelled)
                    {
                        return;
                    }
                    DR_NodesWithDRStatus[] drNodesWithDRStatus = e.Result as DR_NodesWithDRStatus[];
                    if (drNodesWithDRStatus != null)
                    {
                        // Each result becomes an anonymous row whose tapes collapse into one
                        // string, one formatted line per tape joined by newlines, with an empty
                        // tape name or serial number shown as NotAvailable. A node with two tapes
                        // shows two lines in one cell.
                        var invmNodes = from node in drNodesWithDRStatus
                                        select new
                                        {
                                            BranchName = node.BranchName,
                                            BranchID = node.BranchID,
                                            NodeName = node.NodeName,
                                            NodeMostRecentSuccessfulDRBackup = node.MostRecentSuccessfulDRBackup,
                                            TapeForMostRecentSuccessfulDRBackup = string.Join(
                                                Environment.NewLine,
                                                (from tape in node.TapeForMostRecentSuccessfulDRBackup select string.Format(
                                                    WPFDashboard.NodesDRStatusReport_TapeForMostRecentSuccessfulDRBackup_Format,
                                                    String.IsNullOrEmpty(tape.TapeName) ? WPFDashboard.NotAvailable : tape.TapeName,
                                                    TapesEncryptionStatusUtil.RandomIdToString((UInt16)tape.TapeRandomId),
                                                    tape.TapeSequence,
                                                    String.IsNullOrEmpty(tape.SerialNumber) ? WPFDashboard.NotAvailable : tape.SerialNumber)).ToArray())
                                        };
                        // The query is deferred, so it runs when the list enumerates it; Tag keeps
                        // the raw result array alongside the displayed rows.
                        this.listView_Nodes.ItemsSource = invmNodes;
                        this.Tag = drNodesWithDRStatus;
                    }
                    this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                };

            backgroundWorker.RunWorkerAsync(new BkWorkerParam() { DateRange = this.DateRange, filter = this.NodeFilter, BranchParameters = BranchParameters });
        }
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {

            object selectNode = listView_Nodes.SelectedItem;
            if (selectNode == null)
            {
                return;
            }
            // Rows are anonymous types, so NodeName and BranchID are read by reflection; renaming
            // those members in the query breaks this lookup at run time.
            string selectedNode = (string)selectNode.GetType().GetProperty("NodeName").GetValue(selectNode, null);
            // The cursor position, relative to this control, is converted to screen coordinates to
            // place the dialog.
            Point point = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            // BranchID goes through ToString and then long.Parse, so a value of 42 becomes "42"
            // and then 42L.
            long branchId = long.Parse(selectNode.GetType().GetProperty("BranchID").GetValue(selectNode, null).ToString());

            NodeInfoDialog.ShowDialog(point, selectedNode, branchId);
            
        }
    }
}
