/*
 * Hands CentralService to the service control manager and logs exceptions through LogWriter, using
 * both a try/catch around startup and a process-wide handler for exceptions thrown on other
 * threads.
 */
using System;
using System.Threading;
using System.ServiceProcess;

namespace ObmeLix.CentralDashboard.RemotingService
{
    internal static class Program
    {
        private static readonly string appenderName = "CentralServiceLogAppender";
        private static LogWriter logWriter = new LogWriter();

        private static void Main()
        {
            try
            {
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                ServiceBase[] ServicesToRun = new ServiceBase[] { new CentralService() };
                bool DEBUG_MODE = false;
                // When set, the service starts in-process through DebugTest, and the main thread
                // then blocks on an event that nothing signals, so the process stays alive while
                // the channel serves requests.
                if (DEBUG_MODE)
                {
                    CentralService service = new CentralService();
                    service.DebugTest();
                    ManualResetEvent ev = new ManualResetEvent(false);
                    ManualResetEvent[] waitmultiple = { ev };
                    WaitHandle.WaitAll(waitmultiple);
                }
                else
                {
                    ServiceBase.Run(ServicesToRun);
                }
            }
            catch (Exception ex)
            {
                logWriter.Write(string.Format("CentralService Exception {0} occured: {1}", ex.GetType().ToString(), ex.Message), LogLevel.Error);
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, so the handler falls back to its ToString,
            // or to a fixed text when it is null.
            Exception exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                logWriter.Write(string.Format("Unhandled Exception {0} occured: {1}", exception.GetType().ToString(), exception.Message), LogLevel.Error);
            }
            else
            {
                logWriter.Write(string.Format("Unhandled Exception occured - {0}", e.ExceptionObject == null ? "unknown exception" : e.ExceptionObject.ToString()), LogLevel.Error);
            }
        }
    }
}
