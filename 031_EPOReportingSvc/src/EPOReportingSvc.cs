using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;

using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Framework.Application;
using EPO.Framework.Threading;
using EPO.Framework.Remoting;

using EPO.Framework.Security;
using System.Threading;
using EPO.Framework.Actions;

using System.Collections;
using EPO.Framework.Lifetime;
using EPO.Interfaces.Server;
using EPO.Interfaces.Security;
using EPO.Framework.Plugins;
using System.Security.Principal;
using EPOReportingSvc.Schedules;
using System.Windows.Forms;
using EPO.Framework.Configuration;

namespace EPOReportingSvc
{
    /// <summary>
    /// De applicatie <b>EPOReportingSvc</b> voert periodiek de vastgelegde rapportages uit
    /// op basis van hun schema's, en biedt een interface waarmee een client de lijst van
    /// rapportages kan bijwerken en de lopende rapportages kan opvragen.
    /// </summary>
    [ShortTypeName("EPOReportingSvc")]
    public class EPOReportingSvc : ServiceApplication
    {
        /// <summary>
        /// This class will be disposed using Using()...
        /// However, even if we don't dispose, we keep track off
        /// all plugins to unregister them...
        /// </summary>
        private class PluginDisposer : IDisposable
        {
            /// <summary>
            /// Held until Dispose, which unregisters it from EPOApp once and then clears it.
            /// </summary>
            private PluginEntry pluginEntry;

            public PluginDisposer(PluginEntry pluginEntry)
            {
                this.pluginEntry = pluginEntry;
            }

            public void Dispose()
            {
                // Bij UI en EXE vervallen deze regels, die gebeuren daar dmv
                //   de Dispose methode in sommige forms... in de Services draaien
                //   er een aantal variabelen in de achtergrond voor onbepaalde tijd door...
                if (pluginEntry != null)
                {
                    EPOApp.UnregisterPlugin(pluginEntry);
                    // Cleared so that a second Dispose does not unregister the same entry again.
                    pluginEntry = null;
                }
            }
        }

        private string server;
        private string userName;
        private string password;
        /// <summary>
        /// This is a relative name, so both the read at startup and the write after a client change
        /// resolve it against the process working directory.
        /// </summary>
        private string reportsFileName = "reports.xml";

        private ReportingManager reportingManager;
        /// <summary>
        /// Starts empty rather than null, but loading the XML file can set it to null, so every use
        /// in Run checks for null first.
        /// </summary>
        private ReportInformation[] reports = new ReportInformation[0];
        /// <summary>
        /// Holds the executors Run has started and not yet seen finish; only the loop in Run adds
        /// to or removes from this list.
        /// </summary>
        private List<ReportExecutor> reportExecutors = new List<ReportExecutor>();

        public EPOReportingSvc()
        {
        }

        /// <summary>
        /// Server to which the clients connects.
        /// </summary>
        [Field]
        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// Username to use when connecting.
        /// </summary>
        [Field]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// Password to use when connecting.
        /// </summary>
        [Field]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        [Field]
        public string ReportsFileName
        {
            get { return reportsFileName; }
            set { reportsFileName = value; }
        }

        /// <summary>
        /// All current reports we schedule.
        /// </summary>
        public ReportInformation[] Reports
        {
            // The setter stores the array as given. Run replaces the whole array, either from the
            // file or from ReportingManager.GetReports.
            get { return reports; }
            set
            {
                reports = value;
            }
        }

