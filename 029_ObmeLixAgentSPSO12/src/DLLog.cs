/*
 * Copies each message into a second text file. Every level method forwards to SPSO12Log first.
 * Once SetLogFilePath has set a path, it then appends the same text to that file: the local time,
 * a colon and a tab, then the formatted message. Each append opens the file, writes and closes it
 * under m_writerLock, which SetLogFilePath also takes.
 */
using System;
using System.IO;

namespace ObmeLix.Agent.SPSO12
{
    public static class DLLog
    {
        //it will log in Agent trace & sharepoint writer router
        public static void SetLogFilePath(string logPath)
        {
            // Passing null stops the file copy, while messages still go to SPSO12Log.
            lock (m_writerLock)
            {
                m_logFilePath = logPath;
            }
        }

        public static void Warning(string format, params object[] parameters)
        {
            SPSO12Log.Warning(format, parameters);
            LogToWriter(format, parameters);
        }

        public static void Error(string format, params object[] parameters)
        {
            SPSO12Log.Error(format, parameters);
            LogToWriter(format, parameters);
        }

        public static void Debug(string format, params object[] parameters)
        {
            SPSO12Log.Debug(format, parameters);
            LogToWriter(format, parameters);
        }

        public static void Verbose(string format, params object[] parameters)
        {
            SPSO12Log.Verbose(format, parameters);
            LogToWriter(format, parameters);
        }

        #region LogToWriter
        private static void LogToWriter(string format, params object[] parameters)
        {
            // The first check skips the lock while no path is set. The second check, inside the
            // lock, sees a path cleared by SetLogFilePath(null) in between. Nothing here is
            // caught, so a bad path or a format string with stray braces throws to the caller
            // after SPSO12Log has already handled the message.
            if (null != m_logFilePath)
            {
                lock (m_writerLock)
                {
                    // check m_logFilePath again inside lock statement
                    if (null != m_logFilePath)
                    {
                        using (StreamWriter sw = new StreamWriter(m_logFilePath, true)) // append mode
                        {
                            sw.Write("{0}:\t", DateTime.Now);
                            sw.WriteLine(format, parameters);
                        }
                    }
                }
            }
        }
        #endregion

        private static string m_logFilePath = null;
        private static Object m_writerLock = new Object();

    } //class DLLog
} //namespace ObmeLix.Agent.SPSO12
