/*
 * Subscription that holds only its name.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Subscriptions
    {
        public string SubscriptionName { get; set; }
    }
}
