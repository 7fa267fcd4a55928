/*
 * Holds the branch installation settings as one lazily created, shared instance: database access
 * (ASDB), branch office details, the central manager connection and sync state. The first read of
 * Instance builds the object and calls Load. Load reads Config.xml under InstallPath or, when that
 * file is absent, takes database settings from PellaRaInfo.GetPellaRaInfo and falls back to fixed
 * defaults and a registry lookup for the install path. Callers edit the nested objects in place
 * and call Save, which writes them back to the same XML file, passing the central password and
 * branch UUID through Security.Encrypt. ConfigFilePath is derived from InstallPath, so changing
 * InstallPath changes which file Load, Save, DeleteConfigFile and ConfigFileExist use.
 */
using System;
using Microsoft.Win32;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Management;
using Common.Utilities;
using ObmeLix.CentralDashboard.CentralManager.Utilities;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class BranchConfig
    {

        #region private members

        private string m_InstallPath;
        private string m_PellaRaHome;

        private ASDB m_ASDB = new ASDB();
        private BranchOfficeInfo m_BranchInfo = new BranchOfficeInfo ();
        private Central m_CentralSiteInfo = new Central ();
        private Sync m_Sync = new Sync ();
        /// <summary>
        /// Cached by ASDBConnectionString after the first non-null GetPellaRaInfo result; while
        /// that call returns null, this stays null and the call is repeated on the next read.
        /// </summary>
        private PellaRaInfo PellaRa;

        #endregion

        #region contructs and destructors

        /// <summary>
        /// Assigned before Load runs, so if Load throws, later reads of Instance return this partly
        /// filled object without loading again.
        /// </summary>
        private static BranchConfig instance;


        private BranchConfig() {
            
        }

        public static BranchConfig Instance {
            get {
                if ( instance == null ) {
                    instance = new BranchConfig ();
                    instance.Load ();
                }

                return instance;
            }
        }

        #endregion

        #region public properties
        /// <summary>
        /// Subfolder appended to the product home path to form InstallPath when no path has been
        /// set.
        /// </summary>
        public const string CDASH_DIR_NAME = "GlobalDashboard";

        public const String BRANCH_SERVICE_NAME = "CADashboardSync";
        public const String BRANCH_SERVICE_DISPLAY_NAME = "ALROREN PellaRa Dashboard Sync Service";
        public const String BRANCH_SERVICE_DESCRIPTION = "Provide Synchronization to central database";

        public string PellaRaHome {
            get {
                return m_PellaRaHome;
            }
            set {
                m_PellaRaHome = value;
            }
        }

        public Sync Sync {
            get {
                return m_Sync;
            }

            set {
                m_Sync = value;
            }
        }

        public string InstallPath {
            get {
                return m_InstallPath;
            }
            set {
                m_InstallPath = value;
            }
        }

        /// <summary>
        /// Plain concatenation: InstallPath "C:\App\GlobalDashboard" gives
        /// "C:\App\GlobalDashboard\Config.xml", and while InstallPath is still null the result is
        /// just "\Config.xml".
        /// </summary>
        public string ConfigFilePath {
            get {
                return m_InstallPath + "\\Config.xml";
            }
        }

        public ASDB ASDB {
            get {
                return m_ASDB;
            }

            set {
                m_ASDB = value;
            }
        }

        public BranchOfficeInfo Branch {
            get {
                return m_BranchInfo;
            }

            set {
                m_BranchInfo = value;
            }
        }

        public Central Central {
            get {
                return m_CentralSiteInfo;
            }

            set {
                m_CentralSiteInfo = value;
            }
        }

		/// <summary>
		/// Set by the summary page's GoNext from its checkbox; it is not written to Config.xml.
		/// </summary>
		public bool SyncUpRightNow { get; set; }

        /// <summary>
        /// Written by Save but not read by Load, so after Load it stays null until Save refreshes
        /// it.
        /// </summary>
        public string SqlBCPFilePath { get; set; }

        /// <summary>
        /// Saved as "1" or "0"; Load treats only the exact text "1" as true.
        /// </summary>
        public bool Migrated { get; set; }
        #endregion        

        #region public methods
        /// <summary>
        /// Rebuilds the connection string on every read from the cached PellaRaInfo, and copies
        /// its values into ASDB as a side effect. Returns an empty string, and logs, when the info
        /// cannot be obtained or reading it throws.
        /// </summary>
        public string ASDBConnectionString {
            get {

                if ( PellaRa == null ) {
                    PellaRa = PellaRaInfo.GetPellaRaInfo ();
                }

                if ( PellaRa != null ) {
                    try {
                        ASDB.DBDriver = PellaRa.DBDriver;
                        ASDB.AuthType = PellaRa.AuthType;
                        ASDB.Instance = PellaRa.DBInstanceName;
                        ASDB.Password = PellaRa.DBPassword;
                        ASDB.Username = PellaRa.DBUsername;
                        ASDB.SQLServerType = PellaRa.DatabaseType;

                        // SQL Server logins put the credentials into the string. For example, user
                        // "u", password "p", instance "HOST\SQL" and Timeout "300" give "uid=u;
                        // pwd=p; server=HOST\SQL; database=asdb; connection timeout=300". Any
                        // other auth type uses Integrated Security with the same server, database
                        // and timeout.
                        if ( PellaRa.AuthType == ASDB.AuthenticationType.SQLServer ) {
                            return String.Format ( "uid={0}; pwd={1}; server={2}; database=asdb; connection timeout={3}",
                                PellaRa.DBUsername, PellaRa.DBPassword, PellaRa.DBInstanceName, ASDB.Timeout );
                        }
                        return String.Format ( "Integrated Security=True; server={0}; database=asdb; connection timeout={1}", PellaRa.DBInstanceName, ASDB.Timeout );

                    } catch ( Exception ex ) {
                        Logger.Current.WriteLog ( "ASDBConnectionString, get ODBC info failed, error message: " + ex.Message, LogLevel.ERROR );
                        return string.Empty;

                    }
                } else {
                    Logger.Current.WriteLog ( "ASDBConnectionString, get PellaRa info failed.", LogLevel.ERROR );
                    return string.Empty;
                }
            }           
        }

        /// <summary>
        /// Rebuilds the whole document from the in-memory values and overwrites ConfigFilePath; the
        /// target folder must already exist, since XmlDocument.Save does not create it. Of the ASDB
        /// settings, only Timeout is stored; instance, auth type and credentials are refreshed from
        /// PellaRaInfo by ASDBConnectionString instead.
        /// </summary>
        public void Save() {
            XmlDocument doc = new XmlDocument ();

            XmlElement root = doc.CreateElement ( "Configuration" );
            XmlElement section = null;
            XmlElement entry = null;

            section = doc.CreateElement ( "ASDB" );
            root.AppendChild ( section );

            entry = doc.CreateElement ( "Timeout" );
            entry.InnerText = ASDB.Timeout;
            section.AppendChild ( entry );

            section = doc.CreateElement ( "BranchSite" );
            root.AppendChild ( section );

            entry = doc.CreateElement ( "BranchOfficeID" );
            entry.InnerText = Branch.BranchOfficeID;
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "Comments" );
            entry.InnerText = Branch.Comments;
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "Contact" );
            entry.InnerText = Branch.Contact;
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "Email" );
            entry.InnerText = Branch.Email;
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "Description" );
            entry.InnerText = Branch.Description;
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "Location" );
            entry.InnerText = Branch.Location;
            section.AppendChild ( entry );

            //get back bcp path,since we may need to initialize this during upgrade..
            if ( string.IsNullOrEmpty ( SqlBCPFilePath ) || !File.Exists ( SqlBCPFilePath ) ) {
                SqlBCPFilePath = BranchCFG.TotalSynchronizer.GetBCPPath ();
            }

            entry = doc.CreateElement ( "SQLServerBCPFilePath" );
            entry.InnerText = SqlBCPFilePath;
            section.AppendChild ( entry );

            section = doc.CreateElement ( "CentralManager" );
            root.AppendChild ( section );

            entry = doc.CreateElement ( "CentralAddress" );
            entry.InnerText = this.Central.CentralManager;
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "Password" );
            // Security.Encrypt hands the text to Encoding.UTF8.GetBytes, which throws on null, so
            // Password and BranchUUID must be set before Save; both end up as hex text that Load
            // passes to Security.Decrypt.
            entry.InnerText = Security.Encrypt ( this.Central.Password );
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "Port" );
            entry.InnerText = this.Central.Port;
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "Protocol" );
            entry.InnerText = this.Central.Protocol;
            section.AppendChild ( entry );

            entry = doc.CreateElement ( "BranchUUID" );
            entry.InnerText = Security.Encrypt ( this.Central.BranchUUID );
            section.AppendChild ( entry );

            // Migrated is written as the text of a top-level element rather than as an entry
            // inside a section, which matches the path Load reads.
            section = doc.CreateElement ( "Migrated" );
            section.InnerText = Migrated ? "1" : "0";
            root.AppendChild ( section );

            section = doc.CreateElement ( "Sync" );
            root.AppendChild ( section );

            entry = doc.CreateElement ( "SyncFlag" );
            entry.InnerText = this.Sync.SyncFlag.ToString ();
            section.AppendChild ( entry );


            doc.AppendChild ( root );

            doc.Save ( ConfigFilePath );
            
        }

        /// <summary>
        /// Each group of settings is read in its own try block. A missing node makes
        /// SelectSingleNode return null, and the resulting exception silently ends that group,
        /// leaving its remaining fields unchanged. For example, with no Contact node,
        /// BranchOfficeID and Comments are loaded, but Contact, Email, Description and Location
        /// keep their current values.
        /// </summary>
        public void Load() {
            if ( File.Exists ( ConfigFilePath ) ) {
                XmlDocument doc = new XmlDocument ();
                // This call is outside any try, so a malformed file throws out of Load and
                // therefore out of the first Instance read.
                doc.Load ( ConfigFilePath );

                try {
                    ASDB.Timeout = doc.SelectSingleNode ( "Configuration/ASDB/Timeout" ).InnerText.ToString ();
                } catch ( Exception ) {
                }

                try {
                    Branch.BranchOfficeID = doc.SelectSingleNode ( "Configuration/BranchSite/BranchOfficeID" ).InnerText.ToString ();
                    Branch.Comments = doc.SelectSingleNode ( "Configuration/BranchSite/Comments" ).InnerText.ToString ();
                    Branch.Contact = doc.SelectSingleNode ( "Configuration/BranchSite/Contact" ).InnerText.ToString ();
                    Branch.Email = doc.SelectSingleNode ( "Configuration/BranchSite/Email" ).InnerText.ToString ();
                    Branch.Description = doc.SelectSingleNode ( "Configuration/BranchSite/Description" ).InnerText.ToString ();
                    Branch.Location = doc.SelectSingleNode ( "Configuration/BranchSite/Location" ).InnerText.ToString ();
                } catch ( Exception ) {
                }

                try {
                    Central.CentralManager = doc.SelectSingleNode ( "Configuration/CentralManager/CentralAddress" ).InnerText.ToString ();
                    Central.Port = doc.SelectSingleNode ( "Configuration/CentralManager/Port" ).InnerText.ToString ();
                    // A Decrypt failure here also skips Protocol and BranchUUID, which come after
                    // it in the same block.
                    Central.Password = Security.Decrypt ( doc.SelectSingleNode ( "Configuration/CentralManager/Password" ).InnerText.ToString () );
                    Central.Protocol = doc.SelectSingleNode ( "Configuration/CentralManager/Protocol" ).InnerText.ToString ();
                    Central.BranchUUID = Security.Decrypt ( doc.SelectSingleNode ( "Configuration/CentralManager/BranchUUID" ).InnerText.ToString () );
                } catch ( Exception ) {
                }

                try {
                    try {
                        // A missing or non-numeric SyncFlag resets the flag to 0 instead of
                        // keeping its old value.
                        Sync.SyncFlag = int.Parse ( doc.SelectSingleNode ( "Configuration/Sync/SyncFlag" ).InnerText.ToString () );
                    } catch ( Exception ) {
                        Sync.SyncFlag = 0;
                    }


                    try {
                        Migrated = doc.SelectSingleNode ( "Configuration/Migrated" ).InnerText == "1";
                    } catch ( Exception ) {
                        Sync.SyncFlag = 0;
                    }

                    
                } catch ( Exception ) {
                }
            } else {

                // No config file: take the database settings and home path from PellaRaInfo and
                // fill in defaults.
                PellaRaInfo pellarainfo = PellaRaInfo.GetPellaRaInfo ();
                if ( pellarainfo != null ) {
                    ASDB.Instance = pellarainfo.DBInstanceName;
                    ASDB.AuthType = pellarainfo.m_AuthType;
                    ASDB.Username = pellarainfo.DBUsername;
                    ASDB.Password = pellarainfo.DBPassword;
                    ASDB.SQLServerType = pellarainfo.DatabaseType;
                    PellaRaHome = pellarainfo.HomePath;
                    // Only filled when no caller has set InstallPath; setting it here changes
                    // ConfigFilePath for every later call.
                    if ( string.IsNullOrEmpty ( InstallPath ) )
                        InstallPath = Path.Combine ( pellarainfo.HomePath, CDASH_DIR_NAME );
                }

                // Defaults for a new installation, which Save then persists.
                ASDB.Timeout = "300";

                Central.Port = "18001";
                Central.Protocol = "tcp";

                // get cdash install path
                if ( string.IsNullOrEmpty ( InstallPath ) ) {
                    // Registry.GetValue returns null only when the key itself is missing, and
                    // returns the given empty string when the key exists without a HOME value. The
                    // second lookup covers the 32-bit registry view on 64-bit Windows.
                    object objPellaraInstallPath = Registry.GetValue ( "HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", "" );
                    if ( null == objPellaraInstallPath ) {
                        objPellaraInstallPath = Registry.GetValue ( "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", "" );
                        if ( null == objPellaraInstallPath ) {
                            // Returning here skips the branch ID, sync flag and Migrated defaults
                            // below, so they keep whatever values they already hold.
                            return;
                        }
                    }

                    if ( null != objPellaraInstallPath ) {
                        InstallPath = Path.Combine ( objPellaraInstallPath.ToString (), CDASH_DIR_NAME );
                    }
                }

                // For example, on a machine named SRV01 the branch ID and description both become
                // "AS_SRV01".
                Branch.BranchOfficeID = "AS_" + Environment.MachineName;
                Branch.Description = Branch.BranchOfficeID;

                Sync.SyncFlag = 0;
                Migrated = false;
            }
        }

        /// <summary>
        /// A failed delete is logged and swallowed, so callers get no signal that the file remains.
        /// </summary>
        public void DeleteConfigFile() {
            if ( File.Exists ( ConfigFilePath ) ) {
                try {
                    File.Delete ( ConfigFilePath );
                } catch ( Exception ex ) {
                    Logger.Current.WriteLog ( "BranchConfig.DeleteConfigFile(), delete file failed, error messsage: " + ex.Message, LogLevel.ERROR );
                }
            }
        }

        public bool ConfigFileExist() {
            return File.Exists ( ConfigFilePath );
        }

        #endregion

    }
}
