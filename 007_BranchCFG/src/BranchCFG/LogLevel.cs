namespace BranchCFG
{
    /// <summary>
    /// The enum represents logging level.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Debug level
        /// </summary>
        DEBUG,
        /// <summary>
        /// Informational level
        /// </summary>
        INFO,
        /// <summary>
        /// Warning level
        /// </summary>
        WARNING,
        /// <summary>
        /// Error level
        /// </summary>
        ERROR
    };

}
