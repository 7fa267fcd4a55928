namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Subscriptions
    {
        public object SubscriptionName { get; set; }
    }
}
