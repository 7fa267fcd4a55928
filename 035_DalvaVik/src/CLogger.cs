/*
 * Appends timestamped, thread-tagged log lines as UTF-16 text to one shared log file and rotates
 * it once it grows past 10 MB. CreateLogger builds a single instance on first call; the
 * constructor reads the level and number of kept logs from CConfigurationData and opens the file
 * at its end. Each public write method filters by level and then calls WriteMessage or
 * WriteException, which take a machine-wide named mutex, append, flush and call ChangeLoggerFile
 * to rotate when the size limit is crossed.
 */
using System;
using System.IO;

using System.Threading;

namespace DalvaVik
{
    #region Logger

    class CLogger : System.IDisposable 
    {
        private System.IO.FileStream fileStream;
        /// <summary>
        /// A named mutex is shared by every process on the machine that opens the same name, so
        /// several processes can write the same log file without interleaving their writes.
        /// </summary>
        private System.Threading.Mutex mutex = new Mutex(false,"IMLogMutex");
        private static volatile CLogger logObj = null;
        private static object syncRoot = new System.Object();

        /// <summary>
        /// Size in bytes that triggers rotation; it is checked after each write, so a file can
        /// exceed it by the last entry.
        /// </summary>
        private long MAX_SIZE = 10485760;  //10MB
        private short MAX_NO_OF_LOGGERS = 3;

        private string logFilepath;
        private LogLevel logLevel_ = LogLevel.INFORMATION;
        public bool IsDebugEnabled = true;

