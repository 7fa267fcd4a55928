/*
 * Accepted by ApiRequest's constructor, which then sends to the "bulk-mailboxes" path.
 */
namespace BRARENEX.Workflow.Amazon
{
    public partial class ExgBulkMailboxesDto
    {
        public int AccountPolicyId { get; set; }
        public int OrganizationId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.OrganizationByIdResult OrganizationDetails { get; set; }
        public string AssignedExchangeRoleName { get; set; }
        public string ChildFriendlyName { get; set; }
    }
}
