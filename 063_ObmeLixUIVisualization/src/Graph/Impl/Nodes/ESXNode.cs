/*
 * A graph node carrying the names of an ESX server, its virtual center and its VCB proxy. The
 * constructor marks every such node as grouped.
 */
namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    public class ESXNode : IGraphNode
    {
        public string VCBProxyName { get; set; }

        public string VirtualCenterName { get; set; }

        public string ESXServerName { get; set; }

        public ESXNode(string VCBProxyName, string VirtualCenterName, string ESXServerName)
        {
            this.VCBProxyName = VCBProxyName;
            this.VirtualCenterName = VirtualCenterName;
            this.ESXServerName = ESXServerName;

            IsGrouped = true;
        }
    }
}
