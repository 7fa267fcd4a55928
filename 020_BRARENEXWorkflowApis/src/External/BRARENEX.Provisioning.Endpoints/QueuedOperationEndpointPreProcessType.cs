namespace BRARENEX.Provisioning.Endpoints
{
    /// <summary>
    /// What an endpoint does before a queued operation runs.
    /// </summary>
    public enum QueuedOperationEndpointPreProcessType
    {
        NotApplicable
    }
}
