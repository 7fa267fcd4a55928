namespace BRARENEX.Workflow.Amazon
{
    public partial class ExgEditBulkMailboxDto
    {
        public object AccountPolicyId { get; set; }
        public object AssignedExchangeRoleName { get; set; }
        public object AssignedExchangeServerId { get; set; }
        public object OrganizationDetails { get; set; }
    }
}
