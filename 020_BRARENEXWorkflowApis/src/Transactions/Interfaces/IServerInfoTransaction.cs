using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IServerInfoTransaction
    {
        List<BRARENEX.Workflow.Apis.Models.ServerInfo.ServerInfoDto> GetExchangeServerInfo();
        /// <summary>The servers the filter's set fields match.</summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ServerInfo.ServerInfoDto> GetServerInfo(BRARENEX.Workflow.Apis.Models.ServerInfo.ServerInfoDto filter);
        BRARENEX.Workflow.Apis.Models.ServerInfo.SystemInformationDto GetSystemInformation();
        /// <summary>The system services of the server at serverIp ("" for this one).</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ServerInfo.SystemServiceDto>> GetSystemServices(string serverIp);
        /// <summary>Starts, stops, pauses, continues or restarts the service, or sets it to manual, automatic or disabled.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.ServerInfo.SystemServiceDto> ChangeSystemService(string serverIp, BRARENEX.Workflow.Apis.Models.ServerInfo.UpdateSystemServiceDto serviceInfo, string action);
        /// <summary>Refreshes what the panel knows of each server (its RefreshedOn); the servers as refreshed.</summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ServerInfo.ServerInfoDto> RefreshServerInfo();
    }
}
