/*
 * Uses public fields, not properties. DeviceIDs are ints, like DeviceInfo.DeviceId.
 */
namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [System.Serializable]
    public class SANInfo
    {
        public string Servers;
        public int[] DeviceIDs;
    }
}
