using System;

using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Disk summary transfer object 
    /// </summary>
    [DataContract]
    public class DiskR_DiskReportData
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        /// <summary>
        /// Gets or sets name of protected server
        /// </summary>
        [DataMember]
        public string NodeName { get; set; }

        /// <summary>
        /// Gets or sets os name of server
        /// </summary>
        [DataMember]
        public string OSName { get; set; }

        /// <summary>
        /// Gets or sets service pack of protected 
        /// </summary>
        [DataMember]
        public string ServicePack { get; set; }

        /// <summary>
        /// Gets or sets name of disk
        /// </summary>
        [DataMember]
        public string DiskName { get; set; }

        /// <summary>
        /// Gets or sets manufacturer of disk
        /// </summary>
        [DataMember]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Gets or sets type of medium
        /// </summary>
        [DataMember]
        public string MediaType { get; set; }

        /// <summary>
        /// Gets or sets type of disk
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "System.Int32[,]", Justification = "This member could not be changed as it will cause a breaking change to components that reference it.")]
        [DataMember]
        public int DiskType { get; set; }

        /// <summary>
        /// Gets or sets total disk size
        /// </summary>
        [DataMember]
        public int DiskSize { get; set; }

        /// <summary>
        /// Gets or sets unused disk size
        /// </summary>
        [DataMember]
        public int DiskUnusedSpace { get; set; }

        /// <summary>
        /// Gets or sets disk volumes
        /// </summary>
        [DataMember]
        public int Volumes { get; set; }

        /// <summary>
        /// Gets or sets names for volumne
        /// </summary>
        [DataMember]
        public string VolumeNames { get; set; }

        /// <summary>
        /// Gets or sets throughput for disk
        /// </summary>
        [DataMember]
        public int DiskThroughput { get; set; }

        /// <summary>
        /// Gets or sets time of polling data 
        /// </summary>
        [DataMember]
        public DateTime PollTime { get; set; }

        /// <summary>
        /// Gets or sets model of disk
        /// </summary>
        [DataMember]
        public string Model { get; set; }
    }


    [DataContract]
    public class DiskUtilization_Details
    {
        [DataMember]
        public string NodeName { get; set; }
        
        [DataMember]
        public long DiskUtilizationInByte { get; set; }

        [DataMember]
        public int Index { get; set; }

        [DataMember]
        public string VolumeNames { get; set; }

        /// <summary>
        /// Divides the byte count by 1024 and floors it to two decimals. Example: 1,500,000 bytes
        /// gives 1464.84375, which becomes 1464.84.
        /// </summary>
        public double DiskUtilization 
        {
            get 
            {
                Double vCurrDiskUtilizationInKB = DiskUtilizationInByte / 1024d;
                return Math.Floor(vCurrDiskUtilizationInKB * 100) / 100;

            }
        }

        /// <summary>
        /// Builds a display name from a localized resource prefix followed by Index, with no
        /// separator. Index 3 yields the prefix immediately followed by "3".
        /// </summary>
        public String DiskName
        {
            get 
            {
                return string.Format("{0}{1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Disk, Index);
            }
        }

        public String VolumesDesc
        {
            get
            {
                // A null or empty VolumeNames shows the localized "not available" text instead.
                if (!string.IsNullOrEmpty(VolumeNames))
                {
                    return VolumeNames;
                }
                return ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
            }
        }
        
    }
}
