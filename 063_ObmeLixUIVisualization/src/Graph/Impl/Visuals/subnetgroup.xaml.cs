/*
 * Code-behind for a box listing the Topo_SubnetNode entries of one subnet. The constructor points
 * the StatusToTemplate resource at this control so that status resources are looked up here.
 * SetNodes stores the list, sorts it with the most severe status first, counts nodes per status
 * and passes the counts to GroupStatus. The Loaded handler then writes the title and binds the
 * list, so SetNodes must run before the control loads for the list to appear. A left click on an
 * entry opens that node's details through the main view's controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for SubnetGroup.xaml
    /// </summary>
    public partial class SubnetGroup : UserControl
    {
        /// <summary>
        /// Null until SetNodes is called. The field keeps the caller's own list, which SetNodes
        /// sorts in place, so the caller's list is reordered as well.
        /// </summary>
        public List<Topo_SubnetNode> nodes;

        public SubnetGroup()
        {
            InitializeComponent();
            // If the resource is missing or has another type, `as` yields null and the next line
            // throws.
            StatusToTemplate status = FindResource("StatusToTemplate") as StatusToTemplate;
            status.Data = this;
        }

        /// <summary>
        /// With a null or empty list nothing changes, so any title set earlier stays. The subnet of
        /// the first node stands for the whole group. An empty Subnet string selects the format for
        /// nodes without IP information, which is filled only with the node count.
        /// </summary>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (nodes != null && nodes.Count > 0)
            {
                if (nodes[0].Subnet.Length > 0)
                {
                    SubnetGroupTitle.Text = string.Format(WPFDashboard.Visualization_SubnetGroup_GroupTitleFormat, nodes[0].Subnet, nodes.Count);
                }
                else
                {
                    SubnetGroupTitle.Text = string.Format(WPFDashboard.Visualization_SubnetGroup_GroupTitleFormat_NodesWithoutIPInformation, nodes.Count);
                }
                SubnetList.ItemsSource = nodes;
            }
        }
        public void SetNodes(List<Topo_SubnetNode> items)
        {
            nodes = items;
            // List.Sort is not stable, so nodes with equal status may not keep their incoming
            // order.
            nodes.Sort(CompareNodes);

            // Every JSStatus value is first set to zero so that the lookups below find a key even
            // for statuses with no nodes. A Status value outside the enum is never added, so
            // counting it throws KeyNotFoundException.
            Dictionary<JSStatus, int> counts = new Dictionary<JSStatus, int>();
            foreach (JSStatus toCal in Enum.GetValues(typeof(JSStatus)))
            {
                counts[toCal] = 0;
            }
            foreach (Topo_SubnetNode node in nodes)
            {
                counts[(JSStatus)node.Status]++;
            }
            // The arguments follow the same order as ms_statusOrders: CRITICAL, MINOR, MAJOR,
            // UNMANAGED, NORMAL, NA. Counts for WARNING and INACTIVE are not shown.
            GroupStatus.SetValues(counts[JSStatus.CRITICAL], counts[JSStatus.MINOR],
                counts[JSStatus.MAJOR], counts[JSStatus.UNMANAGED], counts[JSStatus.NORMAL],
                counts[JSStatus.NA]);
        }

        /// <summary>
        /// The StackPanel's Tag must hold the Topo_SubnetNode of the clicked row. Wrapping it in a
        /// NodeGraphNode passes the type check in ShowDetails, so the details dialog opens.
        /// </summary>
        private void SPMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton==MouseButton.Left)
            {
                Topo_SubnetNode node = (Topo_SubnetNode)(((StackPanel)sender).Tag);
                NodeGraphNode graphNode = new NodeGraphNode(node);
                MainViewModel.View.controller.ShowDetails(graphNode);
            }
        }

        /// <summary>
        /// Severity order for sorting: a lower index sorts earlier, so CRITICAL nodes come first.
        /// </summary>
        static JSStatus[] ms_statusOrders = { 
                                                    JSStatus.CRITICAL,
                                                    JSStatus.MINOR,
                                                    JSStatus.MAJOR,
                                                    JSStatus.UNMANAGED,
                                                    JSStatus.NORMAL,
                                                    JSStatus.NA
                                                           };
        /// <summary>
        /// Statuses not in the table, such as WARNING and INACTIVE, get Int32.MaxValue and so sort
        /// after all listed ones.
        /// </summary>
        static int GetStatusIndex(JSStatus status)
        {
            for (int i = 0; i < ms_statusOrders.Length; ++i)
            {
                if (ms_statusOrders[i] == status)
                {
                    return i;
                }
            }
            return Int32.MaxValue;
        }

        /// <summary>
        /// Worked example: CRITICAL (index 0) against NORMAL (index 4) gives -4, so CRITICAL sorts
        /// first. Because both indices are zero or more, the subtraction cannot overflow; its
        /// extremes are plus or minus Int32.MaxValue. Two unlisted statuses compare as 0.
        /// </summary>
        public static int CompareJSStatus(JSStatus status1, JSStatus status2)
        {
            return GetStatusIndex(status1) - GetStatusIndex(status2);
        }

        /// <summary>
        /// A null node compares as equal to any other node.
        /// </summary>
        public static int CompareNodes(Topo_SubnetNode node1, Topo_SubnetNode node2)
        {
            if (node1 == null || node2 == null)
            {
                return 0;
            }
            return CompareJSStatus((JSStatus)node1.Status, (JSStatus)node2.Status);
        }
    }
}
