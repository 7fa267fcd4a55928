using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Exchange;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The rule of an organization that blocks mail from the domains it names (one per organization).
    /// </summary>
    public partial interface IExchangeBlockedDomainRuleTransaction
    {
        ExchangeBlockedDomainRuleDto AddExchangeBlockedDomainRule(ExchangeBlockedDomainRuleDto input);
        List<ExchangeBlockedDomainRuleDto> GetExchangeBlockedDomainRules(ExchangeBlockedDomainRuleSearchDto searchDto);
        void DeleteExchangeBlockedDomainRule(int organizationId);
        void EnableDisableExchangeBlockedDomainRule(int organizationId, bool isEnabled);
        ExchangeBlockedDomainRuleDto UpdateExchangeBlockedDomainRule(ExchangeBlockedDomainRuleDto input);
        ExchangeBlockedDomainRuleDto GetBlockedDomainRuleDetails(int organizationId);
    }
}
