using System.Collections.Generic;

using ObmeLix.CommunicationFoundation.TransferObject;


// this class provides the graph node model for the Server nodes.

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    // Server node contains Topo_BackupServer object, for backup server in the topology tree.
    public class ServerGraphNode :IGraphNode
    {
        /// <summary>
        /// The server this node wraps for the topology tree.
        /// </summary>
        public Topo_BackupServer data;

        public ServerGraphNode(Topo_BackupServer server)
        {
            data = server;

        }

        /// <summary>
        /// Always reports expandable, yet GetChildren returns null, so callers must handle a null
        /// child list.
        /// </summary>
        public bool IsExpandable()
        {
            return true;
        }

        public List<IGraphNode> GetChildren()
        {   
            return null;
        }
    }
}
