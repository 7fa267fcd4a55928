using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    // **************************************************
    // Message/catalog declare
    // **************************************************
    public enum SPSO12LocalizedMessageCatalog : uint
    {
        /// <summary>
        /// 0x C000 0001
        /// The chosen farm is not SharePoint 2007 farm and it is not supported.
        /// </summary>
        NotSharePoint2007Farm = 0xC0000001,
        /// <summary>
        /// 0x C000 0002
        /// Path in the catalog xml file does not match with the farm topology.
        /// </summary>
        PathNodeMatchFarmTopology = 0xC0000002,
        /// <summary>
        /// 0x C000 0003
        /// ConvertJobMethodToFullBackup job was sent by PellaRa GUI. DLL want to log a warning message as current job can't be finished because that the LOC path has been changed since the time of full backup.
        /// </summary>
        GetServiceInformationError = 0xC0000003,
        /// <summary>
        /// 0x C000 0004
        /// The format of the catalog xml file is incorrect. The file cannot be read and parsed by DLL.
        /// </summary>
        BackupRestoreCatalogXmlFileFormatIncorrect = 0xC0000004,
        /// <summary>
        /// 0x C000 0005
        /// Error happens when retrieve and update windows permission on file in RBR process.
        /// </summary>
        WindowsPermissionSettingError = 0xC0000005,
        /// <summary>
        /// 0x C000 0006
        /// Error happens when retrieve and update windows share information on file in RBR process.
        /// </summary>
        WindowsShareSettingError = 0xC0000006,
        /// <summary>
        /// 0x C000 0007
        /// Fail to connect the content DB.
        /// </summary>
        SQLDataClientError = 0xC0000007,
        /// <summary>
        /// 0x C000 0008
        /// A Invalid parameter is given to DLL when running job. DLL want to log it in debug mode.
        /// </summary>
        InvalidParameter = 0xC0000008,
        /// <summary>
        /// 0x C000 0009
        /// Error occurs when using SP API.
        /// </summary>
        MSSPSAPIError = 0xC0000009,
        /// <summary>
        /// 0x C000 000A
        /// The current farm have never been backup as full by PellaRa before.
        /// </summary>
        DifferentialRestriction = 0xC000000A,
        /// <summary>
        /// 0x C000 000B
        /// User starts 2 or more backup or restore job on SharePoint 2007 at the same time. PellaRa doesn't support this scenario.
        /// </summary>
        BackupRestoreOperationCouldNotRunParallelly = 0xC000000B,
        /// <summary>
        /// 0x C000 000C
        /// Online backup or restore error occurred when using SP API
        /// </summary>
        BackupRestoreObjectFailure = 0xC000000C,
        /// <summary>
        /// 0x C000 000D
        /// Check the destination farm when restoring.
        /// </summary>
        BackupComponentNotIntegrity = 0xC000000D,
        /// <summary>
        /// 0x C000 000E
        /// The farm GUID recorded in catalog XML file and the full backup catalog XML file is not the same.
        /// </summary>
        FullBackupFarmIsNotTheSameAsDifferentialBackupFarm = 0xC000000E,
        /// <summary>
        /// 0x C000 000F
        /// Can't find backup history file after enum backup history.
        /// </summary>
        BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect = 0xC000000F,
        /// <summary>
        /// 0x C000 0011
        /// The backup history file specfied in backup history parameter can not be found. Job re-backup the catalog xml file from furm.
        /// </summary>
        BackupHistoryFileNotFoundException = 0xC0000011,
        /// <summary>
        /// 0x C000 0012
        /// In differential backup scenario, user backup farm after adding site collection but has never run a full farm backup. 
		/// Set backup method to catalog and convert job method to full backup.
        /// </summary>
        ConvertJobMethodToFullBackup = 0xC0000012,
        /// <summary>
        /// 0x C000 0013
        /// In restore scenario, disk size required is larger than free disk space. Remain space should larger than (disk size required*150%\10MB)
        /// </summary>
        NoEnoughFreeDiskSpaceInDestinationDisk = 0xC0000013,
        /// <summary>
        /// 0x 4000 0001
        /// In Job package 4, the catalog xml file need to be compatible to support old version of SP2010 module because it is released at the same time as SP2007. Catalog xml file was deleted in job package because it is not needed for full farm backup.
		/// This DLEMSG file is used by m_catalogGenerator.
        /// </summary>
        DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup = 0x40000001,
        /// <summary>
        /// 0x 4000 0002
        /// Create backup first time fail and transaction runtime exception was thrown. DLL want to track the MSAPI exception first time happens.
        /// </summary>
        MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime = 0x40000002,
        /// <summary>
        /// 0x 4000 0003
        /// It is never expected to happen. This message is used to track version release when MS-SPS add new type of SPObject that PellaRa don't handle. It will not come out to be a warning message in log.
        /// </summary>
        FoundNewTypeNotConsidered = 0x40000003,
        /// <summary>
        /// 0x 4000 0004
        /// Backup SPContentDatabase as first type of object to guarantee the backup progress does not start at off-line SPSite.
        /// </summary>
        BackupRestoreBeginPhase = 0x40000004,
        /// <summary>
        /// 0x 4000 0005
        /// Check if the farm is the newly created farm
        /// </summary>
        BackupRestoreObjectPhase = 0x40000005,

        /// <summary>
        /// 0x 5000 0001
        /// Sometimes, DLL outputs some property information. This message is used to tell whether the property is true or false.
        /// </summary>
        ProperyTrue = 0x50000001,
        /// <summary>
        /// 0x 5000 0002
        /// Sometimes, DLL outputs some property information. This message is used to tell whether the property is true or false.
        /// </summary>
        ProperyFalse = 0x50000002,
        /// <summary>
        /// 0x 5000 0003
        /// The size of Sharepoint farm, like content database, application settings database, web app content and  custom directory.
        /// </summary>
        ProperyBytes = 0x50000003,

        /// <summary>
        /// 0x C000 0100
        /// Fail to retrieve right UTC time through sql query.
        /// </summary>
        DBUTCTimeInvalid = 0xC0000100,
        /// <summary>
        /// 0x C000 0101
        /// Fail to retrieve right UTC backup time through sql query. Sometimes object is created or deleted at the very small time window, before backup tracking time. We need to track this change for the following differential backup.
        /// </summary>
        DBBackupTimeInvalid = 0xC0000101,
        /// <summary>
        /// 0x C000 0102
        /// When enumerate 1201012 entries in MSSQL sps_change table, we find an event outside of the range described in MSDN.
        /// </summary>
        EventTypeInvalid = 0xC0000102,
        /// <summary>
        /// 0x C000 0103
        /// Create xml file error when it has existed before.
        /// </summary>
        XmlHasExisted = 0xC0000103,
        /// <summary>
        /// 0x C000 0104
        /// Could not find the XML file.
        /// </summary>
        XmlNoExist = 0xC0000104,
        /// <summary>
        /// 0x C000 0105
        /// The file content has problem.
        /// </summary>
        XmlFileContentError = 0xC0000105,
        /// <summary>
        /// 0x C000 0106
        /// In differential backup restore scenario, the object node in xml file does not have related update type.
        /// </summary>
        CannotHandleChangeEvent = 0xC0000106,
        /// <summary>
        /// 0x C000 0107
        /// Object in catalog have no match source object.
        /// </summary>
        InvalidCatalogObject = 0xC0000107,

        /// <summary>
        /// 0x C000 1000
        /// Selected object are wrong.
        /// </summary>
        GR_NoSourceNode = 0xC0001000,
        /// <summary>
        /// 0x C001 0001
        /// Selected source objects are wrong.
        /// </summary>
        GR_SourceNodesTypeInvalid = 0xC0010001,
        /// <summary>
        /// 0x C001 0002
        /// Faild to redirect selected object.
        /// </summary>
        GR_NoDestSiteForSourceSite = 0xC0010002,
        /// <summary>
        /// 0x C001 0003
        /// Faild to connect the template SQL database.
        /// </summary>
        GR_ConnectTmplSqlFailed = 0xC0010003,
        /// <summary>
        /// 0x C001 0004
        /// The original site collection is deleted.
        /// </summary>
        GR_OriginalSiteNotExist = 0xC0010004,
        /// <summary>
        /// 0x C001 0005
        /// The site collection is exist.
        /// </summary>
        GR_DstSiteAlreadyExist = 0xC0010005,
        /// <summary>
        /// 0x C001 0006
        /// The target location is deleted.
        /// </summary>
        GR_TargetLocationNotExist = 0xC0010006,
        /// <summary>
        /// 0x C001 0007
        /// The parent location is deleted.
        /// </summary>
        GR_ParentLocationNotExist = 0xC0010007,
        /// <summary>
        /// 0x C001 0008
        /// The source object cannot be the parent of the target object.
        /// </summary>
        GR_DstCanotBeParentOfSource = 0xC0010008,
        /// <summary>
        /// 0x C001 0009
        /// The redirect list type is not same as source.
        /// </summary>
        GR_DstSrcListTypeDifferent = 0xC0010009,
        /// <summary>
        /// 0x C001 000A
        /// The redirect site type is not same as source.
        /// </summary>
        GR_DstSrcSiteTypeDifferent = 0xC001000A,
        /// <summary>
        /// 0x C001 000B
        /// The redirect SPSite type is not same as source.
        /// </summary>
        GR_DstSrcSiteCollectionTypeDifferent = 0xC001000B,
        /// <summary>
        /// 0x C001 000C
        /// Failed to find feature information by the specified ID.
        /// </summary>
        GR_FeatureNotFound = 0xC001000C,
        /// <summary>
        /// 0x C001 000D
        /// Failed to create a new site collection.
        /// </summary>
        GR_CreateSiteCollectionFailed = 0xC001000D,
        /// <summary>
        /// 0x C001 000E
        /// Failed to del a site collection.
        /// </summary>
        GR_DeleteSiteCollectionFailed = 0xC001000E,

        /// <summary>
        /// 0x FFFF FFFF
        /// It is never expected to happen.
        /// </summary>
        UnexpectedError = 0xFFFFFFFF,
    }

    /// <summary>
    /// A localized message is a resource id paired with its untranslated debug text.
    /// </summary>
    [Guid( "D9029859-63D1-44f4-9E3F-911FAC3B7374" )]
    public interface ISPSO12LocalizedMessage
    {
        string LocalizedMessageId { get; }
        string DebugMessage { get; }
    }
}
