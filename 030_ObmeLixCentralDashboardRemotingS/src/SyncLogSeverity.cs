/*
 * Sync log severities 0 to 2, each with one alias name.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum SyncLogSeverity { LS_MESSAGE, LS_WARNING, LS_ERROR,
        INFO = LS_MESSAGE, WARNING = LS_WARNING, ERROR = LS_ERROR };
}
