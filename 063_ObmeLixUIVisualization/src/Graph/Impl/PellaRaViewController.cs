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
    /// <summary>
    /// Maps each kind of graph node to its children, its visual and its details behaviour.
    /// </summary>
    public class PellaRaViewController : IViewController
    {
        /// <summary>
        /// Each type check passes the node to a typed overload. The casts pick that overload at
        /// compile time, so the order of the checks decides which overload wins for a node that
        /// matches more than one type.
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


            // Node types not listed above go to the general overload.
            return GraphChildrenProvider.GetChildren(node);
        }

        /// <summary>
        /// Builds a new control for the node on every call; the caller owns it.
        /// </summary>
        public FrameworkElement GetVisualElement(IGraphNode node)
        {
            if (node is DeviceGraphNode)
            {
                // DeviceGraphNode is checked first so it takes priority over any later type check
                // it would also match.
                var control = new DeviceControl(((DeviceGraphNode)node).data);
                return control;
            }

            if (node is ServerGraphNode)
            {
                var control = new ServerControl(((ServerGraphNode)node).data);
                return control;
            }
            if (node is ServerExpandingGraphNode)
            {
                var serverExpandingControl = new ServerExpandingControl((ServerExpandingGraphNode)node);
                return serverExpandingControl;
            }
            if (node is NodesSummaryGraphNode)
            {
                var nsctrl = new NodesSummaryControl((NodesSummaryGraphNode)node);
                return nsctrl;
            }
            if (node is AgentGroupGraphNode)
            {
                var agctl = new AgentGroup();
                var ctn = node as AgentGroupGraphNode;
                // GroupName and the visible title come from the same agent type text.
                agctl.GroupName = AgentGroupGraphNode.AgentTypeToString(ctn.data);
                agctl.GroupTitle.Text = AgentGroupGraphNode.AgentTypeToString(ctn.data);
                return agctl;
            }
            if (node is SubnetGroupGraphNode)
            {
                var ctn = new SubnetGroup();
                var sgn = node as SubnetGroupGraphNode;
                // This title is temporary: if the group has nodes, UserControl_Loaded replaces it
                // with the formatted subnet and count once SetNodes has run.
                ctn.SubnetGroupTitle.Text = sgn.data.Subnet;
                return ctn;
            }
            if (node is DomainGraphNode)
            {
                var control = new DomainControl { DomainNameTB = { Text = ((DomainGraphNode)node).Name } };
                return control;
            }

            if (node is NodeGraphNode)
            {
                var control = new NodeControl();
                var ctn = node as NodeGraphNode;
                control.Tag = ctn.data;
                control.NodeNameTB.Text = ctn.data.NodeName;
                return control;
            }
            if (node is DeviceGroupGraphNode)
            {
                var control = new DeviceGroupControl((DeviceGroupGraphNode)node);
                return control;
            }
            if (node is VCBProxyNode)
            {
                var ctn = new VCBProxyControl();
                var ctn1 = node as VCBProxyNode;
                ctn.Tag = ctn1.data;
                ctn.DomainNameTB.Text = ctn1.data;
                return ctn;
            }
            if (node is VirtualCenterNode)
            {
                var ctn = new VirtualCenterControl();
                var ctn1 = node as VirtualCenterNode;
                ctn.Tag = ctn1.VirtualCenterName;
                ctn.DomainNameTB.Text = ctn1.VirtualCenterName;
                return ctn;
            }


            if (node is ESXNode)
            {

                // Grouped ESX hosts are drawn as a group control that lists their VMs; the node
                // itself goes in Tag so the group can reach it.
                if (node.IsGrouped)
                {
                    var ctn = new ESXGroupControl();
                    var ctn1 = node as ESXNode;
                    ctn.GroupName = ((ESXNode)node).ESXServerName;
                    ctn.GroupTitle.Text = ((ESXNode)node).ESXServerName;
                    ctn.Tag = ctn1;
                    return ctn;
                }
                else
                {
                    var ctn = new ESXServerControl();
                    var ctn1 = node as ESXNode;
                    ctn.Tag = ctn1.ESXServerName;
                    ctn.DomainNameTB.Text = ctn1.ESXServerName;
                    return ctn;
                }
            }

            if (node is HyperVServerNode)
            {
                if (node.IsGrouped)
                {
                    var ctn = new HyperVGroupControl();
                    var ctn1 = node as HyperVServerNode;
                    ctn.GroupName = ctn1.data;
                    ctn.GroupTitle.Text = ctn1.data;
                    ctn.Tag = ctn1;
                    return ctn;
                }
                else
                {
                    var ctn = new HyperVServerControl();
                    var ctn1 = node as HyperVServerNode;
                    ctn.Tag = ctn1.data;
                    ctn.DomainNameTB.Text = ctn1.data;
                    return ctn;
                }
            }

            if (node is VMNode)
            {
                var ctn = new VMControl();
                var ctn1 = node as VMNode;
                ctn.Tag = ctn1.data;
                ctn.DomainNameTB.Text = ctn1.data.VMName;
                return ctn;
            }

            if (node is SANGraphNode)
            {
                var ctn = new SANControl();
               
                return ctn;
            }
            // Unknown node types get a plain Button so the graph still has an element to place.
            return new Button();
        }

        /// <summary>
        /// Hands the child data to a group visual. Children are cast without a check, so under an
        /// agent or subnet group they must all be NodeGraphNode, and under ESX or Hyper-V hosts
        /// they must all be VMNode.
        /// </summary>
        public void AddGraphNodesToGroupNode(FrameworkElement visual, IGraphNode parent, List<IGraphNode> childNodes)
        {
            // The visual is cast with `as`; when it is not the matching group control, for example
            // an ungrouped server control, nothing happens.
            if (parent is AgentGroupGraphNode)
            {
                ObmeLix.UI.Visualization.Graph.Impl.Visuals.AgentGroup group = visual as ObmeLix.UI.Visualization.Graph.Impl.Visuals.AgentGroup;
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
                    // SetNodes sorts this new list, not childNodes, so the graph's own child order
                    // is kept.
                    group.SetNodes(nodes);
                }
            }
            else if (parent is ObmeLix.UI.Visualization.Graph.Impl.Nodes.ESXNode)
            {
                ESXGroupControl group = visual as ESXGroupControl;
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
            else if (parent is HyperVServerNode)
            {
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
        /// Only the node types listed here open a details window; all others are ignored.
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
            // The owner is set before ShowDialog so the modal window is tied to the dashboard
            // window.
            ServiceManager.SetVisualizationDialogBoxOwner(dw);

            dw.GraphNode = graphNode;
            // Blocks until the details window is closed.
            dw.ShowDialog();
        }
    }
}
