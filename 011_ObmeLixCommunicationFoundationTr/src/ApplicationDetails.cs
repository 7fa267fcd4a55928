/*
 * Carries per-application details as a serializable data contract: branch ID and name, node name,
 * ApplicationType, major and minor version numbers, instance name and a size in megabytes held as
 * a long.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class ApplicationDetails
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public ApplicationType Type { get; set; }

        [DataMember]
        public int MajorVersion { get; set; }

        [DataMember]
        public int MinorVersion { get; set; }

        [DataMember]
        public string InstanceName { get; set; }

        [DataMember]
        public long SizeInMb { get; set; }
    }
}
