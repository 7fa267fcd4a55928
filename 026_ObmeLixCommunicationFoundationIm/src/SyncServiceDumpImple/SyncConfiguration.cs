/*
 * Gathers what is needed to reach the ASDB SQL Server database. The constructor asks ASDB for the
 * database type, security mode and account, takes the install path from the entry assembly's
 * folder, and reads the server instance from an ODBC data source entry in the registry.
 * ConnectioinString combines these with the database name and TimeOut, which callers may change
 * afterwards. Static properties give resource name prefixes for embedded SQL scripts and format
 * files.
 */
using System;

using Microsoft.Win32;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.Trace;
using System.IO;
using System.Security.Principal;
using System.Reflection;

using ObmeLix.CommunicationFoundation.PInvoke;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    public class SyncConfiguration
    {
        public SyncConfiguration()
        {
            m_DataBaseName = "asdb";
            m_DataBaseName = "asdb";
            CSI_ACCOUNT account = new CSI_ACCOUNT();
            account = new CSI_ACCOUNT();
            m_DBType = ASDB.GetDatabaseType(System.Environment.MachineName);
            string sqlSecurityMode = ASDB.GetSQLSecurityMode();
            ASDB.GetUserAndPassword(ref account);

            ASTrace.TraceInformation("SyncConfiguration : ", sqlSecurityMode);
            // Only the exact text Windows Only selects integrated security with blank credentials;
            // any other mode uses the account from ASDB.GetUserAndPassword.
            if (sqlSecurityMode.CompareTo("Windows Only") == 0)
            {
                m_IsWinAuth = true;
                m_DBPassword = string.Empty;
                m_DBUsername = string.Empty;
            }
            else
            {
                m_IsWinAuth = false;
                m_DBUsername = account.user;
                m_DBPassword = account.pw;
            }
            m_InstallPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            string dbInstanceStr = string.Empty;
            string X86dbInstanceStr = string.Empty;
            // SQLMSD reads the ASNT data source and other types read ASNT_EXP; the Wow6432Node
            // view is tried first.
            if (m_DBType == DatabaseType.SQLMSD)
            {
                dbInstanceStr = @"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ASNT";
                X86dbInstanceStr = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT";
            }
            else
            {
                dbInstanceStr = @"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ASNT_EXP";
                X86dbInstanceStr = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT_EXP";
            }
            // GetValue returns null only when the key is missing; an existing key without a Server
            // value yields the empty default, and then the native key is not tried.
            Object objInstanceVal = Registry.GetValue(X86dbInstanceStr, "Server", "");
            if (objInstanceVal == null)
            {
                objInstanceVal = Registry.GetValue(dbInstanceStr, "Server", "");
            }
            if (objInstanceVal == null)
            {
                // With no data source entry the instance is left empty and the constructor ends
                // early; all other fields are already set by then.
                m_DBInstanceName = string.Empty;
                return;
            }

            m_DBInstanceName = objInstanceVal.ToString();
        }

        private string m_InstallPath = null;
        private bool m_IsWinAuth;
        private string m_DBUsername;
        private string m_DBPassword;
        private DatabaseType m_DBType;
        private string m_DBInstanceName;
        private string m_DataBaseName;
        /// <summary>
        /// Stays 0 unless set; a connection timeout of 0 makes SqlClient wait without limit, and
        /// DBTableExist also uses this value as its command timeout, where 0 likewise means no
        /// limit.
        /// </summary>
        private int m_TimeOut;
        private int m_ServerTimeOffset = 0;


        /// <summary>
        /// Rebuilt on every read, so later changes to DataBaseName or TimeOut take effect; for
        /// example, Windows auth, instance HOST\INST, database asdb and timeout 15 give Data
        /// Source=HOST\INST;Initial Catalog=asdb;Integrated Security=True; connection timeout=15.
        /// </summary>
        public string ConnectioinString
        {
            get
            {
                string strConnectionString = "";
                if (m_IsWinAuth)
                {
                    strConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True; connection timeout={2}", m_DBInstanceName, m_DataBaseName, m_TimeOut);
                }
                else
                {
                    strConnectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};PWD={3}; connection timeout={4}", m_DBInstanceName, m_DataBaseName, m_DBUsername, m_DBPassword, m_TimeOut);
                }
                return strConnectionString;
            }
        }
        public string InstallPath
        {
            get { return m_InstallPath; }
        }

        public bool IsWinAuth
        {
            get { return m_IsWinAuth; }
        }

        public string DBUsername
        {
            get { return m_DBUsername; }
        }

        public string DBPassword
        {
            get { return m_DBPassword; }
        }

        public DatabaseType DBType
        {
            get { return m_DBType; }
        }

        public int TimeOut
        {
            get { return m_TimeOut; }
            set { m_TimeOut = value; }
        }

        public string DataBaseName
        {
            get { return m_DataBaseName; }
            set { m_DataBaseName = value; }
        }
        public string DBInstance
        {
            get { return m_DBInstanceName; }
        }

        public static string DefaultResNameSpace
        {
            get { return m_DefaultResNameSpace; }
        }
        public static string SqlScriptNameSpace
        {
            // Builds resource name prefixes such as
            // ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.SQLScript.
            get { return m_DefaultResNameSpace + "." + m_sqlScript; }
        }
        /// <summary>
        /// Prefix ending in .FormatFile, built the same way as SqlScriptNameSpace.
        /// </summary>
        public static string FormatFileNameSpace
        {
            get { return m_DefaultResNameSpace + "." + m_formatFile; }
        }

        public int ServerTimeOffset
        {
            get { return m_ServerTimeOffset; }
            set { m_ServerTimeOffset = value; }
        }

        private static string m_DefaultResNameSpace = "ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple";
        private static string m_sqlScript = "SQLScript";
        private static string m_formatFile = "FormatFile";
    }
}
