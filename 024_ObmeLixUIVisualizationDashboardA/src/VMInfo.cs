/*
 * Serializable record of one virtual machine, returned by IDataAgent.GetAllVMInfo. It carries the
 * same tier, agent flag, version and last backup fields as NodeInfo, plus host, virtual center and
 * proxy names.
 */
using System;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    [Serializable]
    public class VMInfo
    {
        public string VMName
        {
            get;
            set;
        }

        /// <summary>
        /// Has the same int type as the vmType parameter of GetVirtualMachineStatus.
        /// </summary>
        public int VMType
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

        public string VCBProxy
        {
            get;
            set;
        }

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

        public string LastBackupServer
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable DateTime: even with no backup recorded it holds a value, DateTime.MinValue
        /// by default.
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
    }
}
