/*
 * Holds the single InstallSettings object the wizard shares, and reads values from the process
 * command line. Steps write into DiagnosticServer.Install.Utilities.Installer.installer, and the
 * lower-case installer class forwards five of its values through read-only properties, so both
 * names reach the same object. InstallSettings raises change notifications only for the host,
 * account and program-folder properties; the rest are plain auto-properties whose changes bound
 * controls are not told about.
 */
using System;
using ReactiveUI;

namespace DiagnosticServer.Install.Utilities
{
    /// <summary>The one set of install settings the wizard steps fill in.</summary>
    public static class Installer
    {
        /// <summary>
        /// Created when the class is first used and readonly, so every reader shares one settings
        /// object for the life of the process.
        /// </summary>
        public static readonly InstallerCommonUI.Installer.InstallSettings installer = new InstallerCommonUI.Installer.InstallSettings();
    }

    public static class CommandLineParser
    {
        /// <summary>The value after "-name" (any case) on the command line, or "" when absent.</summary>
        public static string ReadCommandLineParameter(string name)
        {
            string[] args = Environment.GetCommandLineArgs();
            // Index 0 is the program itself, so the search starts at 1. For args [app, -Folder,
            // C:\Data] and name "folder", only i = 1 is tried; it matches case-insensitively and
            // C:\Data is returned. A name given last, with no value after it, is never matched.
            for (int i = 1; i + 1 < args.Length; i++)
            {
                if (string.Equals(args[i], "-" + name, StringComparison.OrdinalIgnoreCase))
                    return args[i + 1];
            }
            // Callers get an empty string, never null, when the name is missing.
            return "";
        }
    }
}

namespace InstallerCommonUI.Installer
{
    /// <summary>
    /// What is installed, where and under which account. The settings other settings follow
    /// (ObservableForProperty) raise change notifications.
    /// </summary>
    public class InstallSettings : ReactiveObject
    {
        private bool localHost;
        private string hostAddress;
        private string serviceDomain;
        private string serviceUser;
        private string servicePassword;
        private bool localSystemAccount;
        private string def32bitPath;

        public bool AddUsers { get; set; }
        public bool InstallDS { get; set; }
        public bool InstallWebPublisher { get; set; }
        public bool RemoveWebPublisher { get; set; }
        public bool InstallClient { get; set; }
        public bool IsOracleInstaller { get; set; }
        public string DefaultDSPath { get; set; }
        public string DSExeName { get; set; }
        public string DSInstallerName { get; set; }
        public string DSUpgradeCode { get; set; }
        public string DS64InstallerName { get; set; }
        public string DS64UpgradeCode { get; set; }
        public string DSInstallFolder { get; set; }
        /// <summary>
        /// Set by InstallingViewModel's constructor from whether any product is registered under
        /// DS64UpgradeCode, or under DSUpgradeCode when that is null.
        /// </summary>
        public bool DSIsUpgrade { get; set; }
        /// <summary>
        /// Written after msiexec runs: true for exit code 0 or 3010, and false for any other code
        /// or when msiexec cannot be started.
        /// </summary>
        public bool InstallSuccess { get; set; }
        public string ServiceName { get; set; }
        public string ServiceDisplayName { get; set; }
        public string ServiceDescription { get; set; }
        public string WebPublisherInstallerName { get; set; }
        public string WebPublisherUpgradeCode { get; set; }
        public string WebPublisherServiceName { get; set; }
        public string WebPublisherServiceDisplayName { get; set; }
        public string WebPublisherServiceDescription { get; set; }
        public bool WebPublisherLocalHost { get; set; }
        public string WebPublisherAddress { get; set; }
        public string WebPublisherServiceDomain { get; set; }
        public string WebPublisherServiceUser { get; set; }
        public string WebPublisherServicePassword { get; set; }
        public bool WebPublisherLocalSystemAccount { get; set; }
        public string WebPublisherInstallFolder { get; set; }
        public string WebPublisherExeFullPath { get; set; }
        /// <summary>
        /// When set, Install writes each public property declared on InstallSettings to this file
        /// as name=value, leaving out those whose names end in Password.
        /// </summary>
        public string ConfigOutputFile { get; set; }
        public string ProductVersion { get; set; }

        /// <summary>
        /// RaiseAndSetIfChanged stores the value and raises PropertyChanged only when the value
        /// differs, so setting the same value twice notifies once.
        /// </summary>
        public bool LocalHost { get => localHost; set => this.RaiseAndSetIfChanged(ref localHost, value); }
        public string HostAddress { get => hostAddress; set => this.RaiseAndSetIfChanged(ref hostAddress, value); }
        public string ServiceDomain { get => serviceDomain; set => this.RaiseAndSetIfChanged(ref serviceDomain, value); }
        public string ServiceUser { get => serviceUser; set => this.RaiseAndSetIfChanged(ref serviceUser, value); }
        public string ServicePassword { get => servicePassword; set => this.RaiseAndSetIfChanged(ref servicePassword, value); }
        public bool LocalSystemAccount { get => localSystemAccount; set => this.RaiseAndSetIfChanged(ref localSystemAccount, value); }
        /// <summary>The program folder, ending in a backslash.</summary>
        public string Def32bitPath { get => def32bitPath; set => this.RaiseAndSetIfChanged(ref def32bitPath, value); }
    }

    /// <summary>The settings the step views read, by the name they use.</summary>
    public static class installer
    {
        /// <summary>
        /// Each property reads the shared settings on every access, so it returns the current
        /// value, not one captured earlier.
        /// </summary>
        public static bool DSIsUpgrade => DiagnosticServer.Install.Utilities.Installer.installer.DSIsUpgrade;
        public static bool InstallSuccess => DiagnosticServer.Install.Utilities.Installer.installer.InstallSuccess;
        public static string ServiceUser => DiagnosticServer.Install.Utilities.Installer.installer.ServiceUser;
        public static string ServiceDomain => DiagnosticServer.Install.Utilities.Installer.installer.ServiceDomain;
        public static string DSInstallFolder => DiagnosticServer.Install.Utilities.Installer.installer.DSInstallFolder;
    }
}
