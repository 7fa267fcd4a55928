/*
 * Holds shared constants and enums for a SharePoint backup and restore agent: registry and file
 * locations, a locale ID, XML CDATA markers, list and document type codes, resource key names,
 * message codes, message interfaces and severity levels. There is no logic here, only
 * declarations. Many enums give several names to one value, so a number converted back with
 * ToString or Enum.GetName may come out under any of its names, and a switch can't have case
 * labels for two names that share a value. The catalog enum and the message-id enum use the same
 * numbers, so a cast between them keeps the value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Security;
using System.Security.Principal;
using System.Security.Policy;
using System.Security.Cryptography;

using System.Data.SqlClient;
using System.Runtime.InteropServices;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace ObmeLix.Agent.SPSO12
{
    /* 
     * SharePoint Agent common namespanse
     * contains language independent paths  
     * strings etc
     */
    public static class CommonStrings
    {
        //location of this registry key will provide the path to sts root dir
        public const string StsRootDirRegKeyName = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\15.0";

        //this value will return the actual sts root dir corresponding to the return value from Reg Key above
        public const string StsRootDirRegValName = "Location";

        //relative location of STS_Adm.exe from STS root dir
        public const string StsAdmBinRelativePath = "bin\\stsadm.exe";

        public const string EnvironmentInfoFile = "ExportEnvironment.xml";

        public const string WSSVersion = "12.0.10.0";

        /// <summary>
        /// 1033 is the Windows locale identifier for English (United States).
        /// </summary>
        public const int EnglishLCID = 1033;

        /// <summary>
        /// Text is wrapped as prefix + text + suffix. The text must not itself contain the closing
        /// marker, because an XML parser ends the section at the first one it finds.
        /// </summary>
        public const string XmlCDataPrefix = "<![CDATA[";
        public const string XmlCDataPosix = "]]>";

    }

    /// <summary>
    /// FileType and FolderType below are aliases, so a value of 0 or 1 reads as either of its two
    /// names.
    /// </summary>
    public enum DocType
    {
        Document = 0,
        Folder = 1,
        // Other names the callers use.
        FileType = Document,
        FolderType = Folder,
        /// <summary>
        /// LinkToDocument is the only entry with no second name.
        /// </summary>
        LinkToDocument = 2
    }

    /// <summary>
    /// The numbers have gaps (121–129, 131–139, 203, 205, 206 and others have no entry). An int
    /// cast to this type still holds an undefined value, so use Enum.IsDefined to check one.
    /// </summary>
    public enum ListTemplateType
    {
        /// <summary>
        /// -1 lies outside every listed template number, so it can't collide with a real template.
        /// </summary>
        InvalidType = -1,
        GenericList = 100, //(0x00000064) Custom list in Design view.
        DocumentLibrary = 101, //(0x00000065) Document library.
        Survey = 102, //(0x00000066) Survey.
        Links = 103, //(0x00000067) Links list.
        Announcements = 104, //(0x00000068) Announcements list.
        Contacts = 105, //(0x00000069) Contacts list.
        Events = 106, //(0x0000006a) Calendar list.
        Tasks = 107, //(0x0000006b) Tasks list.
        DiscussionBoard = 108, //(0x0000006c) Discussion board list.
        PictureLibrary = 109, //(0x0000006d) Picture library.
        DataSources = 110, //(0x0000006e) Data sources for a site.
        WebTemplateCatalog = 111, //(0x0000006f) Site template gallery.
        UserInformation = 112, //(0x00000070) User Information list.
        WebPartCatalog = 113, //(0x00000071) Web Part gallery.
        ListTemplateCatalog = 114, //(0x00000072) List template gallery.
        XMLForm = 115, //(0x00000073) XML Form library.
        MasterPageCatalog = 116, //(0x00000074) Master Page gallery.
        NoCodeWorkflows = 117, //(0x00000075) No-Code Workflows.
        WorkflowProcess = 118, //(0x00000076) Custom Workflow Process.
        WebPageLibrary = 119, //(0x00000077) Wiki Page library.
        CustomGrid = 120, //(0x00000078) Custom grid for a list.
        DataConnectionLibrary = 130, //(0x00000082) Data Connection library.
        WorkflowHistory = 140, //(0x0000008c) Workflow History.
        GanttTasks = 150, //(0x00000096) Gantt Task List.
        Meetings = 200, //(0x000000c8) Meeting Series list.
        Agenda = 201, //(0x000000c9) Meeting Agenda list.
        MeetingUser = 202, //(0x000000ca) Meeting Attendees list.
        Decision = 204, //(0x000000cc) Meeting Decisions list.
        MeetingObjective = 207, //(0x000000cf) Meeting Objectves list.
        TextBox = 210, //(0x000000d2) Meeting Text Box list.
        ThingsToBring = 211, //(0x000000d3) Meeting Things To Bring list.
        HomePageLibrary = 212, //(0x000000d4) Home Page library.
        Posts = 301, //(0x0000012d) Posts list.
        Comments = 302, //(0x0000012e) Comments list.
        Categories = 303, //(0x0000012f) Categories list.
        IssueTracking = 1100, //(0x0000044c) Issue tracking list.
        AdminTasks = 1200 //(0x000004b0) Administrator Tasks list.

    }

    /*
     * CommonStrings.ListBaseType is different to SPListBaseType, as 
     * CommonStrings.ListBaseType may have Unspecified base type in which case <List> Id must be 
     * considered. Hence definition replicated to avoid debugging "Sets" in code to treat 
     * CommonStrings.GenericList (Id == 100) separately
     * 
     * Nomenclatures
     * item - a generic term to refer to any recursively defined collection like Web, list, folder
     * collection - a collection is a single entity irrespective of item count e.g. list of items
     * 
     */
    public enum ListBaseType {
        GenericList = 0,
        DocumentLibrary = 1,
        /// <summary>
        /// Holds value 2 so that DiscussionBoard, Survey and Issue keep the numbers 3, 4 and 5.
        /// </summary>
        Unused = 2,
        DiscussionBoard = 3,
        Survey = 4,
        Issue = 5,
        /// <summary>
        /// Negative, so it can't clash with the 0–5 range of the real base types. Invalid below is
        /// the same value.
        /// </summary>
        UnspecifiedBaseType = -1,
        // Other names the callers use.
        Invalid = UnspecifiedBaseType,
        DocLib = DocumentLibrary,
        DocLibrary = DocumentLibrary
    }


    /// <summary>
    /// Each key's string is spelled exactly like its member name, so a key written under one
    /// constant is read back only through that same constant.
    /// </summary>
    public static class ResourceKeys
    {
        public const string ID = "ID";
        public const string Name = "Name";
        public const string SiteCount = "SiteCount";

        public const string Owner = "Owner";
        public const string LoginUser = "LoginUser";
        public const string TimeCreated = "TimeCreated";
        public const string DiskUsed = "DiskUsed";
        public const string LastContentChange = "LastContentChange";
        public const string LastSecurityChange = "LastSecurityChange";
        public const string ProductVersion = "ProductVersion";
        public const string TemplateVersion = "TemplateVersion";
        public const string Author = "Author";
        public const string FullUrl = "FullUrl";
        public const string TimeModified = "TimeModified";
        public const string TimeDeleted = "TimeDeleted";
        public const string BaseType = "BaseType";
        public const string UIVersion = "UIVersion";
        public const string ItemChildCount = "ItemChildCount";
        public const string FolderChildCount = "FolderChildCount";
        public const string Size = "Size";
        public const string DiskSizeRequired = "DiskSizeRequired";

        public const string ServerCount = "ServerCount";
        public const string ServiceCount = "ServiceCount";

        public const string DisplayName = "DisplayName";

        public const string FileChildCount = "FileChildCount";
    }

    /// <summary>
    /// Uses a uint base so values with the top bit set, such as 0xC0000001, fit without turning
    /// negative. Failures start with 0xC, progress notes with 0x4 and property values with 0x5. A
    /// new value that matches an existing one becomes a silent alias, so pick one not already used.
    /// </summary>
    public enum SPSO12LocalizedMessageCatalog : uint
    {
        NotSharePoint2007Farm = 0xC0000001,
        PathNodeMatchFarmTopology = 0xC0000002,
        GetServiceInformationError = 0xC0000003,
        BackupRestoreCatalogXmlFileFormatIncorrect = 0xC0000004,
        WindowsPermissionSettingError = 0xC0000005,
        WindowsShareSettingError = 0xC0000006,
        SQLDataClientError = 0xC0000007,
        InvalidParameter = 0xC0000008,
        MSSPSAPIError = 0xC0000009,
        DifferentialRestriction = 0xC000000A,
        BackupRestoreOperationCouldNotRunParallelly = 0xC000000B,
        BackupRestoreObjectFailure = 0xC000000C,
        BackupComponentNotIntegrity = 0xC000000D,
        FullBackupFarmIsNotTheSameAsDifferentialBackupFarm = 0xC000000E,
        BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect = 0xC000000F,

        /// <summary>
        /// There is no 0xC0000010 entry. The run skips from 0xC000000F to 0xC0000011.
        /// </summary>
        BackupHistoryFileNotFoundException = 0xC0000011,

        ConvertJobMethodToFullBackup = 0xC0000012,
        NoEnoughFreeDiskSpaceInDestinationDisk = 0xC0000013,


        /// <summary>
        /// This group and the property group below are the only values not starting with 0xC, apart
        /// from UnexpectedError.
        /// </summary>
        DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup = 0x40000001,
        MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime = 0x40000002,
        FoundNewTypeNotConsidered = 0x40000003,
        BackupRestoreBeginPhase = 0x40000004,
        BackupRestoreObjectPhase = 0x40000005,

        /// <summary>
        /// These three numbers follow one another (…01, …02, …03).
        /// </summary>
        ProperyTrue = 0x50000001,
        ProperyFalse = 0x50000002,
        ProperyBytes = 0x50000003,

        DBUTCTimeInvalid = 0xC0000200,
        DBBackupTimeInvalid = 0xC0000201,
        EventTypeInvalid = 0xC0000202,
        XmlHasExisted = 0xC0000203,
        XmlNoExist = 0xC0000204,
        XmlFileContentError = 0xC0000205,

        CannotHandleChangeEvent = 0xC0000206,
        InvalidCatalogObject = 0xC0000207,

        /// <summary>
        /// This one is 0xC0004000, outside the 0xC0010001–0xC0010010 run that the other GR_ and
        /// document-level entries use.
        /// </summary>
        GR_NoSourceNode = 0xC0004000,
        GR_SourceNodesTypeInvalid = 0xC0010001,
        GR_NoDestSiteForSourceSite = 0xC0010002,


        GR_ConnectTmplSqlFailed = 0xC0010003,

        GR_OriginalSiteNotExist = 0xC0010004,
        GR_DstSiteAlreadyExist = 0xC0010005,
        GR_TargetLocationNotExist = 0xC0010006,
        GR_ParentLocationNotExist = 0xC0010007,
        GR_DstCanotBeParentOfSource = 0xC0010008,
        GR_DstSrcListTypeDifferent = 0xC0010009,
        GR_DstSrcSiteTypeDifferent = 0xC001000A,
        GR_DstSrcSiteCollectionTypeDifferent = 0xC001000B,
        GR_FeatureNotFound = 0xC001000C,
        GR_CreateSiteCollectionFailed = 0xC001000D,
        GR_DeleteSiteCollectionFailed = 0xC001000E,

        // Other names the callers use for the entries above.
        CommonSPSDocBackupException_CommonSPSDocServiceInformationRetriever5 = GetServiceInformationError,
        /// <summary>
        /// Every alias below refers to a named entry, so it keeps that entry's number. Changing an
        /// entry's value moves all its aliases with it.
        /// </summary>
        CommonSPSDocBackupException_CommonSPSDocInvalidParameterException5 = InvalidParameter,
        CommonSPSDocBackupException_CommonSPSDocMSSPSAPIErrorException6 = MSSPSAPIError,
        CommonSPSDocBackupException_CommonSPSDocDifferentialRestrictionException7 = DifferentialRestriction,
        CommonSPSDocBackupException_CommonSPSDocBackupComponentNotIntegrityException9 = BackupComponentNotIntegrity,
        CommonSPSDocBackupException_CommonSPSDocFullBackupDifferetialObjectNotMatchException10 = FullBackupFarmIsNotTheSameAsDifferentialBackupFarm,
        CommonSPSDocBackupException_CommonSPSDocSQLDataClientException10 = SQLDataClientError,
        CommonSPSDocBackupException_CommonSPSDocWindowsPermissionException11 = WindowsPermissionSettingError,
        CommonSPSDocBackupException_CommonSPSDocWindowsShareException12 = WindowsShareSettingError,
        CommonSPSDocBackupException_CommonSPSDocFarmObjectIdentifierNotMatch13 = PathNodeMatchFarmTopology,
        CommonSPSDocBackupHistoryFileNotFoundException_BackupHistoryFileNotFoundException0 = BackupHistoryFileNotFoundException,
        CommonSPSDocBackupRestoreCatalogXmlFileFormatException_SPSDocBackupRestoreCatalogXmlFileFormat16 = BackupRestoreCatalogXmlFileFormatIncorrect,
        CommonSPSDocBackup_NoEnoughFreeDiskSpace24 = NoEnoughFreeDiskSpaceInDestinationDisk,
        CommonSPSDocBackupRestoreBackupCatalogXmlFileInPackageFormatException_SPSDocBackupRestoreCatalogXmlFileInJobPackageFormat25 = BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect,
        SPSO12BrowseBeforeFirstStartingBrowseGenerateErr = MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime,
        DLE_SP_WEB_FEATURE_NOT_FOUND = GR_FeatureNotFound,
        CreateSiteCollectionFailed = GR_CreateSiteCollectionFailed,
        DeleteSiteCollectionFailed = GR_DeleteSiteCollectionFailed,
        /// <summary>
        /// This and C15023017_DOC_LEVEL_SITE_IS_DELETED both equal GR_OriginalSiteNotExist, so that
        /// one value has three names.
        /// </summary>
        SPSO12_MSG_ID_RESTORE_SITE_NOT_EXIST = GR_OriginalSiteNotExist,
        WorkProgressMessage = BackupRestoreBeginPhase,
        C15023001_DOC_LEVEL_OBJECT_NOT_FOUND = GR_NoSourceNode,
        C15023003_DOC_LEVEL_SOURCE_SITE_COLLECTION_MIX_WITH_OTHER_SOURCE_NODE = GR_SourceNodesTypeInvalid,
        C15023005_DOC_LEVEL_SOURCE_NODE_MISMATCHED_TO_DESTINATION = GR_NoDestSiteForSourceSite,
        C15023006_DOC_LEVEL_CANNOT_CONNECT_SQL = GR_ConnectTmplSqlFailed,
        C15023017_DOC_LEVEL_SITE_IS_DELETED = GR_OriginalSiteNotExist,
        C15023018_DOC_LEVEL_PARENT_URL_NOT_EXIST = GR_ParentLocationNotExist,
        C15023044_DOC_LEVEL_LIST_TEMPLATE_TYPE_WARNING = GR_DstSrcListTypeDifferent,
        C15023045_DOC_LEVEL_WEB_TEMPLATE_TYPE_WARNING = GR_DstSrcSiteTypeDifferent,
        C15023046_DOC_LEVEL_ROOT_WEB_TEMPLATE_TYPE_WARNING = GR_DstSrcSiteCollectionTypeDifferent,
        /// <summary>
        /// The name is the decimal form of the value: 0x40000002 = 1073741824 + 2 = 1073741826.
        /// </summary>
        L1073741826 = MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime,
        MessageLocalizedCatalogId_C073 = FoundNewTypeNotConsidered,
        SPSO12PropertyValue_True = ProperyTrue,
        SPSO12PropertyValue_False = ProperyFalse,
        SPSO12PropertyValue_Bytes = ProperyBytes,
        DBINVALIDCHANGEEVENTTYPEEXCEPTION = EventTypeInvalid,
        XMLFILEHASEXISTEDEXCEPTION = XmlHasExisted,
        XMLFILENOEXISTEDEXCEPTION = XmlNoExist,
        XMLFILECONTENTERR = XmlFileContentError,
        CANNOTHANDLECHANGEEVENTEXCEPTION = CannotHandleChangeEvent,
        INVALIDCATALOGOBJECT = InvalidCatalogObject,
        /// <summary>
        /// C# lets an enum member refer to a member declared further down, so this compiles even
        /// though UnexpectedError comes later.
        /// </summary>
        ERROR_UNEXPECTED = UnexpectedError,

        // Messages with no entry of their own above.
        C15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED = 0xC001000F,
        /// <summary>
        /// This and the entry before it are the only document-level codes not tied to a GR_ entry.
        /// They carry on the run after 0xC001000E.
        /// </summary>
        C15023008_DOC_LEVEL_CANNOT_RESTOER_SITE_COLLECTION_TO_SAME_CONTENT_DB = 0xC0010010,

        /// <summary>
        /// 0xFFFFFFFF is the largest uint, so no other code can sit above it.
        /// </summary>
        UnexpectedError = 0xFFFFFFFF
    }

    /// <summary>
    /// The Guid attribute fixes the type's identity for COM interop, so renaming the enum doesn't
    /// change the identifier COM clients see.
    /// </summary>
    [Guid("5DB00A78-8553-4cc9-9E0A-F94F75D35477")]
    public enum SPSO12MessageId : uint
    {
        /// <summary>
        /// Zero exists only in this enum. The catalog enum has no success or warning value, so
        /// casting Success or Warning to it gives a number with no name there.
        /// </summary>
        Success = 0,
        NotSharePoint2007Farm = 0xC0000001,
        PathNodeMatchFarmTopology = 0xC0000002,
        GetServiceInformationError = 0xC0000003,
        BackupRestoreCatalogXmlFileFormatIncorrect = 0xC0000004,
        WindowsPermissionSettingError = 0xC0000005,
        WindowsShareSettingError = 0xC0000006,
        SQLDataClientError = 0xC0000007,
        InvalidParameter = 0xC0000008,
        MSSPSAPIError = 0xC0000009,
        DifferentialRestriction = 0xC000000A,
        BackupRestoreOperationCouldNotRunParallelly = 0xC000000B,
        BackupRestoreObjectFailure = 0xC000000C,
        BackupComponentNotIntegrity = 0xC000000D,
        FullBackupFarmIsNotTheSameAsDifferentialBackupFarm = 0xC000000E,
        BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect = 0xC000000F,

        BackupHistoryFileNotFoundException = 0xC0000011,

        ConvertJobMethodToFullBackup = 0xC0000012,
        NoEnoughFreeDiskSpaceInDestinationDisk = 0xC0000013,


        DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup = 0x40000001,
        MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime = 0x40000002,
        FoundNewTypeNotConsidered = 0x40000003,
        BackupRestoreBeginPhase = 0x40000004,
        BackupRestoreObjectPhase = 0x40000005,

        ProperyTrue = 0x50000001,
        ProperyFalse = 0x50000002,
        ProperyBytes = 0x50000003,

        DBUTCTimeInvalid = 0xC0000200,
        DBBackupTimeInvalid = 0xC0000201,
        EventTypeInvalid = 0xC0000202,
        XmlHasExisted = 0xC0000203,
        XmlNoExist = 0xC0000204,
        XmlFileContentError = 0xC0000205,

        CannotHandleChangeEvent = 0xC0000206,
        InvalidCatalogObject = 0xC0000207,

        GR_NoSourceNode = 0xC0004000,
        GR_SourceNodesTypeInvalid = 0xC0010001,
        GR_NoDestSiteForSourceSite = 0xC0010002,


        GR_ConnectTmplSqlFailed = 0xC0010003,

        GR_OriginalSiteNotExist = 0xC0010004,
        GR_DstSiteAlreadyExist = 0xC0010005,
        GR_TargetLocationNotExist = 0xC0010006,
        GR_ParentLocationNotExist = 0xC0010007,
        GR_DstCanotBeParentOfSource = 0xC0010008,
        GR_DstSrcListTypeDifferent = 0xC0010009,
        GR_DstSrcSiteTypeDifferent = 0xC001000A,
        GR_DstSrcSiteCollectionTypeDifferent = 0xC001000B,
        GR_FeatureNotFound = 0xC001000C,
        GR_CreateSiteCollectionFailed = 0xC001000D,
        GR_DeleteSiteCollectionFailed = 0xC001000E,

        // Other names the callers use for the entries above.
        CommonSPSDocBackupException_CommonSPSDocServiceInformationRetriever5 = GetServiceInformationError,
        CommonSPSDocBackupException_CommonSPSDocInvalidParameterException5 = InvalidParameter,
        CommonSPSDocBackupException_CommonSPSDocMSSPSAPIErrorException6 = MSSPSAPIError,
        CommonSPSDocBackupException_CommonSPSDocDifferentialRestrictionException7 = DifferentialRestriction,
        CommonSPSDocBackupException_CommonSPSDocBackupComponentNotIntegrityException9 = BackupComponentNotIntegrity,
        CommonSPSDocBackupException_CommonSPSDocFullBackupDifferetialObjectNotMatchException10 = FullBackupFarmIsNotTheSameAsDifferentialBackupFarm,
        CommonSPSDocBackupException_CommonSPSDocSQLDataClientException10 = SQLDataClientError,
        CommonSPSDocBackupException_CommonSPSDocWindowsPermissionException11 = WindowsPermissionSettingError,
        CommonSPSDocBackupException_CommonSPSDocWindowsShareException12 = WindowsShareSettingError,
        CommonSPSDocBackupException_CommonSPSDocFarmObjectIdentifierNotMatch13 = PathNodeMatchFarmTopology,
        CommonSPSDocBackupHistoryFileNotFoundException_BackupHistoryFileNotFoundException0 = BackupHistoryFileNotFoundException,
        CommonSPSDocBackupRestoreCatalogXmlFileFormatException_SPSDocBackupRestoreCatalogXmlFileFormat16 = BackupRestoreCatalogXmlFileFormatIncorrect,
        CommonSPSDocBackup_NoEnoughFreeDiskSpace24 = NoEnoughFreeDiskSpaceInDestinationDisk,
        CommonSPSDocBackupRestoreBackupCatalogXmlFileInPackageFormatException_SPSDocBackupRestoreCatalogXmlFileInJobPackageFormat25 = BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect,
        /// <summary>
        /// Shares 0x40000002 with MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime and
        /// MC1073741826.
        /// </summary>
        SPSO12BrowseBeforeFirstStartingBrowseGenerateErr = MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime,
        DLE_SP_WEB_FEATURE_NOT_FOUND = GR_FeatureNotFound,
        CreateSiteCollectionFailed = GR_CreateSiteCollectionFailed,
        DeleteSiteCollectionFailed = GR_DeleteSiteCollectionFailed,
        SPSO12_MSG_ID_RESTORE_SITE_NOT_EXIST = GR_OriginalSiteNotExist,
        WorkProgressMessage = BackupRestoreBeginPhase,
        E15023001_DOC_LEVEL_OBJECT_NOT_FOUND = GR_NoSourceNode,
        E15023003_DOC_LEVEL_SOURCE_SITE_COLLECTION_MIX_WITH_OTHER_SOURCE_NODE = GR_SourceNodesTypeInvalid,
        E15023005_DOC_LEVEL_SOURCE_NODE_MISMATCHED_TO_DESTINATION = GR_NoDestSiteForSourceSite,
        E15023006_DOC_LEVEL_CANNOT_CONNECT_SQL = GR_ConnectTmplSqlFailed,
        E15023017_DOC_LEVEL_SITE_IS_DELETED = GR_OriginalSiteNotExist,
        E15023018_DOC_LEVEL_PARENT_URL_NOT_EXIST = GR_ParentLocationNotExist,
        W15023044_DOC_LEVEL_LIST_TEMPLATE_TYPE_WARNING = GR_DstSrcListTypeDifferent,
        W15023045_DOC_LEVEL_WEB_TEMPLATE_TYPE_WARNING = GR_DstSrcSiteTypeDifferent,
        W15023046_DOC_LEVEL_ROOT_WEB_TEMPLATE_TYPE_WARNING = GR_DstSrcSiteCollectionTypeDifferent,
        /// <summary>
        /// Same decimal-name pattern as in the catalog: 1073741826 is 0x40000002.
        /// </summary>
        MC1073741826 = MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime,
        MessageId_C073 = FoundNewTypeNotConsidered,
        INVALID_CHANGE_EVENT_TYPE = EventTypeInvalid,
        XML_FILE_HAS_EXISTED = XmlHasExisted,
        XML_FILE_NO_EXISTED = XmlNoExist,
        XMLFILE_CONTENT_ERROR = XmlFileContentError,
        CANNOT_HANDLE_CHANGE_EVENT = CannotHandleChangeEvent,
        INVALID_CATELOG_OBJECT = InvalidCatalogObject,
        /// <summary>
        /// The same value as Success. Either name may come back when a zero id is turned into a
        /// string.
        /// </summary>
        SPSO12_MSG_ID_OK = Success,
        ERROR_UNEXPECTED = UnexpectedError,

        // Messages with no entry of their own above.
        E15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED = 0xC001000F,
        E15023008_DOC_LEVEL_CANNOT_RESTOER_SITE_COLLECTION_TO_SAME_CONTENT_DB = 0xC0010010,

        /// <summary>
        /// One below UnexpectedError (0xFFFFFFFE against 0xFFFFFFFF). It has no counterpart in the
        /// catalog enum.
        /// </summary>
        Warning = 0xFFFFFFFE,
        UnexpectedError = 0xFFFFFFFF
    };

    /// <summary>
    /// Read-only pair: a localized message key plus a separate debug text.
    /// </summary>
    [Guid("FAD661F7-5C47-4743-AFAD-F51012D090C7")]
    public interface ISPSO12LocalizedMessage
    {
        string LocalizedMessageId { get; }

        string DebugMessage { get; }
    }

    /// <summary>
    /// Read-only view of one message: code, plain and localized text, and severity. Nothing here
    /// can change a message after it is created.
    /// </summary>
    [Guid("5DA1CD2F-8036-493c-B174-AA954C3C8BC2")]
    public interface ISPSO12Message
    {
        SPSO12MessageId Id { get; }

        string Content { get; }

        string LocalizedContent { get; }

        /// <summary>
        /// The severity sits apart from the Id, so a message's code and its level are read
        /// separately.
        /// </summary>
        SPSO12MessageSeverity Severity { get; }
    }

    /// <summary>
    /// Read-only list exposed by index and count only, with no members for adding or removing.
    /// </summary>
    [Guid("4722C915-ABB7-4ba6-8654-65DA2154E2BC")]
    public interface ISPSO12MessageList
    {
        int Count { get; }

        /// <summary>
        /// Access is by position, so callers walk the list with an index running from 0 up to
        /// Count.
        /// </summary>
        ISPSO12Message this[int index]
        {
            get;
        }
    }

    //
    // Additional messages displayed on the activity log.
    //
    [Guid("7D89836C-DE3F-4c85-A715-F73B601B06A4")]
    public enum SPSO12MessageSeverity : uint
    {
        /// <summary>
        /// The real levels run from 1 to 5 in rising order, so a numeric comparison such as
        /// severity &gt;= Warning selects Warning and Error.
        /// </summary>
        Verbose = 1,

        Debug = 2,

        Information = 3,
        Warning = 4,
        Error = 5,

        /// <summary>
        /// None is the largest uint, so a numeric test like severity &gt;= Error also matches None
        /// unless it is excluded first.
        /// </summary>
        None = UInt32.MaxValue,

        // Other names the callers use: Error is the highest real severity.
        ERROR = Error,
        /// <summary>
        /// ERROR and Error are different names with the same value. Enum.Parse is case-sensitive by
        /// default, and since both spellings exist, either parses to 5.
        /// </summary>
        SPSO12_MSG_SEVERITY_ERROR = Error,
        Critical = Error,
        SPSO12SeverityCritical = Error,
        FatalError = Error,
        FATAL = Error,
        WARNING = Warning,
        SPSO12SeverityHigh = Warning,
        /// <summary>
        /// The aliases map only onto Error, Warning and Information. Verbose and Debug have no
        /// second names.
        /// </summary>
        SPSO12SeverityInformational = Information
    }

    /// <summary>
    /// Has no access modifier, so it is internal to this assembly.
    /// </summary>
    enum SPSO12MessageDestination : uint
    {
        ToLog = 0x1,
        ToTrace = 0x2,
        /// <summary>
        /// 0x3 is the bitwise OR of ToLog (0x1) and ToTrace (0x2). A flag test with &amp; therefore
        /// can't tell it apart from both of those set together.
        /// </summary>
        ToActivityLog = 0x3
    }
}
