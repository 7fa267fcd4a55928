using System;
using System.Runtime.CompilerServices;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    #region Log Message TO

    #region Enums

    /// <summary>
    /// Flags, so a filter can combine levels, e.g. Warning plus Error gives 6.
    /// </summary>
    [Flags]
    public enum LogType
    {
        /// <summary>
        /// Informational
        /// </summary>
        Info = 0x00000001,

        /// <summary>
        /// Warning
        /// </summary>
        Warning = 0x00000002,

        /// <summary>
        /// Error
        /// </summary>
        Error = 0x00000004,

        // Other names the callers use: an alias has the value of the member it names.
        Information = Info,
        Warn = Warning,
        WARNING = Warning,
        ERROR = Error,
        ALL = Info | Warning | Error,
        LogType_All = ALL,
        LogType_Highest = Error,
        LogType_ActivityLog = 8,
    }

    /// <summary>
    /// Same numbers as LogType, but without Flags, so it stands for a single level.
    /// </summary>
    public enum MessageLevel
    {
        /// <summary>
        /// Informational
        /// </summary>
        Information   = 0x00000001,

        /// <summary>
        /// Warning
        /// </summary>
        Warning   = 0x00000002,

        /// <summary>
        /// Error
        /// </summary>
        Error  = 0x00000004,

        // Other names the callers use: an alias has the value of the member it names.
        ML_INFORMATION = Information,
        ML_ERROR = Error,
        Verbose = 0x00000008,
    }

    /// <summary>
    /// Powers of two, so filters combine by OR; ByUserId plus ByLevel gives 5.
    /// </summary>
    public enum LogMessageFilterFlag
    {
        /// <summary>
        /// This value filters log messages by user id
        /// </summary>
        ByUserId      = 0x00000001,

        /// <summary>
        /// This value filters log messages by time    
        /// </summary>
        ByTime        = 0x00000002,

        /// <summary>
        /// This value filters log messages by log level
        /// </summary>
        ByLevel       = 0x00000004,

        /// <summary>
        /// This value filters log messages by source machine
        /// </summary>
        BySource      = 0x00000008,  
              
        /// <summary>
        /// This value filters log messages by message content
        /// </summary>
        ByMessage      = 0x00000010,

        // Other names the callers use: an alias has the value of the member it names.
        UserId = ByUserId,
        Source = BySource,
    }
    #endregion

    #endregion

}
