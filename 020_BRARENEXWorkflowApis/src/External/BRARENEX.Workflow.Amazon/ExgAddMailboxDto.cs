namespace BRARENEX.Workflow.Amazon
{
    public partial class ExgAddMailboxDto
    {
        public object OrganizationId { get; set; }
        public object AccountPolicyId { get; set; }
        public bool Identity { get; set; }
        public object Domain { get; set; }
        public object ApiUserId { get; set; }
        public object ApiClientId { get; set; }
        public object ApplicationName { get; set; }
        public string ChildFriendlyName { get; set; }
    }
}
