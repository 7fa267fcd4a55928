using System;
namespace Alvovio.GIR.GIRObjects {
	/// <summary>
	/// Stored as a byte, so the values must stay between 0 and 255. Values may be compared
	/// numerically, so keep the existing numbers.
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
        Ex2010IncorrectOS = 23
	} // Enum ErrorList
	/// <summary>
	/// Progress states reported through the state-change delegates. Most loading steps come in
	/// pairs of start and Complete values.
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
	}// CurrentState

	/// <summary>
	/// Carries the inputs for opening a mail store and the results that come back.
	/// </summary>
	public sealed class LoginInformation : BaseEntity {
		public ExchangeMailType ExchangeMailType;
		public string EdbFilePath = string.Empty;
		public string VSSWriterPath = string.Empty;
		public string LogFilePath = string.Empty;
		public string LogFilePrefix = string.Empty;
		public string StmFilename = string.Empty;
		/// <summary>
		/// Starts as a failure code, so a result that is never set does not read as Success.
		/// </summary>
		public ErrorList InitResult = ErrorList.FailedToStart2007Engine;
		/// <summary>
		/// -1 means no repair result has been recorded yet.
		/// </summary>
		public int RepairResult = -1;
		/// <summary>
		/// -1 means no login has been attempted yet.
		/// </summary>
		public int LoginResult = -1;
	} // Class LoginInformation
	public enum ExchangeMailType:byte {
		Type2003,
		Type2007,
        Type2010
	} // Enum ExchangeMailType
} // Namespace Alvovio.GIR.GIRObjects
