namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for the domain; its children are the backup servers.
    /// </summary>
    public class DomainGraphNode : IGraphNode
    {
        /// <summary>
        /// Domain name shown on the node.
        /// </summary>
        public string Name { get; set; }
    }
}
