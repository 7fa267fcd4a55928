namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderSearchDto
    {
        public object ResellerId { get; set; }
        public object OrganizationId { get; set; }
        public object ResponseType { get; set; }
    }
}
