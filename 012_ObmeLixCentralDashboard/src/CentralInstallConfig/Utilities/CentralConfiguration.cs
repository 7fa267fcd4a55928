/*
 * Holds the installer's global dashboard settings as a lazily created singleton and persists them
 * to an XML file under the installation folder and to an ODBC data source in the registry. Current
 * creates the instance, applies built-in defaults, which also find the installation folder in the
 * registry, and then overlays values from CentralManagerConfig.xml. The file path depends on that
 * folder, so the defaults must run first. Save writes the element layout that Load reads.
 * UpdateODBC and DeleteODBC maintain the DSN, and the Refresh methods query the product database
 * over an impersonated connection for its file folder and collation.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;

using Microsoft.Win32;

using ALROREN.CentralManager.CentralInstallConfig.Resources;
using ObmeLix.CentralDashboard.RemotingService;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class CentralConfiguration
    {
        public const string CDASH_DIR_NAME = "GlobalDashboard";
        public const string WINDOWS_USER_NAME = "AS_CDASH_USR";

        /// <summary>
        /// Windows service names used by the installer. The local branch strings below are read
        /// from the Installation resources when the type is first initialized.
        /// </summary>
        public const string DASHBOARD_SERVICE_NAME = "ALROREN PellaRa Communication Foundation";

        public const string CENTRAL_DASHBOARD_SERVICE_NAME = "ALROREN PellaRa Communication Foundation (Global)";
        public const string CENTRAL_DASHBOARD_SERVICE_DISPLAY_NAME = "ALROREN PellaRa Communication Foundation (Global)";
        public const string CENTRAL_DASHBOARD_SERVICE_DESCRIPTION = "Provides data used by ALROREN PellaRa Central Dashboard.";

        public const string SERVICE_NAME = "CA_PellaRa_RemotingServer";
        public const string SERVICE_DISPLAY_NAME = "ALROREN PellaRa Central Remoting Server";
        public const string SERVICE_DESCRIPTION = "Provides functions for branch to invoke";

        public const string BRANCH_SERVICE_NAME = "CADashboardSync";
        public const string BRANCH_SERVICE_DISPLAY_NAME = "ALROREN PellaRa Dashboard Sync Service";
        public const string BRANCH_SERVICE_DESC = "Provide Synchronization to central database";

        public static readonly string LOCAL_BRANCH_NAME = Installation.Configuration_LocalBranchName;
        public static readonly string LOCAL_BRANCH_CONTACT = Installation.Configuration_LocalBranchContact;
        public static readonly string LOCAL_BRANCH_LOCATION = Installation.Configuration_LocalBranchLocation;
        public static readonly string LOCAL_BRANCH_COMMENTS = Installation.Configuration_LocalBranchComments;
        public static readonly string LOCAL_BRANCH_DESCRIPTION = Installation.Configuration_LocalBranchDescription;
                      
        /// <summary>
        /// Root folder for both configuration files. When it is empty, LoadDefaultValues sets it to
        /// the registry HOME folder plus GlobalDashboard.
        /// </summary>
        public string InstallationPath { get; set; }

        public int ServicePort { get; set; }    

        public string AuthUserDomain { get; set; }
        public string AuthUserName { get; set; }    

        public string ServiceProtocol { get; set; }
        public CentralDBSetting DBSetting { get; set; }

        public bool WindowUserExist { get; set; }
        public string WindowUserPwd { get; set; }

        public string ASDBName { get; set; }

        public bool LaunchMainUI { get; set; }
        public bool CreateShortCutOnDesktop { get; set; }

        public int MaxConcurrentcount { get; set; }
        public bool KeepFullSyncFile { get; set; }

        public string LocalBranchUUID { get; set; }

        public string SqlBCPFilePath { get; set; }

        /// <summary>
        /// Path of the global dashboard configuration file
        /// </summary>
        public string CentralConfigFile
        {
            get
            {
                // Plain concatenation: C:\Prog\GlobalDashboard gives
                // C:\Prog\GlobalDashboard\CentralManagerConfig.xml, and a null path gives just
                // \CentralManagerConfig.xml.
                return this.InstallationPath + "\\CentralManagerConfig.xml";
            }
        }

        /// <summary>
        /// Path of the Global Dashboard Sync service configuration file
        /// </summary>
        public string BranchConfigFile
        {
            get
            {
                return this.InstallationPath + "\\Config.xml";
            }
        }

        private static CentralConfiguration instance; 

        /// <summary>
        /// Private so that Current is the only way to get an instance. DBSetting must exist here
        /// because both loaders write into it.
        /// </summary>
        private CentralConfiguration()
        {
            this.DBSetting = new CentralDBSetting();
            this.WindowUserExist = false;
            this.ASDBName = "asdb";
        }

        #region static members
        /// <summary>
        /// Get the current instance of CentralConfiguration
        /// </summary>
        public static CentralConfiguration Current
        { 
            get
            {
                // The first access creates and loads the instance; later accesses return the same
                // object without rereading the file.
                if (instance == null)
                {
                    instance = new CentralConfiguration();
                    // Defaults come first because they set InstallationPath, which
                    // CentralConfigFile needs. They also give each field a value that Load then
                    // overrides wherever the file has one.
                    instance.LoadDefaultValues();
                    instance.Load();
                }

                return instance;
            }
        }
        #endregion

        #region public method

        /// <summary>
        /// Check if the configuration file is existed
        /// </summary>
        public bool ConfigFileExist()
        {
            return File.Exists(this.CentralConfigFile); 
        }

        /// <summary>
        /// Check if the Global Dashboard Sync service configuration file is existed
        /// </summary>
        public bool BranchConfigFileExist()
        {
            return File.Exists(this.BranchConfigFile); 
        }

        /// <summary>
        /// Load configfile
        /// </summary>
        public void Load()
        {
            // With no file the defaults are applied again. InstallationPath is kept because
            // LoadDefaultValues only sets it when it is empty.
            if (!File.Exists(this.CentralConfigFile))
            {
                LoadDefaultValues();
                return;
            }

            XmlDocument doc = new XmlDocument();
            // Parsing happens before the try, so an unreadable or malformed file throws out of
            // Load instead of falling back to defaults.
            doc.Load(this.CentralConfigFile);
            bool bError = false;

            try
            {
                // The account nodes are optional. A missing node makes SelectSingleNode return
                // null, the access throws, and the default account values stay.
                try
                {
                    this.AuthUserDomain = doc.SelectSingleNode("Configuration/AuthUserAccount/DomainName").InnerText.ToString();
                    this.AuthUserName = doc.SelectSingleNode("Configuration/AuthUserAccount/UserName").InnerText.ToString();
                }
                catch (Exception)
                {
                }

                // Protocol and Port are required. A missing node or a non-numeric port reaches the
                // outer catch, which reapplies the defaults.
                this.ServiceProtocol = doc.SelectSingleNode("Configuration/CentralManager/Protocol").InnerText.ToString();
                this.ServicePort = int.Parse(doc.SelectSingleNode("Configuration/CentralManager/Port").InnerText.ToString());

                // The database and DSN names are fixed here and are never read from the file.
                this.DBSetting.DBName = "asdb_central";
                
                try
                {
                    this.DBSetting.DBFilePath = doc.SelectSingleNode("Configuration/CentralDB/DBFilePath").InnerText.ToString();
                }
                catch (Exception)
                {
                }

                try
                {
                    // A missing or non-integer TimeOut falls back to 300.
                    this.DBSetting.TimeOut = int.Parse(doc.SelectSingleNode("Configuration/CentralDB/TimeOut").InnerText.ToString());
                }
                catch (Exception)
                {
                    this.DBSetting.TimeOut = 300;
                }

                this.DBSetting.ODBCName = "ASNT_CENTRAL";

                try
                {
                    this.MaxConcurrentcount = int.Parse(doc.SelectSingleNode("Configuration/SyncService/MaxConcurrentcount").InnerText.ToString());
                }
                catch
                {
                    this.MaxConcurrentcount = 40;
                }

                try
                {
                    // Only the value 1 turns the flag on; 0, 2 or any text gives false.
                    this.KeepFullSyncFile = int.Parse(doc.SelectSingleNode("Configuration/SyncService/KeepFullSyncFile").InnerText.ToString()) == 1 ? true : false;
                }
                catch
                {
                    this.KeepFullSyncFile = false;
                }
            }
            catch (Exception)
            {
                bError = true;
            }
                        
            // LoadDefaultValues resets port, protocol, account, sync and timeout values but not
            // DBFilePath, so a path read before the failure survives.
            if (bError)
            {
                this.LoadDefaultValues();
            }
        }

        /// <summary>
        /// Format and save global dashboard configuration file
        /// </summary>
        /// <returns>false: The configuration file save is failed</returns>
        public bool Save()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Element names and nesting match the XPath expressions in Load, so a saved file
                // reloads to the same port, protocol, account, sync and database values.
                XmlElement rootNode = doc.CreateElement("Configuration");

                XmlElement node = doc.CreateElement("SqlBCPFilePath");
                // A null or empty path is written as an empty element, so the node is always
                // present.
                if (this.SqlBCPFilePath != null && this.SqlBCPFilePath.Length > 0)
                {
                    node.InnerText = this.SqlBCPFilePath;
                }
                else
                {
                    node.InnerText = "";
                }
                rootNode.AppendChild(node);

                node = doc.CreateElement("AuthUserAccount");
                rootNode.AppendChild(node);

                XmlElement subNode = doc.CreateElement("DomainName");
                subNode.InnerText = this.AuthUserDomain;
                node.AppendChild(subNode);

                subNode = doc.CreateElement("UserName");
                subNode.InnerText = this.AuthUserName;
                node.AppendChild(subNode);

                node = doc.CreateElement("CentralManager");
                rootNode.AppendChild(node);

                subNode = doc.CreateElement("Port");
                subNode.InnerText = this.ServicePort.ToString();
                node.AppendChild(subNode);
                subNode = doc.CreateElement("Protocol");
                subNode.InnerText = this.ServiceProtocol;
                node.AppendChild(subNode);

                node = doc.CreateElement("SyncService");
                rootNode.AppendChild(node);

                subNode = doc.CreateElement("MaxConcurrentcount");
                subNode.InnerText = this.MaxConcurrentcount.ToString();
                node.AppendChild(subNode);

                subNode = doc.CreateElement("KeepFullSyncFile");
                subNode.InnerText = this.KeepFullSyncFile ? "1" : "0";
                node.AppendChild(subNode);

                node = doc.CreateElement("CentralDB");
                rootNode.AppendChild(node);

                subNode = doc.CreateElement("DBFilePath");
                subNode.InnerText = this.DBSetting.DBFilePath;
                node.AppendChild(subNode);
                
                subNode = doc.CreateElement("TimeOut");
                subNode.InnerText = this.DBSetting.TimeOut.ToString();
                node.AppendChild(subNode);

                doc.AppendChild(rootNode);
                // Any failure, such as a missing folder or a denied write, is reported only
                // through the false return.
                doc.Save(this.CentralConfigFile);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Update global-dashboard database ODBC 
        /// </summary>
        public bool UpdateODBC()
        {
            // Removing the old DSN first means the key is normally absent below and is created
            // writable by CreateSubKey. A failed delete is ignored.
            this.DeleteODBC();

            try
            {
                // Tries the Wow6432Node hive when the first path cannot be opened, and returns
                // false when neither can be opened.
                RegistryKey reg = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI", true);
                if (reg == null)
                {
                    reg = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI", true);
                    if (reg == null)
                    {
                        return false;
                    }
                }

                RegistryKey subKey = reg.OpenSubKey(this.DBSetting.ODBCName);
                if (subKey == null)
                {
                    subKey = reg.CreateSubKey(this.DBSetting.ODBCName);
                }
                
                subKey.SetValue("Driver", this.DBSetting.DBDriver);
                subKey.SetValue("Server", this.DBSetting.SqlServer);
                subKey.SetValue("Database", this.DBSetting.DBName);

                // SQL logins store the user name and drop any Trusted_Connection value;
                // DeleteValue throws when that value is absent, so the exception is ignored.
                // Windows authentication marks the DSN as trusted instead.
                if (DBSetting.AuthType == AuthenticationType.SQLServer)
                {
                    subKey.SetValue("LastUser", this.DBSetting.UserName);
                    try
                    {
                        subKey.DeleteValue("Trusted_Connection");
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    subKey.SetValue("Trusted_Connection", "Yes");
                }

                // Lists the DSN name with its client name among the data sources. If that key is
                // missing, the null access falls into the catch and the method returns false.
                subKey = reg.OpenSubKey("ODBC Data Sources", true);
                subKey.SetValue(this.DBSetting.ODBCName, this.DBSetting.SQLClientName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Delete global dashboard configuration file
        /// </summary>
        public void DeleteConfigFile()
        {
            if (File.Exists(this.CentralConfigFile))
            {
                Helper.DeleteFile(this.CentralConfigFile, false);
            }
        }

        /// <summary>
        /// Delete Global database ODBC
        /// </summary>
        public void DeleteODBC()
        {
            try
            {
                RegistryKey reg = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI", true);
                if (reg == null)
                {
                    reg = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI", true);
                    if (reg == null)
                    {
                        return;
                    }
                }

                // DeleteSubKey throws when the DSN key does not exist. That ends the method in the
                // catch before the data-source list entry is removed.
                reg.DeleteSubKey(DBSetting.ODBCName);

                reg = reg.OpenSubKey("ODBC Data Sources", true); 
                // Passing false suppresses the exception when the value is not present.
                reg.DeleteValue(DBSetting.ODBCName, false);
            }
            catch (Exception)
            {                
            }
        }

        /// <summary>
        /// Refresh DBFilePath
        /// </summary>
        public void RefreshDBPath()
        {
            // Both paths receive the folder of the product database's first data file, or an empty
            // string when it cannot be read.
            DBSetting.ASDBFilePath = this.GetPellaRaDBPath();
            DBSetting.DBFilePath = DBSetting.ASDBFilePath;
        }

        /// <summary>
        /// Refresh DBCollation
        /// </summary>
        public void RefreshDBCollation()
        {
            DBSetting.ASDBCollation = this.GetPellaRaDBCollation();
        }
        #endregion

        #region private method

        /// <summary>
        /// Load default global dashboard configuration values
        /// </summary>
        private void LoadDefaultValues()
        {
            this.ServicePort = 18001;
            this.ServiceProtocol = "tcp";
            this.MaxConcurrentcount = 40;
            this.KeepFullSyncFile = false;
            this.AuthUserDomain = System.Environment.MachineName;
            this.AuthUserName = CentralConfiguration.WINDOWS_USER_NAME;
            
            this.DBSetting.ODBCName = "ASNT_CENTRAL";
            this.DBSetting.DBName = "asdb_central";
            this.DBSetting.TimeOut = 300;

            // Registry.GetValue returns null when the key is missing and the given default when
            // only HOME is missing. In that second case the path becomes the relative
            // GlobalDashboard.
            if (string.IsNullOrEmpty(this.InstallationPath ))
            {
                object result = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", "");
                if (result == null)
                {
                    result = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", "");
                    if (result == null)
                    {
                        // With neither key present InstallationPath stays empty, so the
                        // configuration paths resolve to \CentralManagerConfig.xml and
                        // \Config.xml.
                        return;
                    }
                }
                this.InstallationPath = Path.Combine(result.ToString(), CentralConfiguration.CDASH_DIR_NAME);
            }
        }

        /// <summary>
        /// Get the PellaRa database path
        /// </summary>
        private string GetPellaRaDBPath()
        {
            string dbpath = "";

            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection conn = new SqlConnection(DBSetting.ASDBConnString))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        // type = 0 selects data files. Only the first row's physical_name is used,
                        // reduced to its folder: C:\Data\asdb.mdf gives C:\Data.
                        cmd.CommandText = "select * from sys.database_files where type = 0";
                        // Reads the timeout through Current, which is this same object when called
                        // on the singleton.
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        DataTable dt = new DataTable("db_files");
                        dt.Load(cmd.ExecuteReader());
                        if (dt.Rows.Count > 0)
                        {
                            dbpath = dt.Rows[0]["physical_name"].ToString();
                            if (!String.IsNullOrEmpty(dbpath))
                            {
                                dbpath = Path.GetDirectoryName(dbpath);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Connection or query errors, no rows, and an empty physical_name all end as an empty
            // string.
            if (String.IsNullOrEmpty(dbpath))
            {
                dbpath = "";
            }
            return dbpath;
        }

        /// <summary>
        /// Get the PellaRa database collation
        /// </summary>
        private string GetPellaRaDBCollation()
        {
            string collation = string.Empty;
            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection conn = new SqlConnection(DBSetting.ASDBConnString))
                    {
                        conn.Open();

                        SqlCommand cmd = conn.CreateCommand();
                        // For a database that does not exist, DATABASEPROPERTYEX yields NULL.
                        // ToString turns that into an empty string, which leads to the default
                        // collation below.
                        cmd.CommandText = "SELECT DATABASEPROPERTYEX('asdb', 'Collation') collation";
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        DataTable dt = new DataTable("collation");
                        dt.Load(cmd.ExecuteReader());
                        if (dt.Rows.Count > 0)
                        {
                            collation = dt.Rows[0]["collation"].ToString();
                        }

                        if (String.IsNullOrEmpty(collation))
                        {
                            collation = "SQL_Latin1_General_CP1_CI_AS";
                        }
                    }
                }
            }
            catch
            {
                // A connection or query failure gives the same default as an empty result.
                collation="SQL_Latin1_General_CP1_CI_AS";
            }
            return collation;
        }
        #endregion
    }
}
