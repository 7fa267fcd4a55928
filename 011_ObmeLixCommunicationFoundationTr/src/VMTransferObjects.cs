/*
 * Declares data contracts for the topology, tape encryption, CPU, backup-status, workload and
 * virtual-machine views. Most members are plain [DataMember] properties. The exceptions are the
 * public field Tier, the private fields that BackupStatusDetail serializes under their own
 * lowercase names, and the unmarked properties NodeType and Throughput, which never cross the
 * wire. Throughput is the one member that derives a value, computing it from TotalGB and
 * ElapsedMinutes.
 */
using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    ///  DataModel class for virtual machine nodes of ASR topology
    /// </summary>
    [DataContract]
    public class Topo_VMNode
    {
        /// <summary>
        /// Tier is a public field, and [DataMember] on a field serializes it in the same way as on
        /// a property.
        /// </summary>
        [DataMember]
        public int Tier;
        [DataMember]
        public String NodeName
        {
            get;
            set;
        }
        [DataMember]
        public String PhysicalMachine
        {
            get;
            set;
        }
        [DataMember]
        public JSStatusExtention MostRecentStatus
        {
            get;
            set;
        }

        [DataMember]
        public String MostRecentServer
        {
            get;
            set;
        }
        [DataMember]
        public AgentType Agents
        {
            get;
            set;
        }
        [DataMember]
        public int MajorVersion { get; set; }
        [DataMember]
        public int MinorVersion { get; set; }
        /// <summary>
        /// NodeType has no [DataMember], so after deserialization it holds VMType's default value
        /// whatever the sender set.
        /// </summary>
        public VMType NodeType { get; set; }
        public Topo_VMNode test
        {
            get
            {
                return this;
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// One row per tape. The session counts are independent ints, and nothing here makes them add
    /// up to a total; IsOnsite and IsOffsite are separate flags, so both or neither can be true.
    /// </summary>
    [DataContract]
    public class ENCR_TapeWithEncryptedSessionsStatus
    {
        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public String TapeName { get; set; }
        /// <summary>
        /// RandomID is ushort here while ABFunc_TapeRecW.randomid is short, so converting between
        /// them needs an explicit cast, and values above 32767 do not fit the short.
        /// </summary>
        [DataMember]
        public ushort RandomID { get; set; }
        [DataMember]
        public int SequenceNumber { get; set; }
        [DataMember]
        public String SerialNumber { get; set; }
        [DataMember]
        public int EncryptedSessionCount { get; set; }
        [DataMember]
        public int NonEncryptedSessionCount { get; set; }
        [DataMember]
        public int HardwareEncryptedSessionCount { get; set; }
        [DataMember]
        public int SoftwareEncryptedSessionCount { get; set; }
        [DataMember]
        public int ProtectedBySessionPasswordSessionCount { get; set; }
        [DataMember]
        public int EncryptedAtAgentSideSessionCount { get; set; }
        [DataMember]
        public int EncryptedAtServerSideSessionCount { get; set; }
        [DataMember]
        public Boolean IsOnsite { get; set; }
        [DataMember]
        public Boolean IsOffsite { get; set; }
    }

    [DataContract]
    public class CPUUtilization_Details
    {
        [DataMember]
        public string BranchName { get; set; }

       [DataMember]
        public string NodeName { get; set; }

       [DataMember]
        public int CPUUtilization { get; set; }
        
    }

    /// <summary>
    /// Inherits Base's reflection ToString, which prints the public properties Date, Complete,
    /// Incomplete, Failed, NotAttempted and Cancelled; Base itself adds no data members.
    /// </summary>
    [DataContract]
    public class BackupStatusDetail : Base
    {
        /// <summary>
        /// The [DataMember] sits on the private field, so the wire name is the lowercase date, as
        /// with complete, incomplete and failed below, while NotAttempted and Cancelled go out
        /// under their property names; renaming these fields changes the contract.
        /// </summary>
        [DataMember]
        DateTime date;
        /// <summary>
        /// Gets or sets date in MM/DD/YYYY format.
        /// </summary>
        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        [DataMember]
        int complete;
        /// <summary>
        /// Gets or sets count of backups which are complete on current backupserver.
        /// </summary>
        public int Complete
        {
            get { return this.complete; }
            set { this.complete = value; }
        }

        [DataMember]
        int incomplete;
        /// <summary>
        /// Gets or sets count of backups which are incomplete on current backupserver.
        /// </summary>
        public int Incomplete
        {
            get { return this.incomplete; }
            set { this.incomplete = value; }
        }

        [DataMember]
        int failed;
        /// <summary>
        /// Gets or sets count of backups which are failed on current backupserver.
        /// </summary>
        public int Failed
        {
            get { return this.failed; }
            set { this.failed = value; }
        }

        /// <summary>
        /// Gets or sets count of backups which are not attempted.
        /// </summary>
        [DataMember]
        public int NotAttempted { get; set; }

        /// <summary>
        /// Gets or sets count of backups which are cancelled.
        /// </summary>
        [DataMember]
        public int Cancelled { get; set; }
    }

    [DataContract]
    public class WorkloadReportByMachine
    {
        /// <summary>
        /// The backing fields carry no attributes; serialization goes through the Date,
        /// ElapsedMinutes and TotalGB properties instead.
        /// </summary>
        private DateTime _Date;
        private long _ElapsedMinutes;
        private double _TotalGB;

        [DataMember]
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        [DataMember]
        public long ElapsedMinutes
        {
            get { return _ElapsedMinutes; }
            set { _ElapsedMinutes = value; }
        }
        [DataMember]
        public double TotalGB
        {
            get { return _TotalGB; }
            set { _TotalGB = value; }
        }

        /// <summary>
        /// Not serialized; it is recomputed from the current values each time it is read.
        /// </summary>
        public double Throughput
        {
            get
            {
                // A zero ElapsedMinutes is treated as one minute so that the division is skipped:
                // TotalGB 2 gives 2048. Otherwise TotalGB 2.5 over 10 minutes gives 2.5 * 1024 /
                // 10 = 256.
                if (ElapsedMinutes == 0)
                {
                    return TotalGB * 1024;
                }
                else
                {
                    return TotalGB * 1024 / ElapsedMinutes;
                }
            }
        }
    }

    [DataContract]
    public class VMR_VirtualMachineStatus
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public string PhysicalMachine { get; set; }

        [DataMember]
        public string VirtualCenter { get; set; }

        [DataMember]
        public string Proxy { get; set; }

        [DataMember]
        public VMType Type { get; set; }

        [DataMember]
        public Int16 OSType { get; set; }

        [DataMember]
        public VMRecoveryType MostRecentRecoveryType { get; set; }

        [DataMember]
        public int RecoveryPointNum { get; set; }

        /// <summary>
        /// An unset MostRecentRecoveryPoint or LastBackupTime arrives as DateTime.MinValue, which
        /// readers must tell apart from a real time.
        /// </summary>
        [DataMember]
        public DateTime MostRecentRecoveryPoint { get; set; }

        [DataMember]
        public DateTime LastBackupTime { get; set; }

        [DataMember]
        public JSStatusExtention MostRecentStatus { get; set; }

        /// <summary>
        /// Arrives as false when the sender leaves it out, the same as an explicit false.
        /// </summary>
        [DataMember]
        public bool IsBackupDataValid { get; set; }
    }
}
