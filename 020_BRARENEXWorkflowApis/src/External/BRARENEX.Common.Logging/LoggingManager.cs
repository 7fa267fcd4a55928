namespace BRARENEX.Common.Logging
{
    public static partial class LoggingManager
    {
        public static void Error(string arg0, System.FormatException formatException) { throw new System.NotImplementedException(); }
    }
}
