/*
 * Defines the COM contracts (each with a fixed GuidAttribute), enums and constants used to drive
 * SharePoint farm backup, catalog and restore work. ISPSO12ServicedComponent yields an
 * ISPSO12Manager, and that manager creates every other manager and option object, returning it
 * through a ref parameter and reporting status as ISPSO12CallResultInformation. The factory
 * signatures fix a build order: a backup option precedes CreateSPSO12BackupManager, whose result
 * feeds both catalog managers, while a restore manager needs a restore catalog manager and a
 * restore option. Browse and catalog results come back as Count-plus-indexer lists, and the
 * internal enums and SPSO12Defines hold values shared inside the assembly.
 */
namespace ObmeLix.Agent.SPSO12 {
	using System;
	using System.IO;
	using ObmeLix.Agent.Database;
	using ObmeLix.Agent.SharePoint.DBLevel.Backup;
	using ObmeLix.Agent.SharePoint.DBLevel.Restore;
	using ObmeLix.Backup.AFCommons;
	using ObmeLix.Backup.CatalogUIUtilities;
	using Microsoft.SharePoint.Administration;
	
	


	/// <summary>
	/// FullBackup starts at 1 and DifferentialBackup follows as 2; no member has the value 0, so a
	/// default-initialized SPSO12BackupMethod names no method.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "9D9A3854-034D-4c1b-9DDA-8CDF7D104BCF" ) ]
	public enum SPSO12BackupMethod : uint {
		FullBackup = 1,
		DifferentialBackup
	}


	/// <summary>
	/// OverwriteRestore is 1 and NewRestore becomes 2; as with the backup method, 0 is left
	/// unnamed.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "1DA452D1-49FD-4cea-A44C-DF2586E8E8CB" ) ]
	public enum SPSO12RestoreMethod : uint {
		OverwriteRestore = 1,
		NewRestore
	}


	/// <summary>
	/// Kinds of farm objects, numbered in blocks of one hundred: for example the content and search
	/// databases sit in 401 to 405 and list kinds in 701 to 703. Unknown is 0, which is also what
	/// an uninitialized value of this type holds.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "BB518F30-2DA3-4bed-A527-161BF8E73B10" ) ]
	public enum SPSO12SPBackupRestoreObjectDetailType : uint {
		Unknown = 0,

		Farm = 101,

		ConfigurationDatabase = 201,
		UserWebService = 202,
		WSSAdministrationWebService = 203,
		SharedServiceProvider = 204,
		GlobalSearchSettings = 205,
        SsoDatabase = 206,
        WSSServicesSearch = 207,

		UserWebApplication = 301,
		WSSAdministrationWebApplication = 302,
		SSPAdministrationWebApplication = 303,
		SSPDatabase = 304,
		SSPUserProfileApplication = 305,
		SSPSessionStateSharedApplication = 306,
		SSPSearchIndex = 307,
		WSSSearchinstance = 308,
		ProjectPSISharedApplication = 309,
	    
		UserWebApplicationContentDatabase = 401,
		WSSAdministrationWebApplicationContentDatabase = 402,
		SSPAdministrationWebApplicationContentDatabase = 403,
		SSPSearchIndexDatabase = 404,
		WSSSearchInstanceDatabase = 405,

		Site = 502,

		Web = 601,

		DocumentLibray = 701,
		Announcement = 702,
		GeneralList = 703,

		ListItem = 801,
		File = 802,
		Folder = 803,

		Version = 901

	}//SPBackupRestoreObjectDetailType;

	




	/// <summary>
	/// Directory is 6 and File, by implicit increment, is 7.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "95B11068-D203-4089-8A72-E6DB519F7EC4" ) ]
	public enum SPSO12ObjectDirectoryOrFileType : uint {
		Directory = 6,
		File
	}


	/// <summary>
	/// Extends the restore lifecycle of ISPSO12RestoreManager with three setters that supply
	/// options, the SQL instance and credentials, and the destination path; the four restore
	/// options are ints, not bools.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "A34A2282-0A07-4ea4-BF09-DBE100BD1A0C" ) ]
	public interface IGranularRestoreManager : ISPSO12RestoreManager {
		ISPSO12CallResultInformation SetRestoreOptions( int includeVersion, int includeSecurity, int updateVersion, int userInfoDateTime );
		ISPSO12CallResultInformation SetSqlInstance( string dataFileLocation, string sqlInstance, string userName, string password );
		ISPSO12CallResultInformation SetDestinationNodePath( string nodePath );
	}


