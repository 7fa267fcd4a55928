/*
 * Two archive quota ints and a mailbox id, all 0 by default and none range-checked.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class CreateArchiveMailboxDto
    {
        public int ArchiveQuota { get; set; }
        public int ArchiveWarningQuota { get; set; }
        public int MailboxId { get; set; }
    }
}
