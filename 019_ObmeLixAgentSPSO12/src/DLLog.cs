using System;
using System.IO;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Provide logging for adapter object and all data management classed in the dll.
    /// </summary>
    public static class DLLog
    {
        #region Private fields
        /// <summary>
        /// Null means file logging is off, and LogToWriter then writes nothing beyond the SPSO12Log
        /// call.
        /// </summary>
        private static string m_logFilePath = null;
        /// <summary>
        /// One lock guards both the path and the file write, so a path change never lands in the
        /// middle of a line being appended.
        /// </summary>
        private static object m_writerLock = new object();
        #endregion

        #region Public functions
        /// <summary>
        /// Set the log file path for DLLog to write logs into.
        /// </summary>
        /// <param name="logPath">Path of log file.</param>
        public static void SetLogFilePath( string logPath )
        {
            // Taking the writer lock means a call here waits until any write in progress finishes,
            // and later writes go to the new path.
            lock ( m_writerLock )
            {
                // Passing null turns file logging off again.
                m_logFilePath = logPath;
            }
        }
        #endregion

        #region Operations
        /// <summary>
        /// Write warning message into the log.
        /// </summary>
        /// <param name="format">Log format string.</param>
        /// <param name="parameters">Parameters of the log message.</param>
        public static void Warning( string format, params object[] parameters )
        {
            // Every level goes to SPSO12Log first and then to the file, so a failing file write
            // throws only after SPSO12Log already has the message.
            SPSO12Log.Warning( format, parameters );
            LogToWriter( format, parameters );
        }

        /// <summary>
        /// Write error message into the log.
        /// </summary>
        /// <param name="format">Log format string.</param>
        /// <param name="parameters">Parameters of the log message.</param>
        public static void Error( string format, params object[] parameters )
        {
            SPSO12Log.Error( format, parameters );
            LogToWriter( format, parameters );
        }

        /// <summary>
        /// Write debug message into the log.
        /// </summary>
        /// <param name="format">Log format string.</param>
        /// <param name="parameters">Parameters of the log message.</param>
        public static void Debug( string format, params object[] parameters )
        {
            SPSO12Log.Debug( format, parameters );
            LogToWriter( format, parameters );
        }

        /// <summary>
        /// Write verbose message into the log.
        /// </summary>
        /// <param name="format">Log format string.</param>
        /// <param name="parameters">Parameters of the log message.</param>
        public static void Verbose( string format, params object[] parameters )
        {
            SPSO12Log.Verbose( format, parameters );
            LogToWriter( format, parameters );
        }

        /// <summary>
        /// Writer log into log file.
        /// </summary>
        /// <param name="format">Log format string.</param>
        /// <param name="parameters">Parameters of the log message.</param>
        private static void LogToWriter( string format, params object[] parameters )
        {
            // This unlocked check skips the lock when no path is set, and the second check inside
            // the lock covers a path cleared in between.
            if ( m_logFilePath != null )
            {
                lock ( m_writerLock )
                {
                    if ( m_logFilePath != null )
                    {
                        // The file is opened in append mode and closed on every call, so each line
                        // is on disk before the next one starts, at the cost of one open per
                        // message.
                        using ( StreamWriter writer = new StreamWriter( m_logFilePath, true ) )
                        {
                            // Each line starts with the local time and a tab, for example
                            // "3/5/2008 10:15:02 AM:" then a tab, then the formatted message.
                            writer.Write( "{0}:\t", DateTime.Now );
                            // A format with placeholders beyond the parameters supplied throws
                            // FormatException here, after SPSO12Log has already received the
                            // message.
                            writer.WriteLine( format, parameters );
                        }
                    }
                }
            }
        }

        #endregion
    }
}
