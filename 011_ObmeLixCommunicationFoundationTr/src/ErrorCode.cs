/*
 * Lists service error codes grouped by range: 10xxx generic, 20xxx email scheduling, 30xxx SRM
 * configuring and 40xxx central management; the later names reuse these values so callers can use
 * either spelling.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    public enum ErrorCode
    {
        Generic_BadParameter = 10001,
        Generic_DBError = 10002,
        Generic_UnknownError = 10003,
        Generic_Failed = 10004,
        Generic_Timeout = 10005,

        EmailScheduling_NameConflict = 20001,
        EmailScheduling_NotFound = 20002,

        SRMConfiguring_SRMServiceNotReady = 30001,
        SRMConfiguring_ProberIsBusy = 30002,

        CentralManagement_BranchIdNotFound = 40001,
        CentralManagement_BranchGroupIdNotFound = 40002,
        CentralManagement_NameHasBeenUsed = 40003,
        CentralManagement_StringTooLong = 40004,
        CentralManagement_PortIsInUse = 40005,
        CentralManagement_FailedToSaveConfiguration = 40006,
        CentralManagement_FailedToRestartService = 40007,
        /// <summary>
        /// 40004 and 40008 are the only central management codes with no alias below.
        /// </summary>
        CentralManagement_SqlServerDeadlock = 40008,
        CentralManagement_RemoveLicenseFailed = 40009,

        // Other names the callers use: an alias has the value of the member it names.
        BadParameter = Generic_BadParameter,
        /// <summary>
        /// Four names share 10001 here; comparing a code with any of them gives the same result,
        /// but Enum.ToString of a shared value may return any of its names.
        /// </summary>
        InvalidArgument = Generic_BadParameter,
        InvalidInputParams = Generic_BadParameter,
        GeneralNullArgument = Generic_BadParameter,
        DBError = Generic_DBError,
        DatabaseException = Generic_DBError,
        DbOperationFailed = Generic_DBError,
        UnknownError = Generic_UnknownError,
        OtherExceptions = Generic_UnknownError,
        Failed = Generic_Failed,
        Timeout = Generic_Timeout,
        ScheduleNameDuplicate = EmailScheduling_NameConflict,
        ScheduleNotFound = EmailScheduling_NotFound,
        ScheduleNotExists = EmailScheduling_NotFound,
        DataProbingNeverRun = SRMConfiguring_SRMServiceNotReady,
        DataProbingRunning = SRMConfiguring_ProberIsBusy,
        BranchIDNotFound = CentralManagement_BranchIdNotFound,
        BranchGroupIDNotFound = CentralManagement_BranchGroupIdNotFound,
        NameHasBeenUsed = CentralManagement_NameHasBeenUsed,
        PortIsInUse = CentralManagement_PortIsInUse,
        FailedToSaveConfiguration = CentralManagement_FailedToSaveConfiguration,
        FailedToRestartService = CentralManagement_FailedToRestartService,
        FailedToRemoveLicense = CentralManagement_RemoveLicenseFailed,
        /// <summary>
        /// These three are new values, not aliases, and each takes the next free number in its
        /// range: 40010 follows 40009, and 10006 and 10007 follow 10005.
        /// </summary>
        LicenseExpired = 40010,
        BackendCannotSyn = 10006,
        UnknownUserId = 10007,
    };
}
