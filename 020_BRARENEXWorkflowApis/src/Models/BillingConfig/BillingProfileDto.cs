namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class BillingProfileDto
    {
        public int OrgId { get; set; }
    }
}
