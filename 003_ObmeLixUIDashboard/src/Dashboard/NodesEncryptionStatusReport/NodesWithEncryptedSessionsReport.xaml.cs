/*
 * Loads the encryption status of nodes for one branch on a background worker and shows it in a
 * list view, with a node details dialog on right-click. Loading the control calls UpdateView,
 * which packs the date range, node filter and branch parameter and starts the worker. The worker
 * sets the status text through the dispatcher and calls the service. The completion handler clears
 * the portlet's busy flag and binds formatted rows. The context menu handler reads the selected
 * row's NodeName and BranchID by reflection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesEncryptionStatusReport
{
    public partial class NodesWithEncryptedSessionsReport : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Snapshot of the query inputs, passed as the worker argument so the background thread
        /// does not read the control's properties.
        /// </summary>
        private class BkWorkerParam
        {
            public int dateRange;
            public NodeFilter filter;
            public BranchParameter[] parameters;
        }

        public Portlet Portlet
        {
            get;
            set;
        }

        public int DateRange
        {
            get;
            set;
        }

        public NodeFilter NodeFilter
        {
            get;
            set;
        }
       
        /// <summary>
        /// Parameter
        /// </summary>
        public BranchParameter Parameter
        {
            get;
            set;
        }

        public NodesWithEncryptedSessionsReport(BranchParameter param)
        {
            InitializeComponent();
            Parameter = param;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Returns early until the control is loaded; the Loaded handler then runs it with whatever
        /// DateRange, NodeFilter and Parameter were set by then.
        /// </summary>
        private void UpdateView()
        {
            if (!this.IsLoaded)
            {
                return;
            }

            if (Portlet != null)
            {
                Portlet.IsLongWorkInProgressing = true;
            }

            BackgroundWorker bkWorker = new BackgroundWorker();
            bkWorker.DoWork += new DoWorkEventHandler((sender, e) =>
                {
                    // DoWork runs off the UI thread, so the status text must be set through the
                    // dispatcher. Invoke blocks until the text is set, before the service call
                    // starts.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            this.textBlock_TableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
                        }));

                    BkWorkerParam arg = (BkWorkerParam)e.Argument;
                    e.Result = CommunicationFoundation.Client.ServiceManager.ASDB.NER_GetNodeStatusWithEncryptedSessions(
                        arg.dateRange, arg.filter, arg.parameters);
                });

            // This handler runs back on the thread that started the worker, so controls are
            // updated directly here.
            bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (Portlet != null)
                {
                    Portlet.IsLongWorkInProgressing = false;
                }

                // On error the status text shows the error message and the list is left as it was.
                // On cancel, the list and the status text are left as they were.
                if (e.Error != null) 
                {
                    this.textBlock_TableStatus.Text = e.Error.Message;
                    return;
                }

                if (e.Cancelled)
                {
                    return;
                }


                // The as cast yields null for a null result or an array of another type, and then
                // the list keeps its previous items.
                NER_NodeWithEncryptedSessionsStatus[] nodes = e.Result as NER_NodeWithEncryptedSessionsStatus[];
                if (nodes != null)
                {
                    // The query is deferred, so the projection runs whenever the list view
                    // enumerates ItemsSource. The BranchName, NodeName and BranchID names are what
                    // OnContextMenuOpening reads by reflection.
                    var data = from node in nodes
                                          select new
                                          {
                                              BranchName = node.BranchName,
                                              BranchID = node.BranchID,
                                              NodeName = node.NodeName,
                                              EncryptMethodAtAgent = ObmeLix.UI.Dashboard.Util.NodeEncryptionStatusUtil.EncryptionMethodToString(node.EncryptMethodAtAgent),
                                              EncryptMethodAtServerDuringBackup = ObmeLix.UI.Dashboard.Util.NodeEncryptionStatusUtil.EncryptionMethodToString(node.EncryptMethodAtServerDuringBackup),
                                              EncryptMethodAtServerDuringMigration = ObmeLix.UI.Dashboard.Util.NodeEncryptionStatusUtil.EncryptionMethodToString(node.EncryptMethodAtServerDuringMigration),
                                              AllBackupSessionEncrypted = ObmeLix.UI.Dashboard.Util.NodeEncryptionStatusUtil.BooleanToYesNo(node.AllBackupSessionEncrypted),
                                              RememberPasswordInDB = ObmeLix.UI.Dashboard.Util.NodeEncryptionStatusUtil.BooleanToYesNo(node.RememberPasswordInDB)
                                          };

                    this.listView_Nodes.ItemsSource = data;

                    // Keeps the unformatted result array on the control, next to the string rows
                    // shown in the list.
                    this.Tag = nodes;
                }

                this.textBlock_TableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
            });

            BkWorkerParam info = new BkWorkerParam();
            info.dateRange = DateRange;
            info.filter = NodeFilter;
            // Wraps the single branch parameter in a one-element array; a null Parameter gives an
            // array holding null.
            info.parameters = new BranchParameter[] { Parameter };

            bkWorker.RunWorkerAsync(info);
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            object item = this.listView_Nodes.SelectedItem;

            // With no selected row, no dialog is shown.
            if (item == null)
            {
                return;
            }

            // The selected item is an anonymous row, so its properties are read by name. Renaming
            // them in the projection breaks this lookup.
            string nodeName = (string)item.GetType().GetProperty("NodeName").GetValue(item, null);
            // Converts the cursor position to screen coordinates, using this control as the
            // reference, to place the dialog.
            Point p = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            // The unboxing cast needs BranchID to be exactly a long, or it throws
            // InvalidCastException.
            long branchID = (long)item.GetType().GetProperty("BranchID").GetValue(item, null);

            NodeInfoDialog.ShowDialog(p, nodeName, branchID);
        }
    }
}
