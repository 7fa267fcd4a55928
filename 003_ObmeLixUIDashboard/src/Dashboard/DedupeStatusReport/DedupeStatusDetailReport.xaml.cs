/*
 * Two-pane detail view of dedupe status: on construction a background query fetches the distinct
 * nodes matching Param, and choosing a node starts a second background query for that node's jobs.
 * The node list holds anonymous objects, so the selection and context-menu handlers read NodeName,
 * BranchName and BranchID back by reflection and depend on those property names and types. Each
 * query raises Portlet.IsLongWorkInProgressing and shows a retrieving status text, then clears
 * both on completion; these updates happen only when a Portlet was supplied. currentDetailWorker
 * lets only the newest detail query fill the details list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using System.Reflection;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupeStatusReport
{
    public partial class DedupeStatusDetailReport : UserControl
    {
        public Portlet Portlet { get; private set; }
        public DedupeStatusReport.DedupeStatusParams Param { get; private set; }

        public List<DedupeStatusNode> NodeNames { get; private set; }
        public string SelectedNodeName { get; private set; }
        public string SelectedBranchName { get; private set; }
        public long SelectedBranchID { get; private set; }

        /// <summary>
        /// The latest detail worker started; results from any earlier worker are ignored on
        /// completion.
        /// </summary>
        private BackgroundWorker currentDetailWorker;

        public DedupeStatusDetailReport(Portlet portlet, DedupeStatusReport.DedupeStatusParams param)
        {
            Portlet = portlet;
            Param = param;

            InitializeComponent();

            // Runs after InitializeComponent because UpdateView touches the named list and text
            // elements.
            UpdateView();
        }

        private void UpdateView()
        {
            if (Portlet != null)
            {
                Portlet.IsLongWorkInProgressing = true;
                TextBlock_NodeNameTableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
                textBlock_TableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
            }
            BackgroundWorker worker = new BackgroundWorker();
            // Runs off the UI thread, so it reads only the parameters passed as the argument and
            // touches no controls.
            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                DedupeStatusReport.DedupeStatusParams pmr = (DedupeStatusReport.DedupeStatusParams)e.Argument;
                e.Result = ServiceManager.ASDB.QueryNodeNamesForDedupeStatus(pmr.LastDays, pmr.IsBenefitFromDedupe, pmr.NodeFilter, pmr.Parameters);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // On error, cancellation or an empty result, the node list is left as it was and
                // only the status reset below runs.
                if (e.Error == null && !e.Cancelled)
                {
                    DedupeStatusNode[] names = e.Result as DedupeStatusNode[];
                    if (names != null && names.Length > 0)
                    {
                        // Distinct relies on the node type's equality to drop repeats; the
                        // projected property names must match those read in
                        // ListView_NodeNames_SelectionChanged and OnContextMenuOpening.
                        NodeNames = names.Distinct().ToList();
                        ListView_NodeNames.ItemsSource = NodeNames.Select(name => new { BranchName = name.BranchName, NodeName = name.NodeName, BranchID = name.BranchID });

                        if (ListView_NodeNames.HasItems)
                        {
                            // Selecting the first node raises SelectionChanged, which starts the
                            // detail query without user input.
                            ListView_NodeNames.SelectedItem = ListView_NodeNames.Items[0];
                        }
                    }
                }

                if (Portlet != null)
                {
                    Portlet.IsLongWorkInProgressing = false;
                    TextBlock_NodeNameTableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
                    if (!(ListView_NodeNames.HasItems))
                    {
                        textBlock_TableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
                    }
                }
            };

            worker.RunWorkerAsync(Param);
        }

        private void ListView_NodeNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView != null && listView.SelectedItem != null)
            {
                // Reflection is needed because the items are the anonymous objects built in
                // UpdateView.
                PropertyInfo nodeNameInfo = listView.SelectedItem.GetType().GetProperty("NodeName");
                PropertyInfo branchIDInfo = listView.SelectedItem.GetType().GetProperty("BranchID");
                PropertyInfo branchNameInfo = listView.SelectedItem.GetType().GetProperty("BranchName");

                // Only NodeName's presence is checked; BranchID must hold a boxed long for the
                // cast below to succeed.
                if (nodeNameInfo != null)
                {
                    SelectedNodeName = nodeNameInfo.GetValue(listView.SelectedItem, null) as string;
                    SelectedBranchName = (string)branchNameInfo.GetValue(listView.SelectedItem, null);
                    SelectedBranchID = (long)branchIDInfo.GetValue(listView.SelectedItem, null);
                    // An empty node name leaves the selection recorded but starts no detail query.
                    if (!String.IsNullOrEmpty(SelectedNodeName))
                    {
                        UpdateNodeDetails();
                    }
                }
            }
        }

        private void UpdateNodeDetails()
        {
            if (Portlet != null)
            {
                // Clears the previous node's rows so they are not shown under the newly selected
                // node while loading.
                listView_Details.ItemsSource = null;
                Portlet.IsLongWorkInProgressing = true;
                textBlock_TableStatus.Text = Resource.WPFDashboard.TableStatus_RetrievingData;
            }

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                NodeDetailsParams ndp = (NodeDetailsParams)e.Argument;                
                e.Result = ServiceManager.ASDB.QueryNodeDetailForDedupeStatus(ndp.AgentNodeName, ndp.LastDays, ndp.NodeFilter, ndp.BranchID);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // Drops results from a superseded query: if node A is selected and then node B
                // before A's query returns, A's completion sees sender != currentDetailWorker and
                // exits, leaving B's worker to fill the list and reset the busy state.
                if (sender != currentDetailWorker)
                {
                    return;
                }

                if (e.Error == null && !e.Cancelled)
                {
                    DedupeNodeDetail[] details = e.Result as DedupeNodeDetail[];
                    if (details != null && details.Length > 0)
                    {
                        // Non-dedupe jobs show Not Available for compressed size, ratio and
                        // percentage; sizes are formatted through DedupeStatusUtil from kilobyte
                        // values.
                        listView_Details.ItemsSource = details.Select(detail => new
                        {
                            DedupeFlag = detail.IsDedupe ? Resource.WPFDashboard.Yes : Resource.WPFDashboard.No,
                            JobStartTime = detail.ExecutionTime,
                            JobName = detail.JobName,
                            RawDataSize = new NumberString(DedupeStatusUtil.BackupSizeInKBToString(detail.RawBackupSizeInKB), NumberString.NumberType.Float),
                            CompressedDataSize = detail.IsDedupe ? new NumberString(DedupeStatusUtil.BackupSizeInKBToString(detail.CompressedBackupSizeInKB), NumberString.NumberType.Float) : new NumberString(Resource.WPFDashboard.NotAvailable, NumberString.NumberType.Float),
                            CompressionRatio = GetCompressRatio(detail),
                            CompressedPercentage = GetCompressPercentage(detail),
                            JobNo = detail.JobNo,
                            JobId = detail.JobId
                        });
                    }
                }

                if (Portlet != null)
                {
                    Portlet.IsLongWorkInProgressing = false;
                    textBlock_TableStatus.Text = Resource.WPFDashboard.TableStatus_NoData;
                }
            };

            // Set before starting so the completion check recognizes this worker; node, branch and
            // filter are copied into NodeDetailsParams now, so later selection changes do not
            // alter the running query.
            currentDetailWorker = worker;
            worker.RunWorkerAsync(new NodeDetailsParams() { LastDays = Param.LastDays, AgentNodeName = SelectedNodeName, NodeFilter = Param.NodeFilter, BranchID = SelectedBranchID });
        }

        /// <summary>
        /// Returns raw size divided by compressed size for dedupe jobs. Zero sizes become 1 and
        /// compressed is capped at raw, so the ratio is at least 1 and never divides by zero; for
        /// example, raw 1000 KB and compressed 250 KB give 4, compressed 1200 KB against raw 1000
        /// KB gives 1, and both zero give 1.
        /// </summary>
        private NumberString GetCompressRatio(DedupeNodeDetail detail)
        {
            if (!detail.IsDedupe)
            {
                return new NumberString(Resource.WPFDashboard.NotAvailable, NumberString.NumberType.Float);
            }

            long compressedDataSize = detail.CompressedBackupSizeInKB;
            long rawDataSize = detail.RawBackupSizeInKB;
            if (compressedDataSize == 0)
            {
                compressedDataSize = 1;
            }

            if (rawDataSize == 0)
            {
                rawDataSize = 1;
            }

            if (compressedDataSize > rawDataSize)
            {
                compressedDataSize = rawDataSize;
            }
            float ratio = ((float)rawDataSize) / ((float)compressedDataSize);
            return new NumberString(DedupeStatusUtil.CompressRatioToString(ratio), NumberString.NumberType.Float);
        }

        /// <summary>
        /// Returns the saved fraction, raw minus compressed over raw, with the same clamping as
        /// GetCompressRatio, so it stays from 0 to just under 1; for example, raw 1000 KB and
        /// compressed 250 KB give 0.75, and compressed 0 with raw 1000 counts as 1 KB, giving
        /// 0.999.
        /// </summary>
        private NumberString GetCompressPercentage(DedupeNodeDetail detail)
        {
            if (!detail.IsDedupe)
            {
                return new NumberString(Resource.WPFDashboard.NotAvailable, NumberString.NumberType.Percentage);
            }

            long compressedDataSize = detail.CompressedBackupSizeInKB;
            long rawDataSize = detail.RawBackupSizeInKB;

            if (compressedDataSize == 0)
            {
                compressedDataSize = 1;
            }

            if (rawDataSize == 0)
            {
                rawDataSize = 1;
            }

            if (compressedDataSize > rawDataSize)
            {
                compressedDataSize = rawDataSize;
            }

            float percentage = ((float)(rawDataSize - compressedDataSize)) / ((float)rawDataSize);
            return new NumberString(DedupeStatusUtil.CompressPercentageToString(percentage), NumberString.NumberType.Percentage);
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Opens a node info dialog for the row whose menu is opening, reading NodeName and
            // BranchID from the row's anonymous item.
            ListViewItem listViewItem = sender as ListViewItem;
            if (listViewItem != null)
            {
                PropertyInfo infoNodeName = listViewItem.Content.GetType().GetProperty("NodeName");
                if (infoNodeName != null)
                {
                    String nodeName = (string)infoNodeName.GetValue(listViewItem.Content, null);
                    // The cursor position is converted to screen coordinates through this report
                    // before being handed to the dialog.
                    Point toScreenPoint = PointToScreen(new Point(e.CursorLeft, e.CursorTop));
                    PropertyInfo infoBranchID = listViewItem.Content.GetType().GetProperty("BranchID");
                    long branchID = (long)infoBranchID.GetValue(listViewItem.Content, null);
                    NodeInfoDialog.ShowDialog(toScreenPoint, nodeName, branchID);
                }
            }
        }

        #region Nested Class

        /// <summary>
        /// Snapshot of the detail query inputs handed to the worker as its argument.
        /// </summary>
        class NodeDetailsParams
        {
            public int LastDays { get; set; }
            public string AgentNodeName { get; set; }
            public NodeFilter NodeFilter { get; set; }
            public long BranchID { get; set; }
        }

        #endregion
    }
}
