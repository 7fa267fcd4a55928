/*
 * Serializable record of one node, as returned by IDataAgent.GetAllNodesInfo: names, addresses,
 * tier, agent flags, version parts and the last backup result.
 */
using System;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [Serializable]
    public class NodeInfo
    {
        public string NodeName
        {
            get;
            set;
        }

        public string BackupServer
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime is a value type, so an unset record reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LastBackupTime
        {
            get;
            set;
        }

        public int LastBackupStatus
        {
            get;
            set;
        }

        public string Subnet
        {
            get;
            set;
        }

        public string IPAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same int type as the nodeTier filter of the IDataAgent node queries.
        /// </summary>
        public int NodeTier
        {
            get;
            set;
        }

        public int AgentTypeFlags
        {
            get;
            set;
        }

        public int MajorVersion
        {
            get;
            set;
        }

        public int MinorVersion
        {
            get;
            set;
        }
    }
}
