namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeMailContactDto
    {
        public object OrganizationId { get; set; }
        public object ConditionalApiUserId { get; set; }
        public object ApiUserId { get; set; }
        public object DelegatedGrants { get; set; }
    }
}
