namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Members are numbered by position, so reordering changes the value each operation carries.
    /// </summary>
    public enum LicCheckOperation
    {
        Register,
        FullSync,
        IncrementalSync,
        Others,
        // Other names the callers use: an alias has the value of the member it names.
        CHKOP_REGISTER = Register,
        LC_BranchBindToCentral = FullSync, LKO_CHECK_ALL = Others,
    }
}
