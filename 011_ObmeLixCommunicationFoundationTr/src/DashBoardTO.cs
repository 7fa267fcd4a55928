using System;
using System.Runtime.Serialization;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.TransferObject
{    
    #region TASK_CATEGORY
    /// <summary>
    /// Bits must stay distinct powers of two so combined agent masks decode correctly.
    /// </summary>
    [Flags]
    public enum AgentType
    {
        /// <summary>
        /// Zero means no agent bit is set, and it is the value a combined mask holds when empty.
        /// </summary>
        None = 0,    
        DPM = 0x1,
        SQL = 0x2,    
        SHAREPOINT = 0x4,   //Sharepoint
        EXCHANGE = 0x8,     
        ORACLE = 0x10,      
        INFORMIX = 0x20,    
        SYBASE = 0x40,      
        LOTUS_DOMINO = 0x80,    //Lotus Domino Agent
        SAP = 0x100,        //SAP Agent
        INGRES = 0x200,     
        CLIENT = 0x400,
        OPENFILE = 0x800,
        VM = 0x1000,    
        /// <summary>
        /// High bits are kept apart from the low application bits; new agents must not reuse them.
        /// </summary>
        VMFS = 0x10000000,  // VMFS
        VMOFA = 0x20000000, // VmOFA
        NAS = 0x40000000,   // NAS
    }
    #endregion

    #region RHA_FUNC_TYPE

    /// <summary>
    /// Enumeration for the VM type
    /// </summary>
    public enum VMType
    {
        /// <summary>
        /// Minus one marks no virtual machine, keeping zero for EvteTo.
        /// </summary>
        None = -1,

        EvteTo = 0,
        
        Hyperv = 1,
    }

    public enum VMRecoveryType
    {
        FileLevel = 0,

        None = 1,

        Raw = 2,

        Raw_Linux = 3,

        RawAndFileLevel = 4
    }

    public enum ApplicationType
    {
        /// <summary>
        /// Values step by hundreds and match SoftwareCategory for the same application, e.g. Sybase
        /// 600.
        /// </summary>
        All = -1,

        SqlServer = 100,

        Exchange = 200,

        SharePoint = 300,

        Oracle = 400,

        Lotus = 500,

        Sybase = 600,

        Informix = 700,

        Sap = 800,

        HyperV = 900,

        EvteTo = 1000
    }
    #endregion

    /// <summary>
    /// Declared as a data contract, so these numeric values are part of the serialized wire format.
    /// </summary>
    [DataContract]
    public enum ABFunc_AuthMode
    {
        [EnumMember]
        PellaRa = 0,
        [EnumMember]
        Windows = 1,
        [EnumMember]
        CurrentProcess = 2,
    }

    public enum RecoveryPointStatus { Full, Partial, }

    public enum DashboardMode
    {
        Local = 0,

        Branch = 1,

        Central = 2
    }

    public enum MakeupJobStatus
    {
        Unknown = 0,

        Create = 1,

        Active = 2,

        Done = 3
    }

    public enum SoftwareCategory
    {
        All = -1,
        Unknown = 0,
        /// <summary>
        /// Shares numbering with ApplicationType; there is no 800 entry here, unlike Sap in that
        /// enum.
        /// </summary>
        SQLServer = 100,
        ExchangeServer = 200,
        SpsServer = 300,
        OracleServer = 400,
        LotusDomino = 500,
        Sybase = 600,
        Informix = 700,
        HyperV = 900,
        Evteto = 1000,
        VDDK = 1100,
    }

    public enum SoftwareStatisticType
    {
        All = 0,  
        Protected = 1,
        NotBackup = 2,
        NoAgent = 3
    }

    /// <summary>
    /// First four named values match JobStatus numbers, with Unknown at zero.
    /// </summary>
    public enum SessionStatus
    {
        Unknown = 0,

        Finished = 1,

        Cancelled = 2,

        Failed = 3,

        Incomplete = 4,
    }

    /// <summary>
    /// All at zero is the default, so an unset value means no media filter.
    /// </summary>
    public enum MediaType
    {
        All = 0,

        Replication = 1,

        Disk = 2,

        Cloud = 3,

        TapeOnsite = 4,
        
        TapeOffsite = 5

    }

    public enum DeviceTypeOnMedia
    {
        FSD = 0,
        Dedupe = 1,
        Tape = 2,
        Cloud = 3
    }

    public enum BackupType
    {
        All = 0,
        NormalBackup = 1,
        ArchiveBackup = 2,
        SyntheticBackup = 3
    }

    public enum MediaAssuranceStatusType
    {
        NodesWithAssuredBackup = 0,
        NodesWithoutAssuredBackup = 1
    }

    #region MemR_OSCategory_Names

    public enum OsTypeCategory
    {
        None = 0,
        MAC = 1,
        UNIX_Linux = 2,
        WindowsAgentOld = 3,
        WindowsAgent = 4,
        NetWare = 5,
        VMS = 6,
        AS400 = 7,
        NAS = 8,
        PreferredShare = 9,
        WANSync = 10,
        EvteTo = 11,
        HyperV = 12,
        Network = 13,
        Exchange = 14,
        D2D_SERVER = 15,
        D2D_PROXY = 16,
        D2D_VSPHERE_PROXY = 17
    }

    #endregion

    #region UNCHANGED_FILES

    public enum NodeUnchangedFileTopFilter
    {
        TopFilter_FilesCount = 0,
        TopFilter_FilesSize = 1
    }

    #endregion        
}
