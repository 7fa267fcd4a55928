/*
 * Shared internal static readonly values: phase done 100, monitor check interval 1000, abort
 * cleanup sleep 10000, a failure node name with error count 1, and a mutex name.
 */
namespace ObmeLix.Agent.SPSO12
{
    internal static class SPSO12Defines
    {
        internal static readonly int SPBackupRestorePhaseTypeDone = 100;
        internal static readonly int ThreadMonitorCheckInterval = 1000;
        internal static readonly int AbortCleanupSleepTime = 10000;
        internal static readonly string CustomizedSPHistoryObjectNodeFailure = "PellaRa SharePoint 2007 DB Level Agent Failure";
        internal static readonly int CustomizedSPHistoryObjectNodeErrorCount = 1;
        internal static readonly string AgentHomeBackupRestoreCatalogXmlFileMutexName = "A8778FAF-39D6-459f-AD84-256ABA999A83_SPSO12";
    }
}
