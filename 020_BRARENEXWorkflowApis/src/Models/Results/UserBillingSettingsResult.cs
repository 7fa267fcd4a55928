/*
 * Holds a user's billing settings: a logo, currency id, billing status flag, billing cycle type
 * text, and credit details as a UserBillingCreditDto.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserBillingSettingsResult
    {
        public string Logo { get; set; }
        public int UserId { get; set; }
        public int CurrencyId { get; set; }
        public bool BillingStatus { get; set; }
        public string BillingCycleType { get; set; }
        public BRARENEX.Workflow.Apis.Models.User.UserBillingCreditDto Credit { get; set; }
    }
}
