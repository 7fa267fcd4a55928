namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class DeleteRecipientEmailAddressDto
    {
        public BRARENEX.Workflow.Apis.Models.Results.EmailAddressesData EmailAddresses { get; set; }
        public object EmailAddress { get; set; }
    }
}
