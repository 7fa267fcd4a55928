/*
 * Describes one volume of one node, tagged with BranchID and BranchName, for data contract
 * serialization. It carries OS details, MountPoint, sizes and free space, type, disk, a
 * compression flag, file system, poll time and fragmentation.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class VolumeR_VolumeReportData
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName
        {
            get;
            set;
        }

        [DataMember]
        public string OSName
        {
            get;
            set;
        }

        [DataMember]
        public string ServicePack
        {
            get;
            set;
        }

        [DataMember]
        public string MountPoint
        {
            get;
            set;
        }

        [DataMember]
        public int ClusterSize
        {
            get;
            set;
        }

        /// <summary>
        /// VolumeSize and VolumeUnusedSpace are long, while ClusterSize is int. Nothing here
        /// derives VolumeUnusedSpacePercent from the two sizes; it is sent exactly as the sender
        /// set it.
        /// </summary>
        [DataMember]
        public long VolumeSize
        {
            get;
            set;
        }

        [DataMember]
        public long VolumeUnusedSpace
        {
            get;
            set;
        }

        [DataMember]
        public int VolumeUnusedSpacePercent
        {
            get;
            set;
        }

        /// <summary>
        /// VolumeType is a raw int, not an enum.
        /// </summary>
        [DataMember]
        public int VolumeType
        {
            get;
            set;
        }

        [DataMember]
        public string DiskName
        {
            get;
            set;
        }

        
        [DataMember]
        public bool Compressed
        {
            get;
            set;
        }

        [DataMember]
        public string FileSystemType
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime.MinValue when not set.
        /// </summary>
        [DataMember]
        public DateTime PollTime
        {
            get;
            set;
        }

        [DataMember]
        public int TotalPercentFragmentation
        {
            get;
            set;
        }
    }
}
