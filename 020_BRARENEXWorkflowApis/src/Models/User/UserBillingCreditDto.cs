namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserBillingCreditDto
    {
        public decimal MinimumBalance { get; set; }
        public decimal MaximumBalance { get; set; }
        /// <summary>How much the user may buy on credit (the purchase limit).</summary>
        public int CMPLimit { get; set; }
    }
}
