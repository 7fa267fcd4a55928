namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// Whether a queued operation calls back when done.
    /// </summary>
    public enum ApiCallback
    {
        NotApplicable,
        OnCompletion
    }
}
