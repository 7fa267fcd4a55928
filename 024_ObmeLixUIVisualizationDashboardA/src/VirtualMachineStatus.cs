/*
 * Serializable per-VM status row returned by IDataAgent.GetVirtualMachineStatus. It holds host,
 * virtual center and proxy names, type codes, a recovery point count, two timestamps, the latest
 * status and a validity flag.
 */
using System;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [Serializable]
    public class VirtualMachineStatus
    {
        public string NodeName
        {
            get;
            set;
        }

        public string PhysicalMachine
        {
            get;
            set;
        }

        public string VirtualCenter
        {
            get;
            set;
        }

        public string Proxy
        {
            get;
            set;
        }

        public int Type
        {
            get;
            set;
        }

        /// <summary>
        /// A short, while the other codes here are int, so assigning from an int needs an explicit
        /// cast.
        /// </summary>
        public short OSType
        {
            get;
            set;
        }

        public int MostRecentRecoveryType
        {
            get;
            set;
        }

        public int RecoveryPointNum
        {
            get;
            set;
        }

        /// <summary>
        /// Both DateTime properties are value types and default to DateTime.MinValue when unset.
        /// </summary>
        public DateTime MostRecentRecoveryPoint
        {
            get;
            set;
        }

        public DateTime LastBackupTime
        {
            get;
            set;
        }

        public int MostRecentStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to false when unset.
        /// </summary>
        public bool IsBackupDataValid
        {
            get;
            set;
        }
    }
}
