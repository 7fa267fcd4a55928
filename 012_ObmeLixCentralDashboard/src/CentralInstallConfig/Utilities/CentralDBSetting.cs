/*
 * Database settings for the central server, along with two SQL Server connection strings built
 * from them. Only SqlServer, DBName, UserName, Password, AuthType and TimeOut feed the strings.
 * The other properties are plain stored values. Both strings switch between integrated security
 * and user ID with password, based on AuthType.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    using System.Text;

    public class CentralDBSetting
    {
        #region Properties
        
        public string DBDriver { get; set; }

        public string ASDBName { get; set; }

        public string DBName { get; set; }

        public string DBFilePath { get; set; }

        public string ASDBFilePath { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public AuthenticationType AuthType { get; set; }

        public int TimeOut { get; set; }

        public string ODBCName { get; set; }

        public string SQLClientName { get; set; }

        public string ASDBCollation { get; set; }

        public string SqlServer { get; set; }

        /// <summary>
        /// The catalog here is always asdb, whatever ASDBName holds. For example, SqlServer
        /// "srv\SQL", SQL authentication and TimeOut 30 give "Data Source=srv\SQL;Initial
        /// Catalog=asdb;User ID=…;Password=…; connection timeout=30".
        /// </summary>
        public string ASDBConnString
        {
            get
            {
                StringBuilder connStr = new StringBuilder();
                if (this.AuthType == AuthenticationType.WindowsIntegratedSecuritys)
                {
                    connStr.AppendFormat("Data Source={0};Initial Catalog=asdb;Integrated Security=True; connection timeout={1}", this.SqlServer, this.TimeOut);
                }
                else
                {
                    connStr.AppendFormat("Data Source={0};Initial Catalog=asdb;User ID={1};Password={2}; connection timeout={3}", this.SqlServer, this.UserName, this.Password, this.TimeOut);
                }

                return connStr.ToString();
            }
        }

        /// <summary>
        /// This is the same format as ASDBConnString, but the catalog comes from DBName. Values are
        /// inserted unescaped, so a value containing a semicolon changes the string's keys.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                StringBuilder connStr = new StringBuilder();
                if (this.AuthType == AuthenticationType.WindowsIntegratedSecuritys)
                {
                    connStr.AppendFormat("Data Source={0};Initial Catalog={1};Integrated Security=True; connection timeout={2}", this.SqlServer, this.DBName, this.TimeOut);
                }
                else
                {
                    connStr.AppendFormat("Data Source={0};Initial Catalog={1};User ID={2};Password={3}; connection timeout={4}", this.SqlServer, this.DBName, this.UserName, this.Password, this.TimeOut);
                }

                return connStr.ToString();
            }
        }
        #endregion
    }
}
