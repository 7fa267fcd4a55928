using System.Windows.Forms;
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

    public class InstallingViewModel : ReactiveObject
    {
    }

    public class InstallCompleteViewModel : ReactiveObject
    {
    }
}
