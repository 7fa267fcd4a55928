using System.Collections.Generic;

namespace DalvaVik
{
    /// <summary>
    /// Receives one search result at a time as name-to-value pairs.
    /// </summary>
    public delegate void ProcessSearchResults(Dictionary<string, object> result);

    /// <summary>
    /// Enumerator for the Different Kinds of Log Level
    /// </summary>
    public enum LogLevel:int
    {
        /// <summary>
        /// Lower numbers are more severe; a threshold of N keeps levels 0 to N, so WARNING keeps
        /// ERROR and WARNING.
        /// </summary>
        LOG_LEVEL_NONE = -1,
        ERROR       = 0,
        WARNING     = 1,
        INFORMATION = 2,
        DEBUG       = 3
    }
}
