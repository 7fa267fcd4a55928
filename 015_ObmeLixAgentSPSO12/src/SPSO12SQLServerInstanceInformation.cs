namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Holds the names for one database server instance the farm uses. The fields are readonly and
    /// set only in the constructor, so an instance never changes after it is built.
    /// </summary>
    internal class SPSO12SQLServerInstanceInformation
    {
        /// <summary>
        /// SharePoint MachineName member
        /// </summary>
        private readonly string m_MachineName;

        /// <summary>
        /// SharePoint Instance Name member
        /// </summary>
        private readonly string m_InstanceName;

        /// <summary>
        /// MSSQL Service Name member
        /// </summary>
        private readonly string m_ServiceName;

        /// <summary>
        /// MSSQL Service Launcher Name member
        /// </summary>
        private readonly string m_LauncherName;

        /// <summary>
        /// Constructor of SPSO12SQLServerInstanceInformation class.
        /// </summary>
        internal SPSO12SQLServerInstanceInformation(string machineName, string instanceName, string serviceName, string launcherName)
        {
            SPSO12Log.Verbose("SPSO12SQLServerInstanceInformation.SPSO12SQLServerInstanceInformation() Entered");
            
            // Arguments are stored as given with no null or empty check, so each property can
            // return null or an empty string.
            this.m_MachineName = machineName;       
            this.m_InstanceName = instanceName;
            // The launcher name is the fourth constructor argument and the service name the third;
            // callers must keep that order, since both are plain strings and a swap still
            // compiles.
            this.m_LauncherName = launcherName;
            this.m_ServiceName = serviceName;
                        
            SPSO12Log.Verbose("SPSO12SQLServerInstanceInformation.SPSO12SQLServerInstanceInformation() Exited");
        }

        /// <summary>
        /// Get MachineName members
        /// </summary>
        internal string MachineName
        {
            get { return this.m_MachineName; }
        }

        /// <summary>
        /// Get InstanceName members
        /// </summary>
        internal string InstanceName
        {
            get { return this.m_InstanceName; }
        }

        /// <summary>
        /// Get ServiceName members
        /// </summary>
        internal string ServiceName
        {
            get { return this.m_ServiceName; }
        }

        /// <summary>
        /// Get LauncherName members
        /// </summary>
        internal string LauncherName
        {
            get { return this.m_LauncherName; }
        }
    }
}
