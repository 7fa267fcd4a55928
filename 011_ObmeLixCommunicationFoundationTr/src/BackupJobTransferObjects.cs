using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    using System;

    /// <summary>
    /// DataModel class of 'Last Full Backup Status' Dashlet
    /// </summary>
    [DataContract]
    public class LastFullBackupReport : Base
    {
        /// <summary>
        /// The DataMember attributes sit on the private fields, so the wire member names are the
        /// field names (successful, incomlete, failed), not the property names. Renaming a field
        /// changes the contract.
        /// </summary>
        [DataMember]
        int successful;
        /// <summary>
        /// The misspelling "incomlete" is part of the wire name. Changing it would break clients
        /// that deserialize this contract.
        /// </summary>
        [DataMember]
        int incomlete;
        [DataMember]
        int failed;

        /// <summary>
        /// Gets or sets the count of the number of failed backups performed last week.
        /// </summary>
        [SuppressMessage("Microsoft.Style", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Reviewed.")]
        public int Failed
        {
            get { return this.failed; }
            set { this.failed = value; }
        }

        /// <summary>
        /// Gets or sets the count of the number of incomplete backups performed last week.
        /// </summary>
        [SuppressMessage("Microsoft.Style", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Reviewed.")]
        public int Incomlete
        {
            get { return this.incomlete; }
            set { this.incomlete = value; }
        }

        /// <summary>
        /// Gets or sets the count of the number of successful backups performed last week.
        /// </summary>
        [SuppressMessage("Microsoft.Style", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Reviewed.")]
        public int Successful
        {
            get { return this.successful; }
            set { this.successful = value; }
        }
    }

    /// <summary>
    /// DataContract class of node information.
    /// </summary>
    [DataContract]
    public class NodeAppInfo
    {
        /// <summary>
        /// Gets or sets the application ID.
        /// </summary>
        [DataMember]
        public int SoftwareID { get; set; }

        /// <summary>
        /// Gets or sets the name of the node.
        /// </summary>
        [DataMember]
        public string NodeName { get; set; }

        /// <summary>
        /// Gets or sets the application category.
        /// </summary>
        [DataMember]
        public SoftwareCategory AppType { get; set; }

        /// <summary>
        /// Gets or sets the application name.
        /// </summary>
        [DataMember]
        public String ApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the edition of the operating system which hosts current application.
        /// </summary>
        [DataMember]
        public string Edition { get; set; }

        /// <summary>
        /// Gets or sets the service pack the node installed.
        /// </summary>
        [DataMember]
        public string ServicePack { get; set; }

        /// <summary>
        /// Gets or sets the major version.
        /// </summary>
        [DataMember]
        public int MajorVersion { get; set; }

        /// <summary>
        /// Gets or sets the minor version.
        /// </summary>
        [DataMember]
        public int MinorVersion { get; set; }

        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the installation date of the current operating system.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "This is a datamodel class to hold the data which transfers with wcf service. wcf service use array instead of collection.")]
        public DateTime InstallTime { get; set; }

        /// <summary>
        /// Gets or sets LastSuccessBackup time.
        /// We can use it to calculate health status.
        /// </summary>
        [DataMember]
        public DateTime LastSuccessfulBackup { get; set; }

        /// <summary>
        /// Gets or sets the ID of agent installed under the node.
        /// </summary>
        [DataMember]
        public AgentInformation Agent { get; set; }

        /// <summary>
        /// Gets or sets the explicit installation history.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "This is a datamodel class to hold the data which transfers with wcf service. wcf service use array instead of collection.")]
        public NodeAppInfo[] InstallHistory { get; set; }

        [DataMember]
        public int SPLevel { get; set; }

        /// <summary>
        /// Nullable, so a node that is not a virtual machine can carry no VM type at all.
        /// </summary>
        [DataMember]
        public VMType? EvteToType { get; set; }

    }

    [DataContract]
    public class NicTrendDetail
    {
        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName { get; set; }
        [DataMember]
        public int Usage { get; set; }
        [DataMember]
        public long LinkSpeed { get; set; }
        [DataMember]
        public string MacAddress { get; set; }
    }

    [DataContract]
    public class RTORPONodeStatistics
    {
        [DataMember]
        public int Replication { get; set; }
        [DataMember]
        public int Disk { get; set; }
        [DataMember]
        public int Cloud { get; set; }
        [DataMember]
        public int TapeOnsite { get; set; }
        [DataMember]
        public int TapeOffsite { get; set; }
    }

    [DataContract]
    public class BackupJobStatusJobInfo
    {
        [DataMember]
        public long BranchId { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string JobName { get; set; }
        [DataMember]
        public int JobNo { get; set; }
        [DataMember]
        public string BackupServer { get; set; }
        [DataMember]
        public JSStatus MostRecentStatus { get; set; }
        [DataMember]
        public DateTime StartTime { get; set; }
        [DataMember]
        public int CommonJobId { get; set; }
        [DataMember]
        public MakeupJobStatus MakeupJobStatus { get; set; }
        [DataMember]
        public long TotalSize { get; set; }
        [DataMember]
        public DateTime EndTime { get; set; }
        [DataMember]
        public int FileCount { get; set; }
    }

    /// <summary>
    /// The m_ properties carry no DataMember attribute and are not serialized. Each one is mirrored
    /// by a DataMember property (Type, BranchID and so on) that reads and writes the same value, so
    /// the wire carries each value exactly once under the public name.
    /// </summary>
    [DataContract]
    public class SyncTranInfo
    {
        public TransferType m_type { get; set; }
        public long m_brancheID { get; set; }
        public long m_startID { get; set; }
        public int m_maxTransferCount { get; set; }
        public int m_maxTransactionCount { get; set; }
        /// <summary>
        /// Sent as an int rather than a bool so a C++ peer can read it.
        /// </summary>
        public int m_isDBChanged { get; set; }  //bool can not pass to C++
        public int m_UTCOffset { get; set; }


        /// <summary>
        /// A contract enum nested in SyncTranInfo. Its numeric values 0 and 1 must stay fixed for
        /// non-.NET peers.
        /// </summary>
        [DataContract]
        public enum TransferType
        {
            [EnumMember]
            RegularSync = 0,
            [EnumMember]
            GDBSync = 1,

            // Other names the callers use: an alias has the value of the member it names.
            central = RegularSync,
            gdb = GDBSync,
            [EnumMember]
            SyncUpFromSRM = 2,
        }

        [DataMember]
        public TransferType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        [DataMember]
        public long BranchID
        {
            get { return m_brancheID; }
            set { m_brancheID = value; }
        }
        [DataMember]
        public long StartID
        {
            get { return m_startID; }
            set { m_startID = value; }
        }
        [DataMember]
        public int MaxTransferCount
        {
            get { return m_maxTransferCount; }
            set { m_maxTransferCount = value; }
        }
        [DataMember]
        public int MaxTransactionCount
        {
            get { return m_maxTransactionCount; }
            set { m_maxTransactionCount = value; }
        }
        [DataMember]
        public int IsDBChanged
        {
            get { return m_isDBChanged; }
            set { m_isDBChanged = value; }
        }
        [DataMember]
        public int UTCOffset
        {
            get { return m_UTCOffset; }
            set { m_UTCOffset = value; }
        }
    }
    //SyncTranInfo
}
