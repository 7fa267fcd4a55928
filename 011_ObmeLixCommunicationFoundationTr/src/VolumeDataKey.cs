/*
 * Identifies a volume by branch ID, branch name, node name and mount point; VolumeTrendEntry
 * carries arrays of these keys.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class VolumeDataKey
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public string MountPoint { get; set; }
    }
}
