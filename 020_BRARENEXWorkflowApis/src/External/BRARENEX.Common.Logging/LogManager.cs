using System;

namespace BRARENEX.Common.Logging
{
    /// <summary>
    /// The APIs' error and information log (NLog logger "APIS"; a class's own logger when named).
    /// </summary>
    public static class LogManager
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("APIS");

        public static void LogError(string message, Exception exception) => Logger.Error(exception, message);

        public static void LogError<T>(string message, Exception exception) => NLog.LogManager.GetLogger(typeof(T).FullName).Error(exception, message);

        public static void LogError(Exception exception) => Logger.Error(exception, exception.Message);

        public static void LogInfo(string message) => Logger.Info(message);
    }
}
