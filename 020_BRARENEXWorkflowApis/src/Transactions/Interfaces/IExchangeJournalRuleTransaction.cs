namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeJournalRuleTransaction
    {
        object GetAllExchangeJournalRules(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeJournalRuleSearchDto searchDto);
        void DeleteExchangeJournalRule(int organizationId);
    }
}
