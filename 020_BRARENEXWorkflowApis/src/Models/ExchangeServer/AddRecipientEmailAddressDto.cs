namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class AddRecipientEmailAddressDto
    {
        public string EmailAddress { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.EmailAddresses EmailAddresses { get; set; }
    }
}
