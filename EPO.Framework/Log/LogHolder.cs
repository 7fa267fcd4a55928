/*
 * Each method passes its fixed level and the type's name to Logger.Write, which does the
 * formatting and writing.
 */
using System;

namespace EPO.Framework.Log
{
    /// <summary>
    /// Logs on behalf of one class: each line names it as its source.
    /// </summary>
    public sealed class LogHolder : IDisposable
    {
        private readonly string source;

        public LogHolder(Type type)
        {
            // This is the short name without its namespace, so a LogHolder made for typeof(Logger)
            // writes "Logger: " on each line.
            source = type.Name;
        }

        public void LogD(string format, params object[] args)
        {
            Logger.Write(LogLevel.Debug, source, format, args);
        }

        public void LogI(string format, params object[] args)
        {
            Logger.Write(LogLevel.Info, source, format, args);
        }

        public void LogW(string format, params object[] args)
        {
            Logger.Write(LogLevel.Warning, source, format, args);
        }

        public void LogE(string format, params object[] args)
        {
            Logger.Write(LogLevel.Error, source, format, args);
        }

        public void LogE(Exception e)
        {
            // The exception is passed as the argument, so its braces are never read as format
            // items.
            Logger.Write(LogLevel.Error, source, "{0}", new object[] { e });
        }

        public void Dispose()
        {
        }
    }
}
