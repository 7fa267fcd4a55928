/*
 * Application startup and shutdown: starts the log, reads one optional command-line switch into
 * global configuration, and closes the log at exit.
 */
using System;
using System.Windows;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;

namespace ObmeLix.CentralDashboard.CentralInstallConfig
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Holds the code MainWindow sets: 0 by default, 1 after a confirmed cancel, and 3 when no
        /// SQL Server is configured.
        /// </summary>
        public int ExitValue
        {
            get;
            set;
        }

        public App()
        {
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            Logger.Current.Initialize("PellaRaCentralInstall", "central");
            Logger.Current.WriteLog("Begin the Central Install.", LogLevel.INFO);

            bool ignoreEdge = false;
            // Only the first argument is read, and only IgnoreEdge (any case) sets the flag.
            // GlobalConfiguration is set up before base.OnStartup raises Startup.
            if (e.Args.Length > 0)
            {
                ignoreEdge = e.Args[0].Equals("IgnoreEdge", StringComparison.InvariantCultureIgnoreCase);
            }

            GlobalConfiguration.Initialize(ignoreEdge);
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Logger.Current.WriteLog("End the Central Install.", LogLevel.INFO);
            Logger.Current.Dispose();
            base.OnExit(e);
        }
    }
}
