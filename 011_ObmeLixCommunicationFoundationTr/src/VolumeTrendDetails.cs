/*
 * Holds a node's mount point with its volume size and used space in bytes, as long values for
 * serialization.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class VolumeTrendDetails
    {
        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public string MountPoint { get; set; }

	[DataMember]
	public long VolumnSizeInByte { get; set; }

	[DataMember]
	public long UsedSpaceInByte { get; set; }
    }
}
