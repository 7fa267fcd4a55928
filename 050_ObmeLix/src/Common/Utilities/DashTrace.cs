/*
 * Sends formatted trace events through one shared TraceSource, which the static constructor
 * creates under the fixed name returned by Name, so listeners configured for that source name
 * receive them. Every method passes event id 0 and flushes right after each event, so output
 * reaches listeners before the call returns.
 */
using System.Diagnostics;

namespace Common.Utilities
{
    public static class DashTrace
    {
        private static TraceSource _trace;

        public static string Name
        {
            get
            {
                return "ObmeLix.Dashboard.Trace";
            }
        }

        static DashTrace()
        {
            _trace = new TraceSource(DashTrace.Name);
        }

        /// <summary>
        /// Takes the event type from the caller; the other four methods fix it to Information,
        /// Warning, Error or Verbose.
        /// </summary>
        public static void Trace(TraceEventType eventType, string format, params object[] args) 
        {
            _trace.TraceEvent(eventType, 0, format, args);
            _trace.Flush();
        }

        public static void TraceInformation(string format, params object[] args)
        {
            _trace.TraceEvent(TraceEventType.Information, 0, format, args);
            _trace.Flush();
        }

        public static void TraceWarning(string format, params object[] args)
        {
            _trace.TraceEvent(TraceEventType.Warning, 0, format, args);
            _trace.Flush();
        }

        public static void TraceError(string format, params object[] args)
        {
            _trace.TraceEvent(TraceEventType.Error, 0, format, args);
            _trace.Flush();
        }

        public static void TraceVerbose(string format, params object[] args)
        {
            _trace.TraceEvent(TraceEventType.Verbose, 0, format, args);
            _trace.Flush();
        }
    }
}
