/*
 * Routes the APIs' log messages to one NLog logger named "APIS" through static methods, so callers
 * need no logger of their own; each method passes its arguments to a single NLog call at Info,
 * Error or Debug level.
 */
using System;
using NLog;

namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    /// <summary>
    /// The APIs' application log (NLog logger "APIS").
    /// </summary>
    public static partial class Log
    {
        private static readonly Logger Logger = LogManager.GetLogger("APIS");

        /// <summary>Records who ran an operation and what it touched.</summary>
        public static void AddNewLog(object nameIdentityId, object details)
        {
            // The user id and the details fill the {0} and {1} placeholders.
            Logger.Info("user {0}: {1}", nameIdentityId, details);
        }

        public static void Error(string message, Exception ex)
        {
            Logger.Error(ex, message);
        }

        public static void Info(string message)
        {
            Logger.Info(message);
        }

        public static void InfoFormat(string format, params object[] args)
        {
            Logger.Info(format, args);
        }

        public static void DebugFormat(string format, params object[] args)
        {
            Logger.Debug(format, args);
        }
    }
}
