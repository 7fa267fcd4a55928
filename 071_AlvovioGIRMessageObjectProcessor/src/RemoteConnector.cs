using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using Alvovio.GIR.GIRObjects;

namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// Client side of the Shim service. ShimLibrary.Remote_EdbEngine objects are made in the
    /// service over the IPC channel "ExchangeRetrieve". When no service answers, ShimService.exe
    /// beside the program is started and signals the "Global\ShimServer" semaphore once it serves.
    /// </summary>
    internal sealed class RemoteConnector
    {
        private const string EngineUrl = "ipc://ExchangeRetrieve/ShimServer";
        private const string ServiceFile = "ShimService.exe";
        private const int StartTimeout = 60000;
        private static bool registered;
        private Process engineProcess;

        /// <summary>
        /// True while the service this connector started runs, or while some service answers.
        /// </summary>
        public bool EngineRunning
        {
            get
            {
                if (engineProcess != null && !engineProcess.HasExited) return true;
                return Answers();
            }
        }

        public ErrorList StartEngine()
        {
            Register();
            if (EngineRunning) return ErrorList.eNO_ERROR;

            string serviceFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), ServiceFile);
            if (!File.Exists(serviceFile))
            {
                DebugController.OutputDebugInfo("Shim service not found: " + serviceFile);
                return ErrorList.ERRORLIST_NOENGINE;
            }
            using (Semaphore started = new Semaphore(0, 1, @"Global\ShimServer"))
            {
                engineProcess = Process.Start(serviceFile);
                for (int waited = 0; waited < StartTimeout; waited += 250)
                {
                    // Mono keeps named semaphores inside the process that made them, so an
                    // answering channel counts as started too.
                    if (started.WaitOne(250, false) || Answers()) return ErrorList.eNO_ERROR;
                    if (engineProcess.HasExited) break;
                }
            }
            DebugController.OutputDebugInfo("Shim service did not start.");
            return ErrorList.ERRORLIST_START_FAILED;
        }

        /// <summary>
        /// Stops the service if this connector started it.
        /// </summary>
        public void StopEngine()
        {
            if (engineProcess != null && !engineProcess.HasExited)
            {
                engineProcess.Kill();
                engineProcess.WaitForExit();
            }
            engineProcess = null;
        }

        private static void Register()
        {
            if (registered) return;
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);
            RemotingConfiguration.RegisterActivatedClientType(typeof(ShimLibrary.Remote_EdbEngine), EngineUrl);
            registered = true;
        }

        private static bool Answers()
        {
            if (!registered) return false;
            try
            {
                new ShimLibrary.Remote_EdbEngine().Logoff();
                return true;
            }
            catch (Exception ex)
            {
                DebugController.OutputDebugInfo("Shim service does not answer: " + ex.Message);
                return false;
            }
        }
    }
}
