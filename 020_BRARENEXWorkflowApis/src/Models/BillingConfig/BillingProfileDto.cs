namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class BillingProfileDto
    {
        public object OrgId { get; set; }
    }
}
