/*
 * Holds configuration section names that are read from the application's appSettings into public
 * static string fields. The static constructor fills every field before any of them is first read,
 * and it runs only once. Each key is the field name followed by "Section", with one difference in
 * spelling noted below. The fields are not readonly, so any code can overwrite them. Nothing reads
 * the configuration again later, so edits made to it at run time are not picked up.
 */
using System.Configuration;

namespace BRARENEX.Workflow.Apis.Helper.Enums
{
    public static class ConfigurationSectionsEnum
    {
        public static string DisplaySettings;

        public static string DiskUsageSettings;

        public static string GeneralSettings;

        public static string BandwidthUsageSettings;

        public static string ClusterWindowsWeb;

        public static string ClusterWindowsFtp;

        public static string ClusterWindowsDns;

        public static string ClusterWindowsMail;

        public static string ClusterWindowsExchange;

        public static string ClusterWindowsDatabase;

        public static string ClusterWindowsSharepoint;

        public static string ClusterWindowsBlackBerry;

        public static string ClusterWindowsCrm;

        public static string ClusterWindowsVirtualization;

        public static string ClusterWindowsCommunication;

        public static string ClusterLinuxWeb;

        public static string ClusterLinuxFtp;

        public static string ClusterLinuxDns;

        public static string ClusterLinuxMail;

        public static string ClusterLinuxDatabase;

        public static string ClusterLinuxVirtualization;

        public static string ClusterIaasVirtualization;

        public static string ClusterMsOnlineOffice365;

        public static string PasswordComplexity;

        public static string VmWebSetting;

        public static string AddionalServices;

        /// <summary>
        /// The runtime calls this once per application domain, when the class is first touched. If
        /// reading the configuration throws here, the type cannot be initialized, and every later
        /// access throws TypeInitializationException.
        /// </summary>
        static ConfigurationSectionsEnum()
        {
            // AppSettings returns null for a key that is absent instead of throwing. A missing
            // entry therefore leaves its field null, and the gap only shows up when a caller uses
            // that value.
            DisplaySettings = ConfigurationManager.AppSettings["DisplaySettingsSection"];

            DiskUsageSettings = ConfigurationManager.AppSettings["DiskUsageSettingsSection"];

            GeneralSettings = ConfigurationManager.AppSettings["GeneralSettingsSection"];

            BandwidthUsageSettings = ConfigurationManager.AppSettings["BandwidthUsageSettingsSection"];

            ClusterWindowsWeb = ConfigurationManager.AppSettings["ClusterWindowsWebSection"];

            ClusterWindowsFtp = ConfigurationManager.AppSettings["ClusterWindowsFtpSection"];

            ClusterWindowsDns = ConfigurationManager.AppSettings["ClusterWindowsDnsSection"];

            ClusterWindowsMail = ConfigurationManager.AppSettings["ClusterWindowsMailSection"];

            ClusterWindowsExchange = ConfigurationManager.AppSettings["ClusterWindowsExchangeSection"];

            ClusterWindowsDatabase = ConfigurationManager.AppSettings["ClusterWindowsDatabaseSection"];

            ClusterWindowsSharepoint = ConfigurationManager.AppSettings["ClusterWindowsSharepointSection"];

            ClusterWindowsBlackBerry = ConfigurationManager.AppSettings["ClusterWindowsBlackBerrySection"];

            ClusterWindowsCrm = ConfigurationManager.AppSettings["ClusterWindowsCrmSection"];

            ClusterWindowsVirtualization = ConfigurationManager.AppSettings["ClusterWindowsVirtualizationSection"];

            ClusterWindowsCommunication = ConfigurationManager.AppSettings["ClusterWindowsCommunicationSection"];

            ClusterLinuxWeb = ConfigurationManager.AppSettings["ClusterLinuxWebSection"];

            ClusterLinuxFtp = ConfigurationManager.AppSettings["ClusterLinuxFtpSection"];

            ClusterLinuxDns = ConfigurationManager.AppSettings["ClusterLinuxDnsSection"];

            ClusterLinuxMail = ConfigurationManager.AppSettings["ClusterLinuxMailSection"];

            ClusterLinuxDatabase = ConfigurationManager.AppSettings["ClusterLinuxDatabaseSection"];

            ClusterLinuxVirtualization = ConfigurationManager.AppSettings["ClusterLinuxVirtualizationSection"];

            // The key writes IaaS with a capital S, while the field writes Iaas. The entry in the
            // configuration has to use the key's spelling.
            ClusterIaasVirtualization = ConfigurationManager.AppSettings["ClusterIaaSVirtualizationSection"];

            ClusterMsOnlineOffice365 = ConfigurationManager.AppSettings["ClusterMsOnlineOffice365Section"];

            PasswordComplexity = ConfigurationManager.AppSettings["PasswordComplexitySection"];

            VmWebSetting = ConfigurationManager.AppSettings["VmWebSettingSection"];

            // The key keeps the field's spelling, AddionalServices, so the entry in the
            // configuration has to be spelled exactly the same way.
            AddionalServices = ConfigurationManager.AppSettings["AddionalServicesSection"];
        }
    }
}
