/*
 * Holds the central manager connection settings that BranchConfig saves and loads: address, port,
 * protocol, and a password and branch UUID that are stored encrypted. Unlike the other
 * pass-through properties, Domain and UserName ignore assigned values when read.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public  class Central
    {
        private string m_CentralManager;//domain name or IP address
        private string m_Port;

        private string m_Domain;// domainname
        private string m_UserName;
        private string m_Password;
        private string m_Protocol;
        private string m_UUID;

        public Central()
        {
        }

        public string CentralManager {
            get {
                return m_CentralManager;
            }
            set {
                m_CentralManager = value;
            }
        }

        /// <summary>
        /// Kept as text; when no config file exists, Load sets it to "18001".
        /// </summary>
        public string Port {
            get {
                return m_Port;
            }
            set {
                m_Port = value;
            }
        }

        /// <summary>
        /// Reads back CentralManager; the assigned value is kept in m_Domain but never returned.
        /// </summary>
        public string Domain {
            get {
                return CentralManager;
            }
            set {
                m_Domain = value;
            }
        }

        /// <summary>
        /// Always returns the fixed name "AS_CDASH_USR", whatever was set.
        /// </summary>
        public string UserName {
            get {
                return "AS_CDASH_USR";
            }
            set {
                m_UserName = value;
            }
        }

        public string Password {
            get {
                return m_Password;
            }
            set {
                m_Password = value;
            }
        }

        public string Protocol {
            get {
                return m_Protocol;
            }
            set {
                m_Protocol = value;
            }
        }

        public string BranchUUID {
            get {
                return m_UUID;
            }
            set {
                m_UUID = value;
            }
        }
    }
}
