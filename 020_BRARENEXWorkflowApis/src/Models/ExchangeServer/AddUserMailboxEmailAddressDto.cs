namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class AddUserMailboxEmailAddressDto
    {
        public object EmailAddress { get; set; }
        public bool MailboxId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.TenantId TenantId { get; set; }
    }
}
