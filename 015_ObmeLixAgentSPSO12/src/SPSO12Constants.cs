namespace ObmeLix.Agent.SPSO12.CommonO15
{
    /// <summary>
    /// Texts the trace lines put after a method name.
    /// </summary>
    internal static class SPSO12Constants
    {
        internal const string EnteredMessage = "Entered";
        internal const string ExitedMessage = "Exited";
    }
}
