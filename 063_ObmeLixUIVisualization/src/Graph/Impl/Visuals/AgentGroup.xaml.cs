/*
 * Displays a group of subnet nodes as a titled list with a status bar. SetNodes sorts the list,
 * resets each node to the NA status and passes the per-status counts to the GroupStatus control.
 * The Loaded handler then fills the title and list from those nodes, and a left click on an entry
 * opens the detail view for that node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for AgentGroup.xaml
    /// </summary>
    public partial class AgentGroup : UserControl
    {
        public List<Topo_SubnetNode> nodes;
        public Hashtable servers;

        public string GroupName = "";

        public AgentGroup()
        {
            InitializeComponent();
            StatusToTemplate template = (StatusToTemplate)this.FindResource("StatusToTemplate");
            template.Data = this;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // With a null or empty list, the title and list keep their XAML defaults.
            if (this.nodes != null)
            {
                if (this.nodes.Count > 0)
                {
                    this.GroupTitle.Text = string.Format(WPFDashboard.Visualization_AgentGroup_GroupTitleFormat, this.GroupName, this.nodes.Count);
                    this.SubnetList.ItemsSource = this.nodes;
                    
                }
            }            
        }

        public void SetNodes(List<Topo_SubnetNode> items)
        {
            this.nodes = items;
            this.nodes.Sort(SubnetGroup.CompareNodes);
            // Every JSStatus member is seeded with zero so the lookups in the SetValues call below
            // never miss a key.
            Dictionary<JSStatus, int> statusCounts = new Dictionary<JSStatus, int>();
            foreach (JSStatus status in Enum.GetValues(typeof(JSStatus)))
            {
                statusCounts[status] = 0;
            }
            foreach (Topo_SubnetNode node in nodes)
            {
                // Each node is set to NA before counting, so after this loop the NA count equals
                // the list size and the other five counts are zero. For 4 nodes the bar gets (0,
                // 0, 0, 0, 0, 4).
                node.Status = (int)JSStatus.NA;

                statusCounts[(JSStatus)node.Status]++;
            }

            this.GroupStatus.SetValues(
                statusCounts[JSStatus.FAILED],
                statusCounts[JSStatus.CANCELLED],
                statusCounts[JSStatus.INCOMPLETE],
                statusCounts[JSStatus.NOT_ATTEMPTED],
                statusCounts[JSStatus.Success],
                statusCounts[JSStatus.NA]);
        }

              
        private void SPMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                StackPanel sp = (StackPanel)sender;
                // Each list entry's StackPanel carries its Topo_SubnetNode in Tag, which is
                // wrapped in a NodeGraphNode for the detail view.
                Topo_SubnetNode node = (Topo_SubnetNode)sp.Tag;
                Graph.Impl.Nodes.NodeGraphNode n = new Nodes.NodeGraphNode(node);
                MainViewModel.View.controller.ShowDetails(n);
            }
        }
   
        private void StackPanel_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
