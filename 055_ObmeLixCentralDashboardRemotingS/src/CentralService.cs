/*
 * Runs the remoting server as a Windows service. On start it loads configuration through
 * RemotingWrapperImpl, registers a secure TCP channel whose sinks pass each request through
 * ZipServerSink and then the binary formatter, and exposes RemotingWrapper as a well-known object.
 * The channel asks AuthorizationModule about every connection, and that module reads the same
 * loaded configuration, so loading must finish before the channel opens. Stopping only writes log
 * entries.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.ServiceProcess;
using System.ComponentModel;
using System.Configuration;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;


namespace ObmeLix.CentralDashboard.RemotingService
{
    public partial class CentralService : ServiceBase
    {
        private static readonly string appenderName = "CentralServiceLogAppender";

        LogWriter logWriter = new LogWriter();

        //The constructor sets up the Component Designer-supported components and sets values for the various ServiceBase public properties.
        public CentralService()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // Component Designer generated code here.
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            // 
            // CentralService
            // 
            components = new System.ComponentModel.Container();
            this.ServiceName = "ALROREN PellaRa Central Remoting Server";
        }

        #endregion

        /// <summary>
        /// Starts the service outside the service control manager by calling OnStart directly;
        /// OnStart never reads its arguments.
        /// </summary>
        public void DebugTest()
        {
            string[] args = { "aa", "bb" };
            this.OnStart(args);
        }

        protected override void OnStart(string[] args)
        {
            logWriter.Write("Enter OnStart()", LogLevel.Debug);
            logWriter.Write("Central remoting service is starting...", LogLevel.Debug);

            AssemblyEnvSetup.InsertDllSearchPathes();

            try
            {
                RemotingWrapperImpl.InitializeService();
            }
            catch (Exception ex)
            {
                logWriter.Write("Read Configuration File failed: " + ex.Message, LogLevel.Error);
                // A configuration failure stops the service and returns before any channel is
                // registered, because the port and the identity check both read that
                // configuration.
                this.Stop();
                return;
            }

            RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;

            //>>* Define channel properities.
            System.Collections.Generic.Dictionary<string, string> prop = new System.Collections.Generic.Dictionary<string, string>();
            prop["secure"] = "true";
            prop["port"] = RemotingWrapperImpl.serverConfig.CentralManager.Port.ToString();
            prop["impersonate"] = "false";
            prop["protectionLevel"] = "EncryptAndSign";
            // The module is given as type,assembly so the channel can create it by reflection;
            // secure mode with EncryptAndSign makes the channel authenticate callers, which gives
            // AuthorizationModule an identity to check.
            prop["authorizationModule"] = "ObmeLix.CentralDashboard.RemotingService.AuthorizationModule,CentralService";

            //>>***>>*** Step 2: Create BinaryServerFormatterSinkProvider instance to generate server formatting sink
            ZipServerSinkProvider serverProv = new ZipServerSinkProvider();
            // Provider order sets the pipeline: incoming data passes ZipServerSink before the
            // binary formatter deserializes it.
            serverProv.Next = new BinaryServerFormatterSinkProvider();
            //<<***<<*** Step 2

            //>>***>>*** Step 4: Create and register server channel with channel properties and sink provider chain. 
            TcpServerChannel serverChannel = new TcpServerChannel(prop, serverProv);
            // Once registered, the channel listens on the configured port. The registration below
            // maps CDASHSyncer.rem to a new RemotingWrapper for each call (SingleCall), so
            // instance fields keep nothing between calls.
            ChannelServices.RegisterChannel(serverChannel, ChannelSecurity.Enabled);
            //<<***<<*** Step 4: for .Net Remoting implementaion.

            //>>*** Step 1: Register a type with a well-known URI. 
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemotingWrapper), // type
                                                               "CDASHSyncer.rem", // URI
                                                               WellKnownObjectMode.SingleCall);
            // The start time is recorded only after the channel and type are registered.
            RemotingWrapperImpl.RecordStartTimeIntoRegistry("CentralServer");

            logWriter.Write("Central remoting service is started.", LogLevel.Debug);
            logWriter.Write("Leave OnStart()", LogLevel.Debug);
        }

        protected override void OnStop()
        {
            logWriter.Write("Central remoting service is stopping...", LogLevel.Debug);

            logWriter.Write("Enter OnStop()", LogLevel.Debug);

            logWriter.Write("Leave OnStop()", LogLevel.Debug);
            logWriter.Write("Central remoting service is stopped.", LogLevel.Debug);
        }
    }
}
