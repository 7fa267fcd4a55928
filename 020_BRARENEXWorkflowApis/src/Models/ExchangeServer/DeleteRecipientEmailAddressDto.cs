/*
 * Offers both an EmailAddresses list and a single EmailAddress. The list starts null.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class DeleteRecipientEmailAddressDto
    {
        public System.Collections.Generic.List<string> EmailAddresses { get; set; }
        public string EmailAddress { get; set; }
    }
}
