/*
 * Shows operating system and hardware figures for one node, read from snapshot report data. The
 * first time the control is loaded with a node name, it shows a loading message and starts a
 * BackgroundWorker. The worker fetches snapshot records and keeps those whose trimmed, upper-cased
 * node name equals the requested one. The completion handler runs on the UI thread and either
 * fills the fields from the first match, fills them with not-available text, or shows a failure
 * message. The node tier, when IsNode is set, is written at once and does not wait for the worker.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.Data;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Visualization.DetailsWindow.PropertyPages
{
    /// <summary>
    /// Interaction logic for PropPage_SRMInformation.xaml
    /// </summary>
    public partial class PropPage_SRMInformation : UserControl
    {
        #region Private variables

        /// <summary>
        /// Loaded can fire again when the control is re-attached to the visual tree, for example
        /// when its page is shown again. This flag limits the fetch to the first load.
        /// </summary>
        private bool m_everLoaded;

        #endregion

        #region Properties

        public string NodeName
        {
            get;
            set;
        }

        public bool IsNode
        {
            get;
            set;
        }

        public int NodeTier
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the values. All work waits for the Loaded event, when the named XAML
        /// elements are ready.
        /// </summary>
        public PropPage_SRMInformation(string nodeName, bool isNode, int nodeTier)
        {
            InitializeComponent();

            this.NodeName = nodeName;
            this.IsNode = isNode;
            this.NodeTier = nodeTier;
        }

        #endregion

        #region Events

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.m_everLoaded)
            {
                return;
            }
            // Set before the null check, so a control built with a null name never tries again on
            // later loads.
            this.m_everLoaded = true;

            // With no node name nothing is fetched, and the page stays in its initial XAML state.
            if (NodeName == null)
            {
                return;
            }

            // Get the SRM Info and fill the properties

            // Show the loading message

            textBlock_SrmInfoStatusText.Text = WPFDashboard.Visualization_NodeDetails_Loading;

            border_SrmInfoStatus.Visibility = Visibility.Visible;
            // The info panel stays collapsed until the completion handler has filled it. This
            // keeps stale or empty fields out of sight.
            stackPanel_SrmInfo.Visibility = Visibility.Collapsed;

            BackgroundWorker bkWorkerGetSRMInfo = new BackgroundWorker();
            bkWorkerGetSRMInfo.DoWork +=new DoWorkEventHandler(bkWorkerGetSRMInfo_DoWork);
            bkWorkerGetSRMInfo.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(bkWorkerGetSRMInfo_RunWorkerCompleted);
            // The node name travels as the worker argument and is read back in DoWork from
            // eventArgs.Argument.
            bkWorkerGetSRMInfo.RunWorkerAsync(NodeName);

            // Node specific 

            if (IsNode)
            {
                stackPanel_NodeSpecificInfo.Visibility = Visibility.Visible;
                // Written on the UI thread straight away, independent of the background fetch.
                textBlock_Tier.Text = NodeTierUtil.NodeTierToString(NodeTier);
            }
        }

        #region BackgroundWorker for GetSRMInfo

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no controls. Any exception it throws arrives
        /// in the completion handler as eventArgs.Error. Both sides are trimmed and upper-cased
        /// before comparing, so a request for " server01 " matches a record named "SERVER01".
        /// </summary>
        private void bkWorkerGetSRMInfo_DoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            string nodeName = eventArgs.Argument as string;

            // Get snapshot data

            SnapshotReportData[] snapshotData = DataProvider.GetSnapshotReportData(-1, nodeName);

            // Find the record of specified node in snapshot

            nodeName = nodeName.ToUpper().Trim();
            var matchingNodes = from data in snapshotData
                          where data.NodeName.ToUpper().Trim() == nodeName
                          select data;

            // ToArray runs the query here, on the worker thread. Returning the lazy query instead
            // would move the filtering onto the UI thread when the result is read.
            eventArgs.Result = matchingNodes.ToArray();
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that called RunWorkerAsync, here the UI
        /// thread, so controls can be updated directly.
        /// </summary>
        void bkWorkerGetSRMInfo_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            // Errors

            if (eventArgs.Error != null)
            {
                textBlock_SrmInfoStatusText.Text = WPFDashboard.Visualization_NodeDetails_FailedToGetSRMInfo;
                // On error the status border stays visible with the failure text, and the info
                // panel stays collapsed.
                return;
            }

            // If the background operation was Cancelled
            if (eventArgs.Cancelled)
            {
                return;
            }

            // Fill the GUI

            SnapshotReportData[] nodeData = eventArgs.Result as SnapshotReportData[];
            // If several records match, only the first is shown.
            if ((nodeData != null) && (nodeData.Length > 0))
            {
                textBlock_OS.Text = nodeData[0].OSName.Trim();
                textBlock_NumOfVolumes.Text = nodeData[0].Volumes.ToString();
                textBlock_TotalMemory.Text = nodeData[0].MemorySize.ToString();
                textBlock_CpuSpeed.Text = nodeData[0].CPUSpeed.ToString();
                textBlock_NumOfNICs.Text = nodeData[0].NicCards.ToString();

                stackPanel_MessageForNodesWithoutSRMInfo.Visibility = Visibility.Collapsed;
            }
            else
            {
                // This error should never happen, but just for safe.

                textBlock_OS.Text = WPFDashboard.NotAvailable;
                textBlock_NumOfVolumes.Text = WPFDashboard.NotAvailable;
                textBlock_TotalMemory.Text = WPFDashboard.NotAvailable;
                textBlock_CpuSpeed.Text = WPFDashboard.NotAvailable;
                textBlock_NumOfNICs.Text = WPFDashboard.NotAvailable;

                stackPanel_MessageForNodesWithoutSRMInfo.Visibility = Visibility.Visible;
            }
            
            gridColumn_SrmInfoLabel.SharedSizeGroup = "gridSizeGroup_Label"; // The width of all labels should be the same.

            // Swaps the loading/status border for the filled panel. This is reached on success and
            // on the no-match path, not on error.
            stackPanel_SrmInfo.Visibility = Visibility.Visible;
            border_SrmInfoStatus.Visibility = Visibility.Collapsed;
        }

        #endregion
        #endregion
    }
}
