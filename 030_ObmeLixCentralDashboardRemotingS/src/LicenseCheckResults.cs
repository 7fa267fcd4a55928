namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum LicenseCheckResults
    {
        /// <summary>
        /// Values are explicit, so reordering members keeps codes stable; new codes need unused
        /// numbers.
        /// </summary>
        Success = 0,
        CheckServerError = 1,
        NoProduct = 2,
        Expired = 3,
        UserLimitReached = 4,
        UnknonwError = 5
    }
}
