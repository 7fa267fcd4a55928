/*
 * Defines numeric error codes in bands of ten thousand, each band matching a name prefix: 1xxxx
 * Generic, 2xxxx EmailScheduling, 3xxxx SRMConfiguring, 4xxxx CentralManagement.
 */
namespace ObmeLix.CommunicationFoundation.Client
{
    public enum ServerErrorCode
    {
        /// <summary>
        /// Because every value is explicit, casting 40005 gives CentralManagement_PortIsInUse,
        /// while an unlisted number still casts but matches no member.
        /// </summary>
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
        CentralManagement_SqlServerDeadlock = 40008,
    }
}
