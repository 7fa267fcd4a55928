namespace BRARENEX.Workflow.Amazon
{
    public partial class ExgBulkMailboxesDto
    {
        public object AccountPolicyId { get; set; }
        public object OrganizationId { get; set; }
        public object OrganizationDetails { get; set; }
        public object AssignedExchangeRoleName { get; set; }
        public string ChildFriendlyName { get; set; }
    }
}
