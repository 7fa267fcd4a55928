using System;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using ObmeLix.CentralDashboard.CentralManager.Utilities;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    /// <summary>
    /// The branch setup shared by MainForm and its dialogs: the PellaRa database (ASDB), the branch
    /// site, the central manager connection and the sync state. MainForm reads and writes it to
    /// Config.xml.
    /// </summary>
    public class Configuration
    {
        private ASDB m_ASDB = new ASDB();
        private BranchOfficeInfo m_Branch = new BranchOfficeInfo();
        private Central m_Central = new Central();
        private Sync m_Sync = new Sync();

        public ASDB ASDB { get { return m_ASDB; } set { m_ASDB = value; } }

        public BranchOfficeInfo Branch { get { return m_Branch; } set { m_Branch = value; } }

        public Central Central { get { return m_Central; } set { m_Central = value; } }

        public Sync Sync { get { return m_Sync; } set { m_Sync = value; } }

        /// <summary>The installed product as read at start; null until MainForm has checked it.</summary>
        public PellaRaInfo PellaRa { get; set; }

        public string PellaRaHome { get; set; }

        /// <summary>Folder of the branch programs; the full-sync dump files go below it.</summary>
        public string InstallPath { get; set; }

        /// <summary>Folder of bcp.exe, saved as SQLServerBCPFilePath.</summary>
        public string BCPFilePath { get; set; }

        /// <summary>True when the last setup migrated an older install and the tables must be rebuilt.</summary>
        public bool Migrated { get; set; }

        /// <summary>
        /// Connection string of the asdb database from the ASDB values; empty while no instance is
        /// known. SQL Server authentication puts the account into the string, Windows
        /// authentication uses integrated security. Timeout is the connection timeout in seconds.
        /// </summary>
        public string ConnectioinString
        {
            get
            {
                if (string.IsNullOrEmpty(ASDB.Instance))
                    return string.Empty;

                if (ASDB.AuthType == ASDB.AuthenticationType.SQLServer)
                {
                    return String.Format("uid={0}; pwd={1}; server={2}; database=asdb; connection timeout={3}",
                        ASDB.Username, ASDB.Password, ASDB.Instance, ASDB.Timeout);
                }
                return String.Format("Integrated Security=True; server={0}; database=asdb; connection timeout={1}", ASDB.Instance, ASDB.Timeout);
            }
        }

        /// <summary>
        /// Reads the database settings of the product again (registry and cstool) and copies them
        /// into ASDB. Throws PellaRaInfo.ReadPellaRaException when they cannot be read.
        /// </summary>
        public void RefreshPellaRaDBInfo()
        {
            PellaRa.RefreshDBInfo();

            ASDB.Instance = PellaRa.DBInstanceName;
            ASDB.DBName = PellaRa.DatabaseName;
            ASDB.DBDriver = PellaRa.DBDriver;
            ASDB.Username = PellaRa.DBUsername;
            ASDB.Password = PellaRa.DBPassword;
            ASDB.AuthType = ToAuthenticationType(PellaRa.AuthType);
            ASDB.SQLServerType = ToServerType(PellaRa.DatabaseType);
        }

        /// <summary>The product's database type by the name ASDB gives it.</summary>
        public static ASDB.ServerType ToServerType(SQLServerType type)
        {
            return type == SQLServerType.SQLE ? ASDB.ServerType.SQLE : ASDB.ServerType.SQLServer;
        }

        /// <summary>The product's authentication type by the name ASDB gives it.</summary>
        public static ASDB.AuthenticationType ToAuthenticationType(SQLAuthType type)
        {
            return type == SQLAuthType.Windows ? ASDB.AuthenticationType.Windows : ASDB.AuthenticationType.SQLServer;
        }
    }
}
