using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using System.ComponentModel;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UIControl;
using System.Windows.Threading;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesDRStatusReport
{
    public partial class NodesWithoutDRStatusReport : UserControl
    {

        /// <summary>
        /// worker param
        /// </summary>
        class BkWorkerParam
        {
            public int dateRange;
            public NodeFilter filter;
            public ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] BranchParameters;
        }

        /// <summary>
        /// BranchParameters of the child windows
        /// </summary>
        public BranchParameter[] BranchParameters;

        /// <summary>
        /// The portlet this windows sits in
        /// It's used to update "busy" states for the portlet
        /// </summary>
        public Portlet Portlet { get; set; }

        /// <summary>
        /// The DateRange
        /// we need to keep this to refresh the window
        /// </summary>
        public int DateRange { get; set; }

        /// <summary>
        /// The NodeFilter
        /// we need to keep this to refresh the window
        /// </summary>
        public NodeFilter NodeFilter { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public NodesWithoutDRStatusReport(BranchParameter[] branchParameters)
        {
            InitializeComponent();

            this.BranchParameters = branchParameters;
        }

        /// <summary>
        /// handle loaded event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// update the dialog window view
        /// </summary>
        private void UpdateView()
        {
            // Work only starts once the control is loaded, since the completion handler writes to
            // its controls.
            if (!this.IsLoaded)
            {
                return;
            }

            if (this.Portlet != null)
            {
                this.Portlet.IsLongWorkInProgressing = true;
            }

            BackgroundWorker bkWorker = new BackgroundWorker();
            bkWorker.DoWork += (object sender, DoWorkEventArgs e) =>
            {
                // DoWork runs off the UI thread, so the status text must be set through the
                // dispatcher.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
                }));

                BkWorkerParam workerParam = (BkWorkerParam)e.Argument;
                // The filter values travel in the worker argument rather than being read from this
                // control inside DoWork.
                e.Result = ServiceManager.ASDB.DR_GetNodesWithoutDRStatus(workerParam.dateRange, workerParam.filter, workerParam.BranchParameters);
            };
            bkWorker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
            {
                // The busy flag is cleared before the error and cancel checks so the portlet never
                // stays busy after a failed call.
                if (this.Portlet != null)
                {
                    this.Portlet.IsLongWorkInProgressing = false;
                }

                // On error the status text shows the error message; on cancel the list and
                // status text are left as they were.
                if (e.Error != null)
                {
                    textBlock_TableStatus.Text = e.Error.Message;
                    return;
                }

                if (e.Cancelled)
                {
                    return;
                }

                DR_NodesWithoutDRStatus[] uiData = e.Result as DR_NodesWithoutDRStatus[];
                if (uiData != null)
                {
                    // Rows are anonymous objects, so the context menu handler has to read NodeName
                    // and BranchID through reflection.
                    var result = from node in uiData
                                    select new
                                    {
                                        BranchName = node.BranchName,
                                        BranchID = node.BranchID,
                                        NodeName = node.NodeName,
                                        MostRecentBackupJobNumber = node.MostRecentBackupJobNumber,
                                        MostRecentBackupJobName = node.MostRecentBackupJobName,
                                        MostRecentBackupJobId = node.MostRecentBackupJobId,
                                        IsFullNodeInMostRecentBackup = Util.NodeEncryptionStatusUtil.BooleanToYesNo(node.IsFullNodeInMostRecentBackup)
                                    };

                    (listView_Nodes as ListView).ItemsSource = result;
                    // Tag keeps the raw service result alongside the projected rows that are
                    // shown.
                    this.Tag = uiData;
                }// End - if (uiData != null)

                // The no-data text is set even after data arrives; the XAML trigger only shows it
                // while the list has no items.
                textBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;
          
            };

            BkWorkerParam param = new BkWorkerParam();
            param.dateRange = this.DateRange;
            param.filter = this.NodeFilter;
            param.BranchParameters = this.BranchParameters;
            bkWorker.RunWorkerAsync(param);
        }

        /// <summary>
        /// handle context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var item = ((ListView)this.listView_Nodes).SelectedItem;

            if (item == null)
            {
                return;
            }

            string nodename = (string)item.GetType().GetProperty("NodeName").GetValue(item, null);
            var screenpoint = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            // BranchID is read back through its string form and parsed into a long.
            long BranchID = long.Parse(item.GetType().GetProperty("BranchID").GetValue(item, null).ToString());
            NodeInfoDialog.ShowDialog(screenpoint, nodename, BranchID);
        }

    }// End - public partial class NodesWithoutDRStatusReport : UserControl
}
