namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum TestBranchNameResult
    { Success,
        Invalid_Password,
        BranchName_Already_Exist,
        Server_Busy,
        General_Error,
        /// <summary>
        /// The client's starting value: no answer came from the server.
        /// </summary>
        NETWORKERROR,
        // Other names the callers use: an alias has the value of the member it names.
        TRUE = Success,
        DB_CONNECT_DELETE_NAME = BranchName_Already_Exist,
    }
}
