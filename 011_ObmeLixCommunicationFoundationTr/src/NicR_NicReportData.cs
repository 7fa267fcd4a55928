/*
 * Carries a network report for a node: branch, node name, OS and service pack, manufacturer, a
 * long speed value, a MAC address string and an array of NicR_IpInfo entries, so one record can
 * list several IP entries.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class NicR_NicReportData
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public string OSName { get; set; }

        [DataMember]
        public string ServicePack { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public long Speed { get; set; }

        [DataMember]
        public string MACAddress { get; set; }

        [DataMember]
        public NicR_IpInfo[] IpInformations { get; set; }
    }
}
