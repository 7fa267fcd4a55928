/*
 * Declares the data contracts that DataContractSerializer turns into messages for dashboard and
 * report data. They cover agent versions, node snapshots, schedules with their email actions, log
 * records and filters, capacity, dedupe, tape and recovery-point figures. Each class is a property
 * bag that runs no validation. Because each class carries [DataContract], only members marked
 * [DataMember] are sent. The computed Device, Raw and Compressed properties of
 * DataDistributionOnDevice are therefore rebuilt from the serialized sizes on whichever side reads
 * them. Schedule nests its enums and holds a ScheduleEmail, which in turn holds an array of
 * EmailReport entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Describes one agent on one node: its kind, when its data was last refreshed, and four
    /// version parts kept as separate integers rather than one version string.
    /// </summary>
    [DataContract]
    public class AgentInformation
    {
        [DataMember]
        public AgentType Agents { get; set; }

        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public DateTime LastUpdatedTime { get; set; }

        [DataMember]
        public Int32 BuildVersion { get; set; }
        [DataMember]
        public Int32 ServicePack { get; set; }
        [DataMember]
        public Int32 MajorVersion { get; set; }
        [DataMember]
        public Int32 MinorVersion { get; set; }
    }
    /// <summary>
    /// Values has no initializer, so it is null until a caller or the deserializer assigns a
    /// dictionary; readers should expect null as well as an empty map.
    /// </summary>
    [DataContract]
    public class TierNode
    {
        [DataMember]
        public Dictionary<int,int> Values { get; set;}
    }

    /// <summary>
    /// One snapshot row per node, identified by BranchID and BranchName plus NodeName, with
    /// hardware counts, OS details, the latest backup status code and a tier number.
    /// </summary>
    [DataContract]
    public class SnapShortR_SnapShortData
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public int NumCPUs { get; set; }

        [DataMember]
        public int CPUSpeed { get; set; }

        [DataMember]
        public int Disks { get; set; }

        [DataMember]
        public int Volumes { get; set; }

        [DataMember]
        public int MemorySize { get; set; }

        [DataMember]
        public int NicCards { get; set; }

        [DataMember]
        public string OSName { get; set; }

        [DataMember]
        public string ServicePack { get; set; }

        [DataMember]
        public int MostRecentBackupStatus { get; set; }

        [DataMember]
        public int Tier { get; set; }
    }

    /// <summary>
    /// One stored schedule: how it recurs (ScheduleType with ScheduleParam, RepeatType with
    /// RepeatParam), when it acts, the email it sends, counters of past runs and its own
    /// timestamps.
    /// </summary>
    [DataContract]
    public class Schedule
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Not a data member itself; the ScheduleType property carries it. Members start at 1, so a
        /// Schedule whose ScheduleType was never set holds 0, which matches none of the names.
        /// </summary>
        public enum TScheduleType
        {
            EverySeveralDays = 1,
            EverySelectedWeekdays,
            SomeDayOfEveryMonth,

            // Other names the callers use: an alias has the value of the member it names.
            STT_EVERY_SEVERAL_DAYS = EverySeveralDays,
            /// <summary>
            /// Because aliases share values, Enum.ToString on a value such as 2 may return either
            /// of its names, so code should compare values, not names.
            /// </summary>
            STT_EVERY_SELECTED_WEEKDAYS = EverySelectedWeekdays,
            STT_SOME_DAY_OF_EVERY_MONTH = SomeDayOfEveryMonth,
        };

        /// <summary>
        /// What a schedule does when it fires; stored as its number.
        /// </summary>
        public enum TActionType
        {
            Email = 1
        }

        [DataMember]
        public TScheduleType ScheduleType { get; set; }

        [DataMember]
        public string ScheduleParam { get; set; }

        [DataMember]
        public DateTime ActionTime { get; set; }

        [DataMember]
        public DateTime RepeatFrom { get; set; }

        /// <summary>
        /// Declared out of numeric order: RepeatForever is 1, RepeatToEndDate 2 and
        /// RepeatSeveralTimes 3. RT_NOT_REPEAT is 0 and has no long-form twin. It is also the value
        /// a new Schedule's RepeatType holds before anything is set.
        /// </summary>
        public enum TRepeatType
        {
            RepeatToEndDate = 2,
            RepeatForever = 1,
            RepeatSeveralTimes = 3,

            // Other names the callers use: an alias has the value of the member it names.
            Forever = RepeatForever,
            RT_REPEAT_UNTIL = RepeatToEndDate,
            /// <summary>
            /// Duration and RT_REPEAT_UNTIL both equal RepeatToEndDate (2), so three names map to
            /// one stored number.
            /// </summary>
            Duration = RepeatToEndDate,
            RT_REPEAT_TIMES = RepeatSeveralTimes,
            SeveralTimes = RepeatSeveralTimes,
            RT_NOT_REPEAT = 0,
        };

        [DataMember]
        public TRepeatType RepeatType { get; set; }

        [DataMember]
        public string RepeatParam { get; set; }

        /// <summary>
        /// Null until assigned. When set, the nested ScheduleEmail and its Reports array travel
        /// inside the same message as the schedule.
        /// </summary>
        [DataMember]
        public ScheduleEmail EmailInfo { get; set; }

        /// <summary>
        /// LastActionTime and ActedTimes repeat the only two members of ScheduleActionHistory, so
        /// that class can carry these counters without the rest of the schedule.
        /// </summary>
        [DataMember]
        public DateTime LastActionTime { get; set; }

        [DataMember]
        public int ActedTimes { get; set; }

        [DataMember]
        public DateTime CreatedAt { get; set; }

        [DataMember]
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Sender, recipients, priority, subject, comment and the reports to attach for a scheduled
    /// email. To and CC are single strings, and this class does not fix how several addresses are
    /// joined inside them.
    /// </summary>
    [DataContract]
    public class ScheduleEmail
    {
        [DataMember]
        public string SenderName { get; set; }

        [DataMember]
        public string From { get; set; }

        [DataMember]
        public string To { get; set; }

        [DataMember]
        public string CC { get; set; }

        [DataMember]
        public int Priority { get; set; }

        [DataMember]
        public string MailSubject { get; set; }

        [DataMember]
        public string MailComment { get; set; }

        /// <summary>
        /// An array that is null until assigned. Each entry pairs a report number with its own
        /// parameter string.
        /// </summary>
        [DataMember]
        public EmailReport[] Reports { get; set; }
    }

    [DataContract]
    public class EmailReport
    {
        [DataMember]
        public int ReportId { get; set; }

        [DataMember]
        public string ReportParam { get; set; }
    }

    [DataContract]
    public class ScheduleActionHistory
    {
        [DataMember]
        public DateTime LastActionTime { get; set; }

        [DataMember]
        public int ActedTimes { get; set; }
    }
    
    /// <summary>
    /// One log entry with the user, time, level, source and text; LogMessageFilter below carries
    /// matching criteria for the same fields.
    /// </summary>
    [DataContract]
    public class LogMessage
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public MessageLevel Level { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>
    /// Level here is a raw UInt32 rather than the MessageLevel used by LogMessage, so it can hold
    /// values outside that enum's named members. This class does not fix the meaning of
    /// FilterFlag's bits.
    /// </summary>
    [DataContract]
    public class LogMessageFilter
    {
        [DataMember]
        public UInt32 FilterFlag { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public DateTime TimeMin { get; set; }

        [DataMember]
        public DateTime TimeMax { get; set; }

        [DataMember]
        public UInt32 Level { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>
    /// Only DeviceName, the two KB sizes and RandomID are serialized. Device, Raw and Compressed
    /// have no [DataMember] and are computed from those fields each time they are read.
    /// </summary>
    [DataContract]
    public class DataDistributionOnDevice
    {
        [DataMember]
        public String DeviceName { get; set; }

        [DataMember]
        public long CompressedInKB { get; set; }

        [DataMember]
        public long RawInKB { get; set; }

        [DataMember]
        public UInt16 RandomID { get; set; }

        /// <summary>
        /// Joins the name with RandomID written as four upper-case hex digits, zero-padded. For
        /// example, DeviceName "Disk1" with RandomID 255 gives "Disk1 [ID:00FF]". A null DeviceName
        /// formats as empty text.
        /// </summary>
        public String Device
        {
            get
            {
                return String.Format("{0} [ID:{1}]", DeviceName,RandomID.ToString("X4"));
            }
        }
        /// <summary>
        /// Converts KB to GB by dividing by 1024 twice, then rounds to two decimals by formatting
        /// and parsing back. For example, 1,000,000 KB is 0.953674… GB, which formats as "0.95" and
        /// returns 0.95; 1,572,864 KB gives exactly 1.5. Formatting and parsing both use the
        /// current culture, so the text parses back under that culture. If parsing still fails, the
        /// unrounded value is returned.
        /// </summary>
        private double Precision(long kbSize)
        {
            // The cast to double comes first, so both divisions are floating-point and keep the
            // fraction. With long division, 1,000,000 KB would truncate to 976 and then to 0.
            double value = (double)kbSize/1024/1024;
            string formatted = String.Format("{0:0.00}", value);
            double FormattedValue;
            if(!double.TryParse(formatted,out FormattedValue))
            {
                FormattedValue = value;
            }
            return FormattedValue;
        }
        /// <summary>
        /// Raw size in GB rounded to two decimals; 0 KB gives 0.
        /// </summary>
        public double Raw
        {
            get { return Precision(RawInKB); }
        }

        public double Compressed
        {
            get
            {
                // When no compressed size was recorded but a raw one was, the raw figure is
                // reported instead. For example, CompressedInKB 0 with RawInKB 2,097,152 reports
                // 2.0 GB. When both are 0, the final return gives 0.
                if (this.CompressedInKB == 0L && this.RawInKB != 0L)
                {
                    return this.Precision(this.RawInKB);
                }
                return this.Precision(this.CompressedInKB);
            }
        }
    }

    /// <summary>
    /// Licence counts for one component in one branch: how many were discovered, held in total,
    /// used, left unused and at least needed, plus the component's version parts.
    /// </summary>
    [DataContract]
    public class AgentLicensingData
    {
        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public Int32 ComponentId { get; set; }

        [DataMember]
        public Int32 DiscoveredCount { get; set; }

        [DataMember]
        public Int32 TotalCount { get; set; }

        [DataMember]
        public Int32 UsedCount { get; set; }

        [DataMember]
        public Int32 UnusedCount { get; set; }

        [DataMember]
        public Int32 MinNeededCount { get; set; }

        [DataMember]
        public Int32 MajorVersion { get; set; }

        [DataMember]
        public Int32 MinorVersion { get; set; }
    }

    /// <summary>
    /// Same four members as RecoveryPointDetail below, kept as a separate contract type with its
    /// own name.
    /// </summary>
    [DataContract]
    public class VMR_VirtualMachineRecoveryPoint
    {
        [DataMember]
        public DateTime RecoveryPoint { get; set; }

        [DataMember]
        public Int32 JobNo { get; set; }

        [DataMember]
        public Int32 CommonJobId { get; set; }

        [DataMember]
        public Int32 MasterJobId { get; set; }
    }

    /// <summary>
    /// Three integer version parts; unlike AgentInformation it has no service-pack field.
    /// </summary>
    [DataContract]
    public class VersionInfo
    {
        [DataMember]
        public Int32 MajorVersion { get; set; }

        [DataMember]
        public Int32 MinorVersion { get; set; }

        [DataMember]
        public Int32 BuildNumber { get; set; }
    }

    [DataContract]
    public class RecoveryPointDetail
    {
        [DataMember]
        public DateTime RecoveryPoint { get; set; }

        [DataMember]
        public Int32 JobNo { get; set; }

        [DataMember]
        public Int32 CommonJobId { get; set; }

        [DataMember]
        public Int32 MasterJobId { get; set; }
    }

    /// <summary>
    /// Memory and page-file figures for one node, each as a usage and capacity pair of Int32
    /// values.
    /// </summary>
    [DataContract]
    public class MemoryTrendDetail
    {
        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public Int32 Usage { get; set; }
        
        [DataMember]
        public Int32 Capacity { get; set; }

        [DataMember]
        public Int32 PFUsage { get; set; }

        [DataMember]
        public Int32 PFCapacity { get; set; }
    }

    /// <summary>
    /// One backup job run on a node. Raw and compressed sizes are Int64 KB values, and IsDedupe
    /// flags whether the run used deduplication.
    /// </summary>
    [DataContract]
    public class DedupeNodeDetail
    {
        [DataMember]
        public DateTime ExecutionTime { get; set; }

        [DataMember]
        public String JobName { get; set; }

        [DataMember]
        public Int64 RawBackupSizeInKB { get; set; }

        [DataMember]
        public Int64 CompressedBackupSizeInKB { get; set; }

        [DataMember]
        public Int32 JobNo { get; set; }

        [DataMember]
        public Int32 JobId { get; set; }

        [DataMember]
        public bool IsDedupe { get; set; }
    }

    /// <summary>
    /// One point of a disk-usage series; the DateType member accompanies Time as part of the point.
    /// </summary>
    [DataContract]
    public class DiskUtilizationData
    {
        [DataMember]
        public DateTime Time
        {
            get;
            set;
        }

        [DataMember]
        public DateType DateType
        {
            get;
            set;
        }

        [DataMember]
        public Int64 Usage
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The [DataMember] marks sit on the properties, so the serialized names are the property names
    /// (LogTime, ServerHost and so on). The private fields are only storage behind them.
    /// </summary>
    [DataContract]
    public class BackupJobStatusLogRecord
    {
        private DateTime _logTime;

        private string _serverHost;

        private string _agentHost;

        private int _jobId;

        private int _sessionNumber;

        private int _severity;

        private string _msgText;

        [DataMember]
        public DateTime LogTime
        {
            get { return _logTime; }
            set { _logTime = value; }
        }

        [DataMember]
        public string ServerHost
        {
            get { return _serverHost; }
            set { _serverHost = value; }
        }

        [DataMember]
        public string AgentHost
        {
            get { return _agentHost; }
            set { _agentHost = value; }
        }

        [DataMember]
        public int JobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }

        [DataMember]
        public int SessionNumber
        {
            get { return _sessionNumber; }
            set { _sessionNumber = value; }
        }

        [DataMember]
        public int Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        [DataMember]
        public string MsgText
        {
            get { return _msgText; }
            set { _msgText = value; }
        }
    }

    /// <summary>
    /// One point of a volume series. Its sizes are in bytes, unlike the KB sizes used by most other
    /// classes here.
    /// </summary>
    [DataContract]
    public class VolumeTrendData
    {
        [DataMember]
        public DateTime Time
        {
            get;
            set;
        }

        [DataMember]
        public DateType DateType
        {
            get;
            set;
        }

        [DataMember]
        public Int64 VolumeSizeInByte
        {
            get;
            set;
        }

        [DataMember]
        public Int64 UsedSpaceInByte
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Mixes two serialization styles. The first four members are serialized from private fields,
    /// so their element names are the lower-case field names date, complete, incomplete and failed;
    /// the public properties over them are not data members. The last three are auto-properties
    /// serialized under their own names.
    /// </summary>
    [DataContract]
    public class NodeBackedupStatus : Base
    {
        /// <summary>
        /// Renaming any of these private fields changes its serialized name and stops it matching
        /// peers that still use the old name.
        /// </summary>
        [DataMember]
        private DateTime date;
        [DataMember]
        private int complete;
        [DataMember]
        private int incomplete;
        [DataMember]
        private int failed;

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        
        public int Complete
        {
            get { return complete; }
            set { complete = value; }
        }

        public int Incomplete
        {
            get { return incomplete; }
            set { incomplete = value; }
        }

        public int Failed
        {
            get { return failed; }
            set { failed = value; }
        }

        [DataMember]
        public int NotAttempted { get; set; }

        [DataMember]
        public int Cancelled { get; set; }

        [DataMember]
        public String NodeName { get; set; }
    }

    /// <summary>
    /// Five counters for each of nine application kinds, all following the same Install, Agent,
    /// Protect, NotBackup and NoAgent pattern. A new kind needs all five members to match the
    /// others.
    /// </summary>
    [DataContract]
    public class SoftwareReportStatistics
    {
        [DataMember]
        public int SQLServerInstallCount { get; set; }
        [DataMember]
        public int SQLServerAgentCount { get; set; }
        [DataMember]
        public int SQLServerProtectCount { get; set; }
        [DataMember]
        public int SQLServerNotBackupCount { get; set; }
        [DataMember]
        public int SQLServerNoAgentCount { get; set; }

        [DataMember]
        public int ExchangeInstallCount { get; set; }
        [DataMember]
        public int ExchangeAgentCount { get; set; }
        [DataMember]
        public int ExchangeProtectCount { get; set; }
        [DataMember]
        public int ExchangeNotBackupCount { get; set; }
        [DataMember]
        public int ExchangeNoAgentCount { get; set; }

        [DataMember]
        public int SharePointInstallCount { get; set; }
        [DataMember]
        public int SharePointAgentCount { get; set; }
        [DataMember]
        public int SharePointProtectCount { get; set; }
        [DataMember]
        public int SharePointNotBackupCount { get; set; }
        [DataMember]
        public int SharePointNoAgentCount { get; set; }

        [DataMember]
        public int OracleInstallCount { get; set; }
        [DataMember]
        public int OracleAgentCount { get; set; }
        [DataMember]
        public int OracleProtectCount { get; set; }
        [DataMember]
        public int OracleNotBackupCount { get; set; }
        [DataMember]
        public int OracleNoAgentCount { get; set; }

        [DataMember]
        public int IBMInformixInstallCount { get; set; }
        [DataMember]
        public int IBMInformixAgentCount { get; set; }
        [DataMember]
        public int IBMInformixProtectCount { get; set; }
        [DataMember]
        public int IBMInformixNotBackupCount { get; set; }
        [DataMember]
        public int IBMInformixNoAgentCount { get; set; }

        [DataMember]
        public int SybaseInstallCount { get; set; }
        [DataMember]
        public int SybaseAgentCount { get; set; }
        [DataMember]
        public int SybaseProtectCount { get; set; }
        [DataMember]
        public int SybaseNotBackupCount { get; set; }
        [DataMember]
        public int SybaseNoAgentCount { get; set; }

        [DataMember]
        public int IBMLotusInstallCount { get; set; }
        [DataMember]
        public int IBMLotusAgentCount { get; set; }
        [DataMember]
        public int IBMLotusProtectCount { get; set; }
        [DataMember]
        public int IBMLotusNotBackupCount { get; set; }
        [DataMember]
        public int IBMLotusNoAgentCount { get; set; }

        [DataMember]
        public int EvteToInstallCount { get; set; }
        [DataMember]
        public int EvteToAgentCount { get; set; }
        [DataMember]
        public int EvteToProtectCount { get; set; }
        [DataMember]
        public int EvteToNotBackupCount { get; set; }
        [DataMember]
        public int EvteToNoAgentCount { get; set; }

        [DataMember]
        public int HyperVInstallCount { get; set; }
        [DataMember]
        public int HyperVAgentCount { get; set; }
        [DataMember]
        public int HyperVProtectCount { get; set; }
        [DataMember]
        public int HyperVNotBackupCount { get; set; }
        [DataMember]
        public int HyperVNoAgentCount { get; set; }
    }

    [DataContract]
    public class RecoveryPointVolume
    {
        [DataMember]
        public String Name { get; set; }
    }

    /// <summary>
    /// Carries the same five members as NodeWithDedupeStatus, but as a separate contract type, so
    /// the two cannot be exchanged for each other on the wire.
    /// </summary>
    [DataContract]
    public class NodeWithoutDedupeStatus
    {
        [DataMember]
        public String NodeName { get; set; }

        [DataMember]
        public Int64 RawBackupSizeInKB { get; set; }

        [DataMember]
        public Int64 CompressedBackupSizeInKB { get; set; }

        [DataMember]
        public float CompressRatio { get; set; }

        [DataMember]
        public float CompressPercentage { get; set; }
    }

    [DataContract]
    public class NodeWithDedupeStatus
    {
        [DataMember]
        public String NodeName { get; set; }

        [DataMember]
        public Int64 RawBackupSizeInKB { get; set; }

        [DataMember]
        public Int64 CompressedBackupSizeInKB { get; set; }

        [DataMember]
        public float CompressRatio { get; set; }

        [DataMember]
        public float CompressPercentage { get; set; }
    }

    /// <summary>
    /// Unchanged-file figures for one volume of one node: a count and total size, a duration value,
    /// and three timestamps for the last update, policy update and last full backup.
    /// </summary>
    [DataContract]
    public class NodeUnchangedFileStatisticData
    {
        [DataMember]
        public long BranchID { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public String NodeName { get; set; }

        [DataMember]
        public String Volume { get; set; }

        [DataMember]
        public Int64 UnchangedFilesCount { get; set; }

        [DataMember]
        public Int64 UnchangedFilesTotalSize { get; set; }

        [DataMember]
        public Int32 DurationOfUnchangedFile { get; set; }

        [DataMember]
        public DateTime LastUpdateTime { get; set; }

        [DataMember]
        public DateTime PolicyUpdateTime { get; set; }

        [DataMember]
        public DateTime LastFullBackupTime { get; set; }
    }

    /// <summary>
    /// Maps a node name to its tier number and an Int32 host identifier.
    /// </summary>
    [DataContract]
    public class NodeTierInfo
    {
        [DataMember]
        public String NodeName { get; set; }

        [DataMember]
        public Int32 Tier { get; set; }

        [DataMember]
        public Int32 RHostID { get; set; }
    }

    [DataContract]
    public class NicR_IpInfo
    {
        [DataMember]
        public string SubNet { get; set; }

        [DataMember]
        public string SubNetMask { get; set; }

        [DataMember]
        public string IpAddress { get; set; }
    }

    /// <summary>
    /// One exclude pattern entry for a node in a branch, with ID as its integer key.
    /// </summary>
    [DataContract]
    public class ExcludePattern
    {
        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public Int32 ID { get; set; }

        [DataMember]
        public String NodeName { get; set; }

        [DataMember]
        public String ExcludePatternItem { get; set; }
    }

    /// <summary>
    /// Describes one tape by name, RandomID (UInt16, as in DataDistributionOnDevice), sequence and
    /// serial number. IsOnsite and IsOffsite are separate flags, so any of their four combinations
    /// can be carried.
    /// </summary>
    [DataContract]
    public class ENCR_TapeWithoutEncryptedSessionsStatus
    {
        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public String TapeName { get; set; }

        [DataMember]
        public UInt16 RandomID { get; set; }

        [DataMember]
        public Int32 SequenceNumber { get; set; }

        [DataMember]
        public String SerialNumber { get; set; }

        [DataMember]
        public bool IsOnsite { get; set; }

        [DataMember]
        public bool IsOffsite { get; set; }
    }

    /// <summary>
    /// Unlike DataDistributionOnDevice it has no GB helpers, so callers work with the KB figures
    /// directly.
    /// </summary>
    [DataContract]
    public class DataDistributionOnMedia
    {
        [DataMember]
        public DeviceTypeOnMedia DeviceType { get; set; }

        [DataMember]
        public long CompressedInKB { get; set; }

        [DataMember]
        public long RawInKB { get; set; }
    }

    /// <summary>
    /// Per-node backup size with the time of the last successful full backup, grouped by BranchId
    /// and BranchName.
    /// </summary>
    [DataContract]
    public class BackupCapacityInfo
    {
        [DataMember]
        public long BranchId { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string NodeName { get; set; }

        [DataMember]
        public Int64 BackupSize { get; set; }

        [DataMember]
        public DateTime LastSuccessfulFullBackupTime { get; set; }
    }

    /// <summary>
    /// One backup server in the topology. PrimaryServer names a server as text, next to the
    /// IsPrimaryServer and IsLinuxMediaServer flags.
    /// </summary>
    [DataContract]
    public class Topo_BackupServer
    {
        [DataMember]
        public String ServerName { get; set; }

        [DataMember]
        public String PrimaryServer { get; set; }

        [DataMember]
        public bool IsPrimaryServer { get; set; }

        [DataMember]
        public bool IsLinuxMediaServer { get; set; }    
    }

    /// <summary>
    /// BranchId and BranchName are auto-properties, while the other four wrap private fields. All
    /// six carry [DataMember] on the property, so every one serializes under its property name.
    /// </summary>
    [DataContract]
    public class NodeFailsReport
    {
        [DataMember]
        public long BranchId { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        private string nodeName;

        private int failedCount;

        private int successCounts;

        private int daysSinceLastSuccessful;

        [DataMember]
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        [DataMember]
        public int FailedCount
        {
            get { return failedCount; }
            set { failedCount = value; }
        }

        [DataMember]
        public int SuccessCounts
        {
            get { return successCounts; }
            set { successCounts = value; }
        }

        [DataMember]
        public int DaysSinceLastSuccessful
        {
            get { return daysSinceLastSuccessful; }
            set { daysSinceLastSuccessful = value; }
        }
    }

    /// <summary>
    /// TapeRandomId is an int here, while the tape RandomID in
    /// ENCR_TapeWithoutEncryptedSessionsStatus is UInt16; code that copies one into the other must
    /// convert between them.
    /// </summary>
    [DataContract]
    public class TapeInfo
    {
        [DataMember]
        public string TapeName { get; set; }

        [DataMember]
        public int TapeRandomId { get; set; }

        [DataMember]
        public int TapeSequence { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

    }
}
