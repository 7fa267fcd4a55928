/*
 * Code-behind for a control that lists the VMs of one grouped Hyper-V host, with a title and a
 * tally per backup status. SetNodes is the entry point: it sorts the VMs with ESXGroupControl's
 * comparison, counts each VM's last backup status and calls Refresh. Refresh writes the title,
 * binds the list and passes six of the counts to GroupStatus. A left click on an entry opens that
 * VM's details.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;
using static ObmeLix.UI.Visualization.MainViewModel;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    public partial class HyperVGroupControl : UserControl
    {
        public Hashtable servers;
        public List<VMInfo> nodes = new List<VMInfo>();
        public string GroupName = "";
        /// <summary>
        /// Holds one counter per JSStatus value. Every key exists from construction, so Refresh can
        /// read the six it needs without a missing-key error.
        /// </summary>
        private Dictionary<JSStatus, int> m_statusCounts;

        public HyperVGroupControl()
        {
            this.InitializeComponent();

            m_statusCounts = new Dictionary<JSStatus, int>();
            foreach (JSStatus status in System.Enum.GetValues(typeof(JSStatus)))
            {
                m_statusCounts[status] = 0;
            }

            // The status template resource gets a reference to this control before the first
            // Refresh.
            StatusToTemplate stat = (StatusToTemplate)this.FindResource("StatusToTemplate");
            stat.Data = this;
            // This first Refresh shows an empty list and an empty GroupName. Set GroupName before
            // calling SetNodes, because the title changes only on the next Refresh.
            Refresh();
        }

        void Refresh()
        {
            GroupTitle.Text = string.Format(WPFDashboard.Visualization_HyperVGroupControl_GroupTitleFormat, GroupName, nodes.Count);
            SubnetList.ItemsSource = nodes;

            GroupStatus.SetValues(
                m_statusCounts[JSStatus.Failed],
                m_statusCounts[JSStatus.Cancelled],
                m_statusCounts[JSStatus.Incomplete],
                m_statusCounts[JSStatus.Missed],
                m_statusCounts[JSStatus.Completed],
                m_statusCounts[JSStatus.Unknown]);
        }

        public void SetNodes(List<VMInfo> items)
        {
            // The caller's list is kept, not copied, so the sort below reorders it in place.
            nodes = items;

            //Sort ESX nodes by activity and then by name
            nodes.Sort(new System.Comparison<VMInfo>(ESXGroupControl.CompareVMNodes));

            foreach (VMInfo vm in nodes)
            {
                // A LastBackupStatus that is not a defined JSStatus value has no key in the
                // dictionary, so the increment throws KeyNotFoundException.
                m_statusCounts[(JSStatus)vm.LastBackupStatus]++;
            }
            Refresh();
        }

        private void SPMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // The StackPanel's Tag must hold the VMInfo for that row. It is wrapped in a new
                // VMNode so the view's controller can show its details; other mouse buttons are
                // ignored.
                VMInfo vm = (VMInfo)((StackPanel)sender).Tag;
                VMNode n = new VMNode(vm);
                MainViewModel.View.controller.ShowDetails(n);
            }
        }

        private void this_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
