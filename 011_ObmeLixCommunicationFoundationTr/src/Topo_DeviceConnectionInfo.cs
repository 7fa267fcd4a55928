/*
 * Pairs an int DeviceId and a HostName with an int ConnectionStatus as one data contract row. The
 * status is stored as a raw int.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class Topo_DeviceConnectionInfo
    {
        [System.Runtime.Serialization.DataMember()]
        public int DeviceId
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public string HostName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int ConnectionStatus
        {
            get;
            set;
        }
    }
}
