namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Success is zero; reordering members changes the number each result carries.
    /// </summary>
    public enum UpdateBranchVersionResult { Success, Invalid_Password, Invalid_UUID, Suspended, DBIsClearing, Deleted, UpdateDB_Fail, Server_Busy, General_Error };
}
