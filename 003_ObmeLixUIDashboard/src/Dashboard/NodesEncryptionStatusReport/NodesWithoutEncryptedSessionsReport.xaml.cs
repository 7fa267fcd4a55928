/*
 * Loads the nodes whose sessions are not encrypted and shows them in a list, using the date range,
 * node filter and branch parameter set on the control. When the control loads, UpdateView copies
 * those settings into a BkWorkerParam and starts a BackgroundWorker. The worker's DoWork sets the
 * status text on the UI thread and then calls the service. RunWorkerCompleted turns the returned
 * records into anonymous rows for the list view. Opening the context menu reads the selected row's
 * NodeName and BranchID by reflection and opens the node info dialog at the cursor.
 */
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using Common.Utilities;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Forms = System.Windows.Forms;
using System.Data;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesEncryptionStatusReport
{
    /// <summary>
    /// Logic of NodesWithoutEncryptedSessionsReport.xaml
    /// </summary>
    public partial class NodesWithoutEncryptedSessionsReport : UserControl
    {
        #region properties

        /// <summary>
        /// Optional. When set, its busy flag is turned on before the query and off when the query
        /// completes, whatever the outcome.
        /// </summary>
        public Portlet Portlet { get; set; }
        /// <summary>
        /// DateRange and NodeFilter are read when UpdateView starts, so they must be set before the
        /// control loads.
        /// </summary>
        public int DateRange { get; set; }
        public NodeFilter NodeFilter { get; set; }
        public BranchParameter Parameter { get; set; }

        #endregion

        public NodesWithoutEncryptedSessionsReport(BranchParameter param)
        {
            InitializeComponent();
            // Passed to the service as a one-element BranchParameter array.
            Parameter = param;
        }

        #region UI Eevents

        /// <summary>
        /// Loaded event: bind data
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateView();
        }

        private void OnContextMenuOpening(Object sender, ContextMenuEventArgs e)
        {
            object node = this.listView_Nodes.SelectedItem;

            if (node == null)
            {
                return;
            }

            // Reflection is needed because the list items are the anonymous objects built in
            // UpdateView, so the names "NodeName" and "BranchID" must match that projection.
            string nodeName = node.GetType().GetProperty("NodeName").GetValue(node, null) as string;

            // The cursor position is relative to this control and is converted to screen
            // coordinates for the dialog.
            Point p = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            // The unboxing cast only succeeds if BranchID is exactly a long.
            long branchId = (long)node.GetType().GetProperty("BranchID").GetValue(node, null);
            NodeInfoDialog.ShowDialog(p, nodeName, branchId);
        } 
        #endregion

        private void UpdateView()
        {
            // Before the control is loaded there is no visual to update, so the query is skipped.
            if (!this.IsLoaded)
            {
                return;
            }

            if (this.Portlet != null)
            {
                this.Portlet.IsLongWorkInProgressing = true;
            }

            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (object sender, DoWorkEventArgs e) =>
                {
                    // Invoke blocks the worker thread until the status text has been set on the UI
                    // thread.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_RetrievingData;
                    }));

                    BkWorkerParam param = (BkWorkerParam)e.Argument;
                    // The returned value becomes e.Result, which the completion handler casts back
                    // to the record array.
                    e.Result = ServiceManager.ASDB.NER_GetNodeStatusWithoutEncryptedSessions(param.dateRange, param.filter, param.parameters);
                };

            worker.RunWorkerCompleted += (sender, e) =>
               {
                   if (this.Portlet != null)
                   {
                       this.Portlet.IsLongWorkInProgressing = false;
                   }

                   // On a cancel the status text is left at "retrieving"; an error shows its
                   // message and the no-data text.
                   if (e.Error != null)
                   {
                       this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                       MessageBox.Show(e.Error.Message);
                       return;
                   }

                   if (e.Cancelled)
                       return;

                   var dataSource = e.Result as NER_NodeWithoutEncryptedSessionsStatus[];
                   if (dataSource != null)
                   {
                       // The query is deferred, so it is evaluated each time the list view
                       // enumerates ItemsSource. ErrorCode and OnSite are converted to display
                       // strings.
                       var data = from node in dataSource
                                    select new
                                    {
                                        node.BranchName,
                                        node.BranchID,
                                        node.NodeName,
                                        node.TapeName,
                                        ErrorCode = TapesEncryptionStatusUtil.RandomIdToString(node.RandomID),
                                        node.SerialNumber,
                                        OnSite = NodeEncryptionStatusUtil.BooleanToYesNo(node.IsOnsite),
                                    };

                       this.listView_Nodes.ItemsSource = data;
                       // Tag keeps the raw record array, not the projected rows.
                       this.Tag = dataSource;
                   }

                   // A null or empty result shows the no-data text, and any rows clear the text.
                   // If the result is not a record array, the list keeps its earlier items.
                   this.textBlock_TableStatus.Text = (dataSource == null || dataSource.Length == 0) ? ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData : string.Empty;
               };

            BkWorkerParam bkParam = new BkWorkerParam();
            bkParam.dateRange = this.DateRange;
            bkParam.filter = this.NodeFilter;
            bkParam.parameters = new BranchParameter[] { Parameter };
            worker.RunWorkerAsync(bkParam);
        }

        #region nested class

        private class BkWorkerParam
        {
            public int dateRange;
            public NodeFilter filter;
            public BranchParameter[] parameters;
        }
        #endregion

    }
}
