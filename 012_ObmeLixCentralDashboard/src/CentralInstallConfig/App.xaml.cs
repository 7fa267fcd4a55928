/*
 * Starts the central install configuration tool as a single instance and reads the product
 * database settings through PellaRaInfo into both CentralConfiguration and BranchConfig. It then
 * registers a compressing TCP remoting client channel and acts on the command-line arguments.
 * Whether a central or a branch configuration file already exists decides which install tool,
 * InstallationTool or BranchInstallationTool, the migrate, demote, upgrade and uninstall actions
 * use. Install, promote and GDB configuration open the MainWindow wizard instead and leave the
 * application running. ExitValue holds the outcome and OnExit copies it into the process exit
 * code, so ExitValue must be set before Shutdown is called.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;

using ObmeLix.CentralDashboard.CentralManager.Utilities;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;


using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
using ObmeLix.CentralDashboard.CentralInstallConfig.Windows;

using ALROREN.CentralManager.CentralInstallConfig.Resources;

using ObmeLix.CentralDashboard.RemotingService;
using PellaRaInfo = ObmeLix.CentralDashboard.CentralManager.Utilities.PellaRaInfo;

namespace ObmeLix.CentralDashboard.CentralInstallConfig
{
    public class App : Application
    {
        private MainWindow mainWindow;
        /// <summary>
        /// Static reference that keeps the named mutex alive for the whole process after OnStartup
        /// has returned.
        /// </summary>
        private static System.Threading.Mutex instanceMutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            // The mutex is created already owned; createdNew is false when another process already
            // holds a mutex with this name, which means another instance is running.
            System.Threading.Mutex installMutex = new System.Threading.Mutex(true, "CentralInstallConfig", out bool createdNew);
            if (!createdNew)
            {
                System.Windows.MessageBox.Show(Installation.Message_InstanceIsRunning, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning);

                Shutdown();
                return;
            }
            // Stored in the static field only after the single-instance check passes, so a
            // rejected second instance keeps no reference.
            instanceMutex = installMutex;
            // Must run before any product assembly is loaded, including the PellaRaInfo call
            // below.
            AssemblyEnvSetup.InsertDllSearchPathes();
            // Startup steps below set a non-zero value to stop; 0 means continue.
            ExitValue = 0;
            base.OnStartup(e);
            // A null result sets ExitValue to 2, and the application shuts down before remoting is
            // registered or any configuration file is read.
            PellaRaInfo info = PellaRaInfo.GetPellaRaInfo();
            if (info != null)
            {
                GlobalConfiguration.SQLServerType = info.DatabaseType;
                CentralConfiguration.Current.InstallationPath = System.IO.Path.Combine(info.HomePath, "GlobalDashboard");
                // Windows authentication maps to NTAuthentication; every other product auth type
                // is treated as SQL Server authentication.
                CentralConfiguration.Current.DBSetting.AuthType = info.AuthType == ASDB.AuthenticationType.Windows ? AuthenticationType.NTAuthentication : AuthenticationType.SqlServerAuthentication;
                CentralConfiguration.Current.DBSetting.SqlServer = info.DBInstanceName;
                CentralConfiguration.Current.DBSetting.ASDBName = info.DBName;
                CentralConfiguration.Current.DBSetting.UserName = info.DBUsername;
                CentralConfiguration.Current.DBSetting.Password = info.DBPassword;
                CentralConfiguration.Current.DBSetting.DBDriver = info.DBDriver;
                CentralConfiguration.Current.DBSetting.SQLClientName = info.SQLClientName;
                // Pre-scan for an uninstall request: "/uninstall" alone or followed by "/q"
                // (either prefix, any case) counts, while "/uninstall /x" does not.
                bool isUninstall = false;
                if (e.Args.Length == 1)
                {
                    if (string.Compare(e.Args[0], "/uninstall", true) == 0 || string.Compare(e.Args[0], "-uninstall", true) == 0)
                    {
                        isUninstall = true;
                    }
                }
                else if (e.Args.Length == 2)
                {
                    if (string.Compare(e.Args[0], "/uninstall", true) == 0 || string.Compare(e.Args[0], "-uninstall", true) == 0)
                    {
                        if (string.Compare(e.Args[1], "/q", true) == 0 || string.Compare(e.Args[1], "-q", true) == 0)
                        {
                            isUninstall = true;
                        }
                    }
                }

                // Database path and collation are refreshed in every case except an uninstall on a
                // cluster, where IsCluster returns true.
                if (!isUninstall || !PellaRaInfo.IsCluster())
                { 
                    CentralConfiguration.Current.RefreshDBPath();
                    CentralConfiguration.Current.RefreshDBCollation();
                }
                // The same database settings are copied into the branch configuration, and its
                // install path is the same GlobalDashboard folder under HomePath.
                BranchConfig.Instance.ASDB.Instance = info.DBInstanceName;
                BranchConfig.Instance.ASDB.DBName = info.DBName;
                BranchConfig.Instance.ASDB.DBDriver = info.DBDriver;
                BranchConfig.Instance.ASDB.AuthType = info.AuthType;
                BranchConfig.Instance.ASDB.Username = info.DBUsername;
                BranchConfig.Instance.ASDB.Password = info.DBPassword;
                BranchConfig.Instance.ASDB.SQLServerType = info.DatabaseType;
                BranchConfig.Instance.InstallPath = System.IO.Path.Combine(info.HomePath, "GlobalDashboard");
            }
            else
            {
                ExitValue = 2;
            }

            if (ExitValue != 0)
            {
                Shutdown();
                return;
            }

            // The channel is registered before any configuration is loaded or any install tool
            // runs.
            InitRemoting();

            // The central configuration takes precedence; the branch file is only checked when no
            // central file exists, so IsBranchInstalled is left unchanged otherwise.
            GlobalConfiguration.IsCentralInstalled = CentralConfiguration.Current.ConfigFileExist();
            if (GlobalConfiguration.IsCentralInstalled)
            {
                CentralConfiguration.Current.Load();
            }
            else
            {
                GlobalConfiguration.IsBranchInstalled = BranchConfig.Instance.ConfigFileExist();
                if (GlobalConfiguration.IsBranchInstalled)
                {
                    BranchConfig.Instance.Load();
                }
            }
            // With no arguments the wizard opens and the application keeps running until the
            // window closes; it shuts down here only if ExitValue is non-zero after the window is
            // constructed.
            if (e.Args.Length == 0)
            {
                InstallConfig();
                if (ExitValue != 0)
                {
                    Shutdown();
                }
            }
            else if (e.Args.Length == 1)
            {
                // Migrate, demote and uninstall run to completion and shut down; promote,
                // GDBConfig and upgrade may leave a window open and do not call Shutdown here.
                if (string.Compare(e.Args[0], "/migrate", true) == 0 || string.Compare(e.Args[0], "-migrate", true) == 0)
                {
                    Migrate();
                    Shutdown();
                }
                else if (string.Compare(e.Args[0], "/demote", true) == 0 || string.Compare(e.Args[0], "-Demote", true) == 0)
                {
                    Demote();
                    Shutdown();
                }
                else if (string.Compare(e.Args[0], "/Promote", true) == 0 || string.Compare(e.Args[0], "-Promote", true) == 0)
                {
                    Promote();
                }
                else if (string.Compare(e.Args[0], "/GDBConfig", true) == 0 || string.Compare(e.Args[0], "-GDBConfig", true) == 0)
                {
                    GDBConfig();
                }
                else if (string.Compare(e.Args[0], "/uninstall", true) == 0 || string.Compare(e.Args[0], "-uninstall", true) == 0)
                {
                    Uninstall(false);
                    Shutdown();
                }
                else if (string.Compare(e.Args[0], "/upgrade", true) == 0 || string.Compare(e.Args[0], "-upgrade", true) == 0)
                {
                    Upgrade();
                }
                else
                {
                    // An unrecognised single argument exits with RET_INVALID_ARGUMENTS without
                    // showing the usage window.
                    ExitValue = ConstValues.RET_INVALID_ARGUMENTS;
                    Shutdown();
                }                
            }
            else if( e.Args.Length == 2)
            {
                // "/install <path>" overrides the installation path that was derived from HomePath
                // above.
                if (string.Compare(e.Args[0], "/install", true) == 0 || string.Compare(e.Args[0], "-install", true) == 0)
                {
                    CentralConfiguration.Current.InstallationPath = e.Args[1];
                    InstallConfig();
                    if (ExitValue != 0)
                    {
                        Shutdown();
                    }
                }
                else if( string.Compare(e.Args[0], "/uninstall", true) == 0 || string.Compare(e.Args[0], "-uninstall", true) == 0 )
                {
                    // Any second argument other than /q is rejected with RET_INVALID_ARGUMENTS.
                    if (string.Compare(e.Args[1], "/q", true) == 0 || string.Compare(e.Args[1], "-q", true) == 0)
                    {
                        Uninstall(true);
                        Shutdown();
                    }
                    else
                    {
                        ExitValue = ConstValues.RET_INVALID_ARGUMENTS;
                        Shutdown();
                    }
                }
                else
                {
                    ExitValue = ConstValues.RET_INVALID_ARGUMENTS;
                    Shutdown();
                }
            }
            else if (e.Args.Length == 3)
            {
                // Example: "-q /install /PWD=Abc" sets isInstall and isSilent and gives pwd "Abc",
                // because only the prefix test lowers the case and the substring keeps the
                // original case.
                bool isInstall = false;
                bool isSilent = false;
                string pwd = "";


                // The three arguments may come in any order. Unknown tokens are ignored, and if a
                // flag is missing usage is shown.
                foreach (string s in e.Args)
                {
                    if (string.Compare(s, "/install", true) == 0 || string.Compare(s, "-install", true) == 0)
                    {
                        isInstall = true;
                    }
                    else if (string.Compare(s, "/q", true) == 0 || string.Compare(s, "-q", true) == 0)
                    {
                        isSilent = true;
                    }
                    else if (s.ToLower().StartsWith("/pwd="))
                    {
                        pwd = s.Substring("/pwd=".Length);
                    }
                    else if (s.ToLower().StartsWith("-pwd="))
                    {
                        pwd = s.Substring("-pwd=".Length);
                    }
                }

                // Only a silent install runs without UI; the password is stored in WindowUserPwd
                // before Install(true) is called.
                if (isInstall)
                {
                    if (isSilent)
                    {
                        try
                        {
                            IInstallTool
                                tool = new InstallationTool(null);
                            CentralConfiguration.Current.WindowUserPwd = pwd;
                            tool.Install(true);
                            ((App)App.Current).ExitValue = 0;
                            Shutdown();
                        }
                        catch (Exception ex)
                        {
                            // On failure ExitValue is set to -1 and the application shuts down.
                            Console.WriteLine("Error occured: message={0}", ex.Message);
                            ExitValue = -1;
                            Shutdown();
                        }
                    }
                }
                // Covers both a missing /install and a missing /q; after a silent install both
                // flags are true, so the usage window is skipped.
                if (!isInstall || !isSilent)
                {
                    WndUsage usageWnd = new WndUsage();
                    usageWnd.ShowDialog();
                    ExitValue = ConstValues.RET_INVALID_ARGUMENTS;
                    Shutdown();
                }
            }
            else
            {
                // Argument counts of four or more show the usage window and exit with
                // RET_INVALID_ARGUMENTS.
                WndUsage wnd = new WndUsage();
                wnd.ShowDialog();
                ExitValue = ConstValues.RET_INVALID_ARGUMENTS;
                Shutdown();
            }

            // Keeps the local mutex reference reachable until the end of OnStartup.
            GC.KeepAlive(installMutex);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);

            // Set after base.OnExit so the process exit code is always ExitValue, for example -1
            // for bad arguments or 2 when product info was missing.
            e.ApplicationExitCode = ExitValue;
        }

        /// <summary>
        /// WPF requires the UI thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var app = new App();
            app.Run();
        }

        public int ExitValue
        {
            get;
            set;
        }

        /// <summary>
        /// The window is shown only if ExitValue is still 0 after MainWindow is constructed;
        /// callers shut down when it is not.
        /// </summary>
        private void InstallConfig()
        {
            mainWindow = new MainWindow();
            if (ExitValue == 0)
            {
                mainWindow.Show();
            }

        }

        /// <summary>
        /// Uses the branch tool whenever no central configuration was found, even if no branch
        /// configuration exists either; silent is passed through unchanged.
        /// </summary>
        private void Uninstall(bool silent)
        {
            IInstallTool tool = null;
            if (GlobalConfiguration.IsCentralInstalled)
            {
                tool = new InstallationTool(null);
            }
            else
            {
                tool = new BranchInstallationTool(null);
            }
            tool.Uninstall(true,silent);
        }

        /// <summary>
        /// Builds the client sink chain binary formatter, then zip sink, then TCP transport, so
        /// messages are serialized first and then compressed; the empty property table leaves the
        /// channel at its defaults.
        /// </summary>
        private void InitRemoting()
        {
            ZipClientSinkProvider zipProvider = new ZipClientSinkProvider();
            BinaryClientFormatterSinkProvider binProvider = new BinaryClientFormatterSinkProvider();
            binProvider.Next = zipProvider;
            System.Collections.IDictionary properties = new System.Collections.Hashtable();
            ChannelServices.RegisterChannel(new TcpClientChannel(properties, binProvider), true);
        }

        /// <summary>
        /// When neither configuration exists, nothing is migrated and the exit code stays 0.
        /// </summary>
        private void Migrate()
        {
            IInstallTool tool = null;
            if (GlobalConfiguration.IsCentralInstalled)
            {
                tool = new InstallationTool(null);
            }
            else if (GlobalConfiguration.IsBranchInstalled)
            {
                tool = new BranchInstallationTool(null);
            }
            else
            {
                ExitValue = 0;
                return;
            }

            tool.Migrate();
        }

        /// <summary>
        /// Same tool selection as Migrate; with no configuration the demote is a no-op that exits
        /// with 0.
        /// </summary>
        private void Demote()
        {
            IInstallTool tool = null;
            if (GlobalConfiguration.IsCentralInstalled)
            {
                tool = new InstallationTool(null);
            }
            else if (GlobalConfiguration.IsBranchInstalled)
            {
                tool = new BranchInstallationTool(null);
            }
            else
            {
                ExitValue = 0;
                return;
            }

            tool.Demote();
        }

        /// <summary>
        /// Removes the central configuration and stops its three services if present, deletes the
        /// branch Config.xml and clears the branch flag, then runs the wizard as a fresh install.
        /// </summary>
        private void Promote()
        {
            if (CentralConfiguration.Current.ConfigFileExist())
            {
                CentralConfiguration.Current.DeleteConfigFile();
                GlobalConfiguration.IsCentralInstalled = false;

                Helper.StopService("CA_PellaRa_RemotingServer");
                Helper.StopService("CADashboardSync");
                Helper.StopService("ALROREN PellaRa Communication Foundation (Global)");
            }

            Helper.DeleteFile(CentralConfiguration.Current.InstallationPath + "\\Config.xml",false);
            GlobalConfiguration.IsBranchInstalled = false;
          
            InstallConfig();
            if (ExitValue != 0)
            {
                Shutdown();
            }
        }

        private void GDBConfig()
        {
            InstallConfig();
            if (ExitValue != 0)
            {
                Shutdown();
            }
        }

        /// <summary>
        /// With no configuration it shuts down with exit code 0 and the null tool makes the Upgrade
        /// call a no-op; otherwise the application keeps running after the tool's Upgrade returns.
        /// </summary>
        private void Upgrade()
        {
            IInstallTool tool = null;
            if (GlobalConfiguration.IsCentralInstalled)
            {
                tool = new InstallationTool(null);
            }
            else if (GlobalConfiguration.IsBranchInstalled)
            {
                tool = new BranchInstallationTool(null);
            }
            else
            {
                ExitValue = 0;
                Shutdown();
            }
            tool?.Upgrade();
        }
    }
}
