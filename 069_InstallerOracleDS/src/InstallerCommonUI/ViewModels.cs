using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ReactiveUI;
using InstallerCommonUI.Installer;
using Settings = DiagnosticServer.Install.Utilities.Installer;

namespace InstallerCommonUI.ViewModels
{
    // Each step's view model; what the user enters goes to the install settings at once.

    public class WelcomeViewModel : ReactiveObject
    {
    }

    public class LicenseViewModel : ReactiveObject
    {
        private bool accepted;

        public bool Accepted { get => accepted; set => this.RaiseAndSetIfChanged(ref accepted, value); }
    }

    public class DSHostViewModel : ReactiveObject
    {
        public bool LocalHost
        {
            get => Settings.installer.LocalHost;
            set
            {
                Settings.installer.LocalHost = value;
                this.RaisePropertyChanged();
            }
        }

        public string HostAddress
        {
            get => Settings.installer.HostAddress;
            set
            {
                Settings.installer.HostAddress = value;
                this.RaisePropertyChanged();
            }
        }
    }

    public class DSLocationViewModel : ReactiveObject
    {
        /// <summary>The install folder; the program folder the other parts use is the same path ending in a backslash.</summary>
        public string Path
        {
            get => Settings.installer.DSInstallFolder;
            set
            {
                Settings.installer.DSInstallFolder = value;
                Settings.installer.Def32bitPath = value.EndsWith("\\") ? value : value + "\\";
                this.RaisePropertyChanged();
            }
        }

        public void btnBrowseClick()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = Path })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    Path = dialog.SelectedPath;
            }
        }
    }

    public class AccountDetails : ReactiveObject
    {
        private string hostAddress;

        /// <summary>The computer the account is checked on.</summary>
        public string HostAddress { get => hostAddress; set => this.RaiseAndSetIfChanged(ref hostAddress, value); }
        public string Domain { get => Settings.installer.ServiceDomain; set => Settings.installer.ServiceDomain = value; }
        public string User { get => Settings.installer.ServiceUser; set => Settings.installer.ServiceUser = value; }
        public string Password { get => Settings.installer.ServicePassword; set => Settings.installer.ServicePassword = value; }
    }

    public class DSAccountViewModel : ReactiveObject
    {
        public AccountDetails Details { get; } = new AccountDetails();
    }

    public class ReadyToInstallViewModel : ReactiveObject
    {
    }

    /// <summary>
    /// Installs the package the settings name with Windows Installer (msiexec): into the chosen folder, with the
    /// service and its account given as properties, after removing the WebPublisher when asked.
    /// </summary>
    public class InstallingViewModel : ReactiveObject
    {
        /// <summary>Windows Installer's installed products by packed upgrade code (each value name a packed product code).</summary>
        private const string UpgradeCodesKey = @"SOFTWARE\Classes\Installer\UpgradeCodes\";

        /// <summary>Made once the settings are filled, so the location step already knows whether this is an upgrade.</summary>
        public InstallingViewModel()
        {
            Settings.installer.DSIsUpgrade = InstalledProducts(Settings.installer.DS64UpgradeCode ?? Settings.installer.DSUpgradeCode).Length > 0;
        }

        /// <summary>The msiexec arguments: the package beside the installer, the folder, the service and its account.</summary>
        public string InstallArguments()
        {
            InstallSettings s = Settings.installer;
            string package = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (s.DS64InstallerName ?? s.DSInstallerName) + ".msi");
            string user = s.LocalSystemAccount ? "LocalSystem" : string.IsNullOrEmpty(s.ServiceDomain) ? s.ServiceUser : s.ServiceDomain + "\\" + s.ServiceUser;
            return "/i " + Quote(package) + " /qn INSTALLDIR=" + Quote(s.DSInstallFolder) + " SERVICENAME=" + Quote(s.ServiceName)
                + " SERVICEDISPLAYNAME=" + Quote(s.ServiceDisplayName) + " SERVICEDESCRIPTION=" + Quote(s.ServiceDescription)
                + " SERVICEUSER=" + Quote(user) + " SERVICEPASSWORD=" + Quote(s.LocalSystemAccount ? "" : s.ServicePassword);
        }

        /// <summary>
        /// Removes the WebPublisher when asked, installs, sets InstallSuccess from msiexec's exit code (false when it
        /// cannot run) and writes the settings to ConfigOutputFile when one is given.
        /// </summary>
        public void Install()
        {
            InstallSettings s = Settings.installer;
            try
            {
                if (s.RemoveWebPublisher)
                    foreach (string product in InstalledProducts(s.WebPublisherUpgradeCode))
                        Msiexec("/x " + Unpack(product) + " /qn");
                s.InstallSuccess = Msiexec(InstallArguments());
            }
            catch (Exception)
            {
                s.InstallSuccess = false;
            }
            if (!string.IsNullOrEmpty(s.ConfigOutputFile))
                File.WriteAllLines(s.ConfigOutputFile, typeof(InstallSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(p => !p.Name.EndsWith("Password")).Select(p => p.Name + "=" + p.GetValue(s)));
        }

        /// <summary>0 is success, 3010 success with a restart needed.</summary>
        private static bool Msiexec(string arguments)
        {
            using (Process msiexec = Process.Start(new ProcessStartInfo("msiexec", arguments) { UseShellExecute = false }))
            {
                msiexec.WaitForExit();
                return msiexec.ExitCode == 0 || msiexec.ExitCode == 3010;
            }
        }

        private static string[] InstalledProducts(string upgradeCode)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UpgradeCodesKey + upgradeCode))
                return key == null ? new string[0] : key.GetValueNames();
        }

        /// <summary>A packed code as the GUID msiexec takes: the first three groups reversed, each later byte's digits swapped.</summary>
        private static string Unpack(string packed)
        {
            char[] c = packed.ToCharArray();
            Array.Reverse(c, 0, 8);
            Array.Reverse(c, 8, 4);
            Array.Reverse(c, 12, 4);
            for (int i = 16; i < 32; i += 2)
                Array.Reverse(c, i, 2);
            return new Guid(new string(c)).ToString("B").ToUpperInvariant();
        }

        private static string Quote(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "\"\"") + "\"";
        }
    }

    public class InstallCompleteViewModel : ReactiveObject
    {
    }
}
