namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// BranchNameRepeated sits after General_Error, so it keeps the highest number, ten.
    /// </summary>
    public enum UpdateBranchResult { Success, Invalid_Password, Invalid_UUID, Suspended, DBIsClearing, Deleted, GetOriginalValue_Fail, UpdateDB_Fail, Server_Busy, General_Error, BranchNameRepeated,
        // Other names the callers use: an alias has the value of the member it names.
        URT_SUCCESSFUL = Success, URT_PWD_INCORRECT = Invalid_Password, URT_UUID_INCORRECT = Invalid_UUID,
        URT_SITE_SUSPENDED = Suspended, URT_DB_CLEARING = DBIsClearing, URT_SITE_DELETED = Deleted,
        URT_ORG_VALUE_FAILED = GetOriginalValue_Fail, URT_UPD_DB_FAILED = UpdateDB_Fail, URT_SERVER_BUSY = Server_Busy,
        URT_GENERAL_ERROR = General_Error, URT_BRANCH_NAME_REPEATED = BranchNameRepeated,
    };
}
