/*
 * Configures the shared installer object for a diagnostic-server-only install and builds its setup
 * wizard. Initialize first sets fixed flags, names and upgrade codes, choosing the 64-bit or
 * 32-bit fields from the Platform setting. It then subscribes to the host, account and
 * install-path properties so that each later change is copied into the matching WebPublisher
 * property. Next it reads OutputFile and Version from the command line. Last, it registers eight
 * view models and binds each one's view interface to a view type in the kernel.
 */
using System;

using InstallerCommonUI;
using InstallerCommonUI.ViewModels;

using DiagnosticServer.Install.Utilities;
using InstallerOracleDS.Properties;
using InstallerOracleDS.Views;
using ReactiveUI;

namespace InstallerOracleDS
{
    public class OracleDSInstallManager : InstallManager
    {
        public override void Initialize()
        {
            var installer = Installer.installer;

            installer.AddUsers = true;
            installer.InstallDS = true;
            installer.InstallWebPublisher = false;
            installer.RemoveWebPublisher = true;
            installer.InstallClient = false;
            installer.IsOracleInstaller = true;

            installer.DefaultDSPath = "Spotlight Diagnostic Server for Oracle";
            installer.DSExeName = "SpotlightDiagnosticServerforOracle.exe";

            // Only one name and upgrade-code pair is set here, so the pair for the other platform
            // keeps whatever value it already had.
            if (Settings.Default.Platform == "x64")
            {
                installer.DS64InstallerName = "SpotlightDiagnosticServerforOracle";
                installer.DS64UpgradeCode = "7A175B72C4024F64F98F0A89B3CF9D40";
            }
            else
            {
                installer.DSInstallerName = "SpotlightDiagnosticServerforOracle";
                installer.DSUpgradeCode = "7A175B72C4024F64F98F0A89B3CF9D40";
            }

            installer.ServiceName = OracleDSStrings.ServiceName;
            installer.ServiceDisplayName = OracleDSStrings.ServiceDisplayName;
            installer.ServiceDescription = OracleDSStrings.ServiceDescription;

            installer.WebPublisherInstallerName = "WebPublisher";
            installer.WebPublisherUpgradeCode = "A1D9AD62E47DF4944827E7682B964DE4";

            installer.WebPublisherServiceName = OracleDSStrings.WebPublisherServiceName;
            installer.WebPublisherServiceDisplayName = OracleDSStrings.WebPublisherServiceDisplayName;
            installer.WebPublisherServiceDescription = OracleDSStrings.WebPublisherServiceDescription;

            // ObservableForProperty skips the current value by default, so these mirrors react
            // only to changes made after subscribing, not to values already present.
            installer.ObservableForProperty(x => x.LocalHost).Subscribe(_ =>
            {
                installer.WebPublisherLocalHost = installer.LocalHost;
            });
            installer.ObservableForProperty(x => x.HostAddress).Subscribe(_ =>
            {
                installer.WebPublisherAddress = installer.HostAddress;
            });
            installer.ObservableForProperty(x => x.ServiceDomain).Subscribe(_ =>
            {
                installer.WebPublisherServiceDomain = installer.ServiceDomain;
            });
            installer.ObservableForProperty(x => x.ServiceUser).Subscribe(_ =>
            {
                installer.WebPublisherServiceUser = installer.ServiceUser;
            });
            installer.ObservableForProperty(x => x.ServicePassword).Subscribe(_ =>
            {
                installer.WebPublisherServicePassword = installer.ServicePassword;
            });
            installer.ObservableForProperty(x => x.LocalSystemAccount).Subscribe(_ =>
            {
                installer.WebPublisherLocalSystemAccount = installer.LocalSystemAccount;
            });
            installer.ObservableForProperty(x => x.Def32bitPath).Subscribe(_ =>
            {
                // The folder is built by plain concatenation, so Def32bitPath must end with a
                // backslash: "C:\Apps\" gives "C:\Apps\WebPublisher\", and the exe path then
                // appends the file name to that folder.
                installer.WebPublisherInstallFolder = installer.Def32bitPath + @"WebPublisher\";
                installer.WebPublisherExeFullPath = installer.WebPublisherInstallFolder + "SpotlightExpress.exe";
            });

            // This is assigned after the subscriptions, so the change also reaches
            // WebPublisherLocalHost through the first mirror.
            installer.LocalHost = true;

            installer.ConfigOutputFile = CommandLineParser.ReadCommandLineParameter("OutputFile");

            // An empty result leaves ProductVersion at whatever value it held before this call.
            var inValue = CommandLineParser.ReadCommandLineParameter("Version");
            if (inValue != "")
            {
                installer.ProductVersion = inValue;
            }

            // Each RegisterView is paired with a Bind so the view-model type can be resolved to
            // the view type that displays it.
            RegisterView(new WelcomeViewModel());
            AppBootstrapper.Kernel.Bind<IViewFor<WelcomeViewModel>>().To<OracleDSWelcome>();

            RegisterView(new LicenseViewModel());
            AppBootstrapper.Kernel.Bind<IViewFor<LicenseViewModel>>().To<OracleDSLicense>();

            // LocalHost is preset here to match the installer's LocalHost value assigned above.
            var hostView = new DSHostViewModel { LocalHost = true };
            RegisterView(hostView);
            AppBootstrapper.Kernel.Bind<IViewFor<DSHostViewModel>>().To<OracleDSHost>();

            var locationView = new DSLocationViewModel();
            RegisterView(locationView);
            AppBootstrapper.Kernel.Bind<IViewFor<DSLocationViewModel>>().To<OracleDSLocation>();

            var accountView = new DSAccountViewModel();
            // The account page's host address starts as this machine's name.
            accountView.Details.HostAddress = Environment.MachineName;
            RegisterView(accountView);
            AppBootstrapper.Kernel.Bind<IViewFor<DSAccountViewModel>>().To<OracleDSAccount>();

            RegisterView(new ReadyToInstallViewModel());
            AppBootstrapper.Kernel.Bind<IViewFor<ReadyToInstallViewModel>>().To<OracleReadyToInstall>();

            RegisterView(new InstallingViewModel());
            AppBootstrapper.Kernel.Bind<IViewFor<InstallingViewModel>>().To<OracleDSInstalling>();

            RegisterView(new InstallCompleteViewModel());
            AppBootstrapper.Kernel.Bind<IViewFor<InstallCompleteViewModel>>().To<OracleDSInstalled>();
        }
    }
}
