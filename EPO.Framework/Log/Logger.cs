/*
 * Formats a line with the time, the first letter of the level and the source, then writes it under
 * a single lock, so lines from different threads don't interleave.
 */
using System;
using System.IO;

namespace EPO.Framework.Log
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Writes log lines to "&lt;program&gt;.log" in the program's folder, and those of level Info and
    /// up to the console's error stream as well.
    /// </summary>
    public static class Logger
    {
        private static readonly object lockObject = new object();
        private static string logFile;

        public static void Write(LogLevel level, string source, string format, object[] args)
        {
            // Without arguments the text is used as is, so a message containing braces doesn't
            // throw.
            string message = (args == null || args.Length == 0) ? format : string.Format(format, args);
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now,
                level.ToString().Substring(0, 1), source == null ? "" : source + ": ", message);
            lock (lockObject)
            {
                // This relies on the enum order Debug < Info < Warning < Error.
                if (level >= LogLevel.Info)
                {
                    System.Console.Error.WriteLine(line);
                }
                try
                {
                    if (logFile == null)
                    {
                        // The path is worked out on the first write and then reused.
                        logFile = Path.ChangeExtension(EPOApp.ApplicationExec, ".log");
                    }
                    // IO and access errors are swallowed, so a failing log file never throws to
                    // the caller.
                    File.AppendAllText(logFile, line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
