/*
 * Displays one backup server as an icon with its type and name, plus tooltips that repeat these
 * and add the primary server. The data constructor picks an icon resource name and a localized
 * type label from the same flag checks. It turns the icon name into an image through the bitmap
 * converter. It then copies the names into the text blocks.
 */
namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Threading;

    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Visualization.Util;

    /// <summary>
    /// Interaction logic for ServerControl.xaml
    /// </summary>
    public partial class ServerControl : UserControl
    {
        /// <summary>
        /// Starts empty; nothing in this class adds to it.
        /// </summary>
        public List<DeviceControl> Devices = new List<DeviceControl>();

        public ServerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// initialize server control
        /// </summary>
        /// <param name="serverInfo"></param>
        public ServerControl(Topo_BackupServer serverInfo)
        {
            InitializeComponent();

            // Returning after InitializeComponent leaves a null server as a control that shows
            // only its XAML defaults, instead of throwing.
            if (serverInfo == null)
            {
                return;
            }

            BitmapResourceNameToBitmapSourceConverter converter = new BitmapResourceNameToBitmapSourceConverter();
            this.image_Icon.Source = (ImageSource)converter.Convert(GetServerIcon(serverInfo), typeof(ImageSource), null, null);

            this.TypeNameTB.Text = GetServerTypeName(serverInfo);
            // The same label serves as the visible text and the tooltip.
            this.ServerTypeTooltipTB.Text = GetServerTypeName(serverInfo);

            this.ServerNameTB.Text = serverInfo.ServerName;
            this.ServerNameTooltipTB.Text = serverInfo.ServerName;

            this.PrimaryServerTooltipTB.Text = serverInfo.PrimaryServer;
        }

        public  static string GetServerIcon(Topo_BackupServer serverInfo)
        {
            // The primary flag is checked first, so a server with both flags counts as primary; a
            // server with neither flag falls through to member server.
            if (serverInfo.IsPrimaryServer)
            {
                return BitmapResourceNames.BackupServer_PrimaryServer;                
            }
            else if (serverInfo.IsLinuxMediaServer)
            {
                return BitmapResourceNames.BackupServer_LinuxMediaServer;
            }
            else
            {
                return BitmapResourceNames.BackupServer_MemberServer;
            }
        }
        
        public static string GetServerTypeName(Topo_BackupServer serverInfo)
        {
            // Uses the same check order as GetServerIcon, so the icon and the label always agree.
            if (serverInfo.IsPrimaryServer)
            {
                return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Visualization_ServerControl_ServerType_PrimaryServer;
            }
            else if (serverInfo.IsLinuxMediaServer)
            {
                return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Visualization_ServerControl_ServerType_LinuxMediaServer;
            }
            else
            {
                return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Visualization_ServerControl_ServerType_MemberServer;
            }
        }
    }
}
