namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum TestBranchNameResult
    { Success,
        Invalid_Password,
        BranchName_Already_Exist,
        Server_Busy,
        General_Error
    }
}