	/// <summary>
	/// Every member besides GenerateCatalogInformation is a getter, so this interface gives callers
	/// no way to alter the catalog it exposes.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "CE83AE22-4448-4168-8FCA-815F5651CC44" ) ]
	public interface ISPSO12BackupCatalogManager {
		ISPSO12CallResultInformation GenerateCatalogInformation();
		ISPSO12CatalogNodeList CatalogNodeList { get; }
		string DirectoryName { get; }
		string BackupId { get; }
		string BackupParentId { get; }
		ISPSO12CatalogRelatedFileList CatalogRelatedFileListAll { get; }
		int MaxSelfId { get; }
	}


	[ System.Runtime.InteropServices.GuidAttribute( "EA2F8A4D-2F4D-403b-B52B-B3360DA4B390" ) ]
	public interface ISPSO12BackupManager {
		ISPSO12CallResultInformation GenerateBackupInformation();
		/// <summary>
		/// isConvertBackupMethod is passed by ref, so the implementation can write a new value into
		/// the caller's variable.
		/// </summary>
		ISPSO12CallResultInformation PrepareForBackup( ref bool isConvertBackupMethod );
		ISPSO12CallResultInformation CheckBackupPrerequisite();
		ISPSO12CallResultInformation RunBackup();
		ISPSO12CallResultInformation PostBackup();
		ISPSO12CallResultInformation CleanUpForBackup( bool lastResult );
		/// <summary>
		/// Status comes back by filling the ref argument with an ISPSO12BackupRestoreStatus that
		/// holds a percentage and a message list.
		/// </summary>
		ISPSO12CallResultInformation GetBackupStatus( ref ISPSO12BackupRestoreStatus backupStatus );
		ISPSO12CallResultInformation Abort();
		void RunDispose();
		bool IsBackupCompleted { get; }
		bool BackupResult { get; }
		bool IsAbort { get; }
		ulong TotalDiskSizeRequired { get; }
		/// <summary>
		/// Takes its flag by ref, so the caller's bool may be changed by the call.
		/// </summary>
		void SetPurgeDataAfterBackup( ref bool bPurgeData );
	}


	/// <summary>
	/// Only BackupMethod and PurgeDataAfterBackup have setters; the farm object, folder path,
	/// thread count, verbosity and progress value are fixed once CreateSPSO12BackupOption builds
	/// the option.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "2F682E4F-31F9-4144-A93C-0BACDE8DD3AC" ) ]
	public interface ISPSO12BackupOption {
		ISPSO12FarmObjectIdentifier FarmObjectIdentifier { get; }
		string SharedFolderPath { get; }
		SPSO12BackupMethod BackupMethod { get; set; }
		int BackupThreads { get; }
		bool IsVerbose { get; }
		int UpdateProgress { get; }
		bool PurgeDataAfterBackup { get; set; }
	}


	[ System.Runtime.InteropServices.GuidAttribute( "A5C4C9AF-3E62-4d3d-B881-0F057EB60E56" ) ]
	public interface ISPSO12BackupRestoreStatus {
		int CompletedPercentage { get; }
		ISPSO12MessageList StatusUpdatedMessageList { get; }
	}


	/// <summary>
	/// Nodes are addressed two ways: farm-level calls take an ISPSO12FarmObjectIdentifier, while
	/// the DocLevel calls take a plain string path.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "74BF5D3E-FAE5-4468-93C3-FB7CC04E42E7" ) ]
	public interface ISPSO12BrowseManager {
		ISPSO12CallResultInformation ReloadFarm();
		ISPSO12CallResultInformation GetPropertyList( ISPSO12FarmObjectIdentifier farmObjectIdentifier, ref ISPSO12BrowseNodePropertyList propertyList );
		ISPSO12CallResultInformation GetChildrenList( ISPSO12FarmObjectIdentifier farmObjectIdentifier, ref ISPSO12BrowseNodeList childrenList );
		ISPSO12CallResultInformation GetDocLevelChildrenList( string strPath, ref ISPSO12BrowseNodeList childrenList );
		ISPSO12CallResultInformation GetDocLevelPropertyList( string strPath, ref ISPSO12BrowseNodePropertyList propertyList );
		/// <summary>
		/// The in-use size is written into the ref ulong, leaving the return value for the call
		/// result.
		/// </summary>
		ISPSO12CallResultInformation GetFarmInuseSizeInfo( ref ulong farmInuseSize );
	}


