namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public enum AuthenticationType
    {
        Windows = 0,
        /// <summary>
        /// Takes the next value after Windows, so SQLServer is 1, as the trailing comment notes.
        /// </summary>
        SQLServer,   //0x00000001

        // Other names the callers use.
        WindowsIntegratedSecuritys = Windows,
        NTAuthentication = Windows,
        SqlServerAuthentication = SQLServer,
    }

    /// <summary>
    /// NoChange is 0, so a default-initialized field means no change to the configuration.
    /// </summary>
    internal enum ConfigType
    {
        NoChange = 0,
        Central = 1,
        Branch = 2,
    }

    //Return codes definition for upgrade
    public enum UpgradeRetValues
    {
        /// <summary>
        /// Success is 0 and generic failures are negative; the 301-310 and 411-414 ranges give
        /// upgrade-specific causes, so callers should not treat every nonzero value alike.
        /// </summary>
        RET_SUCCESS = 0,                    //Successfully upgraded
        RET_UNKNOWN_ERROR = -2,             //Unknow error
        RET_INVALID_ARGUMENTS = -1,          //Invalid arguments are specified
        RET_PORT_ERROR = 301,                // CreateAPOP,PersistentSendMessage error when upgrade branch
        RET_REMOTING_ERROR = 302,            // Remoting IRPCCommandEx error when upgrade branch
        RET_INVALID_PASSWORD = 303,          // Invalid password used to login to the central pellara domain, fail to register branch
        RET_INVALID_UUID = 304,              // The UUID of branch is different from the one in pellara domain
        RET_SUSPENDED = 305,                 // The branch has been suspended from the central domain 
        RET_DB_CLEANING = 306,               // Fail to clean database
        RET_BRANCH_DELETED = 307,            //Branch has been deleted, need to re-add it to pellara domain
        RET_UPDATEDB_FAIL = 308,
        RET_SERVER_BUSY = 309,              //Server return busy
        RET_GENERAL_ERROR = 310,              //General error
        RET_ACESS_DB_FAILED = 411,              //Failed to create database for branch
        RET_INDENTITY_INSERT_DB_FAILED = 412,   //Failed to set indeneity to 1
        RET_UPGRADE_DATABASE_FAILED = 413,      //Failed to update database schama
        RET_CREATE_DATABASE_FOR_BRANCH_FAILED = 414,     //Failed to create database for branch

    }

    //Return codes definition for unstall
    public enum UninstallRetValues
    {
        UNINSTALL_RET_SUCCESS = 0,                  //Successfully unstalled
    }

    //Return codes definition for migrate
    public enum MigrateRetValues
    {
        /// <summary>
        /// Shares 0, -1 and -2 with UpgradeRetValues, but its specific failures use the 201-206
        /// range so they stay distinct from upgrade and demote codes.
        /// </summary>
        RET_SUCCESS = 0,                //Successfully migrated
        RET_UNKNOWN_ERROR = -2,         //Unknow error
        RET_INVALID_ARGUMENTS = -1,      //Invalid arguments are specified
        RET_GET_OLD_ODBC_FAILED = 201,   //Failed to get the dsn name of old Pellara DB
        RET_ACCESS_ASDB_FAILED = 202,    //Failed to create ODBC for new Pellara DB
        RET_ACCESS_OLD_ASDB_FAILED = 203,    //Failed to create ODBC for old Pellara DB
        RET_CREATE_ASDB_CENTRAL_FAILED = 204,    //Failed to create ODBC and DSN for central
        RET_MIGRATE_BRANCHES_ERROR = 205,    //Failed to call proc to create DSN for central db server
        RET_CREATE_BRANCH_ASDB_SCHEMA_ERROR = 206,    //Failed to create branch datatbase
    }
    //Return codes definition for install
    public enum InstallRetValues
    {
        /// <summary>
        /// Codes run from 0 to 9 plus -2; Canceled (1) and the info error (2) sit among the failure
        /// codes, so anything other than 0 counts as not installed.
        /// </summary>
        INSTALL_RET_SUCCESS = 0,                 //Successfully installed
        INSTALL_RET_PELLARA_DB_INSTANCE_NOT_EXIST = 3,  //The new Pellara DB instance does not exist
        INSTALL_RET_PREPARE_DB_FAILED = 4,               //Failed to create/update database for new Pellara DB instance
        INSTALL_RET_INSTALL_SERVICE_FAILED = 5,          //Failed to start/stop service
        INSTALL_RET_CREATE_WINDOWS_USER_FAILED = 6,      //Failed to create windows user for branch communication
        INSTALL_RET_REGISTER_LOCAL_BRANCH_FAILED = 7,    //Failed to register local branch in central DB
        INSTALL_RET_SYNCUP_DATA_FAILED = 8,              //Faield to update database for branch
        INSTALL_RET_REGISTER_BRANCH_FAILED = 9, //Failed to register local branch in branch DB

        INSTALL_RET_UNKNOWN_ERROR = -2,                  //Unknown error
        INSTALL_RET_CANCELED = 1,                        //User cancelled the installation
        INSTALL_RET_PELLARA_INFO_ERROR = 2,             //The Pellara info inputted is invlaid
    }

    /// <summary>
    /// Each severity is one more than the last, giving 0, 1 and 2, so order comparisons follow
    /// increasing severity.
    /// </summary>
    internal enum SyncLogSeverity
    {
        LS_MESSAGE = 0,
        LS_WARNING = LS_MESSAGE + 1,
        LS_ERROR = LS_WARNING + 1,
    }

    public enum DemoteRetValues
    {
        /// <summary>
        /// Demote-specific failures use 101 and 102, keeping them apart from the migrate and
        /// upgrade ranges.
        /// </summary>
        RET_SUCCESS = 0,
        RET_UNKNOWN_ERROR = -2,             //Unknow error
        RET_INVALID_ARGUMENTS = -1,         //Invalid arguments are specified
        RET_OPERATE_SERVICE_FAILED = 101,   //Failed to start/stop service
        RET_OPERATE_DB_FAILED = 102,        //Failed to create/update database schema
    }
}
