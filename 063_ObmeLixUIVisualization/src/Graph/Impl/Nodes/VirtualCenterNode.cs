/*
 * A graph node holding a VCB proxy name and a virtual center name. The constructor sets its
 * LayoutType to FIVE_WIDE_LAYOUT.
 */
namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    public class VirtualCenterNode : IGraphNode
    {
        public string VCBProxyName { get; set; }

        public string VirtualCenterName { get; set; }

        public VirtualCenterNode(string VCBProxyName, string VirtualCenterName)
        {
            this.VCBProxyName = VCBProxyName;
            this.VirtualCenterName = VirtualCenterName;

            LayoutType = FIVE_WIDE_LAYOUT;
        }
    }
}
