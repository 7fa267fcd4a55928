namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public static partial class Rbac
    {
        public static int UserId { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.User User { get; set; }
    }
}
