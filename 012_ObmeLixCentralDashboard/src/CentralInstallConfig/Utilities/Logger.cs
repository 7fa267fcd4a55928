/*
 * Lazy singleton that writes log messages through a TraceSource to a text file next to the entry
 * assembly and named after it. InitNormalLog can switch logging to a different file. Both setups
 * append to an existing file unless it exceeds a fixed byte limit, in which case the file is
 * deleted and started over. Any failure during setup leaves tracer null, which turns WriteLog into
 * a silent no-op instead of throwing.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Threading;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class Logger
    {
        /// <summary>
        /// Created on first access to Current; the construction is not guarded by a lock.
        /// </summary>
        private static Logger privLogger;
        private TraceSource tracer;
        private string logFilePath;

        /// <summary>
        /// Get the Singleton of Logger...
        /// </summary>
        public static Logger Current
        {
            get
            {
                if (privLogger == null)
                {
                    privLogger = new Logger();
                }
                return privLogger;
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        private Logger()
        {
            this.Init();
        }

        /// <summary>
        /// TraceSource instance of the entry assembly
        /// </summary>
        public TraceSource RealLogger
        {
            get { return tracer; }
        }

        /// <summary>
        /// Writes log message with a specified level...
        /// </summary>
        public void WriteLog(string msg, LogLevel level)
        {
            // Null after a failed setup, in which case messages are dropped.
            if (tracer == null)
            {
                return;
            }
            switch (level)
            {
                // DEBUG and INFO both map to Information; any other level value writes nothing but
                // still reaches the flush.
                case LogLevel.DEBUG:
                case LogLevel.INFO:
                    tracer.TraceEvent(TraceEventType.Information, Thread.CurrentThread.ManagedThreadId, msg);
                    break;
                case LogLevel.WARNING:
                    tracer.TraceEvent(TraceEventType.Warning, Thread.CurrentThread.ManagedThreadId, msg);
                    break;
                case LogLevel.ERROR:
                    tracer.TraceEvent(TraceEventType.Error, Thread.CurrentThread.ManagedThreadId, msg);
                    break;
            }
            // Flushes after every message so the file stays current even if the process ends
            // abruptly.
            tracer.Flush();
        }

        public string GetLogFilePath()
        {
            return this.logFilePath;
        }

        /// <summary>
        /// Init tracer instance
        /// </summary>
        private void Init()
        {
            try
            {
                // Example: an entry assembly at C:\App\CentralInstallConfig.exe gives the file
                // C:\App\CentralInstallConfig.log; the text after the last dot is replaced with
                // "log".
                this.logFilePath = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                this.logFilePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\"
                    + logFilePath.Substring(0, this.logFilePath.LastIndexOf(@".")) + @".log";

                Stream stream = null;
                FileInfo fInfo = null;
                if (File.Exists(this.logFilePath))
                {
                    fInfo = new FileInfo(this.logFilePath);
                    // Files above the size limit are deleted and recreated; smaller ones are
                    // appended to.
                    if (fInfo.Length > 61644800L)
                    {
                        File.Delete(this.logFilePath);
                        stream = new FileStream(this.logFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                    }
                    else
                    {
                        stream = new FileStream(this.logFilePath, FileMode.Append, FileAccess.Write, FileShare.Read);
                    }
                }
                else
                {
                    stream = new FileStream(this.logFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                }
                // FileShare.Read lets other readers open the log while it is being written.
                TextWriterTraceListener textWriterTraceListener = new TextWriterTraceListener(stream);

                // The TraceSource name is the assembly file name without its extension, for
                // example CentralInstallConfig.
                string sourceName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                sourceName = sourceName.Substring(0, sourceName.LastIndexOf(@"."));
                tracer = new TraceSource(sourceName);
                tracer.Listeners.Add(textWriterTraceListener);
                tracer.Switch.Level = SourceLevels.All;
            }
            catch (Exception)
            {
                // Any failure, such as a missing entry assembly or an unwritable directory,
                // disables logging instead of throwing.
                tracer = null;
            }
        }

        /// <summary>
        /// Redirects logging to "&lt;name&gt;.log"; a null or empty name leaves the current setup
        /// untouched.
        /// </summary>
        public void InitNormalLog(string name, string directory)
        {
            if (name == null || name.Length == 0)
            {
                return;
            }

            try
            {
                // The existing text listeners are closed and removed first, so the old file is
                // released before the new one is opened.
                if (this.tracer != null)
                {
                    foreach (System.Diagnostics.TraceListener listener in this.tracer.Listeners)
                    {
                        if (listener is System.Diagnostics.TextWriterTraceListener)
                        {
                            ((TextWriterTraceListener)listener).Close();
                        }
                    }
                    this.tracer.Listeners.Clear();
                    this.tracer.Close();
                }
                {
                    string strLogPath = "";
                    // Falls back to the entry assembly's directory when the directory is null,
                    // empty or does not exist; for example, name "Setup" with no directory gives
                    // "<exe dir>\Setup.log".
                    if (directory == null || directory.Length == 0 || !Directory.Exists(directory))
                    {
                        strLogPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\"
                            + name + ".log";
                    }
                    else
                    {
                        strLogPath = directory + @"\" + name + ".log";
                    }

                    {
                        Stream logStream = null;
                        if (File.Exists(strLogPath))
                        {
                            FileInfo fInfo = new FileInfo(strLogPath);
                            if (fInfo.Length > 61644800L)
                            {
                                File.Delete(strLogPath);
                                logStream = new FileStream(strLogPath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                            }
                            else
                            {
                                logStream = new FileStream(strLogPath, FileMode.Append, FileAccess.Write, FileShare.Read);
                            }
                        }
                        else
                        {
                            logStream = new FileStream(strLogPath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                        }

                        TextWriterTraceListener textWriterTraceListener = new TextWriterTraceListener(logStream);

                        // After Close the existing TraceSource is reused; a new one named after
                        // the log is created only when setup had failed earlier.
                        if (tracer == null)
                        {
                            tracer = new TraceSource(name);
                        }
                        tracer.Listeners.Add(textWriterTraceListener);
                        tracer.Switch.Level = System.Diagnostics.SourceLevels.All;

                        // The previous default log file is deleted once the new file is in place;
                        // a failed delete is ignored so the switch still completes.
                        if (this.logFilePath != null && this.logFilePath.Length > 0 && File.Exists(this.logFilePath))
                        {
                            try
                            {
                                File.Delete(this.logFilePath);
                            }
                            catch (System.Exception)
                            { }
                        }
                        this.logFilePath = strLogPath;
                    }
                }

            }
            catch (Exception)
            {
                // Any failure leaves logging disabled.
                this.tracer = null;
            }
        }

    }
}
