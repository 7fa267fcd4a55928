using System;

namespace BRARENEX.Common.Logging
{
    /// <summary>
    /// The Exchange mailbox actions' error log (the same log as LogManager).
    /// </summary>
    public static class LoggingManager
    {
        public static void Error(string message, Exception exception) => LogManager.LogError(message, exception);
    }
}
