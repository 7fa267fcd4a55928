/*
 * Runs a copy of the built service as a mono-service child process in a fresh temporary folder and
 * gives tests its port, log and client endpoints. The constructor copies the test binaries, picks
 * a free port and writes it into the config, appends a host user mapping, seeds a private
 * registry, starts the process and blocks until the log shows I000009. WaitFor polls the log file;
 * Address and DB build net.tcp clients on the chosen port. Dispose stops the process and deletes
 * the folder, the registry files with it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Microsoft.Win32;
using ObmeLix.CommunicationFoundation.Client;

namespace CommunicationService.Tests
{
    /// <summary>
    /// The built service in a folder of its own, started there under mono-service as the README
    /// starts it, with its .exe.config on a free port instead of 6053, the product's HOME and install
    /// date in a registry of its own, and a host user mapped in the native settings.
    /// </summary>
    public sealed class Service : IDisposable
    {
        public const string Exe = "ObmeLix.CommunicationFoundation.WindowsService.exe";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "CommunicationService." + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        /// <summary>
        /// No transport security and the largest message size; clients made by DB use this binding.
        /// </summary>
        public readonly NetTcpBinding Binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue };
        private readonly Process process;

        public Service()
        {
            Directory.CreateDirectory(Folder);
            // Copies every file of the test output folder, the service exe and its config among
            // them; subfolders are not copied.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            }
            // Binding port 0 lets the OS choose a free port; it is read and released so the
            // service can bind it, though another process could take it in between.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string config = Path.Combine(Folder, Exe + ".config");
            // Replaces every ':6053/' in the config, so each endpoint the service opens moves to
            // the chosen port.
            File.WriteAllText(config, File.ReadAllText(config).Replace(":6053/", ":" + Port + "/"));
            // The leading newline puts the entry on its own line even if the file lacks a trailing
            // one.
            File.AppendAllText(Path.Combine(Folder, "ObmeLixNative.ini"), "\nEquiv.host1\\bob=caroot\n");

            // Set before this process first touches the registry.
            string registry = Path.Combine(Folder, "registry");
            // Mono keeps its emulated registry under MONO_REGISTRY_PATH; the child started below
            // inherits this process's environment, so both read the same keys.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\EvbeRex\ALROREN PellaRa Backup\Base\Path"))
            {
                key.SetValue("HOME", Folder);
                // Flush writes the key out before the service starts and reads it.
                key.Flush();
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\EvbeRex\ALROREN PellaRa Backup\Base"))
            {
                key.SetValue("ProductCode", "{PRODUCT}");
                key.Flush();
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{PRODUCT}"))
            {
                // Written as yyyyMMdd, 340 days before now.
                key.SetValue("InstallDate", DateTime.Now.AddDays(-340).ToString("yyyyMMdd"));
                key.Flush();
            }

            // -d sets the service's working directory and -l puts its lock file inside the folder,
            // so instances in separate folders use separate locks.
            ProcessStartInfo info = new ProcessStartInfo("mono-service", string.Format("--debug -d:{0} -l:{0}/service.lock {0}/{1}", Folder, Exe));
            info.UseShellExecute = false;
            // MONO_IOMAP=all makes Mono ignore case and accept backslashes in paths, for
            // Windows-style paths the service uses.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(info);
            // Returns only after the log shows this code; a dead process or about 90 seconds
            // without it throws.
            WaitFor("I000009", "the four hosts to open");
        }

        public string Log
        {
            get
            {
                string file = Path.Combine(Folder, "ObmeLix.CommunicationFoundation.WindowsService.log");
                if (!File.Exists(file)) return "";
                // FileShare.ReadWrite lets the log be read while the service still has it open for
                // writing.
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return new StreamReader(stream).ReadToEnd();
                }
            }
        }

        public void WaitFor(string logText, string what)
        {
            // Polls every 100 ms up to 900 times, about 90 seconds; if the process has ended, the
            // wait stops at once with the log in the message.
            for (int i = 0; i < 900 && !Log.Contains(logText); i++)
            {
                if (process.HasExited) throw new InvalidOperationException("The service ended: " + Log);
                Thread.Sleep(100);
            }
            // Checked again after the loop, so text that appears during the last sleep still
            // counts.
            if (!Log.Contains(logText)) throw new TimeoutException("Waited in vain for " + what + ": " + Log);
        }

        public EndpointAddress Address(string service)
        {
            // Loopback on the chosen port, with the service name as the path, such as DBService.
            return new EndpointAddress(string.Format("net.tcp://127.0.0.1:{0}/{1}", Port, service));
        }

        public DBService DB()
        {
            return new DBService(Binding, Address("DBService"));
        }

        public void Dispose()
        {
            // Kill only if still running, then wait for exit so the process no longer holds files
            // when the folder is deleted.
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }
}
