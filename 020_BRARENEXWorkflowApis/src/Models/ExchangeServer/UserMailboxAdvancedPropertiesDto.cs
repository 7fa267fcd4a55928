/*
 * Names, by id, the mailbox whose advanced properties are requested.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UserMailboxAdvancedPropertiesDto
    {
        public int MailboxId { get; set; }
    }
}
