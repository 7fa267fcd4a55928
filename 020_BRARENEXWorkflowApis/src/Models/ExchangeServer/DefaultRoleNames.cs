namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public static partial class DefaultRoleNames
    {
        public static object Reseller { get; set; }
    }
}
