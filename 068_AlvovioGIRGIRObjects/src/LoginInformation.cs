/*
 * Defines the numeric result codes and progress states passed between the restore parts, the mail
 * type enum, and a record of file paths, log settings and step results. Each enum gives several
 * names to one byte value, so the names are interchangeable in comparisons, and printing a value
 * may show any of its names.
 */
using System;
namespace Alvovio.GIR.GIRObjects {
	/// <summary>
	/// Each alias below takes the value of the member it names, so ErrorList.MOUNT_ERROR ==
	/// ErrorList.MountFailed is true, and a switch cannot list both as case labels.
	/// </summary>
	public enum ErrorList:byte {
		Success = 0,
		Fail = 1,
		Cancelled = 2,
		MissingEif = 3,
		FailedToStart2007Engine = 4,
		RunningOn32BitMachine = 5,
		UnableToFindMailEngine = 6,
		UnableToConnectToEngine = 7,
		PrepareFailed = 8,
		BadMessageStore = 9,
		CorruptImage = 10,
		V2IDriverNotFound = 11,
		NetworkUnavailable = 12,
		MountFailed = 13,
		VersionMountFailed = 14,
		OutlookNotInstalled = 15,
		OutOfDrives = 16,
		FailedToMapPath = 17,
		NoLicense = 18,
		MissingSpsInfo = 19,
		UnknownException = 20,
		MissingVCSP1x64 = 21,
		MissingVCSP1x64InstallFailure = 22,
        Ex2010IncorrectOS = 23,
		// The names the restore parts use.
		eNO_ERROR = Success, NO_ERROR = Success,
		Cancel = Cancelled,
		ERRORLIST_EIFNOTFOUND = MissingEif, FILE_NOT_FOUND = MissingEif,
		ERRORLIST_START_FAILED = FailedToStart2007Engine,
		ERRORLIST_ON32BIT = RunningOn32BitMachine,
		ERRORLIST_NOENGINE = UnableToFindMailEngine,
		ERRORLIST_PIPECONNECTFAILED = UnableToConnectToEngine,
		ERRORLIST_PREPARE_FAILED = PrepareFailed, REPAIR_FAILED = PrepareFailed,
		INVALID_DATA = BadMessageStore,
		ERRORLIST_CORRUPTIMAGE = CorruptImage,
		ERRORLIST_NODRIVER = V2IDriverNotFound,
		ERRORLIST_NONETWORK = NetworkUnavailable,
		ERRORLIST_MOUNT_FAILED = MountFailed, MOUNT_ERROR = MountFailed,
		ERRORLIST_VERSIONMOUNT = VersionMountFailed,
		ERRORLIST_OUTLOOK_MISSING = OutlookNotInstalled,
		/// <summary>
		/// Five names share OutOfDrives (16), so code that receives 16 cannot tell which of these
		/// conditions was meant.
		/// </summary>
		ERRORLIST_OUTOFDRIVES = OutOfDrives, NO_DRIVES = OutOfDrives, NOT_ENOUGH_DISKSPACE = OutOfDrives,
		E_SINK_OUT_OF_DRIVE_SPACE = OutOfDrives, Out_Of_Space_On_Recovery_Drive = OutOfDrives,
		ERRORLIST_FAILEDTOMAPPATH = FailedToMapPath, UNREACHABLE_PATH = FailedToMapPath,
		ERRORLIST_NOLICENSE = NoLicense,
		ERRORLIST_SPSINFONOTFOUND = MissingSpsInfo,
		ERRORLIST_UNKNOWN = UnknownException, PLUGIN_EXCEPTION = UnknownException,
		ERRORLIST_MISSING_VCSP1x64 = MissingVCSP1x64,
		ERRORLIST_MISSING_VCSP1x64_INSTALL_FAILURE = MissingVCSP1x64InstallFailure,
		ERRORLIST_OUTLOOK2010_INCORRECT_OS = Ex2010IncorrectOS,
		/// <summary>
		/// These six codes have no primary name and continue the numbering from 24 through 29. A
		/// new code needs an unused value no higher than 255, because reusing a value makes it an
		/// alias.
		/// </summary>
		eEXCHANGE_MAIL_PASSWORD_PROTECTED = 24,
		RECOVERYPOINT_NOT_EXIST = 25,
		BACKUP_SHAREPOINT_INIT_ERROR = 26,
		BACKUP_SHAREPOINT_API_OOD = 27,
		BACKUP_SHAREPOINT_FAILED_QUERY_SITE = 28,
		BACKUP_SHAREPOINT_NETWORK_ERROR = 29
	} // Enum ErrorList
	/// <summary>
	/// These are the progress steps passed to the state callbacks. As in ErrorList, each later
	/// alias equals its primary, so Cancelling and Cancelled are the same value, 5.
	/// </summary>
	public enum CurrentState: byte {
		NotStarted = 0,
		Mounting = 1,
		Repairing = 2,
		Connecting = 3,
		Complete = 4,
		Cancelled = 5,
		LoadingMailboxes = 6,
		LoadingMailboxesComplete = 7,
		LoadingMessages = 8,
		LoadingMessagesComplete = 9,
		LoadingFile = 10,
		LoadingFileComplete = 11,
		LoadingRecoveryPointFolder = 12,
		LoadingRecoveryPointFolderComplete = 13,
		Searching = 14,
		SearchComplete = 15,
		SearchCancelled = 16,
		Clear = 17,
		// The names the restore parts use.
		NotInitialized = NotStarted,
		MountingRestorePoint = Mounting,
		RepairingStorageGroup = Repairing,
		ConnectingToStorageGroup = Connecting,
		AllProcessesComplete = Complete,
		Cancelling = Cancelled,
		FindingMailboxes = LoadingMailboxes,
		FindingMailboxesComplete = LoadingMailboxesComplete,
		Retrieving = LoadingMessages,
		StopRetrieving = LoadingMessagesComplete,
		OPENING = LoadingFile, BACKUP_OPENING_FILE = LoadingFile,
		OPENED = LoadingFileComplete,
		SEARCHING = Searching, BACKUP_SEARCHING = Searching,
		SEARCHCOMPLETE = SearchComplete, BACKUP_SEARCH_COMPLETE = SearchComplete,
		SEARCHSTOPCOMPLETE = SearchCancelled, BACKUP_SEARCH_CANCELLED = SearchCancelled,
		IDLE = Clear,
	}// CurrentState

