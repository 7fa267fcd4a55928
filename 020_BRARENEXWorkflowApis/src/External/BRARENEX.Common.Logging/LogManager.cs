using System;

namespace BRARENEX.Common.Logging
{
    public static partial class LogManager
    {
        public static void LogError(string arg0, Exception exception) { throw new System.NotImplementedException(); }
        public static void LogError(Exception ex) { throw new System.NotImplementedException(); }
        public static void LogInfo(string arg0) { throw new System.NotImplementedException(); }
    }
}
