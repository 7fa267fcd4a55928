using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IServerInfoTransaction
    {
        List<BRARENEX.Workflow.Apis.Models.ServerInfo.ServerInfoDto> GetExchangeServerInfo();
    }
}
