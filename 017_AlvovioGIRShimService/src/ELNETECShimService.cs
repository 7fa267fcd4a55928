/*
 * Hosts a .NET Remoting IPC server: it opens the channel "ExchangeRetrieve" and registers
 * Remote_EdbEngine as a client-activated type under the application name "ShimServer". It runs
 * either as a Windows service through OnStart and OnStop, or as a plain process through RunAsExe.
 * In that case a global semaphore that another process has already created is released after
 * startup to signal that startup has run. OnStop undoes the registration and unloads the current
 * AppDomain.
 */
using System;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.ServiceProcess;
using System.Threading;
using ShimLibrary;
using System.Diagnostics;

namespace Alvovio.GIR.ShimService
{
    public class ELNETECShimService : ServiceBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by OnStart and read by OnStop to unregister, so OnStop depends on OnStart having
        /// assigned it.
        /// </summary>
        IpcServerChannel channel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
        internal ELNETECShimService()
        {
            InitializeComponent();
        }

        internal void RunAsExe(string[] args)
        {
            try
            {
                // OpenExisting throws WaitHandleCannotBeOpenedException when no semaphore of that
                // name exists, which sends control to the catch below.
                Semaphore semaphore = Semaphore.OpenExisting("Global\\ShimServer");
                if (semaphore != null)
                {
                    Trace.WriteLine("Open global semaphore successfully - performing startup");
                    this.OnStart(args);

                    // Released only after OnStart returns, so whatever waits on this semaphore is
                    // signalled once the channel registration has been attempted.
                    semaphore.Release();
                    Trace.WriteLine("Signal global semaphore ...");
                }
                else
                {
                    Trace.WriteLine("Failed to open global semaphore.");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                // Mono keeps named semaphores inside the process that made them: start without it.
                if (ex is WaitHandleCannotBeOpenedException && Type.GetType("Mono.Runtime") != null)
                    this.OnStart(args);
            }
        }


        protected override void OnStart(string[] args)
        {
            try
            {
                channel = new IpcServerChannel("ExchangeRetrieve");
                ChannelServices.RegisterChannel(channel, Type.GetType("Mono.Runtime") == null); // Mono's IPC channel is not securable
                Trace.WriteLine("Register ExchangeRetrieve Channel ...");
                // The channel is registered before the type, and a failure in either is only
                // traced, leaving the service running.
                ConfigureConnection();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void ConfigureConnection()
        {
            RemotingConfiguration.ApplicationName = "ShimServer";
            // Client-activated means each client activation creates its own Remote_EdbEngine
            // instance on this server.
            RemotingConfiguration.RegisterActivatedServiceType(typeof(Remote_EdbEngine));
            Trace.WriteLine("Register Activated ServiceType ... ");
        }

        protected override void OnStop()
        {
            // turn off remoting before shutting down.
            try
            {
                ChannelServices.UnregisterChannel(channel);
                // Runs after the channel is unregistered, so no new remote calls arrive while the
                // domain unloads.
                AppDomain.Unload(Thread.GetDomain());
                Trace.WriteLine("UnRegister the channel and stopped the Windows service");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
    }
}
