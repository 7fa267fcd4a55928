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
        Others
    }
}
