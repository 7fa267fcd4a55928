/*
 * Holds one email address, the only value this request body carries.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class SetRecipientPrimaryEmailAddressDto
    {
        public string EmailAddress { get; set; }
    }
}
