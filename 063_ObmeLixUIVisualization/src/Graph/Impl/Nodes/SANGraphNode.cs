using System.Collections.Generic;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for a SAN: the devices shared by one set of servers.
    /// </summary>
    public class SANGraphNode : IGraphNode
    {
        public SANInfo data;

        /// <summary>
        /// The servers of the SAN are added to ParentList by DeviceGraphConnector.
        /// </summary>
        public SANGraphNode()
        {
            this.ParentList = new List<IGraphNode>();
        }
    }
}