	[ System.Runtime.InteropServices.GuidAttribute( "378C5BAA-740F-4250-B665-CEF3F0CA7E7C" ) ]
	public interface ISPSO12BrowseNode {
		string Id { get; }
		string Name { get; }
		SPSO12SPBackupRestoreObjectDetailType Type { get; }
		bool CanSelectForBackup { get; }
	}


	[ System.Runtime.InteropServices.GuidAttribute( "33E7D18C-3784-4a22-9E6A-618F58487137" ) ]
	public interface ISPSO12BrowseNodeList {
		int Count { get; }
		ISPSO12BrowseNode this[ int index ] { get; }
	}


	[ System.Runtime.InteropServices.GuidAttribute( "A14E859F-7F59-4fc0-8A7D-FF0E026CC0E5" ) ]
	public interface ISPSO12BrowseNodeProperty {
		string Key { get; }
		ISPSO12BrowseNodePropertyValue Value { get; }
	}


	[ System.Runtime.InteropServices.GuidAttribute( "20070BEE-9881-4224-A14E-1266E279A4BD" ) ]
	public interface ISPSO12BrowseNodePropertyList {
		int Count { get; }
		ISPSO12BrowseNodeProperty this[ int index ] { get; }
	}


	/// <summary>
	/// The three Is flags pair with the three value getters, telling which one to read; the last
	/// getter returns a property list, so property values can nest to any depth.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "55BC6CA0-5806-4239-85E9-ECC716A204D6" ) ]
	public interface ISPSO12BrowseNodePropertyValue {
		bool IsString { get; }
		bool IsStringArrayList { get; }
		bool IsISPSO12BrowseNodePropertyList { get; }
		string StringValue { get; }
		ISPSO12StringArrayList StringArrayListValue { get; }
		ISPSO12BrowseNodePropertyList ISPSO12BrowseNodePropertyListValue { get; }
	}


	/// <summary>
	/// CallResult holds an SPSO12MessageId code, MessageList the accompanying messages and
	/// IsSucceed the pass or fail flag.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "DF5449A6-6F1C-4d23-8FA9-0E5D3AEAED93" ) ]
	public interface ISPSO12CallResultInformation {
		SPSO12MessageId CallResult { get; }
		ISPSO12MessageList MessageList { get; }
		bool IsSucceed { get; }
	}


	[ System.Runtime.InteropServices.GuidAttribute( "68DF41C8-2C45-4fb6-B830-9D61AB9A2215" ) ]
	public interface ISPSO12CatalogData {
		ISPSO12CallResultInformation SerializeXmlToString( ref string serializedXml );
		ISPSO12CatalogRelatedFileList CatalogRelatedFileList { get; }
	}


	/// <summary>
	/// ParentId and SelfId link nodes into a tree by int id, ObjectDirectoryOrFileType marks a node
	/// as Directory or File, and CatalogData gives the per-node XML and related files.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "733BC425-D68A-40c2-9DAA-164CA325B789" ) ]
	public interface ISPSO12CatalogNode {
		string Name { get; }
		string FullPath { get; }
		int ParentId { get; }
		int SelfId { get; }
		string ObjectId { get; }
		SPSO12SPBackupRestoreObjectDetailType ObjectDetailType { get; }
		SPSO12ObjectDirectoryOrFileType ObjectDirectoryOrFileType { get; }
		bool CanRestore { get; }
		bool CanSelectForRestore { get; }
		bool IsBackupTopNode { get; }
		bool IfChildNodeBackup { get; }
		ISPSO12CatalogData CatalogData { get; }
		ulong Size { get; }
	}


	[ System.Runtime.InteropServices.GuidAttribute( "0443C7B8-E02C-4225-A90E-314F96784090" ) ]
	public interface ISPSO12CatalogNodeList {
		int Count { get; }
		ISPSO12CatalogNode this[ int index ] { get; }
	}


