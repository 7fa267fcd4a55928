/*
 * Extra details of a cloud machine: its state as text, template id, provider id and subscription
 * name.
 */
namespace BRARENEX.Workflow.Apis.Models.CloudVirtualization
{
    public partial class CloudVirtualizationDetailDto
    {
        public string State { get; set; }
        public int ServerTemplateId { get; set; }
        public int ProviderId { get; set; }
        public string SubscriptionName { get; set; }
    }
}
