namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserBillingCreditDto
    {
        public object MinimumBalance { get; set; }
        public object MaximumBalance { get; set; }
    }
}
