namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// BranchNameRepeated sits after General_Error, so it keeps the highest number, ten.
    /// </summary>
    public enum UpdateBranchResult { Success, Invalid_Password, Invalid_UUID, Suspended, DBIsClearing, Deleted, GetOriginalValue_Fail, UpdateDB_Fail, Server_Busy, General_Error, BranchNameRepeated };
}
