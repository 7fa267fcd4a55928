/*
 * A new mailbox: its address, display name, password and mail quota.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailBoxDto
    {
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public string Password { get; set; }
        public int MailQuota { get; set; }
    }
}
