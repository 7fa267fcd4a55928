using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// The expand/collapse sign under a backup server: in the subnet view it holds the subnet
    /// groups and the nodes summary, in the device view the devices of one device type.
    /// </summary>
    public class ServerExpandingGraphNode : IGraphNode
    {
        public Topo_BackupServer ServerInfo { get; private set; }

        /// <summary>
        /// Device type of the devices below (device view only).
        /// </summary>
        public int DeviceType { get; private set; }

        /// <summary>
        /// Starts collapsed: the summary shows and the groups or devices are hidden.
        /// </summary>
        public bool IsExpanded { get; set; }

        public ServerExpandingGraphNode(Topo_BackupServer serverInfo)
        {
            this.ServerInfo = serverInfo;
        }

        public ServerExpandingGraphNode(Topo_BackupServer serverInfo, int deviceType)
            : this(serverInfo)
        {
            this.DeviceType = deviceType;
        }
    }
}
