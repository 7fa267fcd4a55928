/*
 * An email address with the id of the mailbox it concerns.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public class AddUserMailboxEmailAddressDto
    {
        public string EmailAddress { get; set; }
        public int MailboxId { get; set; }
    }
}
