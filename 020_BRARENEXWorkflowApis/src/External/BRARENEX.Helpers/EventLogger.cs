using System;
using BRARENEX.Common.Logging;

namespace BRARENEX.Helpers
{
    /// <summary>
    /// The event log of the backend's transactions: the APIs' log (LogManager).
    /// </summary>
    public static class EventLogger
    {
        public static void LogEvent(string message) => LogManager.LogInfo(message);

        public static void LogEvent(Exception exception) => LogManager.LogError(exception);
    }
}
