/*
 * Adds server-to-host links to a graph held in a Hashtable, whose keys are graph nodes and whose
 * values are their visual controls. Connect scans for visible proxy and Hyper-V server nodes and,
 * for each one, runs FixProxyParentNode. That method resolves each VM's LastBackupServer in
 * grouped host controls to a visible ServerGraphNode and appends it to a parent list.
 * AddToParentList skips server names already in a list, so repeated passes leave at most one entry
 * per server.
 */
using System.Collections;
using System.Collections.Generic;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;
using ObmeLix.UI.Visualization.Graph.Impl.Visuals;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl
{
    public class VMGraphConnector : IGraphConnector
    {
        /// <summary>
        /// Keys that are not IGraphNode instances and nodes that are not visible are skipped.
        /// </summary>
        public void Connect(Hashtable graphNodesHash)
        {
            foreach (object graphNodeKey in graphNodesHash.Keys)
            {
                IGraphNode graphNode = graphNodeKey as IGraphNode;
                if (graphNode != null && graphNode.Visible)
                {
                    VCBProxyNode proxyNode = graphNode as VCBProxyNode;
                    if (proxyNode != null)
                    {
                        this.FixProxyParentNode(proxyNode, graphNodesHash);
                    }
                    HyperVServerNode hyperVNode = graphNode as HyperVServerNode;
                    if (hyperVNode != null)
                    {
                        this.FixProxyParentNode(hyperVNode, graphNodesHash);
                    }
                }
            }
        }

        /// <summary>
        /// Each call scans every grouped, visible ESX and Hyper-V node in the table and reads its
        /// group control from the Hashtable value.
        /// </summary>
        public void FixProxyParentNode(IGraphNode proxyNode, Hashtable graphNodesHash)
        {
            foreach (object graphNodeKey in graphNodesHash.Keys)
            {
                ESXNode esxNode = graphNodeKey as ESXNode;
                if (esxNode != null && esxNode.IsGrouped && esxNode.Visible)
                {
                    List<IGraphNode> serverList = new List<IGraphNode>();
                    // The value stored for a grouped ESX node must be an ESXGroupControl; any
                    // other type throws InvalidCastException here.
                    ESXGroupControl group = (ESXGroupControl)graphNodesHash[esxNode];
                    foreach (VMInfo vmInfo in group.nodes)
                    {
                        IGraphNode serverNode = FindServerNode(vmInfo.LastBackupServer, graphNodesHash);
                        if (serverNode != null)
                        {
                            serverList.Add(serverNode);
                        }
                    }
                    // Walks up from the ESX node to its nearest VCBProxyNode ancestor and gives
                    // that proxy the collected servers. The break stops at the first proxy found;
                    // if there is no proxy ancestor, the list is dropped.
                    for (IGraphNode parent = esxNode.Parent; parent != null; parent = parent.Parent)
                    {
                        if (parent is VCBProxyNode)
                        {
                            foreach (IGraphNode serverNode in serverList)
                            {
                                this.AddToParentList(((VCBProxyNode)parent).ParentList, serverNode);
                            }
                            break;
                        }
                    }  
                }

                HyperVServerNode hyperNode = graphNodeKey as HyperVServerNode;
                if (hyperNode != null && hyperNode.IsGrouped && hyperNode.Visible)
                {
                    // Hyper-V hosts have no proxy step: servers go straight into the host node's
                    // own ParentList.
                    HyperVGroupControl group = (HyperVGroupControl)graphNodesHash[hyperNode];
                    foreach (VMInfo vmInfo in group.nodes)
                    {
                        IGraphNode serverNode = FindServerNode(vmInfo.LastBackupServer, graphNodesHash);
                        if (serverNode != null)
                        {
                            this.AddToParentList(hyperNode.ParentList, serverNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear search over all keys for a visible ServerGraphNode whose ServerName equals name
        /// under ordinal string comparison. Returns null when none match; if two match, Hashtable
        /// enumeration order decides which is returned.
        /// </summary>
        public IGraphNode FindServerNode(string name, Hashtable graphNodesHash)
        {
            foreach (object graphNodeKey in graphNodesHash.Keys)
            {
                IGraphNode graphNode = graphNodeKey as IGraphNode;
                if (graphNode != null && graphNode.Visible && graphNode is ServerGraphNode)
                {               
                    if (((ServerGraphNode)graphNode).data.ServerName == name)
                    {
                        return graphNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Ignores nodes that are not ServerGraphNode and compares by ServerName, not by reference.
        /// For example, two VMs backed up by server S1 put S1 in the list once.
        /// </summary>
        private void AddToParentList(List<IGraphNode> parentList, IGraphNode parentNode)
        {
            ServerGraphNode node = parentNode as ServerGraphNode;
            if (node == null)
            {
                return;
            }
            foreach (IGraphNode gnode in parentList)
            {
                ServerGraphNode snode = gnode as ServerGraphNode;
                if (snode != null && snode.data.ServerName == node.data.ServerName)
                {
                    return;
                }
            }
            parentList.Add(parentNode);
        }
    }
}
