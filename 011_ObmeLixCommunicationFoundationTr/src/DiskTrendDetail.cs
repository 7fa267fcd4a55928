/*
 * Carries per-disk throughput for a node and adds three display properties; these lack DataMember,
 * so they are not serialized and are computed from the serialized fields on each read.
 */
using System;
using System.Runtime.Serialization;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class DiskTrendDetail
    {
        [DataMember]
        public Int64 BranchID { get; set; }
        [DataMember]
        public string BranchName { get; set; }
        [DataMember]
        public string NodeName { get; set; }
        [DataMember]
        public Int64 ThroughputInByte { get; set; }
        
        [DataMember]
        public Int32 Index { get; set; }

        [DataMember]
        public string VolumeNames { get; set; }

        public double Throughput
        {
            get
            {
                // Divides bytes by 1024, then floors the result to two decimals: 1000 bytes gives
                // 0.9765625, times 100 is 97.65625, floored to 97, so the result is 0.97.
                double throughput = (double)ThroughputInByte / 1024;
                return Math.Floor(throughput * 100) / 100;
            }
        }

        public string DiskName
        {
            get
            {
                // Appends Index to the localized Disk text, so Index 2 yields that text followed
                // by 2.
                return string.Format("{0}{1}", WPFDashboard.Disk, Index);
            }
        }

        public string VolumesDesc
        {
            get
            {
                if (!string.IsNullOrEmpty(this.VolumeNames))
                {
                    return this.VolumeNames;
                }
                // A null or empty VolumeNames falls back to the localized not-available text.
                return WPFDashboard.NotAvailable;
            }
        }
    }
}