	/// <summary>
	/// ChunkNumber and ChunkOffset are the only settable members, so a file's placement can be
	/// assigned after the entry exists while its name, size and kind stay fixed.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "E1A475BF-CB2D-44fa-B59A-835BAB18D35D" ) ]
	public interface ISPSO12CatalogRelatedFile {
		bool IsCommonFile { get; }
		bool IsDirectory { get; }
		string FileName { get; }
		long FileSize { get; }
		long ChunkNumber { get; set; }
		long ChunkOffset { get; set; }
	}


	[ System.Runtime.InteropServices.GuidAttribute( "A6759A16-6062-4d46-AA76-7C52E16F4D7E" ) ]
	public interface ISPSO12CatalogRelatedFileList {
		string DirectoryName { get; }
		int Count { get; }
		ISPSO12CatalogRelatedFile this[ int index ] { get; }
		long TotalFileSize { get; }
	}


	/// <summary>
	/// CheckinitCatalogfinish and CheckMonitorfinished report completion through an out bool,
	/// separate from the call result, while IsGenerateCatalogSucceed and IsMonitorSucceed carry the
	/// outcome.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "FB230BED-473E-49f3-93C9-9002867E69FC" ) ]
	public interface ISPSO12DocLevelCatalogManager {
		ISPSO12CallResultInformation GenerateInitCatalog();
		ISPSO12CallResultInformation BeginGenerateCatalogInfo( string strContentDBId, int DBSelfId, int MaxSelfId );
		/// <summary>
		/// Hands back one catalog node per call through the out parameter.
		/// </summary>
		ISPSO12CallResultInformation Next( out ISPSO12CatalogNode catalogNode );
		bool canDoDocLevelRestore();
		bool CheckIsValidDocLevelCatalogObj( string strObjectId );
		ISPSO12CallResultInformation DoMonitor();
		ISPSO12CallResultInformation CheckMonitorfinished( out bool bfinish );
		bool IsMonitorSucceed { get; }
		ISPSO12CallResultInformation CheckinitCatalogfinish( out bool bfinish );
		bool IsGenerateCatalogSucceed { get; }
		ISPSO12CallResultInformation AbortGenerateinitCatalog();
		ISPSO12CallResultInformation CatalogResult { get; }
	}


	/// <summary>
	/// Path is read together with IsGUID, the same pair that CreateFarmObjectIdentifier takes as
	/// arguments.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "03959C03-F7C0-49df-BDC6-043008A5DB4F" ) ]
	public interface ISPSO12FarmObjectIdentifier {
		string Path { get; }
		bool IsGUID { get; }
	}


	/// <summary>
	/// Account lists travel as ISPSO12StringArrayList; removeExisting and errorIfNotFound let the
	/// caller choose how an existing or absent share is handled.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "B6BA488B-880D-429d-8ED8-AEFE1E8A21C2" ) ]
	public interface ISPSO12FolderManager {
		ISPSO12CallResultInformation GetSharedFolderPermissionAccountListForBackup( ISPSO12FarmObjectIdentifier farmObjectIdentifier, string sharedFolderResidenceMachineName, ref ISPSO12StringArrayList accountList );
		ISPSO12CallResultInformation GetSharedFolderPermissionAccountListForRestore( string sharedFolderResidenceMachineName, ref ISPSO12StringArrayList accountList );
		ISPSO12CallResultInformation SetFolderPermission( string folderPath, ISPSO12StringArrayList accountList );
		ISPSO12CallResultInformation SetFolderSharedWithPermission( string folderPath, string sharedName, string sharedDescription, ISPSO12StringArrayList accountList, bool removeExisting, bool errorIfNotFound );
		ISPSO12CallResultInformation RemoveFolderShared( string sharedName, bool errorIfNotFound );
	}


