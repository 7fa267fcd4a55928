namespace BRARENEX.DAL.Models
{
    public partial class SubscriptionSearchDto
    {
        public BRARENEX.Workflow.Apis.Models.Results.VendorSubscriptionId VendorSubscriptionId { get; set; }
        public int? ResourceType { get; set; }
        public object Region { get; set; }
    }
}
