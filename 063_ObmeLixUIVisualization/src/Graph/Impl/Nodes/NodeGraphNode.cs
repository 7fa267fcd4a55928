using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Visualization.Data;


namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for Topo_SubnetNode.
    /// </summary>
    public class NodeGraphNode : IGraphNode
    {
        /// <summary>
        /// Node data
        /// </summary>
        public Topo_SubnetNode data;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node"></param>
        public NodeGraphNode(Topo_SubnetNode node)
        {
            // Keeps the given Topo_SubnetNode as the node data without copying it. ParentList and
            // IsGrouped are not set here, so they keep whatever values IGraphNode gives them by
            // default.
            this.data = node;
        }
    }
}
