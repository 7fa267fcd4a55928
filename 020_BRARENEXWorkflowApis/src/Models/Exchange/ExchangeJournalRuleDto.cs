/*
 * Holds just a journaling mailbox as text, null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeJournalRuleDto
    {
        public string JournalingMailbox { get; set; }
    }
}
