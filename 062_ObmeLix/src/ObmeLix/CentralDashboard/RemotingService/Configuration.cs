/*
 * Reads the branch sync settings from Config.xml, beside the executing assembly, into ClientConfig
 * and its setting objects. Database credentials come from PellaRaInfo, not from the XML. The
 * central manager password and branch UUID are stored as hex text and decrypted with
 * Security.Decrypt. UpdateSyncFlag rewrites only the SyncFlag element. DBSetting.ConnectionString
 * refreshes database info on every read, and CentralManagerSetting.RemotingURL builds the endpoint
 * the worker connects to.
 */
using System;
using System.Xml;
using System.IO;
using Common.Utilities;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class ClientConfig
    {
        private static LogWriter logWriter = new LogWriter();

        /// <summary>
        /// Computed once, when the type is first used.
        /// </summary>
        public static string fileFullPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) /* the service; Mono's module 0 is mono itself */, "Config.xml");
        public BranchSetting BranchSetting
        {
            get;
            set;
        }
        public DBSetting DB
        {
            get;
            set;
        }

        public CentralManagerSetting CentralManager
        {
            get;
            set;
        }

        public bool IsExportFinished
        {
            get;
            set;
        }

        
        public static bool ConfigFileExist()
        {
            return File.Exists(fileFullPath);
        }
        /// <summary>
        /// Each element read here must exist: a missing node makes InnerText throw
        /// NullReferenceException, and non-numeric text makes int.Parse throw FormatException, so
        /// Load fails and the caller has to retry.
        /// </summary>
        public static ClientConfig Load()
        {
            logWriter.Write("Enter ClientConfig.Load()", LogLevel.INTERNAL_DEBUG);
            ClientConfig config = new ClientConfig();
            XmlDocument xmlDoc = new XmlDocument();
            ServerConfig.LoadConfigFileWithRetry(xmlDoc, fileFullPath);

            config.DB = new DBSetting();
            // Timeout is in seconds; it goes into the connection string as is and is multiplied by
            // 1000 for the remoting channel.
            config.DB.Timeout = int.Parse(xmlDoc.SelectSingleNode("//Configuration/ASDB/Timeout").InnerText);

            config.BranchSetting = new BranchSetting();
            config.BranchSetting.BranchName = xmlDoc.SelectSingleNode("//Configuration/BranchSite/BranchOfficeID").InnerText;
            config.BranchSetting.Comment = xmlDoc.SelectSingleNode("//Configuration/BranchSite/Comments").InnerText;
            config.BranchSetting.Contact = xmlDoc.SelectSingleNode("//Configuration/BranchSite/Contact").InnerText;
            config.BranchSetting.Email = xmlDoc.SelectSingleNode("//Configuration/BranchSite/Email").InnerText;
            config.BranchSetting.Description = xmlDoc.SelectSingleNode("//Configuration/BranchSite/Description").InnerText;
            config.BranchSetting.Location = xmlDoc.SelectSingleNode("//Configuration/BranchSite/Location").InnerText;
            config.BranchSetting.BcpFilePath = xmlDoc.SelectSingleNode("//Configuration/BranchSite/SQLServerBCPFilePath").InnerText;

            // If this returns null, Instance, credentials and AuthType keep their defaults;
            // AuthType 0 later selects integrated security.
            config.DB.PellaRa = PellaRaInfo.GetPellaRaInfo();
            if (config.DB.PellaRa == null)
            {
                logWriter.Write("ClientConfig.Load(), cannot load PellaRa info.", LogLevel.INTERNAL_ERROR);
            }
            else
            {
                // 0 means Windows authentication; any other auth type becomes 1, a SQL login.
                config.DB.AuthType = ((config.DB.PellaRa.AuthType == SQLAuthType.WINDOWS) ? 0 : 1);
                config.DB.Instance = config.DB.PellaRa.DBInstanceName;
                config.DB.Username = config.DB.PellaRa.DBUsername;
                config.DB.Password = config.DB.PellaRa.DBPassword;
            }

            config.CentralManager = new CentralManagerSetting();
            config.CentralManager.Address = xmlDoc.SelectSingleNode("//Configuration/CentralManager/CentralAddress").InnerText;
            // The address doubles as the domain that the worker passes to the channel properties.
            config.CentralManager.Domain = config.CentralManager.Address;

            config.CentralManager.UserName = "AS_CDASH_USR";
            config.CentralManager.VirtualDirectory = "HttpBinary";
            // Security.Decrypt throws on text that is not valid hex or when the native call fails,
            // which aborts the whole Load.
            config.CentralManager.Password = Security.Decrypt(xmlDoc.SelectSingleNode("//Configuration/CentralManager/Password").InnerText);
            config.CentralManager.Port = int.Parse(xmlDoc.SelectSingleNode("//Configuration/CentralManager/Port").InnerText);
            // Lowercased here so the worker can compare it to "http" directly.
            config.CentralManager.Protocol = xmlDoc.SelectSingleNode("//Configuration/CentralManager/Protocol").InnerText.ToLower();

            config.CentralManager.BranchUUID = Security.Decrypt(xmlDoc.SelectSingleNode("//Configuration/CentralManager/BranchUUID").InnerText);

            // 1 means the export has finished; any other integer means it has not.
            int isFinished = int.Parse(xmlDoc.SelectSingleNode("//Configuration/Sync/SyncFlag").InnerText);

            if (isFinished == 1)
            {
                config.IsExportFinished = true;
            }
            else
            {
                config.IsExportFinished = false;
            }

            PrintClientConfigInfo(config);
            logWriter.Write("Leave ClientConfig.Load()", LogLevel.INTERNAL_DEBUG);
            return config;
        }

        /// <summary>
        /// Reloads the file before editing, so only SyncFlag changes and the rest of the file is
        /// kept as on disk.
        /// </summary>
        public static void UpdateSyncFlag(bool isExportFinished)
        {
            logWriter.Write("Enter UpdateSyncFlag()", LogLevel.INTERNAL_DEBUG);
            XmlDocument xmlDoc = new XmlDocument();
            ServerConfig.LoadConfigFileWithRetry(xmlDoc, fileFullPath);
            xmlDoc.SelectSingleNode("//Configuration/Sync/SyncFlag").InnerText = isExportFinished ? "1" : "0";
            ServerConfig.SaveConfigFileWithRetry(xmlDoc, fileFullPath);
            logWriter.Write("Leave UpdateSyncFlag()", LogLevel.INTERNAL_DEBUG);
        }

        /// <summary>
        /// Logs the loaded values at verbose level; the passwords and the BranchSetting fields are
        /// not logged.
        /// </summary>
        private static void PrintClientConfigInfo(ClientConfig config)
        {
            logWriter.Write("Enter PrintClientConfigInfo()", LogLevel.INTERNAL_DEBUG);
            logWriter.Write("config.DB.AuthType = " + config.DB.AuthType, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.DB.Instance = " + config.DB.Instance, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.DB.Username = " + config.DB.Username, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.DB.Timeout = " + config.DB.Timeout, LogLevel.DEBUG_VERBOSE);

            logWriter.Write("config.CentralManager.Address = " + config.CentralManager.Address, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.CentralManager.Domain = " + config.CentralManager.Domain, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.CentralManager.UserName = " + config.CentralManager.UserName, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.CentralManager.VirtualDirectory = " + config.CentralManager.VirtualDirectory, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.CentralManager.Port = " + config.CentralManager.Port, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.CentralManager.Protocol = " + config.CentralManager.Protocol, LogLevel.DEBUG_VERBOSE);
            logWriter.Write("config.CentralManager.BranchUUID = " + config.CentralManager.BranchUUID, LogLevel.DEBUG_VERBOSE);

            logWriter.Write("config.IsExportFinished = " + (config.IsExportFinished ? "true" : "false"), LogLevel.DEBUG_VERBOSE);
            logWriter.Write("Leave PrintClientConfigInfo()", LogLevel.INTERNAL_DEBUG);
        }
    }

    /// <summary>
    /// Connection details for the branch database; the credentials mirror PellaRaInfo.
    /// </summary>
    public class DBSetting
    {
        public PellaRaInfo PellaRa
        {
            get;
            set;
        }

        public string Instance
        {
            get;
            set;
        }

        public int AuthType
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string Username
        {
            get;
            set;
        }

        public int Timeout
        {
            get;
            set;
        }

        /// <summary>
        /// Every read refreshes the credentials from PellaRaInfo and overwrites these properties,
        /// then builds the string from whatever values they then hold.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                if (PellaRa == null)
                {
                    // Loaded lazily when Load could not get it; if it is still null, the previous
                    // property values are used.
                    PellaRa = PellaRaInfo.GetPellaRaInfo();
                    if (PellaRa != null)
                    {
                        Instance = PellaRa.DBInstanceName;
                        AuthType = ((PellaRa.AuthType == SQLAuthType.WINDOWS) ? 0 : 1);
                        Username = PellaRa.DBUsername;
                        Password = PellaRa.DBPassword;
                    }
                    else
                    {
                        LogWriter log = new LogWriter();
                        log.Write("DBSetting, refresh PellaRa database info failed.", LogLevel.INTERNAL_ERROR);
                    }
                }
                else
                {
                    try
                    {
                        // If the refresh throws, the error is logged and the last known values are
                        // kept.
                        PellaRa.RefreshDBInfo();
                        Instance = PellaRa.DBInstanceName;
                        AuthType = ((PellaRa.AuthType == SQLAuthType.WINDOWS) ? 0 : 1);
                        Username = PellaRa.DBUsername;
                        Password = PellaRa.DBPassword;
                    }
                    catch (PellaRaInfo.ReadPellaRaException ex)
                    {
                        LogWriter log = new LogWriter();
                        log.Write(String.Format("DBSetting, refresh PellaRa database info failed, return code = {0}, error message: {1}", (int)ex.ErrorCode, ex.Message), LogLevel.INTERNAL_ERROR);
                    }
                    catch (Exception ex)
                    {
                        LogWriter log = new LogWriter();
                        log.Write("DBSetting, refresh PellaRa database info failed, error message: " + ex.Message, LogLevel.INTERNAL_ERROR);
                    }
                }

                // AuthType 1 gives a SQL login string with uid and pwd; any other value gives
                // integrated security, with the timeout in seconds in both cases.
                if (AuthType == 1)
                {
                    return string.Format("uid={0}; pwd={1}; server={2}; database=asdb; connection timeout={3}", Username, Password, Instance, Timeout);
                }
                return string.Format("Integrated Security=True; server={0}; database=asdb; connection timeout={1}", Instance, Timeout);
            }
        }
    }


    /// <summary>
    /// Central manager endpoint and credentials, filled by ClientConfig.Load.
    /// </summary>
    public class CentralManagerSetting
    {
        public string Address
        {
            get;
            set;
        }
        public string Domain
        {
            get;
            set;
        }
        public string UserName
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        public string VirtualDirectory
        {
            get;
            set;
        }
        public int Port
        {
            get;
            set;
        }
        public string Protocol
        {
            get;
            set;
        }
        public string BranchUUID
        {
            get;
            set;
        }

        /// <summary>
        /// Builds protocol, address and port, then the virtual directory for http only, ending in
        /// the CDASHSyncer.rem object name.
        /// </summary>
        public string RemotingURL
        {
            get
            {
                // Lowercases again, so a value set without going through Load still matches; a
                // null Protocol throws here.
                if (Protocol.ToLower() == "http")
                {
                    return String.Format("http://{0}:{1}/{2}/CDASHSyncer.rem", Address, Port, VirtualDirectory);
                }
                else
                {
                    return String.Format("tcp://{0}:{1}/CDASHSyncer.rem", Address, Port);
                }
            }
        }
    }

    /// <summary>
    /// Descriptive branch fields copied as text from the BranchSite section of Config.xml.
    /// </summary>
    public class BranchSetting
    {
        public string BranchName
        {
            get;
            set;
        }
        public string Comment
        {
            get;
            set;
        }
        public string Contact
        {
            get;
            set;
        }
        public string Email
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
        public string Location
        {
            get;
            set;
        }
        public string BcpFilePath
        {
            get;
            set;
        }
    }
}
