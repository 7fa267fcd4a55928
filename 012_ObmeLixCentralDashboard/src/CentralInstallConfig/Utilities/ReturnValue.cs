/*
 * Gives the central jobs and the branch jobs their own names for exit codes, but every value is
 * taken from the shared InstallRetValues, MigrateRetValues and UpgradeRetValues constants. A
 * central outcome and a branch outcome bound to the same constant are the same number.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    /// <summary>
    /// Exit codes of the central jobs (InstallationTool), taken from the documented return codes.
    /// </summary>
    enum ReturnValue
    {
        Succ = InstallRetValues.INSTALL_RET_SUCCESS,
        Canceled = InstallRetValues.INSTALL_RET_CANCELED,
        Install_DB_NotAvailable = InstallRetValues.INSTALL_RET_PREPARE_DB_FAILED,
        Install_Services = InstallRetValues.INSTALL_RET_INSTALL_SERVICE_FAILED,
        Install_Windows_User_Creation_Failed = InstallRetValues.INSTALL_RET_CREATE_WINDOWS_USER_FAILED,
        Install_Register_Local_Branch = InstallRetValues.INSTALL_RET_REGISTER_LOCAL_BRANCH_FAILED,
        /// <summary>
        /// Install_Clear_Local_Branch reports the sync-up failure code.
        /// </summary>
        Install_Clear_Local_Branch = InstallRetValues.INSTALL_RET_SYNCUP_DATA_FAILED,
        Install_Other_Error = InstallRetValues.INSTALL_RET_UNKNOWN_ERROR,
        Upgrade_Branch = MigrateRetValues.RET_MIGRATE_BRANCHES_ERROR,
        Report_Upgrade_Invalid_Auth = UpgradeRetValues.RET_INVALID_PASSWORD,
        Report_Upgrade_Other_Error = UpgradeRetValues.RET_GENERAL_ERROR,
    }

    /// <summary>
    /// Exit codes of the branch jobs (BranchInstallationTool).
    /// </summary>
    enum Result
    {
        RESULT_SUCCESSED = InstallRetValues.INSTALL_RET_SUCCESS,
        RESULT_USER_CANCELED = InstallRetValues.INSTALL_RET_CANCELED,
        /// <summary>
        /// RESULT_CREATE_SYNC_TASK_FAILED has the same value as Install_Services.
        /// </summary>
        RESULT_CREATE_SYNC_TASK_FAILED = InstallRetValues.INSTALL_RET_INSTALL_SERVICE_FAILED,
        /// <summary>
        /// RESULT_INVALID_ADMIN_PASSWORD has the same value as Report_Upgrade_Invalid_Auth.
        /// </summary>
        RESULT_INVALID_ADMIN_PASSWORD = UpgradeRetValues.RET_INVALID_PASSWORD,
        /// <summary>
        /// RESULT_BUSYING_OR_ERROR has the same value as Install_Other_Error.
        /// </summary>
        RESULT_BUSYING_OR_ERROR = InstallRetValues.INSTALL_RET_UNKNOWN_ERROR,
    }
}
