/*
 * Sync outcome codes numbered 0 to 13 in declaration order, so General_Error is 13; no aliases.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum SyncResult { Success, Invalid_Password, Invalid_UUID, Get_BranchStatus_Fail, Set_Status_Fail, Suspended, Deleted, CommitChangedRecordError, Server_Busy, DBIsClearing, ClearTable_Error, Get_Config_Fail, Set_Config_State_Fail, General_Error };
}
