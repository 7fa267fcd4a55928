/*
 * Displays a group of virtual machines as a titled list with a status bar. The constructor zeroes
 * a running count for every JSStatus and renders once with an empty list. SetNodes sorts the
 * machines by last backup status, adds each one's status to those counts and re-renders through
 * Refresh. Refresh sets the title, the list source and the six GroupStatus values. A left click on
 * a row opens the detail view for that machine.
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


using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;



namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for ESXGroupControl.xaml
    /// </summary>
    public partial class ESXGroupControl : UserControl
    {
        public List<VMInfo> nodes = new List<VMInfo>();

        public Hashtable servers;

        public string GroupName = "";
        

        private Dictionary<JSStatus, int> m_statusCounts;

        public ESXGroupControl()
        {
            InitializeComponent();
            this.m_statusCounts = new Dictionary< JSStatus, int >();
            foreach (JSStatus status in Enum.GetValues(typeof(JSStatus)))
            {
                this.m_statusCounts[status] = 0;
            }

            StatusToTemplate template = (StatusToTemplate)this.FindResource("StatusToTemplate");
            template.Data = this;           

            // At this point nodes is empty and GroupName is blank, so the title shows a count of
            // zero.
            this.Refresh();
        }        
               

        private void Refresh()
        {
            this.GroupTitle.Text = string.Format(WPFDashboard.Visualization_ESXGroupControl_GroupTitleFormat, this.GroupName, this.nodes.Count);
            this.SubnetList.ItemsSource = this.nodes;

            this.GroupStatus.SetValues(
                this.m_statusCounts[JSStatus.FAILED],
                this.m_statusCounts[JSStatus.CANCELLED],
                this.m_statusCounts[JSStatus.INCOMPLETE],
                this.m_statusCounts[JSStatus.NOT_ATTEMPTED],
                this.m_statusCounts[JSStatus.Success],
                this.m_statusCounts[JSStatus.NA]);
        }


        public void SetNodes(List<VMInfo> items)
        {
            this.nodes = items;
            this.nodes.Sort(CompareVMNodes);
            foreach (VMInfo node in nodes)
            {
                // Counts are added to the totals kept since construction and are not cleared here.
                // A status value that is not a JSStatus member has no key, and the indexer throws
                // KeyNotFoundException.
                this.m_statusCounts[(JSStatus)node.LastBackupStatus]++;
            }

            this.Refresh();
        }

        public static int CompareVMNodes(VMInfo node1, VMInfo node2)
        {
            // A null on either side counts as equal; otherwise SubnetGroup.CompareJSStatus decides
            // the order.
            if (node1 == null || node2 == null)
            {
                return 0;
            }

            return SubnetGroup.CompareJSStatus((JSStatus)node1.LastBackupStatus, (JSStatus)node2.LastBackupStatus);
        }

        private void SPMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                StackPanel sp = (StackPanel)sender;
                VMInfo node = (VMInfo)sp.Tag;
                Graph.Impl.Nodes.VMNode n = new Nodes.VMNode(node);
                MainViewModel.View.controller.ShowDetails(n);
            }
        }

        private void this_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }

}
