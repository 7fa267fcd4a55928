/*
 * Sends a message to ASTrace at a severity chosen from its LogLevel, always under the component
 * name SyncService; Write does not read the Message and Level properties.
 */
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class LogWriter
    {
        public string Message { get; set; }
        public LogLevel Level { get; set; }

        private string componentName = "SyncService";

        public LogWriter()
        {

        }

        public void Write(string message, LogLevel level)
        {
            // Any exception from tracing is swallowed, so logging never fails the caller. A level
            // other than the five listed writes nothing.
            try
            {
                if (level == LogLevel.DEBUG)
                {
                    ASTrace.TraceVerbose(componentName, message);
                }
                else if (level == LogLevel.INFO)
                {
                    ASTrace.TraceInformation(componentName, message);
                }
                else if (level == LogLevel.WARN)
                {
                    ASTrace.TraceWarning(componentName, message);
                }
                else if (level == LogLevel.ERROR)
                {
                    ASTrace.TraceError(componentName, message);
                }
                else if (level == LogLevel.FATAL)
                {
                    // FATAL has no trace call of its own and is written as an error.
                    ASTrace.TraceError(componentName, message);
                }
            }
            catch
            {
            }
        }
    }
}
