/*
 * Serializable record for one backup server: its name, a primary server name and two flags, as
 * plain auto-properties with no validation. Unset values stay null or false.
 */
using System;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [Serializable]
    public class BackupServerInfo
    {
        public string ServerName
        {
            get;
            set;
        }

        public string PrimaryServer
        {
            get;
            set;
        }

        public bool IsPrimaryServer
        {
            get;
            set;
        }

        public bool IsLinuxMediaServer
        {
            get;
            set;
        }
    }
}
