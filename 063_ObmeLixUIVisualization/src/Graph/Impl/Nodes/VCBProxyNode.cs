using System.Collections.Generic;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for VCBProxyServer
    /// </summary>
    public class VCBProxyNode : IGraphNode
    {
        /// <summary>
        /// Name of the VCB proxy server
        /// </summary>
        public string data;

        /// <summary>
        /// Starts with an empty ParentList, so callers can add parents without a null check.
        /// </summary>
        public VCBProxyNode(string data)
        {
            this.ParentList = new List<IGraphNode>();
            this.data = data;
        }
    }
}