	[ System.Runtime.InteropServices.GuidAttribute( "1CF40DC7-5850-4641-AD62-637062B93CC6" ) ]
	public interface ISPSO12Manager {
		/// <summary>
		/// The environment's version comes back split across four ref ints.
		/// </summary>
		ISPSO12CallResultInformation CheckSPSO12Environment( ref int build, ref int major, ref int minor, ref int revision );
		ISPSO12CallResultInformation CreateFarmObjectIdentifier( string path, bool isGUID, ref ISPSO12FarmObjectIdentifier farmObjectIdentifier );
		ISPSO12CallResultInformation CreateSPSO12BrowseManager( ref ISPSO12BrowseManager browseManager );
		ISPSO12CallResultInformation CreateSPSO12FolderManager( bool isEveryOneFullControl, ref ISPSO12FolderManager folderManager );
		ISPSO12CallResultInformation CreateSPSO12BackupOption( ISPSO12FarmObjectIdentifier farmObjectIdentifier, string sharedFolderPath, SPSO12BackupMethod backupMethod, int backupThreads, bool isVerbose, int updateProgress, bool purgeDataAfterBackup, ref ISPSO12BackupOption backupOption );
		ISPSO12CallResultInformation CreateSPSO12BackupManager( ISPSO12BackupOption backupOption, ref ISPSO12BackupManager backupManager );
		ISPSO12CallResultInformation CreateSPSO12BackupCatalogManager( ISPSO12BackupManager backupManager, ref ISPSO12BackupCatalogManager backupCatalogManager );
		/// <summary>
		/// The object id is passed as a string here, while ISPSO12RestoreOption.ObjectId exposes a
		/// Guid.
		/// </summary>
		ISPSO12CallResultInformation CreateSPSO12RestoreOption( string objectId, string sharedFolderPath, SPSO12RestoreMethod restoreMethod, bool isVerbose, int updateProgress, bool entireFarmRestore, string farmAdministratorLoginName, string farmAdministratorPassword, bool continueRestoreIfFailure, ref ISPSO12RestoreOption restoreOption );
		ISPSO12CallResultInformation CreateSPSO12RestoreCatalogManager( string restoreObjectIdListString, string serializedXml, ref ISPSO12RestoreCatalogManager restoreCatalogManager );
		ISPSO12CallResultInformation CreateSPSO12RestoreManager( ISPSO12RestoreCatalogManager restoreCatalogManager, ISPSO12RestoreOption restoreOption, ref ISPSO12RestoreManager restoreManager );
		ISPSO12CallResultInformation CreateSPSO12DocLevelCatalogManager( ISPSO12BackupManager backupManager, ref ISPSO12DocLevelCatalogManager docLevelCatalogManager );
		/// <summary>
		/// Unlike the other factories, the ref result is not the last parameter; the int
		/// isRestoreToOriginalLocation follows it.
		/// </summary>
		ISPSO12CallResultInformation CreateGranularRestoreManager( string restoreParams, string contentDBId, string dbLevelDumpFolder, ref IGranularRestoreManager restoreManager, int isRestoreToOriginalLocation );
		ISPSO12CallResultInformation CreateBackupHistoryXmlToolsMgr( ref IBackupHistoryXmlToolsMgr xmlToolsMgr );
	}


	/// <summary>
	/// Built from an id list string and a catalog XML string; for each restore object id it returns
	/// the identifier by name path or by id path, its catalog nodes and its related files.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "722EE6AF-F201-4d71-AB88-7C5274CDD412" ) ]
	public interface ISPSO12RestoreCatalogManager {
		ISPSO12CallResultInformation GenerateCatalogInformation();
		ISPSO12FarmObjectIdentifier RetrieveRestoreObjectFarmObjectIdentifierFullPathName( string restoreObjectId );
		ISPSO12FarmObjectIdentifier RetrieveRestoreObjectFarmObjectIdentifierFullPathId( string restoreObjectId );
		ISPSO12CatalogNodeList RetrieveRestoreObjectCatalogNodeList( string restoreObjectId );
		ISPSO12CatalogRelatedFileList RetrieveRestoreObjectCatalogRelatedFileList( string restoreObjectId );
		ISPSO12CatalogRelatedFileList CatalogRelatedFileListNeedAll { get; }
		string DirectoryName { get; }
	}


