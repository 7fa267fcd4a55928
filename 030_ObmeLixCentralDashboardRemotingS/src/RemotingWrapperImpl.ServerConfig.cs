/*
 * Builds the central manager's settings from an XML file in the running program's directory, plus
 * PellaRa info and fixed values. Load reads the file through LoadConfigFileWithRetry, fills the
 * DB, User, CentralManager and SyncService objects, and logs them. The save helper writes a
 * document back under the same retry rule. Every node Load reads must exist and numeric ones must
 * parse, or Load throws.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class ServerConfig
    {
        private static LogWriter logWriter = new LogWriter();

        public User User { get; set; }
        public DB DB { get; set; }
        public CentralManager CentralManager { get; set; }
        public SyncService SyncService { get; set; }
        /// <summary>
        /// On .NET the directory of the process's main module is used. Under Mono that module is
        /// the runtime itself, so the entry assembly, or the executing one when there is none,
        /// supplies the directory instead.
        /// </summary>
        public static string fileFullPath = Path.Combine(Path.GetDirectoryName(Type.GetType("Mono.Runtime") == null ? Process.GetCurrentProcess().Modules[0].FileName // Mono's module 0 is mono itself
            : (System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly()).Location), "CentralManagerConfig.xml");

        /// <summary>
        /// Up to 50 attempts, 100 ms apart: a file that keeps failing costs 49 sleeps, about 4.9 s,
        /// before the last exception is rethrown.
        /// </summary>
        private static int maxTryCount = 50;
        private static int tryInterval = 100;

        public static ServerConfig Load()
        {
            logWriter.Write("Enter ServerConfig.Load()", LogLevel.INFO);

            XmlDocument config = new XmlDocument();

            LoadConfigFileWithRetry(config, fileFullPath);

            ServerConfig serverConfig;

            serverConfig = new ServerConfig();
            
            //DB.
            serverConfig.DB = new DB();
            // When no PellaRa info is found, an error is logged and Load goes on with AuthType,
            // Instance, Username and Password left unset.
            serverConfig.DB.PellaRa = PellaRaInfo.GetPellaRaInfo();
            if (serverConfig.DB.PellaRa == null)
            {
                logWriter.Write("ClientConfig.Load(), cannot load PellaRa info.", LogLevel.ERROR);
            }
            else
            {
                // A PellaRa AuthType of 0 maps to Windows authentication; any other value maps to
                // Other.
                serverConfig.DB.AuthType = (int)serverConfig.DB.PellaRa.AuthType == 0 ? (int)DBAuthType.Windows : (int)DBAuthType.Other;
                serverConfig.DB.Instance = serverConfig.DB.PellaRa.DBInstanceName;
                serverConfig.DB.Username = serverConfig.DB.PellaRa.DBUsername;
                serverConfig.DB.Password = serverConfig.DB.PellaRa.DBPassword;
            }
            serverConfig.DB.DBName = "asdb_central";
            serverConfig.DB.DBFilePath = config.SelectSingleNode("//Configuration/CentralDB/DBFilePath").InnerText.ToString();
            // Drops one trailing backslash, so C:\Data\ becomes C:\Data.
            if (serverConfig.DB.DBFilePath.LastIndexOf(@"\") == serverConfig.DB.DBFilePath.Length - 1)
            {
                serverConfig.DB.DBFilePath = serverConfig.DB.DBFilePath.Remove(serverConfig.DB.DBFilePath.Length - 1);
            }
            serverConfig.DB.BCPFilePath = config.SelectSingleNode("//Configuration/SqlBCPFilePath").InnerText.ToString();
            // Read in seconds; BCPEx and UpdateView apply it as command timeouts.
            serverConfig.DB.Timeout = int.Parse(config.SelectSingleNode("//Configuration/CentralDB/TimeOut").InnerText.ToString());
            //User.
            serverConfig.User = new User();
            serverConfig.User.Name = "AS_CDASH_USR";
            serverConfig.User.Domain = System.Environment.MachineName;
            //CentralManager.
            serverConfig.CentralManager = new CentralManager();
            serverConfig.CentralManager.Port = int.Parse(config.SelectSingleNode("//Configuration/CentralManager/Port").InnerText.ToString());
            serverConfig.CentralManager.Protocol = config.SelectSingleNode("//Configuration/CentralManager/Protocol").InnerText.ToString();
            // Not read from the file; performance monitoring is always off in a loaded config.
            serverConfig.CentralManager.MonitorPerformance = false;
            //SyncService
            serverConfig.SyncService = new SyncService();
            serverConfig.SyncService.MaxConcurrentcount = int.Parse(config.SelectSingleNode("//Configuration/SyncService/MaxConcurrentcount").InnerText.ToString());
            int iKeepFullSyncFile = int.Parse(config.SelectSingleNode("//Configuration/SyncService/KeepFullSyncFile").InnerText.ToString());
            // Only the value 1 turns it on; 0, 2 or any other number leaves it off.
            if (1 == iKeepFullSyncFile)
            {
                serverConfig.SyncService.KeepFullSyncFile = true;
            }
            else
            {
                serverConfig.SyncService.KeepFullSyncFile = false;
            }

            PrintServerConfigInfo(serverConfig);

            logWriter.Write("Leave ServerConfig.Load()", LogLevel.INFO);

            return serverConfig;
        }

        /// <summary>
        /// Writes the loaded values at DEBUG level between INFO entry and exit lines; the password
        /// is not among them.
        /// </summary>
        private static void PrintServerConfigInfo(ServerConfig config)
        {
            logWriter.Write("Enter PrintServerConfigInfo()", LogLevel.INFO);

            logWriter.Write("config.DB.AuthType = " + config.DB.AuthType.ToString(), LogLevel.DEBUG);
            logWriter.Write("config.DB.DBName = " + config.DB.DBName, LogLevel.DEBUG);
            logWriter.Write("config.DB.Username = " + config.DB.Username, LogLevel.DEBUG);
            logWriter.Write("config.DB.Instance = " + config.DB.Instance, LogLevel.DEBUG);
            logWriter.Write("config.DB.Timeout = " + config.DB.Timeout.ToString(), LogLevel.DEBUG);

            logWriter.Write("config.User.Name = " + config.User.Name, LogLevel.DEBUG);
            logWriter.Write("config.User.Domain = " + config.User.Domain, LogLevel.DEBUG);

            logWriter.Write("config.CentralManager.Port = " + config.CentralManager.Port.ToString(), LogLevel.DEBUG);
            logWriter.Write("config.CentralManager.Protocol = " + config.CentralManager.Protocol, LogLevel.DEBUG);
            logWriter.Write("config.CentralManager.MonitorPerformance = " + config.CentralManager.MonitorPerformance, LogLevel.DEBUG);

            logWriter.Write("Leave PrintServerConfigInfo()", LogLevel.INFO);
            
            
        }

        /// <summary>
        /// Loads fileFullPath into document and retries after any exception. After maxTryCount
        /// failures the last exception is logged as an error and rethrown. On success the break
        /// ends the loop at once.
        /// </summary>
        public static void LoadConfigFileWithRetry(XmlDocument document, string fileFullPath)
        {
            logWriter.Write("Enter LoadConfigFileWithRetry(), fileFullPath = " + fileFullPath, LogLevel.INFO);

            int tryCount = 0;
            while (tryCount < maxTryCount)
            {
                try
                {
                    document.Load(fileFullPath);
                }
                catch (Exception ex)
                {
                    tryCount++;
                    if (tryCount >= maxTryCount)
                    {
                        logWriter.Write("LoadConfigFileWithRetry Exception: " + ex.Message, LogLevel.ERROR);
                        throw ex;
                    }
                    else
                    {
                        logWriter.Write("LoadConfigFileWithRetry Exception: " + ex.Message, LogLevel.INFO);
                        Thread.Sleep(tryInterval);
                        continue;
                    }
                }

                break;
            }

            logWriter.Write("Leave LoadConfigFileWithRetry()", LogLevel.INFO);
        }

        /// <summary>
        /// Same retry rule as LoadConfigFileWithRetry, applied to Save.
        /// </summary>
        public static void SaveConfigFileWithRetry(XmlDocument document, string fileFullPath)
        {
            logWriter.Write("Enter SaveConfigFileWithRetry()", LogLevel.INFO);

            int tryCount = 0;
            while (tryCount < maxTryCount)
            {
                try
                {
                    document.Save(fileFullPath);
                }
                catch (Exception ex)
                {
                    tryCount++;
                    if (tryCount >= maxTryCount)
                    {
                        logWriter.Write("SaveConfigFileWithRetry Exception: " + ex.Message, LogLevel.ERROR);
                        throw ex;
                    }
                    else
                    {
                        logWriter.Write("SaveConfigFileWithRetry Exception: " + ex.Message, LogLevel.INFO);
                        Thread.Sleep(tryInterval);
                        continue;
                    }
                }

                break;
            }

            logWriter.Write("Leave SaveConfigFileWithRetry()", LogLevel.INFO);
        }
    }

    internal class DBClearingThreadParam
    {
        public long BranchID { get; set; }
    }
}
