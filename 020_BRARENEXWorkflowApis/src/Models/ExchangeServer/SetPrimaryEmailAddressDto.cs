/*
 * Holds an email address and the id of the mailbox it applies to.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class SetPrimaryEmailAddressDto
    {
        public string EmailAddress { get; set; }
        public int MailboxId { get; set; }
    }
}
