namespace BRARENEX.Workflow.Amazon
{
    public partial class ExgEditBulkMailboxDto
    {
        public int AccountPolicyId { get; set; }
        public string AssignedExchangeRoleName { get; set; }
        public int AssignedExchangeServerId { get; set; }
        public object OrganizationDetails { get; set; }
    }
}
