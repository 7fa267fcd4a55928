/*
 * Runs as a Windows service. On a background thread started from OnStart, it rewrites its own
 * config file to use the machine name, opens four WCF service hosts, starts node checking, session
 * monitoring and a scheduler, and writes the listening transport, the port and the process start
 * time to the registry. The host fields are written by that thread and closed by OnStop. OnStop
 * also runs when the startup thread calls Stop on a machine that is neither standalone nor
 * primary. Any exception during startup is traced and ends the startup sequence at that step.
 */
using ObmeLix.CommunicationFoundation;
using ObmeLix.CommunicationFoundation.Impl;
using ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr;
using ObmeLix.CommunicationFoundation.Trace;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using Microsoft.Win32;

using ObmeLix.CommunicationFoundation.PInvoke;

namespace ObmeLix.CommunicationFoundation.WindowsService
{
    public partial class MainService : ServiceBase
    {
        /// <summary>
        /// Each host is assigned by StartWebServices on the startup thread and released by OnStop,
        /// which nulls it after closing it so a second stop does not close it again.
        /// </summary>
        private ServiceHost dbServiceHost;
        private ServiceHost authServiceHost;
        private ServiceHost abFuncServiceHost;
        private ServiceHost syncServiceHost;

        /// <summary>
        /// Holds the startup thread so OnStart can return while the hosts are still being opened.
        /// </summary>
        private Thread StartWebServicesThread;

        public MainService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each host is created, given a handler that traces every base address once it opens,
        /// passed to MonoHosting.Prepare and opened; the first exception skips every remaining host
        /// and later step.
        /// </summary>
        private void StartWebServices()
        {
            try
            {

                // Runs before any host is built, so the rewritten config file is in place when the
                // hosts are created.
                ReplaceMachineNameFromConfigFile();
                ASTrace.Trace(ASEvents.I000005);
                //db service
                dbServiceHost = new ServiceHost(typeof(DBServicePInvokeImpl));
                dbServiceHost.Opened += delegate(object sender, EventArgs e)
                {
                    foreach (var address in dbServiceHost.BaseAddresses)
                    {
                        ASTrace.Trace(ASEvents.I000001, address.ToString());
                    }
                };
                MonoHosting.Prepare(dbServiceHost);
                dbServiceHost.Open();
                ASTrace.Trace(ASEvents.I000006);
                //auth service
                authServiceHost = new ServiceHost(typeof(AuthServiceImpl));
                authServiceHost.Opened += delegate(object sender, EventArgs e)
                {
                    foreach (var address in authServiceHost.BaseAddresses)
                    {
                        ASTrace.Trace(ASEvents.I000002, address.ToString());
                    }
                };
                MonoHosting.Prepare(authServiceHost);
                authServiceHost.Open();
                ASTrace.Trace(ASEvents.I000007);
                //ab fun service
                abFuncServiceHost = new ServiceHost(typeof(ABFuncServiceImpl));
                abFuncServiceHost.Opened += delegate(object sender, EventArgs e)
                {
                    foreach (var address in abFuncServiceHost.BaseAddresses)
                    {
                        ASTrace.Trace(ASEvents.I000003, address.ToString());
                    }
                };
                MonoHosting.Prepare(abFuncServiceHost);
                abFuncServiceHost.Open();
                ASTrace.Trace(ASEvents.I000008);
                //sync service
                syncServiceHost = new ServiceHost(typeof(SyncServiceImpl));
                syncServiceHost.Opened += delegate(object sender, EventArgs e)
                {
                    foreach (var address in syncServiceHost.BaseAddresses)
                    {
                        ASTrace.Trace(ASEvents.I000004, address.ToString());
                    }
                };
                MonoHosting.Prepare(syncServiceHost);
                syncServiceHost.Open();
                ASTrace.Trace(ASEvents.I000009);
                // Waits 30 seconds after the fourth host opens before starting the node checker
                // and the remaining background work.
                Thread.Sleep(30000);
                PellaRaNodeChecker.start();
				ASTrace.Trace(ASEvents.I000015);
                SessionManager.StartMonitor();
                ASTrace.Trace(ASEvents.I000010);
                // Reads the endpoint of abFuncServiceHost, so it must come after that host is
                // created above.
                RecordABFuncServInfoToReg();
                ASTrace.Trace(ASEvents.I000011);
                // The scheduler gets a DBServicePInvokeImpl instance created here rather than the
                // hosted service.
                DBServicePInvokeImpl dbService = new DBServicePInvokeImpl();
                var cache = new ScheduleCache(dbService);
                var schedulerImp = new Scheduler();
                schedulerImp.DBService = dbService;
                schedulerImp.Start();
                ASTrace.Trace(ASEvents.I000012);
                //record service start time
                RecordStartTimeIntoRegistry();

                ASTrace.Trace(ASEvents.I000013);

                //stop service while local is dr
                if (!PInvoke.cstool.cstool.asIsLocalStandaloneOrPrimary())
                {
                    // On a machine that is neither standalone nor primary, the service stops
                    // itself after everything above has started, and Stop leads to OnStop closing
                    // the hosts.
                    ASTrace.Trace(ASEvents.I000014);
                    Stop();
                }
            }
            catch (Exception e)
            {
                // Only the message and stack trace are traced, and the service keeps running with
                // whatever hosts opened before the failure.
                ASTrace.Trace(ASEvents.E000001, e.Message, e.StackTrace);
            }
        }
        protected override void OnStart(string[] args)
        {
            try
            {
                // Startup runs on a separate thread so that OnStart returns at once instead of
                // holding the service control manager through host opening and the 30-second wait.
                StartWebServicesThread = new Thread(new ThreadStart(this.StartWebServices));
                StartWebServicesThread.Start();
            }
            catch (Exception e)
            {
                ASTrace.Trace(ASEvents.E000001, e.Message, e.StackTrace);
            }
        }

