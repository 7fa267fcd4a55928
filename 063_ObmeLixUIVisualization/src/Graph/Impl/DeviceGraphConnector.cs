/*
 * Adds to each visible SAN node's ParentList every visible server node whose trimmed, upper-cased
 * ServerName matches a name in the SAN's "|"-separated Servers string. Every SAN and server name
 * pair is compared against every node key in the hashtable.
 */
using System.Collections;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;

namespace ObmeLix.UI.Visualization.Graph.Impl
{
    /// <summary>
    /// Links each SAN to the backup servers that share its devices.
    /// </summary>
    public class DeviceGraphConnector : IGraphConnector
    {
        public void Connect(Hashtable graphNodesHash)
        {
            foreach (object graphNodeKey in graphNodesHash.Keys)
            {
                SANGraphNode sanNode = graphNodeKey as SANGraphNode;
                // Skips keys that are not SAN nodes, hidden SANs and SANs without data.
                if (sanNode == null || !sanNode.Visible || sanNode.data == null)
                {
                    continue;
                }
                // Servers holds the upper-cased host names joined with "|" (DataProvider.GetSANs).
                foreach (string serverName in sanNode.data.Servers.Split('|'))
                {
                    foreach (object key in graphNodesHash.Keys)
                    {
                        ServerGraphNode serverNode = key as ServerGraphNode;
                        // The Contains check stops a server from being added twice when its name
                        // appears more than once in Servers.
                        if (serverNode != null && serverNode.Visible && !sanNode.ParentList.Contains(serverNode)
                            && serverNode.data.ServerName.Trim().ToUpper() == serverName)
                        {
                            sanNode.ParentList.Add(serverNode);
                        }
                    }
                }
            }
        }
    }
}
