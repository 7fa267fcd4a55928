namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IWebServerTransaction
    {
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Sites.SiteDto>> GetAllWebsites(int serverId);
        /// <summary>The addresses of the server the filter names that no website uses.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto>> GetServerIps(BRARENEX.Workflow.Apis.Models.WebServer.ServerIpDto serverIpDto);
        /// <summary>The websites the server's web engine holds (whether or not the panel knows them).</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<string>> GetServerWebsites(BRARENEX.Workflow.Apis.Models.WebServer.ServerWebsiteDto serverWebsiteDto);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ServerInfo.ServerInfoDto>> GetDomainControllers(BRARENEX.Workflow.Apis.Models.WebServer.DomainControllerDto domainControllerDto);
        /// <summary>The addresses of the server role no website holds alone: the shared (name-based) ones, or the unused dedicated ones.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Attachments.IpAddressDto>> GetFreeIps(int serverRoleId, bool nameBased);
    }
}
