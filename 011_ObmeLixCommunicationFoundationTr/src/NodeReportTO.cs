/*
 * Declares data contracts for node reports: each node's operating system details, probe schedule
 * settings, recovery point path details, paging and sort options, installed memory modules and CPU
 * usage samples. Only members marked DataMember are serialized. MemR_MemoryReportData also offers
 * TotalSize and NumberOfSlots, which are not marked and are worked out on each side from its
 * Memories array after deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    #region OS Report

    [DataContract]
    public class OSR_NodeOSInfo
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        /// <summary>
        /// The backing fields carry no DataMember attribute, so the serializer reads and writes
        /// them only through the marked properties below, under the property names.
        /// </summary>
        private string nodeName;
        private string osLongName;
        private string osName;
        private string osVersion;
        private string osLanguage;
        private string servicePackVersion;
        private string systemDirectory;
        private string systemDevice;
        private string osManufacturer;
        private string oemInfo;

        [DataMember]
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }      
        [DataMember]
        public string OSLongName
        {
            get { return osLongName; }
            set { osLongName = value; }
        }
        [DataMember]
        public string OSName
        {
            get { return osName; }
            set { osName = value; }
        }
        [DataMember]
        public string OSVersion
        {
            get { return osVersion; }
            set { osVersion = value; }
        }        
        [DataMember]
        public string OSLanguage
        {
            get { return osLanguage; }
            set { osLanguage = value; }
        }       
        [DataMember]
        public string ServicePackVersion
        {
            get { return servicePackVersion; }
            set { servicePackVersion = value; }
        }      
        [DataMember]
        public string SystemDirectory
        {
            get { return systemDirectory; }
            set { systemDirectory = value; }
        }
        
        [DataMember]
        public string SystemDevice
        {
            get { return systemDevice; }
            set { systemDevice = value; }
        }        
        [DataMember]
        public string OSManufacturer
        {
            get { return osManufacturer; }
            set { osManufacturer = value; }
        }       
        [DataMember]
        public string OEMInfo
        {
            get { return oemInfo; }
            set { oemInfo = value; }
        }
    }
        
    #endregion

    /// <summary>
    /// this class is used for SRM Configuration
    /// </summary>
    [DataContract]
    public class SRMConfiguration
    {
        [DataMember]
        public DateTime ProbeStartTime { get; set; }

        [DataMember]
        public int ProbeInterval { get; set; }
    }

    [DataContract]
    public class RecoveryPointPathDetail
    {
        [DataMember]
        public string RootPath { get; set; }
        /// <summary>
        /// SessionStatus is defined in this namespace with Unknown at zero, so a detail built
        /// without setting Status reports Unknown.
        /// </summary>
        [DataMember]
        public SessionStatus Status { get; set; }
        [DataMember]
        public long DataSize { get; set; }
        [DataMember]
        public DateTime ExecuteTime { get; set; }
        [DataMember]
        public string TapeName { get; set; }
        [DataMember]
        public ushort RandomID { get; set; }
        [DataMember]
        public int SequenceNumber { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public bool IsOnsite { get; set; }
        [DataMember]
        public bool IsOffsite { get; set; }
        [DataMember]
        public int SessionNumber { get; set; }
    }

    #region sqlcap report

    [DataContract]
    public class Pagination
    {
        [DataMember]
        public int CountPage { get; set; }
        [DataMember]
        public int Page { get; set; }
        [DataMember]
        public string SortName { get; set; }
        [DataMember]
        public bool IsASC { get; set; }
    }

    #endregion

    #region MemoryReport

    [DataContract]
    public class MemR_MemoryReportData
    {
        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public string OSName { get; set; }

        [DataMember]
        public string ServicePack { get; set; }

        /// <summary>
        /// Adds the Size of every entry in Memories each time it is read, with nothing cached. For
        /// sizes 4096 and 8192 it returns 12288. An empty array gives 0, and a null array makes the
        /// foreach throw NullReferenceException. The int sum wraps past int.MaxValue unless checked
        /// arithmetic is on.
        /// </summary>
        public int TotalSize
        {
            get
            {
                int total = 0;
                foreach (MemR_MemoryInfo memory in Memories)
                {
                    total += memory.Size;
                }
                return total;
            }
        }

        /// <summary>
        /// Counts array entries, one slot per MemR_MemoryInfo whatever its Size. Like TotalSize, it
        /// throws when Memories is null.
        /// </summary>
        public int NumberOfSlots
        {
            get { return Memories.Length; }
        }

        /// <summary>
        /// The only input to TotalSize and NumberOfSlots, so set it, even to an empty array, before
        /// reading either.
        /// </summary>
        [DataMember]
        public MemR_MemoryInfo[] Memories { get; set; }
    }

    #endregion

    #region CPUUtilization

    [DataContract]
    public class CPUUtilizationData
    {
        [DataMember]
        public DateTime Time { get; set; }
        [DataMember]
        public DateType DateType { get; set; }
        [DataMember]
        public int Usage { get; set; }
    }

    #endregion
}
