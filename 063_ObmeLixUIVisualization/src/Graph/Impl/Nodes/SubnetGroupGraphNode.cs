using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for the nodes of one subnet; its node children are shown
    /// inside the group's visual.
    /// </summary>
    public class SubnetGroupGraphNode : IGraphNode
    {
        public Topo_SubnetGroup data;

        public SubnetGroupGraphNode(Topo_SubnetGroup group)
        {
            data = group;
            IsGrouped = true;
        }
    }
}
