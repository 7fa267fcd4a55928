namespace CertifiedVersionEngine.Configuration
{
    /// <summary>
    /// Timing settings for watching the triggering application.
    /// </summary>
    public static class WatchdogConfig
    {
        /// <summary>
        /// Interval time between checks that the triggering application is still running, in seconds.
        /// </summary>
        public const int TriggeringAppMutexCheckInterval = 3;
    }
}
