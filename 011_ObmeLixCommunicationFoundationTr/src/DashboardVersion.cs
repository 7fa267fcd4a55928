/*
 * Reports the DashboardMode and whether the central service is running, as a two-member data
 * contract.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class DashboardVersion
    {
        [DataMember]
        public DashboardMode Mode { get; set; }

        [DataMember]
        public bool IsCentralServiceRunning { get; set; }
    }
}
