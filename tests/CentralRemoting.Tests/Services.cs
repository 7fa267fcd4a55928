/*
 * Prepares a test fixture that runs the built programs out of a private temporary folder. The
 * constructor copies the test output there and reserves a loopback port by letting the OS pick
 * one. It then writes CentralManagerConfig.xml with that port, starts CentralService under
 * mono-service, and polls until the port accepts connections. Last, it registers a TCP client
 * channel whose sink chain is a binary formatter followed by the zip sink. Connect, Log and
 * StartBranchService all depend on that state. Dispose kills the processes and then deletes the
 * folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using ObmeLix.CentralDashboard.RemotingService;

namespace CentralRemoting.Tests
{
    /// <summary>
    /// A copy of the built programs in a folder of its own, CentralService started there under
    /// mono-service (as the README starts it) on a free port, and a TCP client channel with the zip
    /// sinks in this process.
    /// </summary>
    public sealed class Services : IDisposable
    {
        /// <summary>
        /// The "N" format leaves out the hyphens; the new GUID gives each fixture instance a folder
        /// of its own.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "CentralRemoting." + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly Process central;
        private Process branch;

        public Services()
        {
            CopyPrograms(Folder);
            // Binding port 0 makes the OS choose a free port. It is read before Stop, and the
            // listener is stopped at once so CentralService can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Written before the start, so the service finds its port in the config when it starts
            // up.
            File.WriteAllText(Path.Combine(Folder, "CentralManagerConfig.xml"), string.Format(CentralManagerConfig, Port));

            central = Start(Folder, "CentralService");
            // Tries to connect and closes again. A SocketException means the service is not
            // listening yet, so the poll goes on, for at most about 60 seconds.
            WaitFor(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } }, "CentralService to listen");

            BinaryClientFormatterSinkProvider provider = new BinaryClientFormatterSinkProvider();
            // The formatter serializes each call and then passes the bytes on to the zip sink, the
            // same order the branch side uses.
            provider.Next = new ZipClientSinkProvider();
            // Registered once per fixture instance; false turns off channel security.
            ChannelServices.RegisterChannel(new TcpClientChannel(new Hashtable(), provider), false);
        }

        /// <summary>
        /// {0} is the only placeholder and takes the chosen port.
        /// </summary>
        public const string CentralManagerConfig = @"<Configuration>
  <SqlBCPFilePath></SqlBCPFilePath>
  <CentralManager><Port>{0}</Port><Protocol>tcp</Protocol></CentralManager>
  <SyncService><MaxConcurrentcount>10</MaxConcurrentcount><KeepFullSyncFile>0</KeepFullSyncFile></SyncService>
  <CentralDB><DBFilePath>C:\Data\</DBFilePath><TimeOut>5</TimeOut></CentralDB>
</Configuration>";

        public RemotingWrapper Connect()
        {
            // GetObject only builds a proxy for CDASHSyncer.rem; no connection is made until the
            // first method call.
            return (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), string.Format("tcp://127.0.0.1:{0}/CDASHSyncer.rem", Port));
        }

        public void StartBranchService()
        {
            branch = Start(Folder, "BranchService");
        }

        public string Log(string service)
        {
            string file = Path.Combine(Folder, service + ".log");
            // Returns an empty string while the log does not exist yet, so a WaitFor condition
            // simply stays false.
            if (!File.Exists(file)) return "";
            // FileShare.ReadWrite allows the file to be opened while the service still has it open
            // for writing.
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            // Checks up to 600 times, 100 ms apart (about 60 seconds), and stops early once the
            // condition holds.
            for (int i = 0; i < 600 && !condition(); i++) Thread.Sleep(100);
            // The condition is checked once more, so success on the last try still counts.
            if (!condition()) throw new TimeoutException("Waited in vain for " + what);
        }

        /// <summary>Copies the built programs into a folder of their own.</summary>
        internal static void CopyPrograms(string folder)
        {
            Directory.CreateDirectory(folder);
            // GetFiles does not recurse, so only files at the top level of the output folder are
            // copied. File.Copy without overwrite throws if a file is already there.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
        }

        internal static Process Start(string folder, string service)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono-service",
                string.Format("--debug -d:{0} -l:{0}/{1}.lock {0}/{1}.exe", folder, service));
            info.UseShellExecute = false;
            // MONO_IOMAP=all makes Mono tolerate Windows-style path case and separators.
            // MONO_REGISTRY_PATH gives each folder its own registry store.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(folder, "registry");
            return Process.Start(info);
        }

        public void Dispose()
        {
            // branch stays null when StartBranchService was never called.
            foreach (Process process in new[] { branch, central })
            {
                if (process != null && !process.HasExited) process.Kill();
                if (process != null) process.WaitForExit();
            }
            // Runs only after the processes have exited; it deletes the folder and everything in
            // it.
            Directory.Delete(Folder, true);
        }
    }
}
