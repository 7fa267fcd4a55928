namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Success is zero; inserting members anywhere but the end renumbers every later code.
    /// </summary>
    public enum ClearDBResult { Success, Invalid_Password, Invalid_UUID, Suspended, DBIsClearing, Deleted, Find_DB_Fail, Clear_DB_Fail, Set_Status_Fail, Server_Busy, General_Error };
}
