/*
 * Accepted by ApiRequest together with an organization id, which sets the path
 * "bulk-mailboxes/{organizationId}".
 */
namespace BRARENEX.Workflow.Amazon
{
    public partial class ExgEditBulkMailboxDto
    {
        public int AccountPolicyId { get; set; }
        public string AssignedExchangeRoleName { get; set; }
        public int AssignedExchangeServerId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.OrganizationByIdResult OrganizationDetails { get; set; }
    }
}
