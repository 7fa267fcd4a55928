using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;
using ObmeLix.UI.Visualization.Util;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Summary of the devices of one type under a server: the type, how many there are and how many
    /// of them are SAN and NAS devices. Shown while the server's devices are collapsed.
    /// </summary>
    public partial class DeviceGroupControl : UserControl
    {
        public DeviceGroupGraphNode GraphNode { get; private set; }

        public DeviceGroupControl(DeviceGroupGraphNode graphNode)
        {
            InitializeComponent();
            if (graphNode == null)
            {
                return;
            }
            GraphNode = graphNode;

            BitmapResourceNameToBitmapSourceConverter converter = new BitmapResourceNameToBitmapSourceConverter();
            image_Icon.Source = (ImageSource)converter.Convert(DeviceControl.GetDeviceIcon(graphNode.DeviceType), typeof(ImageSource), null, null);
            textBlock_Title.Text = DeviceControl.GetDeviceTypeNameInPlural(graphNode.DeviceType);

            // Same DeviceFlag bits as DeviceControl's SAN and NAS tags.
            textBlock_TotalDevices.Text = graphNode.Devices.Length.ToString();
            textBlock_SANDevices.Text = graphNode.Devices.Count(device => (device.DeviceFlag & (int)DeviceFlag.Shared) != 0).ToString();
            textBlock_NASDevices.Text = graphNode.Devices.Count(device => (device.DeviceFlag & (int)DeviceFlag.NDMP) != 0).ToString();
        }
    }
}
