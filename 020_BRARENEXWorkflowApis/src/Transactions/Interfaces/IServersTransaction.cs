using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IServersTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ServerByIdResult GetServerById(int serverId);
        List<object> GetSeverRolesById(object id);
        BRARENEX.Workflow.Apis.Models.Results.SiteServersResult GetSiteServers(int siteId);
        List<object> GetServersByRoleId(int serverRoleId);
        List<BRARENEX.Workflow.Apis.Models.Servers.KeyValue> GetServerSettingsByRole(int serverRoleId, string arg1);
        object GetServerConfig(int serverId, object roleId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> GetServers(BRARENEX.Workflow.Apis.Models.Servers.ServersSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerStatusDto>> GetDownServers();
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> GetDatabaseServersInstance(int serverRoleId, string providerName);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> GetLoadBalancerServers(BRARENEX.Workflow.Apis.Models.Servers.ServersSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Servers.ServerDto> GetServer(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<int?> GetSitesCount(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<int?> GetLoadBalancerServersCount(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<int> AddServer(object server);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteServer(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Servers.ServersStatsDto> GetServersCounts();
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Servers.ServerStatsDto> GetServerStats(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> UpdateServer(int serverId, BRARENEX.Workflow.Apis.Models.Servers.ServerUpdateDto serverUpdate);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> RestartServer(int serverId);
        object CheckSkypeServerConnectivityBySettings(BRARENEX.Workflow.Apis.Models.Skype.SkypeSettingsDto skypeSettings, object arg1);
        object GetRegistrarPoolListForConnectivity(BRARENEX.Workflow.Apis.Models.Skype.SkypeSettingsDto skypeSettings, object arg1);
        List<object> GetServerWithPackageName(int mailServerId);
        int GetServerIdByHostName(string hostname);
        bool HasValidHostnameServerInfo(int domainServerId);
        BRARENEX.Workflow.Apis.Models.Results.ServerDetailResult GetServerDetail(int conditionalApiUserId, object serverId);
        BRARENEX.Workflow.Apis.Models.Results.ServerResourceMappingRecordResult GetServerResourceMappingRecord(object apiUserId, object vpsId, object resourceId);
        void CallResourceRequest(int apiUserId, object vpsHashId, object resourceMappingId, BRARENEX.Workflow.Apis.Mappers.MailServerResource mailServerResource, object assign);
        BRARENEX.Common.api_server AddConnectAzureServer(BRARENEX.Common.api_server server, object vhdUrl);
        void LogServersCreated(object ownerId);
        object GetResourceTypeMappingId(int conditionalApiUserId, object serverId, int arg2);
        BRARENEX.Workflow.Apis.Models.Results.ServerResourceMappingDetailResult GetServerResourceMappingDetail(int conditionalApiUserId, object vpsServerId, object vpsId);
        BRARENEX.Workflow.Apis.Models.Organization.O365OrganizationDto GetServerRoleByRoleType(object id, object arg1, object apiUserProfileId);
        BRARENEX.Workflow.Apis.Models.Results.ByIdResult GetById(object serverId);
        BRARENEX.Workflow.Apis.Models.Results.TransferApiServerResult TransferApiServer(int virtualMachineId, object newOwnerId, object arg2);
        T GetCurrentState<T>(object serverId);
        BRARENEX.Workflow.Apis.Models.Results.ServerWithSupportedRegionResult GetServerWithSupportedRegion(object serverRegionId);
    }
}
