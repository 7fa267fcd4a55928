using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for a device.
    /// </summary>
    public class DeviceGraphNode : IGraphNode
    {
        public DeviceInfo data;

        public DeviceGraphNode(DeviceInfo deviceInfo)
        {
            data = deviceInfo;
        }
    }
}
