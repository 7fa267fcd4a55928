/*
 * Sets up file logging under the machine-wide application data folder, then passes the
 * command-line arguments to ELNETECShimService.RunAsExe and keeps the process alive indefinitely.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Alvovio.GIR.ShimService
{
    public static class Program
    {
        static void Main(string[] args)
        {
            // Each Trace line reaches the file at once, since the process never exits normally.
            Trace.AutoFlush = true;

            string commonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string logDir = Path.Combine(Path.Combine(commonAppDataDir, "Alvovio"), "Alvovio System Recovery");
            // The trailing backslash leaves logDir ending in a separator.
            logDir += @"\Logs\";
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }

            string logFile = Path.Combine(logDir, @"ShimService.log");
            if (!File.Exists(logFile))
            {
                // The stream is closed so the file handle is released before the listener opens
                // the file.
                File.Create(logFile).Close();
            }
            Trace.Listeners.Add(new TextWriterTraceListener(logFile));

            Trace.WriteLine("-----------------------------------------------------------");
            Trace.WriteLine(string.Format("--- {0} ShimService launched ---", DateTime.Now.ToString()));

            ELNETECShimService shimService = new ELNETECShimService();
            shimService.RunAsExe(args);

            Trace.WriteLine("Startup complete, waiting for requests");
            // Blocks the main thread forever, so Main never returns once RunAsExe has finished.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
