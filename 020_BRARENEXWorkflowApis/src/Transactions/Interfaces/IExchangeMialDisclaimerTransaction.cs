/*
 * Declares disclaimer operations keyed by organization id alone: add, search, delete, enable or
 * disable, and update. Add and update both take and return an ExchangeMailDisclaimerDto. Delete
 * and the enable switch take no disclaimer id and return nothing.
 */
using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Exchange;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The disclaimer an organization's outgoing mail carries (one per organization).
    /// </summary>
    public partial interface IExchangeMialDisclaimerTransaction
    {
        ExchangeMailDisclaimerDto AddExchangeMailDisclaimer(int organizationId, ExchangeMailDisclaimerDto input);
        List<ExchangeMailDisclaimerDto> GetAllExchangeMailDisclaimers(int organizationId, ExchangeMailDisclaimerSearchDto searchDto);
        void DeleteExchangeMailDisclaimer(int organizationId);
        void EnableDisableExchangeMailDisclaimer(int organizationId, bool isEnabled);
        ExchangeMailDisclaimerDto UpdateExchangeMailDisclaimer(int organizationId, ExchangeMailDisclaimerDto input);
    }
}
