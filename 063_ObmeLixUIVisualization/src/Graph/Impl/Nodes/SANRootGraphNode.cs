namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for the bottom row of the device view: its children are the
    /// SANs.
    /// </summary>
    public class SANRootGraphNode : IGraphNode
    {
    }
}
