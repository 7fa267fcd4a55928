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
        UnknonwError = 5,
        // Other names the callers use: an alias has the value of the member it names.
        CHKRES_SUCCESSED = Success,
        LCR_SUCCESSFUL = Success, LR_Success = Success, LCR_EXCEPTION = CheckServerError,
        // No central object to ask (the proxy could not be made).
        LCR_ENCRYPTERR = 6,
    }
}
