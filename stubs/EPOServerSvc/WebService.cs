// Stand-in for the EPO server's web service (EPO.Interfaces.WCF.ISecurityContract, not in the code
// base) that the web view calls over BasicHttpBinding at http://<address>:7480/EPOWebService:
// sessions for the server's accounts, the status trees it was handed (AddTree, or the -trees file),
// the values handed to Record (or read from the -values file), and the maintenance windows and
// propagation changes it is sent, kept in memory and told as events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using EPO.Framework;
using EPO.Interfaces.WCF;

namespace EPOServerSvc
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WebService : ISecurityContract, IDisposable
    {
        public const int Port = 7480;

        private static readonly Status[] worstLast = { Status.None, Status.Disabled, Status.OutOfServiceWindow, Status.Normal, Status.Unknown, Status.Warning, Status.Critical, Status.Down };

        private class Tree
        {
            public WSStatusTreeNodesTransport Root;
            public long Revision = 1;
        }

        private class Maintenance
        {
            public DateTime From, To;
            public int[] Nodes;
        }

        private readonly EPOServer server;
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        private readonly List<Tree> trees = new List<Tree>();
        private readonly Dictionary<string, SortedList<DateTime, double>> values = new Dictionary<string, SortedList<DateTime, double>>();
        private readonly List<Maintenance> maintenance = new List<Maintenance>();
        private readonly List<WSEvent> events = new List<WSEvent>();
        private ServiceHost host;

        public WebService(EPOServer server)
        {
            this.server = server;
        }

        public void Start(string address)
        {
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(ISecurityContract), new BasicHttpBinding(), string.Format("http://{0}:{1}/EPOWebService", address, Port));
            host.Open();
        }

        public void Dispose()
        {
            if (host != null)
            {
                host.Close();
                host = null;
            }
        }

        /// <summary>
        /// Adds a status tree (its root's TreeId and Caption name it); the nodes' parents, depths
        /// and paths are taken from its shape.
        /// </summary>
        public void AddTree(WSStatusTreeNodesTransport root)
        {
            Shape(root, null, root.TreeId);
            lock (trees) trees.Add(new Tree { Root = root });
        }

        private static void Shape(WSStatusTreeNodesTransport node, WSStatusTreeNodesTransport parent, int treeId)
        {
            node.TreeId = treeId;
            node.ParentId = node.CalulatedParentNodeId = parent == null ? -1 : parent.CalulatedLiveNodeId;
            node.Depth = parent == null ? 0 : parent.Depth + 1;
            node.nodePath = parent == null ? node.Caption : parent.nodePath + "/" + node.Caption;
            node.Children = node.Children ?? new WSStatusTreeNodesTransport[0];
            node.HasChildren = node.Children.Length > 0;
            foreach (WSStatusTreeNodesTransport child in node.Children)
            {
                Shape(child, node, treeId);
            }
        }

        public void Record(string combinedNode, DateTime when, double value)
        {
            lock (values)
            {
                if (!values.ContainsKey(combinedNode))
                {
                    values[combinedNode] = new SortedList<DateTime, double>();
                }
                values[combinedNode][when] = value;
            }
        }

        public string VerifyUser(string user, string passwordHash)
        {
            if (!server.CheckPassword(user, passwordHash))
            {
                return "Invalid user name or password";
            }
            string session = Guid.NewGuid().ToString("N");
            lock (sessions) sessions[session] = user;
            return "id" + session;
        }

        public void LogOut(string sessionID)
        {
            lock (sessions) sessions.Remove(sessionID ?? "");
        }

        public bool CanGetData(string sessionID)
        {
            lock (sessions) return sessions.ContainsKey(sessionID ?? "");
        }

        public WSTreeTransport[] GetTrees(string sessionID)
        {
            lock (trees) return trees.Select(t => new WSTreeTransport { Id = t.Root.TreeId, Name = t.Root.Caption }).ToArray();
        }

        public string GetLatestValue(string combinedNode)
        {
            lock (values)
            {
                SortedList<DateTime, double> list;
                return values.TryGetValue(combinedNode, out list) && list.Count > 0
                    ? list.Values[list.Count - 1].ToString(CultureInfo.InvariantCulture) : "";
            }
        }

        public bool ShouldUpdate(int treeID, long revisionNumber)
        {
            lock (trees) return trees.Single(t => t.Root.TreeId == treeID).Revision != revisionNumber;
        }

        public WSStatusTreeTransport UpdateNodes(long currentRevisionNumber, int treeId, int startRootNodeId, WSWVConfig config)
        {
            lock (trees)
            {
                Tree tree = trees.Single(t => t.Root.TreeId == treeId);
                WSStatusTreeNodesTransport start = startRootNodeId == 0 ? tree.Root : Find(tree.Root, startRootNodeId);
                return new WSStatusTreeTransport { RevisionNumber = tree.Revision, Node = Copy(start, config.Depth) };
            }
        }

        private static WSStatusTreeNodesTransport Find(WSStatusTreeNodesTransport node, int id)
        {
            return node.CalulatedLiveNodeId == id ? node : node.Children.Select(c => Find(c, id)).FirstOrDefault(n => n != null);
        }

        private WSStatusTreeNodesTransport Find(string combinedNode)
        {
            int id = int.Parse(combinedNode, CultureInfo.InvariantCulture);
            return trees.Select(t => Find(t.Root, id)).First(n => n != null);
        }

        /// <summary>
        /// The node with depth levels of children, its live and propagated status worked out.
        /// </summary>
        private WSStatusTreeNodesTransport Copy(WSStatusTreeNodesTransport node, int depth)
        {
            return new WSStatusTreeNodesTransport
            {
                CalulatedLiveNodeId = node.CalulatedLiveNodeId, CalulatedParentNodeId = node.CalulatedParentNodeId, ParentId = node.ParentId,
                TreeId = node.TreeId, Caption = node.Caption, nodePath = node.nodePath, NodeSourceProbeType = node.NodeSourceProbeType,
                Propagate = node.Propagate, Depth = node.Depth, HasChildren = node.HasChildren, IsCombinedNode = node.IsCombinedNode,
                Status = LiveStatus(node),
                PropagatedStatus = Propagated(node),
                Children = depth > 0 ? node.Children.Select(c => Copy(c, depth - 1)).ToArray() : null,
            };
        }

        private Status LiveStatus(WSStatusTreeNodesTransport node)
        {
            lock (maintenance)
            {
                return maintenance.Any(m => m.Nodes.Contains(node.CalulatedLiveNodeId) && m.From <= DateTime.Now && DateTime.Now < m.To)
                    ? Status.OutOfServiceWindow : node.Status;
            }
        }

        private Status Propagated(WSStatusTreeNodesTransport node)
        {
            Status worst = LiveStatus(node);
            foreach (WSStatusTreeNodesTransport child in node.Children.Where(c => c.Propagate))
            {
                Status s = Propagated(child);
                worst = Array.IndexOf(worstLast, s) > Array.IndexOf(worstLast, worst) ? s : worst;
            }
            return worst;
        }

        private void Changed(WSStatusTreeNodesTransport node, string text)
        {
            lock (trees) trees.Single(t => t.Root.TreeId == node.TreeId).Revision++;
            lock (events) events.Add(new WSEvent { When = DateTime.Now, combinedNode = node.CalulatedLiveNodeId.ToString(CultureInfo.InvariantCulture), Text = text });
        }

        public WSGraphData GetDataFor(DateTime from, DateTime to, string combinedNode, string sessionId)
        {
            WSGraphData data = new WSGraphData { combinedNode = combinedNode };
            SortedList<DateTime, double> list;
            lock (values)
            {
                if (CanGetData(sessionId) && values.TryGetValue(combinedNode, out list))
                {
                    KeyValuePair<DateTime, double>[] inSpan = list.Where(v => from <= v.Key && v.Key <= to).ToArray();
                    data.times = inSpan.Select(v => v.Key).ToArray();
                    data.values = inSpan.Select(v => v.Value).ToArray();
                }
            }
            return data;
        }

        public bool ToggleNodePropagation(bool propagateValue, string combinedNode, string sessionId)
        {
            if (!CanGetData(sessionId))
            {
                return false;
            }
            WSStatusTreeNodesTransport node;
            lock (trees) node = Find(combinedNode);
            node.Propagate = propagateValue;
            Changed(node, string.Format("Propagation {0} by {1}", propagateValue ? "on" : "off", sessions[sessionId]));
            return true;
        }

        public bool SetMaintenance(string from, string to, int[] nodes, string summary, string description, string sessionId)
        {
            if (!CanGetData(sessionId))
            {
                return false;
            }
            Maintenance m = new Maintenance { From = DateTime.Parse(from, CultureInfo.InvariantCulture), To = DateTime.Parse(to, CultureInfo.InvariantCulture), Nodes = nodes };
            lock (maintenance) maintenance.Add(m);
            foreach (int id in nodes)
            {
                WSStatusTreeNodesTransport node;
                lock (trees) node = Find(id.ToString(CultureInfo.InvariantCulture));
                Changed(node, string.Format("Maintenance {0:s} - {1:s}: {2} {3}", m.From, m.To, summary, description));
            }
            return true;
        }

        public WSEvent[] GetEvents(DateTime from, DateTime to, string combinedNodeId, string sessionId)
        {
            if (!CanGetData(sessionId))
            {
                return new WSEvent[0];
            }
            lock (events) return events.Where(e => e.combinedNode == combinedNodeId && from <= e.When && e.When <= to).ToArray();
        }
    }
}
