/*
 * Result codes for clearing a branch database: eleven base values, 0 through 10, plus several sets
 * of alias names that reuse those values.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Base members number 0 to 10 in order, so DBIsClearing is 4 and General_Error is 10;
    /// DBIsClearing is the only base member without an alias.
    /// </summary>
    public enum ClearDBResult { Success, Invalid_Password, Invalid_UUID, Suspended, DBIsClearing, Deleted, Find_DB_Fail, Clear_DB_Fail, Set_Status_Fail, Server_Busy, General_Error,
        // Other names the callers use: an alias has the value of the member it names.
        CLEAR_DB_SUCCESS = Success,
        CLEAR_DB_INVALID_PASSWD = Invalid_Password, InvalidAuth = Invalid_Password,
        CLEAR_DB_INVALID_UUID = Invalid_UUID, InvalidBranchUUID = Invalid_UUID,
        CLEAR_DB_ERROR_NO_BRANCH_DB = Find_DB_Fail, CannotFindDB = Find_DB_Fail,
        /// <summary>
        /// Because aliases share values, ToString on a code gives one of its names with no
        /// guarantee which, and a switch cannot list an alias and its base member as separate
        /// cases.
        /// </summary>
        CLEAR_DB_CREATE_ERROR_LOG_FILE = Clear_DB_Fail, ClearDBFailed = Clear_DB_Fail,
        CLEAR_DB_INVALID_STATUS = Set_Status_Fail, SetBranchStatusFailed = Set_Status_Fail,
        CLEAR_DB_BUSY = Server_Busy,
        CLEAR_DB_GENERAL_ERROR = General_Error, GeneralError = General_Error,
        PasswordIncorrect = Invalid_Password, UUIDInvalid = Invalid_UUID, BranchSuspended = Suspended, BranchDeleted = Deleted,
        DatabaseNotFound = Find_DB_Fail, DatabaseCleanFailed = Clear_DB_Fail, UpdateBranchStatusFailed = Set_Status_Fail, ClearDBBusy = Server_Busy,
    };
}
