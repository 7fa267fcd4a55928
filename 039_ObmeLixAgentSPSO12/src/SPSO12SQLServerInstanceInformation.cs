namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Immutable holder for one database server instance; every value is set once in the
    /// constructor and never checked, so null or empty strings pass through unchanged.
    /// </summary>
    class SPSO12SQLServerInstanceInformation
    {
        readonly string m_MachineName;          // Holds the computer name where the sqlserver is running
        readonly string m_InstanceName;         // Holds the SQL instance name i.e "MSSQL$SharePoint"
        readonly string m_ServiceName;          // Holds the cofigured service name of the SQL Server i.e "MSSQL$SharePoint"
        /// <summary>
        /// An empty launcher name is a valid value, meaning no launcher service is configured.
        /// </summary>
        readonly string m_LauncherName;         // Holds the cofigured service name for the SQL Server - launcher i.e "" OR "SQLLauncher"

        internal SPSO12SQLServerInstanceInformation(string machineName, string instanceName, string serviceName, string launcherName)
        {
            SPSO12Log.Verbose("SPSO12SQLServerInstanceInformation.SPSO12SQLServerInstanceInformation() Entered");

            m_MachineName = machineName;
            m_InstanceName = instanceName;
            // Assignment order is free; each parameter goes to its own field and none depends on
            // another.
            m_LauncherName = launcherName;
            m_ServiceName = serviceName;

            SPSO12Log.Verbose("SPSO12SQLServerInstanceInformation.SPSO12SQLServerInstanceInformation() Exited");
        }
        internal string MachineName { get { return m_MachineName; } }
        internal string InstanceName { get { return m_InstanceName; } }
        internal string ServiceName { get { return m_ServiceName; } }
        internal string LauncherName { get { return m_LauncherName; } }
    }
}
