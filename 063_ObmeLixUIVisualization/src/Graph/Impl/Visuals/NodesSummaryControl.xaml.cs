/*
 * Shows a summary panel for a group graph node. It counts the nodes of a NodesSummaryGraphNode by
 * last backup status, then writes those counts into the status bar and text blocks, along with the
 * total node count and SubnetGroupCount. All work happens once in the constructor, so later
 * changes to the node list do not appear.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    public partial class NodesSummaryControl : UserControl
    {
        #region Properties

        public NodesSummaryGraphNode GraphNode { get; private set; }

        #endregion

        #region Constructor

        public NodesSummaryControl(NodesSummaryGraphNode graphNode)
        {
            InitializeComponent();
            // A null graph node leaves the XAML defaults in place and GraphNode null.
            if (graphNode == null)
            {
                return;
            }
            GraphNode = graphNode;
            // Every JSStatus value starts at zero, so the lookups below find a key even when no
            // node has that status. Each node's LastBackupStatus must cast to a defined JSStatus
            // value, because only those have keys. Example: nodes with Failed, Successful, Failed
            // give JobFailed 2, JobSuccessful 1 and 0 for the rest.
            var statusCount = new Dictionary<JSStatus, int>();
            foreach (JSStatus status in Enum.GetValues(typeof(JSStatus)))
            {
                statusCount[status] = 0;
            }
            foreach (var node in GraphNode.Nodes)
            {
                statusCount[(JSStatus)node.LastBackupStatus]++;
            }
            // JobMissed goes only to the status bar and has no text block of its own.
            GroupStatus.SetValues(
                statusCount[JSStatus.JobFailed], statusCount[JSStatus.JobCancelled], statusCount[JSStatus.JobIncomplete],
                statusCount[JSStatus.JobNotAttempted], statusCount[JSStatus.JobSuccessful], statusCount[JSStatus.JobMissed]);
            textBlock_Title.Text = WPFDashboard.Visualization_NodeSummaryControl_Title_Subnet;
            // Nodes is enumerated a second time here to get the total.
            textBlock_TotalNodes.Text = GraphNode.Nodes.Count().ToString();
            textBlock_SubnetGroupCount.Text = GraphNode.SubnetGroupCount.ToString();
            textBlock_FailedNodes.Text = statusCount[JSStatus.JobFailed].ToString();
            textBlock_CancelledNodes.Text = statusCount[JSStatus.JobCancelled].ToString();
            textBlock_IncompleteNodes.Text = statusCount[JSStatus.JobIncomplete].ToString();
            textBlock_NotAttemptedNodes.Text = statusCount[JSStatus.JobNotAttempted].ToString();
            textBlock_SuccessfulNodes.Text = statusCount[JSStatus.JobSuccessful].ToString();
        }

        #endregion
    }
}
