/*
 * EnableJournaling is an int rather than a bool, and it defaults to 0.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeJournalRuleEnableDisableDto
    {
        public int EnableJournaling { get; set; }
    }
}
