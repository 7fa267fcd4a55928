/*
 * Holds settings shared by the installation wizard pages as static properties for the whole
 * process: the chosen configuration type, the SQL Server type, install flags and whether edge
 * configuration should be removed.
 */
#region using


using ALROREN.CentralManager.CentralInstallConfig.Resources;
using ObmeLix.CentralDashboard.RemotingService;
using static ObmeLix.CentralDashboard.CentralManager.Utilities.ASDB;
using ObmeLix.CentralDashboard.RegHelper;

#endregion

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    class GlobalConfiguration
    {
        #region const

        public const string DomainServiceName = "CASUnivDomainSvr";
        public const string ControllerServiceName = "CASSvcControlSvr";
        public const string GlobalConfigFileName = "PrimaryServerConfig.ini";

        #endregion const

        public static ConfigType ConfigServerType { get; set; }

        public static ServerType SQLServerType { get; set; }

        public static bool IsCentralInstalled { get; set; }

        public static bool IsBranchInstalled { get; set; }

        public static bool IsRemoveEdgeConfig { get; set; }

        /// <summary>
        /// Defaults apply before any page runs: Central is the preselected type, and edge
        /// configuration is kept unless a page sets the flag.
        /// </summary>
        static GlobalConfiguration()
        {
            ConfigServerType = ConfigType.Central;
            IsRemoveEdgeConfig = false;
        }

    }
}
