/*
 * Holds one integer limit, CMPLimit, for a user's billing services.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class BillingServicesForUserResult
    {
        public int CMPLimit { get; set; }
    }
}