        protected override void OnStop()
        {
            try
            {
                // A host is closed only if startup got far enough to create it, so a stop after a
                // partial start skips the hosts that were never created.
                if (null != dbServiceHost)
                {
                    dbServiceHost.Close();
                    dbServiceHost = null;
                }
                if (null != authServiceHost)
                {
                    authServiceHost.Close();
                    authServiceHost = null;
                }
                if (null != abFuncServiceHost)
                {
                    abFuncServiceHost.Close();
                    abFuncServiceHost = null;
                    // Session monitoring is ended only when the ab func host was still set.
                    SessionManager.EndMonitor();
                }
            }
            catch (Exception e)
            {
                ASTrace.Trace(ASEvents.E000002, e.Message, e.StackTrace);
            }
            // Runs after the try block, so tracing is closed even when closing a host throws.
            ASTrace.Close();
        }

        protected void RecordStartTimeIntoRegistry()
        {
            Process proc = Process.GetCurrentProcess();
            DateTime dtStart = proc.StartTime;
            long fileValue = dtStart.ToFileTime();
            // The 64-bit UTC FILETIME is split into two halves; for example 0x01D5000080000000
            // gives low 0x80000000 and high 0x01D50000.
            UInt32 lowTime = (UInt32)(fileValue & 0xffffffff);
            UInt32 highTime = (UInt32)((fileValue >> 32) & 0xffffffff);

            String signatureKey = PInvoke.cstool.cstool.CstGetRegBaseString() + @"\Admin\DashboardServer";
            RegistryKey keySignature = Registry.LocalMachine.CreateSubKey(signatureKey);

            // Casting to int keeps the same 32 bits, so low 0x80000000 is passed as -2147483648
            // and stored as DWORD 0x80000000.
            keySignature.SetValue("StartTimeL", (int)lowTime, RegistryValueKind.DWord);
            keySignature.SetValue("StartTimeH", (int)highTime, RegistryValueKind.DWord);
        }

        protected void RecordABFuncServInfoToReg()
        {
            ServiceDescription description = abFuncServiceHost.Description;
            ServiceEndpointCollection endpoints = description.Endpoints;
            // Only the first endpoint is recorded; this throws if the host has no endpoints or was
            // never created.
            ServiceEndpoint endpoint = endpoints[0];
            String tranPortScheme = endpoint.Binding.Scheme.ToString();

            String listeningPort = endpoint.Address.Uri.Port.ToString();
            UInt32 port = 0;
            // Uri.Port is -1 when the address has no port and its scheme has no default port, and
            // "-1" fails UInt32.TryParse, so nothing is written. A port such as 8000 is stored as
            // a DWORD together with a scheme such as net.tcp.
            if (UInt32.TryParse(listeningPort, out port)
                && (!String.IsNullOrEmpty(tranPortScheme)))
            {
                String signatureKey = PInvoke.cstool.cstool.CstGetRegBaseString() + @"\Admin\ABFuncService";
                RegistryKey keySignature = Registry.LocalMachine.CreateSubKey(signatureKey);
                keySignature.SetValue("transport", tranPortScheme, RegistryValueKind.String);
                keySignature.SetValue("port", port, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// The template copy keeps the original text containing localhost, so every start rebuilds
        /// the config from it rather than from a file that was already rewritten.
        /// </summary>
        private void ReplaceMachineNameFromConfigFile()
        {
            String key = PInvoke.cstool.cstool.CstGetRegBaseString() + @"\Path";
            RegistryKey keyPath = Registry.LocalMachine.CreateSubKey(key);
            // The HOME value under the Path key gives the folder that holds the config files;
            // CreateSubKey creates the key if it is missing, and HOME is then null.
            String exlocation = (String)keyPath.GetValue("HOME");

            String configExeLocation = exlocation + @"\ObmeLix.CommunicationFoundation.WindowsService.exe.config";
            String configTemplateExeLocation = exlocation + @"\ObmeLix.CommunicationFoundation.WindowsService_template.exe.config";

            String configstr = null;

            // On the first run no template exists, so the current config is saved as the template
            // before it is rewritten.
            if (!File.Exists(configTemplateExeLocation))
            {
                //first time to change file    
                //keep template file

                configstr = File.ReadAllText(configExeLocation);

                File.WriteAllText(configTemplateExeLocation, configstr, System.Text.Encoding.UTF8);//template
            }
            else
            {
                configstr = File.ReadAllText(configTemplateExeLocation);

            }

            // get hostname 
            String hostName = Dns.GetHostName();

            // replace localhost with the host name
            var newConfig = configstr.Replace("localhost", hostName);

            File.WriteAllText(configExeLocation, newConfig, System.Text.Encoding.UTF8);
        }
    }
}
