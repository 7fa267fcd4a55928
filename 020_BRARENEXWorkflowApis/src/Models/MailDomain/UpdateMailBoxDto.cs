/*
 * Changes to a mailbox: its display name, quota and forwarding rules, and two password fields,
 * Password and SelectedPassword.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class UpdateMailBoxDto
    {
        public string Password { get; set; }
        public string SelectedPassword { get; set; }
        public string DisplayName { get; set; }
        public int MailQuota { get; set; }
        public string EmailForwardingRules { get; set; }
    }
}
