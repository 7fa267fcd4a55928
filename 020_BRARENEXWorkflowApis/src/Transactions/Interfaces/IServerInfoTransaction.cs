using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IServerInfoTransaction
    {
        List<object> GetExchangeServerInfo();
    }
}
