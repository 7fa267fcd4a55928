/*
 * Serializable per-node row returned by IDataAgent.GetSnapshotReportData. It holds hardware counts
 * and sizes as ints, plus OS name, service pack, latest backup status and tier.
 */
namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [System.Serializable]
    public class SnapshotReportData
    {
        public string NodeName
        {
            get;
            set;
        }

        public int NumCPUs
        {
            get;
            set;
        }

        public int CPUSpeed
        {
            get;
            set;
        }

        public int Disks
        {
            get;
            set;
        }

        public int Volumes
        {
            get;
            set;
        }

        public int MemorySize
        {
            get;
            set;
        }

        public int NicCards
        {
            get;
            set;
        }

        public string OSName
        {
            get;
            set;
        }

        public string ServicePack
        {
            get;
            set;
        }

        public int MostRecentBackupStatus
        {
            get;
            set;
        }

        /// <summary>
        /// An int tier value; NodeInfo and VMInfo name their int tier property NodeTier instead.
        /// </summary>
        public int Tier
        {
            get;
            set;
        }
    }
}
