namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Success is zero and the failure codes follow by position; append new codes only at the end.
    /// </summary>
    public enum RegisterResult { Success, Invalid_Password, BranchName_Already_Exist, CreateBranchDB_Fail, CreateBranchTable_Fail, InsertBranchRecord_Fail, UpdateView_Fail, GetBranchID_Fail, CreateBranchConfig_Fail, Server_Busy, General_Error };
}
