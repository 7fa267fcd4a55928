/*
 * An email address with the id of the mailbox it concerns.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class DeleteUserMailboxEmailAddressDto
    {
        public string EmailAddress { get; set; }
        public int MailboxId { get; set; }
    }
}
