/*
 * Holds a device type and the devices of that type as one graph node, both fixed after
 * construction.
 */
using System.Windows;

using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Node group to which device nodes may belong.
    /// </summary>
    public class DeviceGroupGraphNode : IGraphNode
    {
        public int DeviceType { get; private set; }

        /// <summary>
        /// The array is stored as given, not copied, and may be null.
        /// </summary>
        public DeviceInfo[] Devices { get; private set; }

        public DeviceGroupGraphNode(int deviceType, DeviceInfo[] devices)
        {
            this.DeviceType = deviceType;
            this.Devices = devices;
        }
    }
}
