/*
 * Serializable record linking an int device id to a host name and an int connection status.
 * IDataAgent.GetAllDeviceConnectionInfo returns arrays of it.
 */
namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [System.Serializable]
    public class DeviceConnectionInfo
    {
        public int DeviceId
        {
            get;
            set;
        }

        public string HostName
        {
            get;
            set;
        }

        public int ConnectionStatus
        {
            get;
            set;
        }
    }
}
