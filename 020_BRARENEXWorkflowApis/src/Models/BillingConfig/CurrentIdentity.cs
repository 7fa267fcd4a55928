namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public static partial class CurrentIdentity
    {
        public static BRARENEX.Workflow.Apis.Models.Results.UserData User { get; set; }
    }
}
