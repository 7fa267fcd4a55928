/*
 * Shows the backup details of one node on a property page. Either constructor copies the backup
 * server, status, agent flags and agent version from a topology node or a VM record into a private
 * BackupInfo. The Loaded handler then fills the text blocks from that copy, and only on the first
 * load. A blank server name shows a not-backed-up message instead of the grid. In the agents view
 * mode the backup status rows are collapsed to zero height.
 */
namespace ObmeLix.UI.Visualization.DetailsWindow.PropertyPages
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Dashboard.Resource;
    using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
    using ObmeLix.UI.Visualization.Graph.Impl.Visuals;
    using ObmeLix.UI.Visualization.Util;

    /// <summary>
    /// Interaction logic for PropPage_BackupInformation.xaml
    /// </summary>
    public partial class PropPage_BackupInformation : UserControl
    {
        /// <summary>
        /// WPF can raise Loaded more than once, for example when the page is removed and re-added
        /// to the visual tree, so this flag limits the text filling to the first load.
        /// </summary>
        private bool m_everLoaded = false;

        private BackupInfo m_backupInfo;

        public PropPage_BackupInformation(Topo_SubnetNode nodeInfo)
        {
            InitializeComponent();

            m_backupInfo = new BackupInfo();
            m_backupInfo.LastBackupServer = nodeInfo.BackupServer;
            m_backupInfo.LastBackupStatus = nodeInfo.Status;
            m_backupInfo.Agents = nodeInfo.Agents;
            m_backupInfo.AgentMajorVersion = nodeInfo.MajorVersion;
            m_backupInfo.AgentMinorVersion = nodeInfo.MinorVersion;
        }

        public PropPage_BackupInformation(VMInfo vmNodeInfo)
        {
            InitializeComponent();

            m_backupInfo = new BackupInfo();
            m_backupInfo.LastBackupServer = vmNodeInfo.LastBackupServer;
            m_backupInfo.LastBackupStatus = vmNodeInfo.LastBackupStatus;
            // The raw flag value is cast to AgentType so that both constructors fill the same
            // field shape for the agents converter.
            m_backupInfo.Agents = (AgentType)vmNodeInfo.AgentTypeFlags;
            m_backupInfo.AgentMajorVersion = vmNodeInfo.MajorVersion;
            m_backupInfo.AgentMinorVersion = vmNodeInfo.MinorVersion;
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_everLoaded)
            {
                return;
            }

            // Set before the null check, so a page without data also does no work on later loads.
            m_everLoaded = true;

            if (m_backupInfo == null)
            {
                return;
            }

            // An empty or whitespace-only server name is taken to mean the node was never backed
            // up, so the not-backed-up message is shown instead of the grid. A null server name is
            // treated the same way.
            if (!string.IsNullOrWhiteSpace(m_backupInfo.LastBackupServer))
            {
                textBlock_LastBackupServer.Text = m_backupInfo.LastBackupServer;

                NodeStatusToStringConverter statusConverter = new NodeStatusToStringConverter();
                // The converter is called directly rather than through a binding, with no
                // parameter or culture.
                textBlock_LastBackupStatus.Text = (string)statusConverter.Convert(m_backupInfo.LastBackupStatus, typeof(string), null, null);

                AgentTypeFlagsToStringConverter agentsConverter = new AgentTypeFlagsToStringConverter();
                textBlock_Agents.Text = (string)agentsConverter.Convert(m_backupInfo.Agents, typeof(string), null, null);

                // Joined as major.minor, so versions 7 and 2 give "7.2".
                textBlock_AgentVersion.Text = m_backupInfo.AgentMajorVersion + "." + m_backupInfo.AgentMinorVersion;

                if (MainViewModel.ViewMode == MainViewModel.VIEW_MODE_AGENTS)
                {
                    // Zero-height rows hide the status line and its spacer while the remaining
                    // rows keep their layout.
                    rowDef_BackupStatus.Height = new GridLength(0);
                    rowDef_BackupStatusSpace.Height = new GridLength(0);
                }

                grid_InfoGrid.Visibility = Visibility.Visible;
                // Hidden, unlike Collapsed, keeps the element's layout space, so the page size
                // does not change between the two outcomes.
                border_Status.Visibility = Visibility.Hidden;
                return;
            }

            textBlock_StatusText.Text = WPFDashboard.Visualization_BackupInfo_NotBackedUp;
            grid_InfoGrid.Visibility = Visibility.Hidden;
            border_Status.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Holds the values from either source, so the Loaded handler reads a single shape.
        /// </summary>
        private class BackupInfo
        {
            public string LastBackupServer { get; set; }

            public int LastBackupStatus { get; set; }

            public AgentType Agents { get; set; }

            public int AgentMajorVersion { get; set; }

            public int AgentMinorVersion { get; set; }
        }
    }
}
