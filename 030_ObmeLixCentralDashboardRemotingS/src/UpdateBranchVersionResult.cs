/*
 * Outcome codes for updating a branch's version, base values 0 through 8; Success has one alias
 * and every other code has two.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum UpdateBranchVersionResult { Success, Invalid_Password, Invalid_UUID, Suspended, DBIsClearing, Deleted, UpdateDB_Fail, Server_Busy, General_Error,
        // Other names the callers use: an alias has the value of the member it names.
        VERSION_UPDATE_SUCCESS = Success,
        VERSION_UPDATE_AUTH_FAILED = Invalid_Password,
        VERSION_UPDATE_INVALID_ID = Invalid_UUID,
        VERSION_UPDATE_SUSPENDED = Suspended,
        /// <summary>
        /// VERSION_UPDATE_PENDING and Error_DetectDBBusy both equal DBIsClearing, value 4.
        /// </summary>
        VERSION_UPDATE_PENDING = DBIsClearing,
        VERSION_UPDATE_DELETED = Deleted,
        /// <summary>
        /// VERSION_UPDATE_GENERIC_ERROR is UpdateDB_Fail (6), not General_Error (8), which
        /// VERSION_UPDATE_UNKNOWN_ERROR carries.
        /// </summary>
        VERSION_UPDATE_GENERIC_ERROR = UpdateDB_Fail,
        VERSION_UPDATE_SERVER_BUSY = Server_Busy,
        VERSION_UPDATE_UNKNOWN_ERROR = General_Error,
        Error_PasswordInvalid = Invalid_Password, Error_UUIDInvalid = Invalid_UUID, Error_BranchSuspended = Suspended,
        Error_BranchDeleted = Deleted, Error_DetectDBBusy = DBIsClearing, Error_CentralDBError = UpdateDB_Fail,
        Error_CentralDBBusy = Server_Busy, Error_DetectDBError = General_Error,
    };
}
