namespace BRARENEX.Workflow.Apis.Models.Gateway
{
    /// <summary>
    /// Outcome of a payment gateway change.
    /// </summary>
    public enum EGatewayResponse
    {
        Added = 1,
        Deleted = 3,
        Failed = 0,
        Updated = 2,
        NotFound = 4
    }
}
