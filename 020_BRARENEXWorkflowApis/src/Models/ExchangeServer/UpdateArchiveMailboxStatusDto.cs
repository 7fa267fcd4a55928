namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UpdateArchiveMailboxStatusDto
    {
        public bool IsArchiveEnabled { get; set; }
        public bool MailboxId { get; set; }
        public int IsEnabled { get; set; }
    }
}
