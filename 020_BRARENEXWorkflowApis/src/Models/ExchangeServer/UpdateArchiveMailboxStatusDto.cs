namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UpdateArchiveMailboxStatusDto
    {
        public object IsArchiveEnabled { get; set; }
        public bool MailboxId { get; set; }
        public int IsEnabled { get; set; }
    }
}
