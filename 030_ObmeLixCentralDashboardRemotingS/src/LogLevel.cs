/*
 * Log severities ranked DEBUG 0 to FATAL 4; every alias maps to DEBUG or ERROR.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum LogLevel { DEBUG, INFO, WARN, ERROR, FATAL,
        Debug = DEBUG, Trace = DEBUG, Error = ERROR, INTERNAL_DEBUG = DEBUG, DEBUG_VERBOSE = DEBUG, INTERNAL_ERROR = ERROR };
}
