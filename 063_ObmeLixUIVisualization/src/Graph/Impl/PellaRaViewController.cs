/*
 * Supplies the graph view with each node's children, its WPF element, the data for its group box
 * and its details dialog, choosing the behaviour by testing the node's runtime type. GetChildren
 * forwards to the GraphChildrenProvider overload for the node's concrete type. GetVisualElement
 * builds one control per node. For grouped node kinds, AddGraphNodesToGroupNode later receives
 * that same control together with the child nodes and passes the children's data objects into it.
 * ShowDetails opens a modal DetailsWindow only for certain node kinds; SubnetGroup calls it when
 * an entry is clicked.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.DetailsWindow;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;
using ObmeLix.UI.Visualization.Graph.Impl.Visuals;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObmeLix.CommunicationFoundation.Client;

namespace ObmeLix.UI.Visualization.Graph.Impl
{
    public class PellaRaViewController : IViewController
    {
        /// <summary>
        /// Each test casts the node to its concrete type so that compile-time overload resolution
        /// picks the matching GraphChildrenProvider.GetChildren overload. The first test that
        /// matches wins. A node that matches none of them reaches the IGraphNode overload at the
        /// end.
        /// </summary>
        public List<IGraphNode> GetChildren(IGraphNode node)
        {
            if (node is RootGraphNode)
            {
                return GraphChildrenProvider.GetChildren((RootGraphNode)node);
            }
            if (node is DomainGraphNode)
            {
                return GraphChildrenProvider.GetChildren((DomainGraphNode)node);
            }
            if (node is ServerGraphNode)
            {
                return GraphChildrenProvider.GetChildren((ServerGraphNode)node);
            }
            if (node is ServerExpandingGraphNode)
            {
                return GraphChildrenProvider.GetChildren((ServerExpandingGraphNode)node);
            }
            if (node is AgentGroupGraphNode)
            {
                return GraphChildrenProvider.GetChildren((AgentGroupGraphNode)node);
            }
            if (node is SubnetGroupGraphNode)
            {
                return GraphChildrenProvider.GetChildren((SubnetGroupGraphNode)node);
            }
            if (node is VCBProxyNode)
            {
                return GraphChildrenProvider.GetChildren((VCBProxyNode)node);
            }
            if (node is VirtualCenterNode)
            {
                return GraphChildrenProvider.GetChildren((VirtualCenterNode)node);
            }

            if (node is VMRootGraphNode)
            {
                return GraphChildrenProvider.GetChildren((VMRootGraphNode)node);
            }

            if (node is ESXNode)
            {
                return GraphChildrenProvider.GetChildren((ESXNode)node);
            }

            if (node is HyperVServerNode)
            {
                return GraphChildrenProvider.GetChildren((HyperVServerNode)node);
            }

            if (node is SANRootGraphNode)
            {
                return GraphChildrenProvider.GetChildren((SANRootGraphNode)node);
            }
            if (node is SANGraphNode)
            {
                return GraphChildrenProvider.GetChildren((SANGraphNode)node);
            }


            // Fallback for every node kind not tested above, including DeviceGraphNode,
            // NodeGraphNode and VMNode.
            return GraphChildrenProvider.GetChildren(node);
        }

        /// <summary>
        /// The first matching type test decides the control, and any unmatched node gets a plain
        /// Button. Several branches copy the node's data, or the whole node, into the control's Tag
        /// so that click handlers can recover it later.
        /// </summary>
        public FrameworkElement GetVisualElement(IGraphNode node)
        {
            if (node is DeviceGraphNode)
            {
                return new DeviceControl(((DeviceGraphNode)node).data);
            }

            if (node is ServerGraphNode)
            {
                return new ServerControl(((ServerGraphNode)node).data);
            }
            if (node is ServerExpandingGraphNode)
            {
                return new ServerExpandingControl((ServerExpandingGraphNode)node);
            }
            if (node is NodesSummaryGraphNode)
            {
                return new NodesSummaryControl((NodesSummaryGraphNode)node);
            }
            if (node is AgentGroupGraphNode)
            {
                // GroupName and the visible title both come from AgentTypeToString of the node's
                // data, so they always show the same text.
                var control = new AgentGroup();
                var graphNode = node as AgentGroupGraphNode;
                control.GroupName = AgentGroupGraphNode.AgentTypeToString(graphNode.data);
                control.GroupTitle.Text = AgentGroupGraphNode.AgentTypeToString(graphNode.data);
                return control;
            }
            if (node is SubnetGroupGraphNode)
            {
                // The title shows the raw subnet string only until SubnetGroup's Loaded handler
                // replaces it with a formatted title that includes the node count.
                var control = new SubnetGroup();
                var graphNode = node as SubnetGroupGraphNode;
                control.SubnetGroupTitle.Text = graphNode.data.Subnet;
                return control;
            }
            if (node is DomainGraphNode)
            {
                return new DomainControl { DomainNameTB = { Text = ((DomainGraphNode)node).Name } };
            }

            if (node is NodeGraphNode)
            {
                var control = new NodeControl();
                var graphNode = node as NodeGraphNode;
                // The Tag holds the Topo_SubnetNode itself, not the graph node.
                control.Tag = graphNode.data;
                control.NodeNameTB.Text = graphNode.data.NodeName;
                return control;
            }
            if (node is DeviceGroupGraphNode)
            {
                return new DeviceGroupControl((DeviceGroupGraphNode)node);
            }
            if (node is VCBProxyNode)
            {
                var control = new VCBProxyControl();
                var graphNode = node as VCBProxyNode;
                control.Tag = graphNode.data;
                control.DomainNameTB.Text = graphNode.data;
                return control;
            }
            if (node is VirtualCenterNode)
            {
                var control = new VirtualCenterControl();
                var graphNode = node as VirtualCenterNode;
                control.Tag = graphNode.VirtualCenterName;
                control.DomainNameTB.Text = graphNode.VirtualCenterName;
                return control;
            }


            if (node is ESXNode)
            {

                // IsGrouped chooses between a group box, whose VM list AddGraphNodesToGroupNode
                // fills later, and a single-server control. In the grouped case the Tag holds the
                // whole ESXNode; otherwise it holds only the server name string.
                if (node.IsGrouped)
                {
                    var control = new ESXGroupControl();
                    var graphNode = node as ESXNode;
                    control.GroupName = ((ESXNode)node).ESXServerName;
                    control.GroupTitle.Text = ((ESXNode)node).ESXServerName;
                    control.Tag = graphNode;
                    return control;
                }
                else
                {
                    var control = new ESXServerControl();
                    var graphNode = node as ESXNode;
                    control.Tag = graphNode.ESXServerName;
                    control.DomainNameTB.Text = graphNode.ESXServerName;
                    return control;
                }
            }

            if (node is HyperVServerNode)
            {
                // Same split as for ESX. The grouped control keeps the HyperVServerNode in its
                // Tag, and the single control keeps only the data string.
                if (node.IsGrouped)
                {
                    var control = new HyperVGroupControl();
                    var graphNode = node as HyperVServerNode;
                    control.GroupName = graphNode.data;
                    control.GroupTitle.Text = graphNode.data;
                    control.Tag = graphNode;
                    return control;
                }
                else
                {
                    var control = new HyperVServerControl();
                    var graphNode = node as HyperVServerNode;
                    control.Tag = graphNode.data;
                    control.DomainNameTB.Text = graphNode.data;
                    return control;
                }
            }

            if (node is VMNode)
            {
                var control = new VMControl();
                var graphNode = node as VMNode;
                control.Tag = graphNode.data;
                control.DomainNameTB.Text = graphNode.data.VMName;
                return control;
            }

            if (node is SANGraphNode)
            {
                // The SAN control receives no data from the node.
                var control = new SANControl();
               
                return control;
            }
            // Any node type not handled above is shown as an empty Button.
            return new Button();
        }

        /// <summary>
        /// The visual must be the control that GetVisualElement built for the parent. If the `as`
        /// cast fails, that branch does nothing. For the agent and subnet groups every child must
        /// be a NodeGraphNode, and for the ESX and Hyper-V groups every child must be a VMNode.
        /// Otherwise the direct cast throws InvalidCastException.
        /// </summary>
        public void AddGraphNodesToGroupNode(FrameworkElement visual, IGraphNode parent, List<IGraphNode> childNodes)
        {
            if (parent is AgentGroupGraphNode)
            {
                ObmeLix.UI.Visualization.Graph.Impl.Visuals.AgentGroup group = visual as ObmeLix.UI.Visualization.Graph.Impl.Visuals.AgentGroup;
                if (group != null)
                {
                    // The child data is collected in childNodes order. SubnetGroup.SetNodes then
                    // sorts this list in place by status.
                    List<Topo_SubnetNode> nodes = new List<Topo_SubnetNode>();
                    foreach (var item in childNodes)
                    {
                        nodes.Add(((ObmeLix.UI.Visualization.Graph.Impl.Nodes.NodeGraphNode)item).data);
                    }
                    group.SetNodes(nodes);
                }
            }
            else if (parent is ObmeLix.UI.Visualization.Graph.Impl.Nodes.SubnetGroupGraphNode)
            {
                SubnetGroup group = visual as SubnetGroup;
                if (group != null)
                {
                    List<Topo_SubnetNode> nodes = new List<Topo_SubnetNode>();
                    foreach (var item in childNodes)
                    {
                        nodes.Add(((ObmeLix.UI.Visualization.Graph.Impl.Nodes.NodeGraphNode)item).data);
                    }
                    group.SetNodes(nodes);
                }
            }
            else if (parent is ObmeLix.UI.Visualization.Graph.Impl.Nodes.ESXNode)
            {
                ESXGroupControl group = visual as ESXGroupControl;
                if (group != null)
                {
                    // An ESX group takes the VMInfo payloads of its VM children. If the ESX node
                    // was not grouped, the visual is an ESXServerControl, the `as` cast yields
                    // null and nothing is set.
                    List<VMInfo> vmInfos = new List<VMInfo>();
                    foreach (var item in childNodes)
                    {
                        vmInfos.Add(((ObmeLix.UI.Visualization.Graph.Impl.Nodes.VMNode)item).data);
                    }
                    group.SetNodes(vmInfos);
                }
            }
            else if (parent is HyperVServerNode)
            {
                // Same as the ESX branch: this only acts when GetVisualElement produced a
                // HyperVGroupControl, that is, when the node was grouped.
                HyperVGroupControl group = visual as HyperVGroupControl;
                if (group != null)
                {
                    List<VMInfo> vmInfos = new List<VMInfo>();
                    foreach (var item in childNodes)
                    {
                        vmInfos.Add(((ObmeLix.UI.Visualization.Graph.Impl.Nodes.VMNode)item).data);
                    }
                    group.SetNodes(vmInfos);
                }
            }

        }

        public void RightClickNode(MouseButtonEventArgs e, UserControl ctrl)
        {
        }
        /// <summary>
        /// Only the listed node kinds open a dialog. For any other kind, including null, the method
        /// returns without doing anything.
        /// </summary>
        public void ShowDetails(IGraphNode graphNode)
        {
            if (!(graphNode is DomainGraphNode
                || graphNode is ServerGraphNode
                || graphNode is ObmeLix.UI.Visualization.Graph.Impl.Nodes.NodeGraphNode
                || graphNode is ObmeLix.UI.Visualization.Graph.Impl.Nodes.VMNode
                || graphNode is ObmeLix.UI.Visualization.Graph.Impl.Nodes.DeviceGraphNode
                || graphNode is VCBProxyNode
                || graphNode is VirtualCenterNode
                ))
            {
                return;

            }
            DetailsWindow.DetailsWindow dw = new DetailsWindow.DetailsWindow();
            // The owner is set up before ShowDialog, which blocks the caller until the window is
            // closed.
            ServiceManager.SetVisualizationDialogBoxOwner(dw);

            // The node is assigned before the dialog is shown, so the window has it from the
            // moment it opens.
            dw.GraphNode = graphNode;
            dw.ShowDialog();
        }
    }
}
