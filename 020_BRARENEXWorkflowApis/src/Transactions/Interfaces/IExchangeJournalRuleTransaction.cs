/*
 * Declares a journal rule search that returns a list of DTOs, and a delete keyed only by
 * organization id, with no rule id.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeJournalRuleTransaction
    {
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeJournalRuleDto> GetAllExchangeJournalRules(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeJournalRuleSearchDto searchDto);
        void DeleteExchangeJournalRule(int organizationId);
    }
}
