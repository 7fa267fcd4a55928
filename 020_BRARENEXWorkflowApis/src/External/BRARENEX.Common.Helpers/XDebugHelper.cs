namespace BRARENEX.Common.Helpers
{
    public static class XDebugHelper
    {
        /// <summary>A debug trace (NLog logger "XDebug").</summary>
        public static void XDebug(string message) => NLog.LogManager.GetLogger("XDebug").Debug(message);
    }
}
