/*
 * One email address for a mailbox alias.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailboxAliasDto
    {
        public string EmailAddress { get; set; }
    }
}
