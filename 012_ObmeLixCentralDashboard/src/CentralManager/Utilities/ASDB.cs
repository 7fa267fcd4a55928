using System.Security.Principal;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ObmeLix.CentralDashboard.CentralManager.Utilities
{
    /// <summary>
    /// 数据库服务器类型
    /// </summary>
    public class ASDB
    {
        /// <summary>
        /// 服务器实例名
        /// </summary>
        private string m_Instance;
        /// <summary>
        /// 鉴权模式：Windows / sql server
        /// </summary>
        private ASDB.AuthenticationType m_AuthType;

        /// <summary>
        /// 账户
        /// </summary>
        private string m_Username;

        /// <summary>
        /// 密码
        /// </summary>
        private string m_Password;

        /// <summary>
        /// 服务器类型
        /// </summary>
        private ASDB.ServerType m_ServerType;

        /// <summary>
        /// 超时时间
        /// </summary>
        private string m_Timeout;

        /// <summary>
        /// 获取超时时间
        /// </summary>
        public string Timeout
        {
            get { return m_Timeout; }
            set { m_Timeout = value; }
        }

        /// <summary>
        /// 数据库实例类型
        /// </summary>
        public ASDB.ServerType SQLServerType
        {
            get { return m_ServerType; }
            set { m_ServerType = value; }
        }

        /// <summary>
        /// 服务器实例名称
        /// </summary>
        public string Instance
        {
            get { return m_Instance; }
            set { m_Instance = value; }
        }

        public string DBDriver { get; set; }

        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DBName { get; set; }

        /// <summary>
        /// 鉴权模式
        /// </summary>
        public ASDB.AuthenticationType AuthType
        {
            get { return m_AuthType; }
            set { m_AuthType = value; }
        }

        /// <summary>
        /// 账户
        /// </summary>
        public string Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>
        /// 数据库鉴权类型
        /// </summary>
        public enum AuthenticationType
        {
            /// <summary>
            /// Windows鉴权
            /// </summary>
            Windows = 0,
            /// <summary>
            /// Sql server鉴权
            /// </summary>
            SQLServer = 1
        }

        /// <summary>
        /// 数据库服务类型
        /// </summary>
        public enum ServerType
        {
            /// <summary>
            /// 企业版(SQL Server)
            /// </summary>
            SQLServer = 0,
            /// <summary>
            /// 普通版(SQL Express)
            /// </summary>
            SQLE = 1,

            // Other names the callers use.
            SQLX = SQLServer,
            SQLSERVER = SQLServer
        }
    }
}
