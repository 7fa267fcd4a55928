namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class SetRecipientPrimaryEmailAddressDto
    {
        public object EmailAddress { get; set; }
    }
}
