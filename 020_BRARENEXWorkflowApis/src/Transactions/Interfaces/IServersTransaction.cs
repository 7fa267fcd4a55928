/*
 * Declares the server operations of the workflow APIs: finding servers by id, host name, role or
 * site, the roles and settings attached to a server, and adding, updating, restarting, deleting
 * and transferring servers. It also covers counts and stats and the resource mappings a server
 * carries. Results come in several shapes: bare DTOs or lists, the ApiResult wrapper used by the
 * list, count and change calls, and the named Result classes under Models.Results. Several calls
 * take an apiUserId or conditionalApiUserId beside the record ids, so the caller's identity
 * travels with those requests.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IServersTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ServerByIdResult GetServerById(int serverId);
        /// <summary>
        /// Where GetServerById yields one ServerByIdResult, this yields a list of that type for the
        /// same kind of id.
        /// </summary>
        List<BRARENEX.Workflow.Apis.Models.Results.ServerByIdResult> GetSeverRolesById(int serverId);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SharePoint.SiteServerDto>> GetSiteServers(int siteId);
        List<BRARENEX.Workflow.Apis.Models.ServerInfo.ServerInfoDto> GetServersByRoleId(int serverRoleId);
        List<BRARENEX.Workflow.Apis.Models.Servers.KeyValue> GetServerSettingsByRole(int serverRoleId, string settingsGroup);
        /// <summary>
        /// The role argument is a VirtualizationServerRole value rather than an int, and the result
        /// is the VirtualizationServerDb record from Models.IO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerDb GetServerConfig(int serverId, BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerRole roleId);
        /// <summary>
        /// GetServers and GetLoadBalancerServers take the same ServersSearchDto and return the same
        /// ApiResult of ListResultDto of ServerDto, so one search object serves both calls.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> GetServers(BRARENEX.Workflow.Apis.Models.Servers.ServersSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerStatusDto>> GetDownServers();
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> GetDatabaseServersInstance(int serverRoleId, string providerName);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> GetLoadBalancerServers(BRARENEX.Workflow.Apis.Models.Servers.ServersSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Servers.ServerDto GetServer(int serverId);
        /// <summary>
        /// The count is an int? inside the ApiResult, so a null value is distinct from a count of
        /// zero; the load balancer count below has the same shape.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<int?> GetSitesCount(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<int?> GetLoadBalancerServersCount(int serverId);
        /// <summary>
        /// AddServer answers with an int inside ApiResult, where UpdateServer, DeleteServer and
        /// RestartServer answer with a bool.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<int> AddServer(BRARENEX.Workflow.Apis.Models.Servers.ServerDto server);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteServer(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Servers.ServersStatsDto> GetServersCounts();
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Servers.ServerStatsDto> GetServerStats(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> UpdateServer(int serverId, BRARENEX.Workflow.Apis.Models.Servers.ServerUpdateDto serverUpdate);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> RestartServer(int serverId);
        /// <summary>
        /// Both Skype calls take the connection settings as a SkypeSettingsDto plus the calling
        /// user id; the first yields only a bool, the second the registrar pools as
        /// SkypeRegistrarPoolDto.
        /// </summary>
        bool CheckSkypeServerConnectivityBySettings(BRARENEX.Workflow.Apis.Models.Skype.SkypeSettingsDto skypeSettings, int apiUserId);
        List<BRARENEX.Workflow.Apis.Models.Skype.SkypeRegistrarPoolDto> GetRegistrarPoolListForConnectivity(BRARENEX.Workflow.Apis.Models.Skype.SkypeSettingsDto skypeSettings, int apiUserId);
        List<BRARENEX.Workflow.Apis.Models.Servers.ServerDto> GetServerWithPackageName(int mailServerId);
        int GetServerIdByHostName(string hostname);
        bool HasValidHostnameServerInfo(int domainServerId);
        BRARENEX.Workflow.Apis.Models.Results.ServerDetailResult GetServerDetail(int conditionalApiUserId, int serverId);
        BRARENEX.Workflow.Apis.Models.Results.ServerResourceMappingRecordResult GetServerResourceMappingRecord(int apiUserId, int vpsId, int resourceId);
        /// <summary>
        /// CallResourceRequest takes the VPS as a hash string, while GetServerResourceMappingRecord
        /// takes an int vpsId; it returns nothing, so the caller learns nothing of its outcome from
        /// a return value.
        /// </summary>
        void CallResourceRequest(int apiUserId, string vpsHashId, int resourceMappingId, BRARENEX.Workflow.Apis.Mappers.MailServerResource mailServerResource, BRARENEX.Workflow.Apis.Mappers.ResourceRequestActions action);
        /// <summary>
        /// AddConnectAzureServer takes and returns the api_server entity from BRARENEX.Common
        /// rather than a DTO, with the VHD location passed as a string.
        /// </summary>
        BRARENEX.Common.api_server AddConnectAzureServer(BRARENEX.Common.api_server server, string vhdUrl);
        void LogServersCreated(int? ownerId);
        int GetResourceTypeMappingId(int conditionalApiUserId, int serverId, int resourceTypeId);
        BRARENEX.Workflow.Apis.Models.Results.ServerResourceMappingDetailResult GetServerResourceMappingDetail(int conditionalApiUserId, int vpsServerId, int vpsId);
        BRARENEX.Workflow.Apis.Models.ServerRoles.ServerRoleDto GetServerRoleByRoleType(int subscriptionId, int resourceId, int apiUserProfileId);
        BRARENEX.Workflow.Apis.Models.Results.ByIdResult GetById(int serverId);
        /// <summary>
        /// The virtual machine goes to newOwnerId with free-text notes, and the outcome is reported
        /// through TransferApiServerResult.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.TransferApiServerResult TransferApiServer(int virtualMachineId, int newOwnerId, string notes);
        BRARENEX.Workflow.Apis.Common.Constants.VmCloudStateEnum GetCurrentState(int serverId);
        BRARENEX.Workflow.Apis.Models.Results.ServerWithSupportedRegionResult GetServerWithSupportedRegion(int serverRegionId);
        /// <summary>The roles the servers hold, of a type and name when given (clusterEnabled: cluster roles only).</summary>
        List<BRARENEX.Workflow.Apis.Models.ServerRoles.ServerRoleDto> GetRoles(string rolesType, string roleName, bool clusterEnabled);
        /// <summary>How many servers hold each role type.</summary>
        Dictionary<string, int> GetRolesStats();
        /// <summary>The Exchange server (and its role name) an organization's mailboxes of this kind go to.</summary>
        BRARENEX.Workflow.Apis.Models.Results.DefaultExchangeServerRoleConfigResult GetDefaultExchangeServerRoleConfig(int organizationId, int serverRoleKind);
        /// <summary>The product triggers the predicate picks, each with its group of servers (a group shared by several triggers is one object).</summary>
        List<BRARENEX.DAL.Entities.ServiceProvidersTrigger> GetServiceProvidersTriggers(System.Func<BRARENEX.DAL.Entities.ServiceProvidersTrigger, bool> predicate);
        /// <summary>Writes the named columns of the entity (a Server or a HostingTemplateServerDataStore) to its row.</summary>
        void UpdateByKeys<TEntity>(TEntity entity, string[] keys);
        /// <summary>
        /// The four role calls are keyed by serverId plus roleId; AddUpdateServerRole takes the
        /// ServerRoleDto to write and returns a ServerRoleDto, while DeleteServerRole returns a
        /// bool.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ServerRoles.ServerRoleDto>> GetServerRoles(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.ServerRoles.ServerRoleDto> GetServerRole(int serverId, int roleId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.ServerRoles.ServerRoleDto> AddUpdateServerRole(int serverId, int roleId, BRARENEX.Workflow.Apis.Models.ServerRoles.ServerRoleDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteServerRole(int serverId, int roleId);
    }
}
