using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeServerTransaction
    {
        void CheckConnection(BRARENEX.Workflow.Apis.Models.Servers.ExchangeSettings server);
        List<object> GetDomainControllers(BRARENEX.Workflow.Apis.Models.Servers.ExchangeSettings settings);
        List<object> GetExchangeServers(BRARENEX.Workflow.Apis.Models.Servers.ExchangeSettings settings);
        List<object> GetExchangePublicFolderMailboxes(BRARENEX.Workflow.Apis.Models.Servers.ExchangeSettings server);
    }
}
