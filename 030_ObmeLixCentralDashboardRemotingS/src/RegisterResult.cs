/*
 * Outcome codes for registering a branch, numbered 0 through 10, plus two sets of alias names that
 * reuse those values.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// GetBranchID_Fail (7) and CreateBranchConfig_Fail (8) have no alias in either set, so only
    /// their own names reach them.
    /// </summary>
    public enum RegisterResult { Success, Invalid_Password, BranchName_Already_Exist, CreateBranchDB_Fail, CreateBranchTable_Fail, InsertBranchRecord_Fail, UpdateView_Fail, GetBranchID_Fail, CreateBranchConfig_Fail, Server_Busy, General_Error,
        // Other names the callers use: an alias has the value of the member it names.
        REG_SUCCESSED = Success,
        /// <summary>
        /// Each alias is given an explicit value, so it adds no new number;
        /// REG_ERROR_INVALID_ADMIN_PASSWORD, InvalidAuth and ERRCODE_PASSWD_INCORRECT all equal 1.
        /// </summary>
        REG_ERROR_INVALID_ADMIN_PASSWORD = Invalid_Password, InvalidAuth = Invalid_Password,
        REG_BRANCH_ALREADY_EXISTS = BranchName_Already_Exist, BranchAlreadyExist = BranchName_Already_Exist,
        REG_ERROR_CREATE_CENTRALDB = CreateBranchDB_Fail, CannotCreateDB = CreateBranchDB_Fail,
        REG_ERROR_CREATE_CENTRALDB_TABLE = CreateBranchTable_Fail, CannotCreateDBTable = CreateBranchTable_Fail,
        REG_ERROR_INSERTBRANCH = InsertBranchRecord_Fail, InsertBranchRecordFailed = InsertBranchRecord_Fail,
        REG_ERROR_UPDATE_VIEWDEFS = UpdateView_Fail, UpdateViewInCentralFailed = UpdateView_Fail,
        REG_ERROR_SERVER_BUSY = Server_Busy,
        REG_ERROR_INTERNAL = General_Error, GeneralError = General_Error,
        /// <summary>
        /// Since several names share one value, Enum.GetName or ToString may return any of them, so
        /// compare codes by value rather than by their text.
        /// </summary>
        ERRCODE_OK = Success, ERRCODE_PASSWD_INCORRECT = Invalid_Password, ERRCODE_BRANCH_EXIST = BranchName_Already_Exist,
        ERRCODE_CREATE_CENTRALDB_FAILED = CreateBranchDB_Fail, ERRCODE_CREATE_TABLES_FAILED = CreateBranchTable_Fail,
        ERRCODE_INSERT_RECORD_FAILED = InsertBranchRecord_Fail, ERRCODE_UPDATE_VIEW_FAILED = UpdateView_Fail,
        ERRCODE_SERVER_BUSY = Server_Busy, ERRCODE_GENERAL_FAILED = General_Error,
    };
}
