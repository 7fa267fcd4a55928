/*
 * Offers both a single EmailAddress and an EmailAddresses list. The list starts null.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class AddRecipientEmailAddressDto
    {
        public string EmailAddress { get; set; }
        public System.Collections.Generic.List<string> EmailAddresses { get; set; }
    }
}
