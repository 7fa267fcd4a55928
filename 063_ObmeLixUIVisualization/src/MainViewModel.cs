/*
 * Holds application-wide state as static members that any control can read or write directly. This
 * state includes the main view, the dashboard agents, the branch list, the current view mode,
 * per-view filters and display toggles. SelectionControl, for example, reaches the main view
 * through View.
 */
using System;

using ObmeLix.UI.Visualization.Data;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using System.Windows;

namespace ObmeLix.UI.Visualization
{
    public static class MainViewModel
    {
        public static MainTopologyControl View { get; set; }

        /// <summary>
        /// Starts false, with CurrentBranchId at -1 and all three agent references null until other
        /// code assigns them.
        /// </summary>
        public static bool IsCentralMode = false;

        public static long CurrentBranchId = -1;

        public static IDashboardAgent DashboardAgent = null;

        public static IDashboardAgent CentralDashboardAgent = null;

        public static IDashboardAgent LocalDashboardAgent = null;

        public static BranchInfo[] Branches = new BranchInfo[0];

        public static AppDomain CentralAppDomain = null;

        /// <summary>
        /// The five view modes are plain integers 0 through 4, held in ViewMode, which starts at
        /// the subnets mode.
        /// </summary>
        public const int VIEW_MODE_SUBNETS = 0;
        public const int VIEW_MODE_AGENTS = 1;
        public const int VIEW_MODE_DEVICES_GROUPS = 2;
        public const int VIEW_MODE_DEVICES = 3;
        public const int VIEW_MODE_VMS = 4;

        public static int ViewMode = VIEW_MODE_SUBNETS;

        // Backup view
        public static string BackupViewNodeNamePattern = "";
        /// <summary>
        /// Both node tier fields start at -1, and both name patterns start empty.
        /// </summary>
        public static int BackupViewNodeTier = -1;

        // VM view
        public const int VMTYPE_EVTETO = 1;
        public const int VMTYPE_HYPERV = 2;
        /// <summary>
        /// Starts at the first of the two VM type codes.
        /// </summary>
        public static int VMViewVMType = VMTYPE_EVTETO;
        public static string VMViewNodeNamePattern = "";
        public static int VMViewNodeTier = -1;

        // Device view
        public const int DEVICECATEGORY_LANDEVICES = 1;
        public const int DEVICECATEGORY_SANDEVICES = 2;
        /// <summary>
        /// Starts at the LAN category, value 1.
        /// </summary>
        public static int DeviceViewDeviceCategory = DEVICECATEGORY_LANDEVICES;

        public static string PrimaryServerOfLocalModeAgent = "";
        public static string PrimaryServerOfCentralModeAgent = "";

        public static string DomainName = "";
        public static string PrimaryServerName = "";

        /// <summary>
        /// Display toggles: lines, animations and the minimap start on, while reflections and fade
        /// start off.
        /// </summary>
        public static bool ShowLines = true;
        public static bool ShowAnimations = true;
        public static bool ShowReflections = false;
        public static bool ShowFadeInOut = false;
        public static bool ShowMiniMap = true;
    }

}
