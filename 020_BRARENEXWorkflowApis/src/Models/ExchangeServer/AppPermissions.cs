namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    /// <summary>
    /// Application permissions an impersonation is checked against.
    /// </summary>
    public enum AppPermissions
    {
        ExchangeMailDomainUpdate = 1
    }
}
