/*
 * Formats an exception into a single text report and hands it to the trace error log. LogException
 * writes, in order, a header with the assembly version and the time, details of the machine,
 * process and user, and then every exception in the inner-exception chain, ending with a footer
 * line. Any error while building or tracing the report is swallowed, so logging never throws back
 * to the caller.
 */
using System;
using System.IO;
using System.Reflection;

using Common.Utilities;

namespace ObmeLix.UI.Dashboard.Common
{
    public class ExceptionLogger
    {
        #region main function

        private static void WriteHeader(TextWriter writer,
            DateTime exceptionTime)
        {
            writer.WriteLine("Dashboard Exception Log");
            writer.WriteLine();
            writer.WriteLine("Build Number     : " + Assembly.GetExecutingAssembly().GetName().Version);
            // The caller takes the time once as local time, and this format keeps milliseconds.
            writer.WriteLine("Exception Time   : " + exceptionTime.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            writer.WriteLine();
        }

        private static void WriteEnvironmentInfo(TextWriter writer)
        {
            writer.WriteLine("**********************************************************************");
            writer.WriteLine("           E N V I R O N M E N T   I N F O R M A T I O N");
            writer.WriteLine("**********************************************************************");
            writer.WriteLine();
            writer.WriteLine("OS Version        : " + Environment.OSVersion);
            writer.WriteLine("Processor Count   : " + Environment.ProcessorCount);
            writer.WriteLine("CLR Version       : " + Environment.Version);
            writer.WriteLine("Machine Name      : " + Environment.MachineName);
            writer.WriteLine("Domain            : " + Environment.UserDomainName);
            writer.WriteLine("User              : " + Environment.UserName);
            writer.WriteLine("Current Directory : " + Environment.CurrentDirectory);
            writer.WriteLine("Command Line      : " + Environment.CommandLine);
            writer.WriteLine();
        }

        private static void WriteExceptionInfo(TextWriter writer, Exception exception)
        {
            writer.WriteLine("**********************************************************************");
            writer.WriteLine("             E X E C P T I O N   I N F O R M A T I O N");
            writer.WriteLine("**********************************************************************");
            writer.WriteLine();
            writer.WriteLine("From outer to inner:");
            writer.WriteLine();
            // Walks the InnerException chain from the outermost exception inward, writing each
            // message and stack trace. A null argument writes only the section banner.
            while (exception != null)
            {
                // Messages that are empty or only whitespace are shown as <No Message>, so each
                // entry still has a title line.
                string title = exception.Message.Trim().Length == 0 ? "<No Message>" : exception.Message;
                writer.WriteLine(title);
                writer.WriteLine();
                writer.WriteLine(exception.StackTrace);
                writer.WriteLine();

                exception = exception.InnerException;
            }
        }

        public static void LogException(Exception exception)
        {
            try
            {
                DateTime now = DateTime.Now;
                System.Text.StringBuilder sbStringWriter = new System.Text.StringBuilder();
                // The report is built in memory first so that it reaches the trace log as one
                // message rather than line by line.
                TextWriter writer = new StringWriter(sbStringWriter);

                WriteHeader(writer, now);

                WriteEnvironmentInfo(writer);

                WriteExceptionInfo(writer, exception);

                writer.WriteLine();
                writer.WriteLine("- Dashboard Exception Log -");
                writer.Flush();
                writer.Close();


                // The whole report is passed as the argument to a "{0}" pattern rather than as the
                // pattern itself.
                DashTrace.TraceError("{0}", sbStringWriter.ToString());

            }
            catch { }
        }
        #endregion
    }
}
