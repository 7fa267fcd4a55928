/*
 * Carries only a mailbox id, which defaults to 0.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeMailboxForwardingDto
    {
        public int MailboxId { get; set; }
    }
}