	/// <summary>
	/// Same shape as ISPSO12BackupManager: lifecycle calls returning call results, a status fetch
	/// through a ref argument, and bool getters for completion, result and abort.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "D12ED504-84F6-4554-8B58-1051941A40AF" ) ]
	public interface ISPSO12RestoreManager {
		ISPSO12CallResultInformation PrepareForRestore();
		ISPSO12CallResultInformation CheckRestorePrerequisite();
		ISPSO12CallResultInformation RunRestore();
		ISPSO12CallResultInformation PostRestore();
		ISPSO12CallResultInformation CleanUpForRestore( bool lastRestore );
		ISPSO12CallResultInformation GetRestoreStatus( ref ISPSO12BackupRestoreStatus backupStatus );
		ISPSO12CallResultInformation Abort();
		void RunDispose();
		bool IsRestoreCompleted { get; }
		bool RestoreResult { get; }
		bool IsAbort { get; }
	}


	/// <summary>
	/// All members are getters, so a restore option cannot change after CreateSPSO12RestoreOption
	/// builds it.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "77913CD6-99F4-465f-975B-F4F8DE7DC05E" ) ]
	public interface ISPSO12RestoreOption {
		Guid ObjectId { get; }
		string SharedFolderPath { get; }
		SPSO12RestoreMethod RestoreMethod { get; }
		bool IsVerbose { get; }
		int UpdateProgress { get; }
		bool EntireFarmRestore { get; }
		string FarmAdministratorLoginName { get; }
		string FarmAdministratorPassword { get; }
		bool ContinueRestoreIfFailure { get; }
	}


	/// <summary>
	/// Entry point of the object graph: it hands out the ISPSO12Manager through a ref parameter,
	/// and RunDispose is exposed as its own call.
	/// </summary>
	[ System.Runtime.InteropServices.GuidAttribute( "76F6F361-742C-4883-842C-8735D6FC66DE" ) ]
	public interface ISPSO12ServicedComponent {
		ISPSO12CallResultInformation CreateSPSO12Manager( ref ISPSO12Manager manager );
		void RunDispose();
	}


	[ System.Runtime.InteropServices.GuidAttribute( "65FBEE74-05E8-4ac9-98FC-48D36B48B2BC" ) ]
	public interface ISPSO12StringArrayList {
		int Count { get; }
		string this[ int index ] { get; }
	}


}//namespace ObmeLix.Agent.SPSO12


namespace ObmeLix.Agent.SPSO12 {
    using System;
    using System.IO;
    using ObmeLix.Backup.AFCommons;
    using ObmeLix.Backup.CatalogUIUtilities;
    using ObmeLix.Agent.Database;
    using ObmeLix.Agent.SharePoint.DBLevel.Backup;
    using ObmeLix.Agent.SharePoint.DBLevel.Restore;
    using Microsoft.SharePoint.Administration;
    using System.Data.SqlClient;
    using System.IO.Compression;


    /// <summary>
    /// Full is 1, Change 2 and Read 3.
    /// </summary>
    internal enum SPSO12AccessType: uint
    {
        Full = 1,
        Change,
        Read
    }

    /// <summary>
    /// Farm is 1, then Database through Others run 2 to 6 in declaration order.
    /// </summary>
    internal enum CatalogDataObjectType : uint
    {
        Farm = 1,
        Database,
        WebApplication,
        SearchAdminDatabase,
        IisWebServiceApplicationProxy,
        Others
    }
}

namespace ObmeLix.Agent.SPSO12 {
	/// <summary>
	/// Fields are static readonly rather than const, so their values are read from the field at run
	/// time instead of being copied into the using code at compile time.
	/// </summary>
	internal static class SPSO12Defines {

		public static readonly int SPBackupRestorePhaseTypeDone = 100;
		public static readonly int ThreadMonitorCheckInterval = 1000; //1s
		public static readonly int AbortCleanupSleepTime = 10000;     //10s


		/// <summary>
		/// Failure label paired with an error count of 1 in the next field.
		/// </summary>
		public static readonly string CustomizedSPHistoryObjectNodeFailure                         = "PellaRa SharePoint 2007 DB Level Agent Failure";
		public static readonly int    CustomizedSPHistoryObjectNodeErrorCount                      = 1;
        
		/// <summary>
		/// Lock name for the agent home catalog XML file; every user of the lock must use this
		/// exact string, since a different string names a different lock.
		/// </summary>
		public static readonly string AgentHomeBackupRestoreCatalogXmlFileMutexName        ="A8778FAF-39D6-459f-AD84-256ABA999A83_SPSO12";
	}	
}//namespace ObmeLix.Agent.SPSO12
