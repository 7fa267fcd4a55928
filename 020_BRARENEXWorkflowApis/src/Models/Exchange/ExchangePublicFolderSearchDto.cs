/*
 * Reseller and organization ids, both non-nullable and so 0 when unset, and a response type.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePublicFolderSearchDto
    {
        public int ResellerId { get; set; }
        public int OrganizationId { get; set; }
        public string ResponseType { get; set; }
    }
}
