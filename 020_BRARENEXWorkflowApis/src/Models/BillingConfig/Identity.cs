namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public static partial class Identity
    {
        public static object CurrentIISServerType { get; set; }
        public static object CurrentIISServer { get; set; }
    }
}
