/*
 * Filters subscriptions by vendor subscription ids, an optional resource type and a region.
 */
namespace BRARENEX.DAL.Models
{
    public partial class SubscriptionSearchDto
    {
        public System.Collections.Generic.List<string> VendorSubscriptionId { get; set; }
        public int? ResourceType { get; set; }
        public string Region { get; set; }
    }
}
