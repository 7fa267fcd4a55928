using System.Windows;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.CommunicationFoundation.Client;

namespace ObmeLix.UI.CentralManager.Util
{
    public static class Configuration
    {
        /// <summary>
        /// Negative IDs act as markers for built-in entries such as "All" and "Ungrouped";
        /// AllGroupID and AllBranchSiteID share -1 but apply to different kinds of item.
        /// </summary>
        public const long AllGroupID = -1;
        public const long UngroupedID = -2;
        public const long AllBranchSiteID = -1;

        public const int UnlimitedRetryTimes = -1;

        /// <summary>
        /// The central server name which the client(UI) connected to.
        /// </summary>
        public static string CentralServerName { get; set; }
        
        /// <summary>
        /// The application's main window.
        /// </summary>
        public static Window MainWindow { get; set; }

        /// <summary>
        /// Runs on first use of the class, so Application.Current must already exist with its main
        /// window set, or MainWindow stays null or this throws.
        /// </summary>
        static Configuration()
        {
            CentralServerName = ServiceManager.PrimaryServerName;
            
            MainWindow = Application.Current.MainWindow;
        }
    }
}
