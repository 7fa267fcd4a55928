/*
 * Carries one mailbox to add: organization, account policy, domain, API user and client,
 * application name, and the mailbox's id, display and user names.
 */
namespace BRARENEX.Workflow.Amazon
{
    public partial class ExgAddMailboxDto
    {
        public int OrganizationId { get; set; }
        public int AccountPolicyId { get; set; }
        public bool Identity { get; set; }
        public string Domain { get; set; }
        public int ApiUserId { get; set; }
        public int ApiClientId { get; set; }
        public string ApplicationName { get; set; }
        public string ChildFriendlyName { get; set; }
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string UserName { get; set; }
    }
}
