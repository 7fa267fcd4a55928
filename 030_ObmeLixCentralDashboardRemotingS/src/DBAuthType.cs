namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// DB.AuthType values: 0 connects with Windows authentication, 1 with the SQL account.
    /// </summary>
    public enum DBAuthType { Windows = 0, Other = 1 };
}