        /// <summary>
        /// Connect with the EPO server. From this point on we can interact with the
        /// server like a UI be will be able to create new objects, load/save them
        /// or modify them.
        /// By default this will use the current users to autologin,
        /// if username/password are specified it will autologin using that.
        /// </summary>
        public void ConnectToEPO()
        {
            // This is the same connect and login sequence as at the start of Run, except that a
            // failed Login is not caught here and the exception reaches the caller.
            ArrayList tokenList = new ArrayList();
            // We're not using UiSvc, we can also connect with the ServerSvc-URI instead
            // because we're not using UI plugins. This would not give a real UI, but it will
            // still give us access to all EPOC objects.
            // Connecting is quite simple, we need to do the following steps:
            //  - create a remoting environments and set an URI.
            string uri = string.Format("gtcp://{0}:7471/EPOUiSvc", Server);
            if (uri != null)
            {
                // Only environments that have not started yet take the new URI. An exception from
                // the setter is swallowed so that startup can go on.
                foreach (IRemotingEnvironment e in Remoting.Environments)
                    if (!e.IsStarted)
                    {
                        // This might fail because remoting environments are part of startup objects.
                        // If the environment fails to start, the startup will also fail...
                        try { e.Uri = uri; } catch { }
                    }
            }
            // Not sure if we can start the remoting members before we mod the remoting environments though..
            Remoting.StartAll();

            // The port must stay the same as the one in the URI above.
            EPOApp.LogI("Connecting to: {0}:7471", Server);

            // Do the actual login stuff
            //   - Create a remote EPOServer from the environments
            IEPOServer server = (IEPOServer)Remoting.CreateObject(null, "EPOServerSvc");
            //   - Determine allowed login styles
            EPOLoginFlags loginFlags = 0;
            // LowSecurity is allowed whenever the system is not secure. On a secure system it is
            // allowed only when the process runs as a Windows administrator.
            if (!SystemInformation.Secure)
            {
                // Non-secure allows a login without authentication
                loginFlags |= EPOLoginFlags.LowSecurity;
            }
            else
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal principal = new WindowsPrincipal(identity);
                    if (principal.IsInRole(WindowsBuiltInRole.Administrator))
                    {
                        loginFlags |= EPOLoginFlags.LowSecurity;
                    }
                }
            }
            string userName;
            string password;
            // An empty or null UserName switches to Windows login with the process identity, and
            // Password is then not used.
            if (string.IsNullOrEmpty(UserName))
            {
                // Omitting username/password means using current windows identity
                loginFlags |= EPOLoginFlags.Windows;
                userName = WindowsIdentity.GetCurrent().Name;
                password = null;
            }
            else
            {
                userName = UserName;
                password = Password;
            }
            //   - Now login
            IEPOServerClientSession session = server.Login(
                new UserPasswordHolder(userName, password, loginFlags), 9999);
            // Update the App/Current principal
            tokenList.Add(new KeepAlive(session as IMustBeKeptAlive));
            // The session principal is set on the application, the current context and the thread,
            // so code on this thread runs as the logged-in user.
            EPOPrincipal.ApplicationPrincipal = session.Principal as EPOPrincipal;
            EPOPrincipal.CurrentPrincipal = session.Principal as EPOPrincipal;
            // Update current thread principal.
            Thread.CurrentPrincipal = session.Principal;
            // Register global plugins and for our user
            foreach (object p in session.GlobalServerPlugins)
            {
                // Keep the plugin alive
                tokenList.Add(new KeepAlive(p as IMustBeKeptAlive));
                // Use a Dispose class to keep track about the plugin entry...
                tokenList.Add(new PluginDisposer(EPOApp.RegisterPlugin(PluginLocations.Server, p)));
            }
            // User plugins are registered after the global ones, both at PluginLocations.Server,
            // with the same keep-alive and disposer pair.
            foreach (object p in session.UserServerPlugins)
            {
                // Keep the plugin alive
                tokenList.Add(new KeepAlive(p as IMustBeKeptAlive));
                // Use a Dispose class to keep track about the plugin entry...
                tokenList.Add(new PluginDisposer(EPOApp.RegisterPlugin(PluginLocations.Server, p)));
            }


        }

        /// <summary>
        /// This is the service main loop. It connects and logs in, loads the saved reports, opens
        /// the local remoting endpoint for clients, and then polls once per second until quit. It
        /// returns 1 when login fails and 0 after a normal quit.
        /// </summary>
        protected override object Run()
        {
            ////////////////////////////////
            // Connect to the EPO server  //
            ////////////////////////////////
            ArrayList tokenList = new ArrayList();
            // We're not using UiSvc, we can also connect with the ServerSvc-URI instead
            // because we're not using UI plugins. This would not give a real UI, but it will
            // still give us access to all EPOC objects.
            // Connecting is quite simple, we need to do the following steps:
            //  - create a remoting environments and set an URI.
            string uri = string.Format("gtcp://{0}:7471/EPOUiSvc", Server);
            if (uri != null)
            {
                foreach (IRemotingEnvironment e in Remoting.Environments)
                    if (!e.IsStarted)
                    {
                        // This might fail because remoting environments are part of startup objects.
                        // If the environment fails to start, the startup will also fail...
                        try { e.Uri = uri; }
                        catch { }
                    }
            }
            // Not sure if we can start the remoting members before we mod the remoting environments though..
            Remoting.StartAll();

            // Do the actual login stuff
            //   - Create a remote EPOServer from the environments
            IEPOServer server = (IEPOServer)Remoting.CreateObject(null, "EPOServerSvc");
            //   - Determine allowed login styles
            EPOLoginFlags loginFlags = 0;
            if (!SystemInformation.Secure)
            {
                // Non-secure allows a login without authentication
                loginFlags |= EPOLoginFlags.LowSecurity;
            }
            else
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal principal = new WindowsPrincipal(identity);
                    if (principal.IsInRole(WindowsBuiltInRole.Administrator))
                    {
                        loginFlags |= EPOLoginFlags.LowSecurity;
                    }
                }
            }
            string userName;
            string password;
            if (string.IsNullOrEmpty(UserName))
            {
                // Omitting username/password means using current windows identity
                loginFlags |= EPOLoginFlags.Windows;
                userName = WindowsIdentity.GetCurrent().Name;
                password = null;
            }
            else
            {
                userName = UserName;
                password = Password;
            }

            // Now login
            IEPOServerClientSession session = null;
            // Any exception from Login stops the service with result 1. Only the fixed message is
            // logged, not the exception.
            try
            {
                session = server.Login(new UserPasswordHolder(userName, password,
                    loginFlags), 9999);
            }
            catch
            {
                EPOApp.LogE("Error logging in, please add an username/password to the config file");

                return 1;
            }

            // Update the App/Current principal
            tokenList.Add(new KeepAlive(session as IMustBeKeptAlive));
            EPOPrincipal.ApplicationPrincipal = session.Principal as EPOPrincipal;
            EPOPrincipal.CurrentPrincipal = session.Principal as EPOPrincipal;
            // Update current thread principal.
            Thread.CurrentPrincipal = session.Principal;
            // Register global plugins and for our user
            foreach (object p in session.GlobalServerPlugins)
            {
                // Keep the plugin alive
                tokenList.Add(new KeepAlive(p as IMustBeKeptAlive));
                // Use a Dispose class to keep track about the plugin entry...
                tokenList.Add(new PluginDisposer(EPOApp.RegisterPlugin(PluginLocations.Server, p)));
            }
            foreach (object p in session.UserServerPlugins)
            {
                // Keep the plugin alive
                tokenList.Add(new KeepAlive(p as IMustBeKeptAlive));
                // Use a Dispose class to keep track about the plugin entry...
                tokenList.Add(new PluginDisposer(EPOApp.RegisterPlugin(PluginLocations.Server, p)));
            }
            ////////////////////////////////
            // Done connecting            //
            ////////////////////////////////

            if (File.Exists(ReportsFileName))
            {
                string s = File.ReadAllText(ReportsFileName);
                // Reports comes back null when the XML holds no array; the check below and the
                // loop both allow for that.
                Reports = (ReportInformation[])XmlBuilder.BuildFromXmlString(typeof(ReportInformation[]), s);

                if (Reports != null)
                {
                    foreach (ReportInformation ri in Reports)
                    {
                        // Disabled reports keep their NextScheduledDate at DateTime.MaxValue, so
                        // the loop never runs them.
                        if (ri.Enabled)
                            ri.CalcNextRunDate();
                    }
                }
            }

            // Tracks the earliest upcoming report and is used only for the periodic log line. It
            // carries over between passes and is cleared when the client replaces the list.
            ReportInformation nextReport = null;

            /////////////////////////////////////////////
            // Create the ClientServer part of the svc //
            /////////////////////////////////////////////

            //We're automatically in servermode, we need to create
            // a tcp channel
            int serverPort = 7479;
            IDictionary channelProperties = new Hashtable();
            // Must equal RemotingReference's port (7479), or clients cannot reach the
            // ReportingManager.
            channelProperties["port"] = serverPort;
            // rejectRemoteRequests limits the channel to callers on this machine.
            channelProperties["rejectRemoteRequests"] = true;
            TcpChannel tcpChannel = new TcpChannel(channelProperties, null, null);
            // Mono has no secured TCP channel: there the channel is registered unsecured.
            ChannelServices.RegisterChannel(tcpChannel, Type.GetType("Mono.Runtime") == null);

            // Set the class to serve
            Type t = typeof(ReportingManager);
            // In Singleton mode one ReportingManager instance serves every caller, so a client's
            // SetReports lands in the same object this loop polls.
            RemotingConfiguration.RegisterWellKnownServiceType(
                t,
                "ReportingInterface.rem",
                WellKnownObjectMode.Singleton);

            // Create one object here also..
            string path = string.Format("tcp://localhost:{0}/", serverPort);
            // This is a proxy through the local channel, so calls go to the same singleton the
            // clients use.
            reportingManager = (ReportingManager)Activator.GetObject(t,
                path + "ReportingInterface.rem");
            ////////////////////////////////////
            // Done creating the ClientServer //
            ////////////////////////////////////

            bool isChanged = false;
            // The WaitOne at the end wakes the loop at least once a second, so a report starts up
            // to about a second after its due time.
            while (!ShouldQuit)
            {
                // Calculate if it's time to run a report
                if (Reports != null)
                {
                    foreach (ReportInformation info in Reports)
                    {
                        if (info.Enabled)
                        {

                            // Due reports are started and rescheduled in the same pass, so the
                            // next pass does not start them again. A report whose previous run is
                            // still alive is started anyway, and its name then appears twice in
                            // the running list.
                            if (info.NextScheduledDate <= DateTime.Now)
                            {
                                // Run the report in EPOApp...
                                EPOApp.LogI("Running report: {0}", info.ReportName);
                                reportingManager.AddRunningReport(info.ReportName);
                                ReportExecutor executor = new ReportExecutor(info);
                                executor.Start();
                                reportExecutors.Add(executor);
                                info.CalcNextRunDate();
                            }
                            // Compared after rescheduling, so a report that just ran competes with
                            // its new date.
                            if (nextReport == null || nextReport.NextScheduledDate > info.NextScheduledDate)
                                nextReport = info;
                        }
                    }
                    // Logs only on passes that land on second 0 or 30, roughly twice a minute. A
                    // pass that lands on neither skips that log line.
                    if (nextReport != null && (DateTime.Now.Second % 30) == 0)
                        EPOApp.LogI("Next report to run is {0} at {1}",
                            nextReport.ReportName, nextReport.NextScheduledDate);
                }

                // Remove erroneous/finished executors...
                List<ReportExecutor> remove = new List<ReportExecutor>();
                // Finished executors are collected first and removed afterwards, because removing
                // from reportExecutors while enumerating it throws InvalidOperationException.
                foreach (ReportExecutor ex in reportExecutors)
                {
                    if (!ex.IsAlive)
                    {
                        remove.Add(ex);
                        // Delete It
                        EPOApp.LogI("Report: {0} has finished running.", ex.Report.ReportName);
                        // Removes one occurrence of the name, matching the one added when this
                        // executor started.
                        reportingManager.RemoveRunningReport(ex.Report.ReportName);
                    }
                }
                foreach (ReportExecutor ex in remove)
                {
                    EPOApp.LogI("Removing report executor: {0}.", ex.Report.ReportName);
                    reportExecutors.Remove(ex);
                }

                // New information has arrived through the client interface, process this...
                lock (reportingManager)
                {
                    // Set
                    isChanged = reportingManager.ReportsChanged;
                }
                // GetReports clears ReportsChanged, so each client update is picked up only once.
                if (isChanged)
                {
                    lock (reportingManager)
                    {
                        isChanged = false;
                        // Update the local copy
                        Reports = reportingManager.GetReports();
                    }
                    // Cleared so that nextReport never points at a report from the replaced array.
                    nextReport = null;
                    // Write to the repository
                    File.WriteAllText(reportsFileName, XmlExporter.ExportToXmlString(
                        "ReportInformation", Reports));
                }

                // True when quit is signalled, which leaves the loop at once instead of waiting
                // out the second.
                if (QuitWaitHandle.WaitOne(1000, false))
                    break;
            }

            return 0;
        }
    }
}
