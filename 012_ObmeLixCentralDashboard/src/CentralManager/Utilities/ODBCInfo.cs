namespace ObmeLix.CentralDashboard.CentralManager.Utilities
{
    /// <summary>
    /// Connection settings of the previous database as assembled by PellaRaInfo.GetOldODBCInfo;
    /// all members are plain holders.
    /// </summary>
    public class ODBCInfo
    {
        public string Name { get; set; }

        public ASDB.ServerType DatabaseType { get; set; }

        public ASDB.AuthenticationType AuthType { get; set; }

        public string DBInstanceName { get; set; }

        /// <summary>
        /// SQL Cliend Name
        /// </summary>
        public string DBClientName { get; set; }

        public string DBUserAcount { get; set; }

        public string DBPassword { get; set; }

        public string DBName { get; set; }

        public string DBDriver { get; set; }

        public int TimeOut { get; set; }
    }
}
