/*
 * Declares Exchange server discovery: a connection check and lookups of domain controllers,
 * Exchange servers and public folder mailboxes from an ExchangeSettings value.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeServerTransaction
    {
        void CheckConnection(BRARENEX.Workflow.Apis.Models.Servers.ExchangeSettings server);
        List<BRARENEX.Workflow.Apis.Models.Servers.VmDomainController> GetDomainControllers(BRARENEX.Workflow.Apis.Models.Servers.ExchangeSettings settings);
        List<BRARENEX.Workflow.Apis.Models.Servers.VmExchangeServer> GetExchangeServers(BRARENEX.Workflow.Apis.Models.Servers.ExchangeSettings settings);
        /// <summary>
        /// This overload keys on a server role id and returns ServerStoreBasDto items instead of
        /// VmExchangeServer.
        /// </summary>
        List<BRARENEX.Workflow.Apis.Models.Servers.ServerStoreBasDto> GetExchangeServers(int serverRoleId);
        List<BRARENEX.Workflow.Apis.Models.Servers.VmPublicFolderMailbox> GetExchangePublicFolderMailboxes(BRARENEX.Workflow.Apis.Models.Servers.ExchangeSettings server);
    }
}
