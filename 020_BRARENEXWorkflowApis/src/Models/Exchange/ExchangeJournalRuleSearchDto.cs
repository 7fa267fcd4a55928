/*
 * OrganizationId is a nullable int, so null stays distinct from 0.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeJournalRuleSearchDto
    {
        public int? OrganizationId { get; set; }
    }
}