	/// <summary>
	/// InitResult starts at FailedToStart2007Engine (4) rather than Success, so it reports failure
	/// unless it is set. RepairResult and LoginResult are plain ints that start at -1, which no
	/// byte-based ErrorList value can equal.
	/// </summary>
	public sealed class LoginInformation : BaseEntity {
		/// <summary>
		/// This field has no initializer, so it starts as Type2003, the zero value.
		/// </summary>
		public ExchangeMailType ExchangeMailType;
		public string EdbFilePath = string.Empty;
		public string VSSWriterPath = string.Empty;
		public string LogFilePath = string.Empty;
		public string LogFilePrefix = string.Empty;
		public string StmFilename = string.Empty;
		public ErrorList InitResult = ErrorList.FailedToStart2007Engine;
		public int RepairResult = -1;
		public int LoginResult = -1;
	} // Class LoginInformation
	public enum ExchangeMailType:byte {
		Type2003,
		Type2007,
        Type2010,
		// The names the restore parts use.
		eExchange2003Mailbox = Type2003,
		eExchange2007Mailbox = Type2007,
		eExchange2010Mailbox = Type2010,
		/// <summary>
		/// Implicit values count on from the previous member, eExchange2010Mailbox (2):
		/// Exchange2003Central is 3 and Exchange2007Central is 4, up to WebDav at 8. Moving the
		/// aliases would shift these numbers.
		/// </summary>
		Exchange2003Central,
		Exchange2007Central,
		Office365,
		SharepointOnline,
		WebService,
		WebDav
	} // Enum ExchangeMailType
} // Namespace Alvovio.GIR.GIRObjects
