using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// Results of the backup engine functions; the engine's own non-zero codes pass through as
    /// they are.
    /// </summary>
    public enum CommunicationFoundationErrorCode
    {
        CommunicationFoundationErrorCodeParameterOK = 0,
        CommunicationFoundationErrorCodeInternalError = ErrorCode.Generic_UnknownError,
    }

    /// <summary>
    /// Fault codes of the sync service.
    /// </summary>
    public enum Errors
    {
        ErrorSessionTimeOut = ErrorCode.Generic_Timeout,
    }

    /// <summary>
    /// asnode.DRBackup values of a backup that holds disaster recovery information.
    /// </summary>
    public enum DisasterRecoveryBackupStatus : short
    {
        Single = 3,
        Duplicated = 4,
    }
}

namespace ObmeLix.CommunicationFoundation.Impl.Reports.Helpers
{
    /// <summary>
    /// Alert priorities as indexes into ColorUtil's priority colours.
    /// </summary>
    public static class PriorityStatus
    {
        public const int NONE = 0;
        public const int INFORMATION = 1;
        public const int WARNING = 2;
        public const int ERROR = 3;
        public const int CRITICAL = 4;
    }
}
