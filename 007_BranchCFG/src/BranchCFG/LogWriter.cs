/*
 * Writes the process's diagnostic messages to a text log file through a TraceSource, and can also
 * insert one log row into a SQL Server table. One lazily created instance, reached through
 * Current, opens a default log named after the entry assembly. InitNormalLog can later replace
 * that with a file of a chosen name and directory. Both setups delete a file that is over the size
 * limit before opening it. Any setup failure leaves tracer null, which turns Write into a silent
 * no-op, and WriteDBLog reports its own failures back through Write.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Data.SqlClient;
using System.Data;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    public class LogWriter
    {
        /// <summary>
        /// Backing instance for Current; it stays null until Current is first read.
        /// </summary>
        private static   LogWriter privLogger = null;

        public static LogWriter Current
        {
            get
            {
                // The first read runs the private constructor, so the default log file is opened
                // at that moment.
                if(privLogger == null)
                    privLogger = new LogWriter();
                return privLogger;
            }
        }

        /// <summary>
        /// Private, so the only instance is the one handed out by Current.
        /// </summary>
        private LogWriter()
        {
            Init();
        }

        /// <summary>
        /// Null when setup failed or never succeeded; Write checks this before every trace call.
        /// </summary>
        private TraceSource tracer;
        /// <summary>
        /// Path of the file the active listener writes to; InitNormalLog deletes the file at the
        /// old value after switching to a new path.
        /// </summary>
        private string logFilePath;

        public TraceSource RealLogger { get { return tracer; } }

        /// <summary>
        /// Runs under SyncSecurity.Impersonate, opens its own connection, and inserts one row
        /// holding a numeric severity, the message and the local time. Errors are caught and sent
        /// to the file log, and the connection is closed in finally.
        /// </summary>
        public void WriteDBLog(String connString, LogLevel level, String message)
        {
            using (SyncSecurity.Impersonate())
            {
                SqlConnection cnn = null;
                try
                {
                    cnn = new SqlConnection(connString);
                    cnn.Open();
                    SqlCommand command = cnn.CreateCommand();
                    // The command timeout reuses the connection's timeout setting.
                    command.CommandTimeout = cnn.ConnectionTimeout;
                    command.CommandText = string.Format("insert into dbo.cdb_branch_logs(Severity, Message, DateTime) " + 
                        "Values(@Severity, @Message, @DateTime)");

                    // For example, WARNING is stored as 1 and ERROR as 2, while INFO and any other
                    // level, such as DEBUG, are stored as 0.
                    int severityValue = 0;
                    switch (level)
                    {
                        case LogLevel.INFO:
                            severityValue = 0;
                            break;
                        case LogLevel.WARNING:
                            severityValue = 1;
                            break;
                        case LogLevel.ERROR:
                            severityValue = 2;
                            break;
                        default:
                            severityValue = 0;
                            break;
                    }
                    AddParameter(command, "@Severity", SqlDbType.Int, severityValue);
                    AddParameter(command, "@Message", SqlDbType.VarChar, message);
                    AddParameter(command, "@DateTime", SqlDbType.DateTime, DateTime.Now);

                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // Not rethrown, so the caller gets no signal; the text reaches the file only
                    // if tracer is set up.
                    Write("AddBranchDBLog Error: " + e.Message, LogLevel.ERROR);
                }
                finally
                {
                    if (cnn != null)
                    {
                        // The state is checked because Open may have thrown and left the
                        // connection closed.
                        if (cnn.State != ConnectionState.Closed)
                            cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// DEBUG and INFO both become Information events, and the managed thread id is used as the
        /// event id. Any other level writes nothing but still flushes.
        /// </summary>
        public void Write(String msg, LogLevel level)
        {
            if (tracer == null)
            {

                return ;
            }
            switch (level)
            {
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
                default:
                    break;
            }
            // Flushed after each call so the text reaches the file at once, not when the writer's
            // buffer fills.
            tracer.Flush();
        }

        public String GetLogFilePath()
        {
            return logFilePath;
        }

        /// <summary>
        /// A null or empty name leaves the current setup untouched. On failure tracer becomes null,
        /// and a later successful call builds a new TraceSource.
        /// </summary>
        public void InitNormalLog(String name, String directory)
        {
            if (name == null || name.Length == 0)
            {
                return;
            }
            try
            {
                //if Reinit
                if(tracer != null)
                {
                    // Closing the old text listeners releases their file streams before a new file
                    // is opened.
                    foreach(TraceListener tl in tracer.Listeners)
                    {
                        if(tl is TextWriterTraceListener)
                        {
                            ((TextWriterTraceListener)tl).Close();
                        }
                    }
                    tracer.Listeners.Clear();
                }
                String logPath = "";
                // The entry assembly's directory is used when the directory is empty or doesn't
                // exist. For example, name "branch" with no directory gives "<exe
                // dir>\branch.log".
                if (directory == null || directory.Length == 0 || !Directory.Exists(directory))
                {
                    logPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + name + ".log";
                }
                else
                {
                    logPath = directory + "\\" + name + ".log";
                }

                Stream st = null;
                if (File.Exists(logPath))
                {
                    FileInfo fi = new FileInfo(logPath);
                    // A file over the limit is deleted and created again empty; otherwise new text
                    // is appended. FileShare.Read lets other processes read the file while it is
                    // open.
                    if (fi.Length > 61644800L)     //Check File Length;
                    {
                        //Reset log file;
                        File.Delete(logPath);
                        st = new FileStream(logPath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                    }
                    else
                        st = new FileStream(logPath, FileMode.Append, FileAccess.Write, FileShare.Read);
                }
                else
                    st = new FileStream(logPath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);

                TextWriterTraceListener listener = new TextWriterTraceListener(st);
                // An existing TraceSource is reused, so after a re-init it keeps the name it was
                // first given.
                if (tracer == null)
                {
                    tracer = new TraceSource(name);
                }
                tracer.Listeners.Add(listener);
                // All levels pass the switch, so Write's own level mapping decides what is
                // recorded.
                tracer.Switch.Level = SourceLevels.All;
                //Clear LogFile When Start
                if (logFilePath != null && logFilePath.Length > 0 && File.Exists(logFilePath))
                {
                    // Deleting the previous log file is best effort; a failure, for example a file
                    // still locked, is ignored.
                    try
                    {
                        File.Delete(logFilePath);//Delete Exist File
                    }
                    catch (Exception)
                    {
                    }
                }
                logFilePath = logPath;
            }
            catch (Exception)
            {
                // Any failure drops the tracer, and later Write calls do nothing.
                tracer = null;
            }
        }

        /// <summary>
        /// Sets the SQL type explicitly instead of letting it be inferred from the value.
        /// </summary>
        private static void AddParameter(SqlCommand command, string parameterName,
                                         SqlDbType parameterType, object parameterValue)
        {
            SqlParameter param = command.CreateParameter();
            param.ParameterName = parameterName;
            param.SqlDbType = parameterType;
            param.SqlValue = parameterValue;
            command.Parameters.Add(param);
        }

        /// <summary>
        /// Builds the log path and source name from the entry assembly's file name without its last
        /// extension. For example, "BranchCFG.exe" gives "BranchCFG.log" in the same directory and
        /// the source name "BranchCFG".
        /// </summary>
        private void Init()
        {
            try
            {
                //Init Log
                logFilePath = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                // A file name without a dot makes LastIndexOf return -1, so Substring throws; the
                // catch then leaves tracer null.
                logFilePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + logFilePath.Substring(0, logFilePath.LastIndexOf(".")) + ".log";
                Stream st = null;
                if (File.Exists(logFilePath))
                {
                    FileInfo fi = new FileInfo(logFilePath);
                    if (fi.Length > 61644800L)     //Check File Length;
                    {
                        //Reset log file;
                        File.Delete(logFilePath);
                        st = new FileStream(logFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                    }
                    else
                        st = new FileStream(logFilePath, FileMode.Append, FileAccess.Write, FileShare.Read);
                }
                else
                    st = new FileStream(logFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);

                TextWriterTraceListener listener = new TextWriterTraceListener(st);

                String sourceName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                sourceName = sourceName.Substring(0, sourceName.LastIndexOf("."));
                tracer = new TraceSource(sourceName);
                tracer.Listeners.Add(listener);
                tracer.Switch.Level = SourceLevels.All;
            }
            catch (Exception)
            {
                tracer = null;
            }
        }
    }
}
