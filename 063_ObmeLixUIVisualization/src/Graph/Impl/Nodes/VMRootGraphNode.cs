using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for VMRootGraphNode.
    /// </summary>
    public class VMRootGraphNode : IGraphNode
    {
    }
}
