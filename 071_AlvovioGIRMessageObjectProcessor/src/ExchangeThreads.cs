using System;
using System.Threading;
using System.Windows.Forms;
using Alvovio.GIR.GIRObjects;

namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// Runs engine work on a thread while the caller's message loop keeps running; Stop makes the
    /// waiting caller return at once, with the result left as it was.
    /// </summary>
    internal static class EngineThread
    {
        internal static void Run(ThreadStart work, ref bool stopped)
        {
            stopped = false;
            Exception failure = null;
            Thread thread = new Thread(delegate()
            {
                try { work(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.IsBackground = true;
            thread.Start();
            while (!stopped && !thread.Join(50))
            {
                Application.DoEvents();
            }
            if (failure != null && !stopped) throw failure;
        }
    }

    /// <summary>
    /// Prepares the storage group of a message store for logging on: picks the engine for the
    /// store's Exchange version, maps the store's files into the mounted recovery point and repairs
    /// the storage group.
    /// </summary>
    public static class ExchangeRepairThreadManager
    {
        private static bool stopped;

        public static LoginInformation Run(RecoveryPoint recoveryPoint, StorageGroup storageGroup, MessageStore messageStore)
        {
            ExchangeInfo info = recoveryPoint.ExchangeInformationFile;
            LoginInformation login = new LoginInformation();
            login.ExchangeMailType = GetMailType(info._exchangeVersion);
            login.EdbFilePath = recoveryPoint.MapPath(messageStore._filename);
            if (!string.IsNullOrEmpty(messageStore._stmFilename))
                login.StmFilename = recoveryPoint.MapPath(messageStore._stmFilename);
            string logPath = string.IsNullOrEmpty(messageStore._logPath) ? storageGroup._logPath : messageStore._logPath;
            login.LogFilePath = string.IsNullOrEmpty(logPath) ? string.Empty : recoveryPoint.MapPath(logPath);
            login.LogFilePrefix = string.IsNullOrEmpty(messageStore._logPrefix) ? storageGroup._logPrefix : messageStore._logPrefix;
            login.VSSWriterPath = info._binaryPath;

            EngineThread.Run(delegate
            {
                login.InitResult = ExchangeEngine.Instance.InitializeEngine(login.ExchangeMailType);
                if (login.InitResult == ErrorList.eNO_ERROR)
                {
                    login.RepairResult = ExchangeEngine.Instance.RepairStorageGroup(login.EdbFilePath, login.StmFilename,
                        login.VSSWriterPath, login.LogFilePath, login.LogFilePrefix, login.ExchangeMailType);
                }
            }, ref stopped);
            return login;
        }

        public static void Stop()
        {
            stopped = true;
        }

        /// <summary>
        /// Exchange 2003 is version 6.x, 2007 is 8.x and 2010 is 14.x.
        /// </summary>
        internal static ExchangeMailType GetMailType(string exchangeVersion)
        {
            int major = 0;
            string digits = (exchangeVersion ?? string.Empty).Trim().Split('.')[0];
            int.TryParse(digits, out major);
            if (major >= 14) return ExchangeMailType.eExchange2010Mailbox;
            if (major >= 8) return ExchangeMailType.eExchange2007Mailbox;
            return ExchangeMailType.eExchange2003Mailbox;
        }
    }

    /// <summary>
    /// Logs on to the repaired message store.
    /// </summary>
    public static class ExchangeLoginThreadController
    {
        private static bool stopped;

        public static void Run(LoginInformation login)
        {
            EngineThread.Run(delegate
            {
                login.LoginResult = ExchangeEngine.Instance.Logon(login.EdbFilePath, login.StmFilename, login.VSSWriterPath,
                    login.LogFilePath, login.LogFilePrefix, login.ExchangeMailType);
            }, ref stopped);
        }

        public static void Stop()
        {
            stopped = true;
        }
    }
}