        public LogLevel logLevel
        {
            get { return logLevel_; }
            // The setter only raises the level; assigning a value below the current one is
            // ignored.
            set { if (value > logLevel_) logLevel_ = value; }
        }
        //
        //context of logger is constructed.
        //
        private CLogger(String filePath)
        {
            logFilepath = filePath;

            if (filePath == null)
            {
                logFilepath = CHelper.Instance.GetLogFilePath();
                logFilepath += @"\IMLog0.log";
            }

            // Cast straight from the configured number, which defaults to 3 when the setting is
            // missing or invalid; an undefined number still compares by its value.
            logLevel_ = (LogLevel)CConfigurationData.GetDebugLevel();
            MAX_NO_OF_LOGGERS = CConfigurationData.GetMaxNoOfLogs();

            // FileShare.ReadWrite lets other processes keep the same file open, and seeking to the
            // end makes new entries follow existing content.
            fileStream =
            System.IO.File.Open(logFilepath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
            fileStream.Seek(0, System.IO.SeekOrigin.End);

        }

        //Change/Rotate logger file if it goes beyond threshold size

        private void ChangeLoggerFile()
        {
            if (fileStream.Length < MAX_SIZE)
            {
                return;
            }

            try
            {
                fileStream.Close();

                String strParentDir = Path.GetDirectoryName(logFilepath);
                String fileName;
                bool addrotate = true; //use this flag to rotate the logfiles from 0...MAX to 1...MAX+1

                // With MAX_NO_OF_LOGGERS at 3 this walks i = 3, 2, 1, 0: the first pass deletes
                // IMLog3.log, then IMLog2 becomes IMLog3, IMLog1 becomes IMLog2 and the current
                // file becomes IMLog1.
                for (int i = (int)MAX_NO_OF_LOGGERS; i >= 0; i--)
                {
                    // Rotated names are built as IMLog<n>.log in the same folder; index 0 is the
                    // file the logger was opened with.
                    fileName = (i == 0) ? logFilepath : strParentDir + @"\IMLog" + i + @".log";
                    if (addrotate)
                    {
                        if (System.IO.File.Exists(fileName))
                        {
                            System.IO.File.Delete(fileName);
                        }
                        addrotate = false;
                        continue;
                    }
                    if (System.IO.File.Exists(fileName))
                    {
                        String newfileName = strParentDir + @"\IMLog" + (i + 1) + @".log";
                        System.IO.File.Move(fileName, newfileName);
                    }
                }
            }
            finally
            {
                // Reopens logFilepath even when a delete or move failed; after a successful rename
                // this creates a new empty file.
                fileStream = System.IO.File.Open(logFilepath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
                fileStream.Seek(0, System.IO.SeekOrigin.End);
            }
        }


        //
        //Write exception log details.
        //
        private void WriteException(Exception exception)
        {
            try
            {

                mutex.WaitOne();
                // Another process may have appended since this stream last wrote, so the position
                // moves to the current end first.
                fileStream.Seek(0, System.IO.SeekOrigin.End);
                if (exception != null)
                {
                    String str = "\r\n" + DateTime.Now + " TID:" + Thread.CurrentThread.ManagedThreadId;
                    if (exception.Message != null)
                    {
                        str = str + " Message:" + exception.Message;
                    }
                    if (exception.StackTrace != null)
                    {
                        str = str + " StackTrace:" + exception.StackTrace;
                    }

                    if (exception.InnerException != null)
                    {
                        if (exception.InnerException.Message != null)
                        {
                            str = str + " InnerExceptionMessage:" + exception.InnerException.Message;
                        }
                        if (exception.InnerException.StackTrace != null)
                        {
                            str = str + " InnerExceptionStackTrace:" + exception.InnerException.StackTrace;
                        }
                    }

                    // UnicodeEncoding(false, true) is little-endian UTF-16; GetBytes emits no byte
                    // order mark, so entries are raw UTF-16 text.
                    byte[] info =
                     new System.Text.UnicodeEncoding(false, true).GetBytes(str);

                    fileStream.Write(info, 0, info.Length);
                    fileStream.Flush();

                    ChangeLoggerFile();
                }
            }
            catch { }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        //
        //Write message details.
        //
        private void WriteMessage(String message)
        {
            try
            {
                mutex.WaitOne();
                fileStream.Seek(0, System.IO.SeekOrigin.End);
                // Each entry starts with a line break, so a new file begins with an empty line and
                // the last entry has no trailing newline.
                String str = "\r\n" + DateTime.Now + "  TID:" + Thread.CurrentThread.ManagedThreadId + ":" + message;

                byte[] info =
                    new System.Text.UnicodeEncoding(false, true).GetBytes(str);

                fileStream.Write(info, 0, info.Length);
                fileStream.Flush();

                ChangeLoggerFile();
            }
            catch { }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        //
        //Log message as per the logging level.
        //
        public void WriteLog(LogLevel level, String message)
        {
            // A message is written when the configured level is at or above its level, so larger
            // levels let more messages through.
            if (logLevel >= level)
                WriteMessage(message);
        }

        //
        //Log debug message.
        //
        public void WriteDebugLog(String message)
        {
            if (logLevel >= LogLevel.DEBUG)
                WriteMessage(message);
        }

        //
        //Log error message.
        //
        public void WriteErrorLog(String message)
        {
            if (logLevel >= LogLevel.ERROR)
                WriteMessage(message);
        }

        //
        //Log error message with exception details.
        //
        public void WriteErrorLog(String message, Exception exception)
        {
            // The message and the exception are written under separate mutex holds, so another
            // writer's entry can land between them.
            if (logLevel >= LogLevel.ERROR)
            {
                WriteMessage(message);
                WriteException(exception);
            }
        }

        //
        //Log error message with exception details.
        //
        public void WriteErrorLog(Exception exception)
        {
            if (logLevel >= LogLevel.ERROR)
                WriteException(exception);
        }


        //
        //Log message with exception details as per the logging level.
        //
        public void WriteLog(LogLevel level, String message, Exception exception)
        {
            if (logLevel >= level)
            {
                WriteMessage(message);
                WriteException(exception);
            }
        }

        //
        //Log exception details as per the logging level.
        //
        public void WriteLog(LogLevel level, Exception exception)
        {
            if (logLevel >= level)
                WriteException(exception);
        }

        //
        //release logger resources.
        //
        public void Dispose()
        {

            fileStream.Close();

        }

        /// <summary>
        /// The path is used only on the first call; later calls return the existing logger and
        /// ignore the argument, and null means IMLog0.log in the plugin's Log folder.
        /// </summary>
        public static CLogger CreateLogger(string filepath)
        {
            if (logObj == null)
            {
                lock (syncRoot)
                {

                    if (logObj == null)
                    {
                        logObj = new CLogger(filepath);
                    }
                }
            }
            return logObj;
        }

    }
    #endregion Logger
}
