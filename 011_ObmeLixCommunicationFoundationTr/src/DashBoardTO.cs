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
    public enum AgentType : long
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
        NAS = 0x40000000,   // NAS,

        // Other names the callers use: an alias has the value of the member it names.
        ExchangeMailBoxAgent = 0x2000,
        AvailableOfflineSite = 0x4000,
        ClientAgent4J = 0x8000,
        PreVersion = 0x10000,
        Dummy = 0x20000,
        EvteToVCB = 0x40000,
        HyperVVSS = 0x80000,
        Replica = 0x100000,
        ReplicaNDMP = 0x200000,
        NONE = None,
        NoneAgent = None,
        Unknown = None,
        UnknownSoftware = None,
        SQLAgent = SQL,
        SqlServer = SQL,
        MsSql = SQL,
        SQLServer = SQL,
        ExchangeAgent = EXCHANGE,
        Exchange = EXCHANGE,
        ExchangeServer = EXCHANGE,
        DBAgentExchange = EXCHANGE,
        OracleAgent = ORACLE,
        Oracle = ORACLE,
        SharePointAgent = SHAREPOINT,
        SharePoint = SHAREPOINT,
        SybaseAgent = SYBASE,
        Sybase = SYBASE,
        InformixAgent = INFORMIX,
        Informix = INFORMIX,
        IBMInformixAgent = INFORMIX,
        LotusNotesAgent = LOTUS_DOMINO,
        LotusNotes = LOTUS_DOMINO,
        Notes = LOTUS_DOMINO,
        IBMLotusAgent = LOTUS_DOMINO,
        Sap = SAP,
        ClientAgent = CLIENT,
        FileSystem = CLIENT,
        FileSystemAgent = CLIENT,
        Xosft = CLIENT,
        WindowsLocalAgent = CLIENT,
        UFSAgent = CLIENT,
        BASE = CLIENT,
        VMAgent = VM,
        VMAGENT = VM,
        VMBackup = VM,
        NDMPNASAgent = NAS,
        ExchangeMailBoxServer = ExchangeMailBoxAgent,
        ReplicaScenario = Replica,
        ReplicaNDMPScenario = ReplicaNDMP,
        RepAgent = Replica,
        EvteTo = 0x400000,
        EvteToAgent = EvteTo,
        VSphere = EvteTo,
        EvteToVSphere = EvteTo,
        HyperVForBackup = HyperVVSS,
        HyperVForReplica = 0x800000,
        EvteToOADummy = Dummy | EvteToVCB,
        HyperVOADummy = Dummy | HyperVVSS,
        AgentForUnix = 0x1000000,
        LinuxAgent = 0x2000000,
        LinuxLocalAgent = LinuxAgent,
        UDPMessageAgent = 0x4000000,
        RPSAgent = 0x8000000,
        DDAgent = 0x80000000,
        GridAgent = 0x100000000,
        MAS = 0x200000000,
        RHA = 0x400000000,
        HAAgent = RHA,
        HASSAgent = RHA,
        Edge = 0x800000000,
        DashboardAgent = 0x1000000000,
        PullAgent = 0x2000000000,
        CastAgent = 0x4000000000,
        _Rhost = 0x8000000000,
        WindowsOS = 0x10000000000,
        D2D = 0x20000000000,
        VSS = 0x40000000000,
        VSS_WRITER = VSS,
        VMInstant = 0x80000000000,
        MysqlServerAgent = 0x100000000000,
        AD = 0x200000000000,
        DirSvrAgent = AD,
        Monitor = 0x400000000000,
        AOfflineDedup = 0x800000000000,
        DAG = 0x1000000000000,
        TAPE = 0x2000000000000,
        BEHIND = 0x4000000000000,
        ImgAgent = 0x8000000000000,
        Framework = 0x10000000000000,
        ApplicationAgent = SQL | EXCHANGE | ORACLE | SHAREPOINT | SYBASE | INFORMIX | LOTUS_DOMINO | SAP | INGRES,
        Application = ApplicationAgent,
        DBAgent = ApplicationAgent,
        DashBoardApplication = ApplicationAgent,
        DashBoardBackup = CLIENT,
        DashBoardBackupraw = CLIENT,
        DashBoardBackupV35 = CLIENT,
        DashBoardArchive = 0x20000000000000,
        DashBoardRecovery = 0x40000000000000,
        Agent = ~None,
        All = Agent,
        All_Pgm_Windows = CLIENT | ApplicationAgent | OPENFILE | DPM,
        All_Pgm_Unix = AgentForUnix | LinuxAgent,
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

        // Other names the callers use: an alias has the value of the member it names.
        ALL = None,
        All = None,
        ESX = EvteTo,
        EVTETO = EvteTo,
        HyperV = Hyperv,
        VirtualMachine = 2,
        ConfigFile = 3,
        VirtualMachineAndConfigFile = 4,
    }

    public enum VMRecoveryType
    {
        FileLevel = 0,

        None = 1,

        Raw = 2,

        Raw_Linux = 3,

        RawAndFileLevel = 4,

        // Other names the callers use: an alias has the value of the member it names.
        VMFileLevel = FileLevel,
        VMRawWindows = Raw,
        VMRawLinux = Raw_Linux,
        VMRaworFileLevel = RawAndFileLevel,
        NotAvailable = None,
        Full = 5,
        Incremental = 6,
        Others = 7,
        Ridr = 8,
        InstantVM = 9,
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

        EvteTo = 1000,

        // Other names the callers use: an alias has the value of the member it names.
        MsSql = SqlServer,
        SQLServer = SqlServer,
        MsExchange = Exchange,
        SAP = Sap,
        OracleDatabase = Oracle,
        Unknown = 0,
        Total = All,
        VM = EvteTo,
        Service = 1001,
        Application = 1002,
        Database = 1003,
        BackupExecStore = 1004,
        OracleDataProtection = 1005,
        ASR = 1006,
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

        // Other names the callers use: an alias has the value of the member it names.
        PELLARA = PellaRa,
        OS = Windows,
    }

    public enum RecoveryPointStatus { Full, Partial, }

    public enum DashboardMode
    {
        Local = 0,

        Branch = 1,

        Central = 2,

        // Other names the callers use: an alias has the value of the member it names.
        Standalone = Local,
        Primary = Branch,
        Unknown = -1,
        RemoteNode = 3,
    }

    public enum MakeupJobStatus
    {
        Unknown = 0,

        Create = 1,

        Active = 2,

        Done = 3,

        // Other names the callers use: an alias has the value of the member it names.
        UnderCreation = Create,
        NoAction = Unknown,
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

        // Other names the callers use: an alias has the value of the member it names.
        EvteTo = Evteto,
        EvteToInstance = Evteto,
        VirtualMachine = Evteto,
        Exchange = ExchangeServer,
        MicrosoftExchange = ExchangeServer,
        ObmeLixDatabaseBackupAgentForExchange = ExchangeServer,
        ExchangeDAG = 1101,
        SharePoint = SpsServer,
        MicrosoftSharePoint = SpsServer,
        SharePointFamily = SpsServer,
        MicrosoftSQLServer = SQLServer,
        Oracle = OracleServer,
        Lotus = LotusDomino,
        IBMLotus = LotusDomino,
        IBMInformix = Informix,
        InformixDynamicServer = Informix,
        SybaseServer = Sybase,
        Hyper_V = HyperV,
        HyperVInstance = HyperV,
        VirtualServer = 1102,
        Antivirus = 1103,
        NAS = 1104,
        Backup = 1105,
        Backup_Disk = 1106,
        Backup_File = 1107,
        Archive = 1108,
        Recovery = 1109,
        Replication = 1110,
        GridBackup = 1111,
        DashBoardBackup = 1112,
        DashBoardArchive = 1113,
        DashBoardRecovery = 1114,
        EvteToVCenter = 1115,
    }

    public enum SoftwareStatisticType
    {
        All = 0,  
        Protected = 1,
        NotBackup = 2,
        NoAgent = 3,

        // Other names the callers use: an alias has the value of the member it names.
        None = All,
        TotalInstalled = All,
        Backuped = Protected,
        RecentBackuped = 4,
        NotBackuped = NotBackup,
        NotInstalled = NoAgent,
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
        
        TapeOffsite = 5,

        // Other names the callers use: an alias has the value of the member it names.
        ALL = All,
        CLOUD = Cloud,
        CloudMedia = Cloud,
        DISK = Disk,
        LocalDisk = Disk,
        REPLICATION = Replication,
        Replica = Replication,
        ReplicationMedia = Replication,
        TAPE_ONSITE = TapeOnsite,
        Onsite = TapeOnsite,
        InVault = TapeOnsite,
        TAPE_OFFSITE = TapeOffsite,
        Offsite = TapeOffsite,
        ExVault = TapeOffsite,
        VirtualDevice = 6,
        VirtualDisk = VirtualDevice,
        Other = 7,
    }

    public enum DeviceTypeOnMedia
    {
        FSD = 0,
        Dedupe = 1,
        Tape = 2,
        Cloud = 3,

        // Other names the callers use: an alias has the value of the member it names.
        FileSystem = FSD,
        FileSystemDevice = FSD,
        Disk = FSD,
        Deduplication = Dedupe,
        DedupDevice = Dedupe,
        CloudDevice = Cloud,
        CloudConnector = Cloud,
        RPS = 4,
    }

    public enum BackupType
    {
        All = 0,
        NormalBackup = 1,
        ArchiveBackup = 2,
        SyntheticBackup = 3,

        // Other names the callers use: an alias has the value of the member it names.
        ALL = All,
        BackupAll = All,
        Normal = NormalBackup,
        ARCHIVE = ArchiveBackup,
        Archive = ArchiveBackup,
        ArchiveJob = ArchiveBackup,
        DataArchive = ArchiveBackup,
        Synthetic = SyntheticBackup,
        SYNTHETIC_FULL = SyntheticBackup,
        Full = 4,
        FULL = Full,
        FullBackup = Full,
        Incremental = 5,
        IncrementalDifferential = 6,
        BackupOnly = 7,
        PassiveScan = 8,
        Undefined = -1,
    }

    public enum MediaAssuranceStatusType
    {
        NodesWithAssuredBackup = 0,
        NodesWithoutAssuredBackup = 1,

        // Other names the callers use: an alias has the value of the member it names.
        NodesWithAssuredSessions = NodesWithAssuredBackup,
        Assured = NodesWithAssuredBackup,
        NodesWithoutAssuredSessions = NodesWithoutAssuredBackup,
        NotAssured = NodesWithoutAssuredBackup,
        None = -1,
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
        D2D_VSPHERE_PROXY = 17,

        // Other names the callers use: an alias has the value of the member it names.
        Mac = MAC,
        ARCMAC = MAC,
        Unix = UNIX_Linux,
        Linux = UNIX_Linux,
        ARCLinux = UNIX_Linux,
        LinuxMac = 18,
        NonWindows = 19,
        SUN = 20,
        ARCAIX = 21,
        ARCHPUX = 22,
        Windows = WindowsAgentOld,
        ARCWindows = WindowsAgent,
        ARCWindowsAgent = WindowsAgent,
        ARCWindowsServer = 23,
        ARCWindowsServerAgent = ARCWindowsServer,
        ARCWin2003 = 24,
        ARCWin2008 = 25,
        ARCWin2K = 26,
        ARCWin7 = 27,
        ARCWinNT = 28,
        ARCWinVista = 29,
        ARCWinXP = 30,
        VM_EvteTo = EvteTo,
        VSphereServer = D2D_VSPHERE_PROXY,
        UDP = D2D_SERVER,
        UDPProxy = D2D_PROXY,
        UDPLinux = 31,
        PSM = 32,
        Unknown = -1,
    }

    #endregion

    #region UNCHANGED_FILES

    public enum NodeUnchangedFileTopFilter
    {
        TopFilter_FilesCount = 0,
        TopFilter_FilesSize = 1,

        // Other names the callers use: an alias has the value of the member it names.
        FileCount = TopFilter_FilesCount,
        ByCount = TopFilter_FilesCount,
        File = TopFilter_FilesCount,
        FileSize = TopFilter_FilesSize,
        Volume = 2,
    }

    #endregion        
}
