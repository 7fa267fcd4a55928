namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class DeleteUserMailboxEmailAddressDto
    {
        public object EmailAddress { get; set; }
        public bool MailboxId { get; set; }
    }
}
