/*
 * Names, by id, the mailbox whose general properties a request updates.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UpdateUserGeneralPropertiesDto
    {
        public int MailboxId { get; set; }
    }
}
