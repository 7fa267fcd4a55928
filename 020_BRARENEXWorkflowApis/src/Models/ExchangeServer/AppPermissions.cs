namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public static partial class AppPermissions
    {
        public static object ExchangeMailDomainUpdate { get; set; }
    }
}
