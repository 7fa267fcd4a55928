/* 
 * Singleton pattern for Logging
 * Each log file is recreated when it exceeds the limitation (about 60M)
 */

using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    /// <summary>
    /// Holds one TraceSource whose text listener writes to a .log file. On creation the instance
    /// logs beside the entry assembly, under that assembly's name, and InitNormalLog can later
    /// redirect it to another file. Any failure while opening a file leaves the tracer null, and
    /// from then on writes do nothing.
    /// </summary>
    public class Logger
    {
        public static Logger Current
        {
            get
            {
                // The first read of Current creates the instance, and its constructor opens the
                // default log file at once.
                if (privLogger == null)
                {
                    privLogger = new Logger();
                }

                return privLogger;
            }
        }

        private Logger()
        {
            this.Init();
        }

        /// <summary>
        /// May return null when a log file could not be opened.
        /// </summary>
        public TraceSource RealLogger
        {
            get
            {
                return tracer;
            }
        }

        /// <summary>
        /// DEBUG and INFO both become Information events. The event id is the calling managed
        /// thread id, so each line shows which thread logged it. Level values outside the four
        /// cases write nothing but still flush.
        /// </summary>
        public void WriteLog(string msg , LogLevel level)
        {
            if (tracer == null)
            {
                return;
            }
            switch (level)
            {
                case LogLevel.DEBUG:
                    {
                        tracer.TraceEvent(TraceEventType.Information, System.Threading.Thread.CurrentThread.ManagedThreadId, msg);
                        break;
                    }
                case LogLevel.INFO:
                    {
                        tracer.TraceEvent(TraceEventType.Information, System.Threading.Thread.CurrentThread.ManagedThreadId, msg);
                        break;
                    }
                case LogLevel.WARNING:
                    {
                        tracer.TraceEvent(TraceEventType.Warning, System.Threading.Thread.CurrentThread.ManagedThreadId, msg);
                        break;
                    }
                case LogLevel.ERROR:
                    {
                        tracer.TraceEvent(TraceEventType.Error, System.Threading.Thread.CurrentThread.ManagedThreadId, msg);
                        break;
                    }
            }
            // Flushing after each message pushes the text to the file right away.
            tracer.Flush();
        }

        public string GetLogFilePath()
        {
            // Holds the default file path until InitNormalLog succeeds, and the new path after
            // that.
            return this.logFilePath;
        }

        /// <summary>
        /// WARNING: DO NOT CALL LOGGER WITH A NAME WHICH IS NOT DEFINED BY THE PRODUCT. This routine will REMOVE all existing trace listeners!!!
        /// </summary>
        /// <param name="name">AS file name will be used as the log file name</param>
        /// <param name="directory">The directory of the log</param>
        public void InitNormalLog(string name, string directory)
        {
            // A null or empty name leaves the current logger untouched.
            if (name == null || name.Length == 0)
            {
                return;
            }

            try
            {
                // clear up register
                if (tracer != null)
                {
                    // Closing each text-writer listener releases its file stream before every
                    // listener is removed.
                    foreach (TraceListener listener in tracer.Listeners)
                    {
                        if (listener is TextWriterTraceListener)
                        {
                            ((TextWriterTraceListener)listener).Close();
                        }
                    }

                    tracer.Listeners.Clear();
                    // The closed tracer object is kept and reused below rather than replaced, so
                    // the source keeps the name it was created with; the name argument only sets
                    // the file name.
                    tracer.Close();
                }

                string logName = "";
                // renew tracer
                if (directory == null || directory.Length == 0 || !Directory.Exists(directory))
                {
                    // Falls back to the entry assembly's directory when the directory is missing
                    // or does not exist; for example, name "Setup" gives "Setup.log" in that
                    // folder.
                    logName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + name + ".log";
                }
                else
                {
                    logName = directory + "\\" + name + ".log";
                }

                Stream s = null;

                if (File.Exists(logName))
                {
                    FileInfo info = new FileInfo(logName);

                    // A file larger than 61,644,800 bytes (60,200 KiB) is deleted and started
                    // empty; a smaller one is appended to. FileShare.Read lets other processes
                    // read the log while it is open.
                    if (info.Length > 61644800)
                    {
                        File.Delete(logName);
                        s = new FileStream(logName, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                    }
                    else
                    {
                        s = new FileStream(logName, FileMode.Append, FileAccess.Write, FileShare.Read);
                    }
                }
                else
                {
                    s = new FileStream(logName, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                }

                TextWriterTraceListener listener1 = new TextWriterTraceListener(s);
                if (tracer == null)
                {
                    tracer = new TraceSource(name);
                }
                tracer.Listeners.Add(listener1);
                tracer.Switch.Level = SourceLevels.All;

                // After switching files, the previous log file is deleted if it exists, and errors
                // from that delete are ignored.
                if (this.logFilePath != null && this.logFilePath.Length > 0 && File.Exists(logFilePath))
                {
                    try
                    {
                        File.Delete(logFilePath);
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }
                }
                this.logFilePath = logName;
            }
            catch (Exception)
            {
                // The listeners were already cleared above, so after a failure here the tracer is
                // null and WriteLog drops every message.
                tracer = null;
            }
        }

        #region Private Methods
        private void Init()
        {
            try
            {
                // For an entry assembly at C:\App\Tool.exe, the next line yields C:\App\Tool.log.
                logFilePath = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                logFilePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + logFilePath.Substring(0, logFilePath.LastIndexOf(".")) + ".log";
                Stream s = null;
                if (File.Exists(logFilePath))
                {
                    FileInfo info = new FileInfo(logFilePath);

                    if (info.Length > 61644800)
                    {
                        File.Delete(logFilePath);
                        s = new FileStream(logFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                    }
                    else
                    {
                        s = new FileStream(logFilePath, FileMode.Append, FileAccess.Write, FileShare.Read);
                    }
                }
                else
                {
                    s = new FileStream(logFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                }
                TextWriterTraceListener listener = new TextWriterTraceListener(s);
                string name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                name = name.Substring(0, name.LastIndexOf("."));
                // The source is named after the assembly file name without its extension.
                tracer = new TraceSource(name);
                tracer.Listeners.Add(listener);
                tracer.Switch.Level = SourceLevels.All;
            }
            catch (Exception)
            {
                tracer = null;
            }
        }
        #endregion

        #region Private Member
        /// <summary>
        /// The single instance returned by Current.
        /// </summary>
        private static Logger privLogger;

        /// <summary>
        /// Null whenever opening a log file failed.
        /// </summary>
        private TraceSource tracer;

        private string logFilePath;

        #endregion
    }

}
