/*
 * Holds a mailbox's archive quota, warning quota and auto-expanding archive switch.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UpdateArchiveMailboxDto
    {
        public int ArchiveQuota { get; set; }
        public int ArchiveWarningQuota { get; set; }
        public bool AutoExpandingArchive { get; set; }
    }
}
