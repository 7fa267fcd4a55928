namespace BRARENEX.DAL.Models
{
    public partial class SubscriptionListDto
    {
        public object Subscriptions { get; set; }
    }
}
