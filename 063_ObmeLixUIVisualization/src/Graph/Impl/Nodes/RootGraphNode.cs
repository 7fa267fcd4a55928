namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for the top row: its one child is the domain node.
    /// </summary>
    public class RootGraphNode : IGraphNode
    {
    }
}
