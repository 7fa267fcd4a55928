using System.Windows;

using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Node group to which agent nodes may belong.
    /// </summary>
    public class NodesSummaryGraphNode : IGraphNode
    {
        /// <summary>
        /// Stored as passed in, without a copy or a null check.
        /// </summary>
        public NodeInfo[] Nodes { get; private set; }

        public int SubnetGroupCount { get; set; }

        /// <summary>
        /// The array is kept by reference, so later changes to it show up in this node.
        /// </summary>
        public NodesSummaryGraphNode(NodeInfo[] nodes)
        {
            this.Nodes = nodes;
        }
    }
}
