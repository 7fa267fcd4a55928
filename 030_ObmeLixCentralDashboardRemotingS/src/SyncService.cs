/*
 * Holds a maximum concurrency count and a flag for keeping full sync files.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public class SyncService
    {
        public int MaxConcurrentcount {get;set;}
        public bool KeepFullSyncFile { get; set; }
    }
}
