namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserBillingCreditDto
    {
        public decimal MinimumBalance { get; set; }
        public decimal MaximumBalance { get; set; }
    }
}
