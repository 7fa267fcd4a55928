namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class CreateArchiveMailboxDto
    {
        public object ArchiveQuota { get; set; }
        public object ArchiveWarningQuota { get; set; }
        public bool MailboxId { get; set; }
    }
}
