// Stand-in for the control panel's backend (see InMemoryBackend.cs): the servers of the panel,
// what runs on them, and the resources mapped to them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AutoMapper;
using BRARENEX.Common;
using BRARENEX.Workflow.Apis.Common.Constants;
using BRARENEX.Workflow.Apis.Mappers;
using BRARENEX.Workflow.Apis.Models.IO;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.ServerInfo;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Models.SharePoint;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Models.Skype;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    /// <summary>
    /// A server of the panel with everything the actions read of it.
    /// </summary>
    public class ServerRecord : ServerWorkloadDto, IRecord
    {
        public int Id { get; set; }
        public string SystemName { get; set; }
        public string HostName { get; set; }
        public string Status { get; set; } = "Up";
        public string InternalIp { get; set; }
        public string PackageName { get; set; }
        public string EmailAddress { get; set; }
        public bool IsClusterProvider { get; set; }
        public bool IsProductionSystem { get; set; }
        public bool IsLoadBalancer { get; set; }
        public int? LoadBalancerId { get; set; }
        public bool IsLinux { get; set; }
        public int? OwnerId { get; set; }
        public int OrganizationId { get; set; }
        public int RegionId { get; set; }
        public int ServerTypeId { get; set; }
        public int ProviderId { get; set; }
        public VirtualizationServerRole RoleId { get; set; }
        public Role Role => new Role { Id = (int)RoleId };
        public string DefZpCoreUsername { get; set; }
        public string DefZpCorePassword { get; set; }
        public int ServerCapacity { get; set; }
        public List<ServerRoleDto> Roles { get; set; } = new List<ServerRoleDto>();
        public List<KeyValue> Settings { get; set; } = new List<KeyValue>();
        public List<DriveStatusDto> Drives { get; set; } = new List<DriveStatusDto>();
        public List<int> SiteIds { get; set; } = new List<int>();
        public List<SkypeRegistrarPoolDto> RegistrarPools { get; set; } = new List<SkypeRegistrarPoolDto>();
        public int ServerId => Id;
        public string ServerName => SystemName;
        public int ServerStatusId => Status == "Up" ? 1 : 0;
        /// <summary>The kind of service of the server's first role ("Exchange", "Web", ...).</summary>
        public string ServerRole => Roles.FirstOrDefault()?.RoleType;
        public string ServerType => IsLinux ? "Linux" : "Windows";
        public DateTime? RefreshedOn { get; set; }
        // What the server reports of itself.
        public string OperatingSystem { get; set; }
        public List<PerfCounterValuesDto> PerfCounters { get; set; } = new List<PerfCounterValuesDto>();
        public List<WindowsServerDotNetVersionDto> DotNetVersions { get; set; } = new List<WindowsServerDotNetVersionDto>();
        public List<SystemServiceDto> SystemServices { get; set; } = new List<SystemServiceDto>();
        /// <summary>The websites the server's web engine holds.</summary>
        public List<string> SystemWebsites { get; set; } = new List<string>();
    }

    /// <summary>
    /// A resource of a user mapped to a server (a VPS the user's mail domains run on).
    /// </summary>
    public class ResourceMappingRecord : IRecord
    {
        public int Id { get; set; }
        public int ApiUserId { get; set; }
        public int ServerId { get; set; }
        public int ResourceTypeId { get; set; }
        public string HashId { get; set; }
        public List<string> Requests { get; set; } = new List<string>();
    }

    public partial class InMemoryBackend : IServersTransaction
    {
        public Table<ServerRecord> Servers { get; } = new Table<ServerRecord>();
        public Table<ResourceMappingRecord> ResourceMappings { get; } = new Table<ResourceMappingRecord>();
        public List<string> ServerLog { get; } = new List<string>();

        private T Server<T>(int serverId) where T : class => Servers.Find(serverId) is ServerRecord server ? Mapper.Map<T>(server) : null;

        private static ApiResult<ListResultDto<T>> List<T>(IEnumerable<ServerRecord> servers)
        {
            var items = servers.Select(Mapper.Map<T>).ToList();
            return Result(new ListResultDto<T> { Items = items, TotalCount = items.Count });
        }

        private static ApiResult<T> Result<T>(T data, bool success = true, string message = null) =>
            new ApiResult<T> { Success = success, Status = success ? HttpStatusCode.OK : HttpStatusCode.NotFound, Data = data, Message = message };

        private static ApiResult<T> Refused<T>(HttpStatusCode status, string message) => new ApiResult<T> { Success = false, Status = status, Message = message };

        private static ServiceResult<T> Served<T>(T result, int totalCount = 0) => new ServiceResult<T> { Success = true, Result = result, TotalCount = totalCount };

        public ServerByIdResult GetServerById(int serverId) => Server<ServerByIdResult>(serverId);

        public List<ServerByIdResult> GetSeverRolesById(int serverId) =>
            Servers.Find(serverId)?.Roles.Select(r => new ServerByIdResult { Id = serverId, Role = new Role { Id = r.RoleId } }).ToList() ?? new List<ServerByIdResult>();

        public ServiceResult<List<SiteServerDto>> GetSiteServers(int siteId) =>
            Served(Servers.All().Where(s => s.SiteIds.Contains(siteId)).Select(s => new SiteServerDto { Id = s.Id, ServerTypeId = s.ServerTypeId }).ToList());

        public List<ServerInfoDto> GetServersByRoleId(int serverRoleId) =>
            Servers.All().Where(s => s.Roles.Any(r => r.RoleId == serverRoleId)).Select(Mapper.Map<ServerInfoDto>).ToList();

        public List<KeyValue> GetServerSettingsByRole(int serverRoleId, string settingsGroup) =>
            Servers.All().Where(s => s.Roles.Any(r => r.RoleId == serverRoleId)).SelectMany(s => s.Settings)
                .Where(k => settingsGroup == null || k.Key.StartsWith(settingsGroup, StringComparison.OrdinalIgnoreCase)).ToList();

        public VirtualizationServerDb GetServerConfig(int serverId, VirtualizationServerRole roleId) => Server<VirtualizationServerDb>(serverId);

        public ApiResult<ListResultDto<ServerDto>> GetServers(ServersSearchDto searchDto) =>
            List<ServerDto>(Servers.All().Where(s => Contains(s.SystemName, searchDto.Search)
                                                      && (string.IsNullOrEmpty(searchDto.Status) || s.Status == searchDto.Status)));

        public ApiResult<ListResultDto<ServerStatusDto>> GetDownServers() => List<ServerStatusDto>(Servers.All().Where(s => s.Status != "Up"));

        public ApiResult<ListResultDto<ServerDto>> GetDatabaseServersInstance(int serverRoleId, string providerName) =>
            List<ServerDto>(Servers.All().Where(s => s.Roles.Any(r => r.RoleId == serverRoleId) && string.Equals(s.PackageName, providerName, StringComparison.OrdinalIgnoreCase)));

        public ApiResult<ListResultDto<ServerDto>> GetLoadBalancerServers(ServersSearchDto searchDto) =>
            List<ServerDto>(Servers.All().Where(s => s.IsLoadBalancer));

        public ServerDto GetServer(int serverId) => Server<ServerDto>(serverId);

        public ApiResult<int?> GetSitesCount(int serverId) =>
            Servers.Find(serverId) is ServerRecord s ? Result<int?>(s.SiteIds.Count) : Result<int?>(null, false, "No such server.");

        public ApiResult<int?> GetLoadBalancerServersCount(int serverId) => Result<int?>(Servers.All().Count(s => s.LoadBalancerId == serverId));

        public ApiResult<int> AddServer(ServerDto server) => Result(Servers.Add(Mapper.Map<ServerRecord>(server)).Id);

        public ApiResult<bool> DeleteServer(int serverId) => Servers.Remove(serverId) ? Result(true) : Result(false, false, "No such server.");

        public ApiResult<ServersStatsDto> GetServersCounts() => Result(new ServersStatsDto { Total = Servers.All().Count, Down = Servers.All().Count(s => s.Status != "Up") });

        public ApiResult<ServerStatsDto> GetServerStats(int serverId) => Servers.Find(serverId) is ServerRecord s
            ? Result(new ServerStatsDto { SitesCount = s.SiteIds.Count, LoadBalancerServersCount = Servers.All().Count(l => l.LoadBalancerId == serverId) })
            : Result<ServerStatsDto>(null, false, "No such server.");

        public ApiResult<bool> UpdateServer(int serverId, ServerUpdateDto serverUpdate)
        {
            var server = Servers.Find(serverId);
            if (server == null)
                return Result(false, false, "No such server.");
            server.SystemName = serverUpdate.SystemName ?? server.SystemName;
            server.Status = serverUpdate.Status ?? server.Status;
            server.InternalIp = serverUpdate.InternalIp ?? server.InternalIp;
            server.PackageName = serverUpdate.PackageName ?? server.PackageName;
            return Result(true);
        }

        public ApiResult<bool> RestartServer(int serverId)
        {
            var server = Servers.Find(serverId);
            if (server == null)
                return Result(false, false, "No such server.");
            ServerLog.Add($"{DateTime.UtcNow:o} restart {server.SystemName}");
            return Result(true);
        }

        public bool CheckSkypeServerConnectivityBySettings(SkypeSettingsDto skypeSettings, int apiUserId) =>
            Servers.All().Any(s => s.RegistrarPools.Count > 0);

        public List<SkypeRegistrarPoolDto> GetRegistrarPoolListForConnectivity(SkypeSettingsDto skypeSettings, int apiUserId) =>
            Servers.All().SelectMany(s => s.RegistrarPools).ToList();

        public List<ServerDto> GetServerWithPackageName(int mailServerId) =>
            Servers.All().Where(s => s.Id == mailServerId && !string.IsNullOrEmpty(s.PackageName)).Select(Mapper.Map<ServerDto>).ToList();

        public int GetServerIdByHostName(string hostname) =>
            Servers.All().FirstOrDefault(s => string.Equals(s.HostName, hostname, StringComparison.OrdinalIgnoreCase))?.Id ?? 0;

        public bool HasValidHostnameServerInfo(int domainServerId) => !string.IsNullOrEmpty(Servers.Find(domainServerId)?.HostName);

        public ServerDetailResult GetServerDetail(int conditionalApiUserId, int serverId) => Server<ServerDetailResult>(serverId);

        public ServerResourceMappingRecordResult GetServerResourceMappingRecord(int apiUserId, int vpsId, int resourceId) =>
            ResourceMappings.All().Where(m => m.ApiUserId == apiUserId && m.ServerId == vpsId && m.ResourceTypeId == resourceId)
                .Select(m => new ServerResourceMappingRecordResult { Id = m.Id }).FirstOrDefault();

        public void CallResourceRequest(int apiUserId, string vpsHashId, int resourceMappingId, MailServerResource mailServerResource, ResourceRequestActions action)
        {
            var mapping = ResourceMappings.Find(resourceMappingId) ?? throw new KeyNotFoundException($"No resource mapping {resourceMappingId}.");
            mapping.Requests.Add($"{action} mail domains {string.Join(",", mailServerResource.ApiResource.MailDomainIds)} by {apiUserId}");
        }

        public api_server AddConnectAzureServer(api_server server, string vhdUrl)
        {
            var record = Servers.Add(new ServerRecord { SystemName = server.Name, Status = server.Status, OwnerId = server.OwnerId, OrganizationId = server.OrganizationId, ServerTypeId = server.ServerTypeId, IsLinux = server.IsLinux, ProviderId = server.ProviderId });
            ServerLog.Add($"{DateTime.UtcNow:o} connected {record.SystemName} from {vhdUrl}");
            server.Id = record.Id;
            return server;
        }

        public void LogServersCreated(int? ownerId) => ServerLog.Add($"{DateTime.UtcNow:o} servers created for {ownerId}");

        public int GetResourceTypeMappingId(int conditionalApiUserId, int serverId, int resourceTypeId) =>
            ResourceMappings.All().FirstOrDefault(m => m.ServerId == serverId && m.ResourceTypeId == resourceTypeId)?.ServerId ?? 0;

        public ServerResourceMappingDetailResult GetServerResourceMappingDetail(int conditionalApiUserId, int vpsServerId, int vpsId) =>
            ResourceMappings.All().Where(m => m.ServerId == vpsServerId).Select(m => new ServerResourceMappingDetailResult { Id = m.Id, HashId = m.HashId }).FirstOrDefault();

        public ServerRoleDto GetServerRoleByRoleType(int subscriptionId, int resourceId, int apiUserProfileId) =>
            Servers.All().SelectMany(s => s.Roles).FirstOrDefault(r => r.RoleId == resourceId);

        public ByIdResult GetById(int serverId) => Servers.Find(serverId) is ServerRecord s
            ? new ByIdResult { Id = s.Id, ServerId = s.Id, IsLinux = s.IsLinux, OwnerId = s.OwnerId, OrganizationId = s.OrganizationId }
            : null;

        public TransferApiServerResult TransferApiServer(int virtualMachineId, int newOwnerId, string notes)
        {
            var server = Servers.Find(virtualMachineId);
            if (server == null)
                return new TransferApiServerResult { IsSucceed = false, Message = "No such server." };
            server.OwnerId = newOwnerId;
            return new TransferApiServerResult { IsSucceed = true, Message = $"Transferred to user {newOwnerId}." };
        }

        public VmCloudStateEnum GetCurrentState(int serverId) =>
            Servers.Find(serverId) is ServerRecord s && Enum.TryParse(s.Status, true, out VmCloudStateEnum state) ? state : VmCloudStateEnum.Unknown;

        public ServerWithSupportedRegionResult GetServerWithSupportedRegion(int serverRegionId) =>
            Servers.All().Where(s => s.RegionId == serverRegionId).Select(Mapper.Map<ServerWithSupportedRegionResult>).FirstOrDefault();

        public DefaultExchangeServerRoleConfigResult GetDefaultExchangeServerRoleConfig(int organizationId, int serverRoleKind) =>
            Servers.All().SelectMany(s => s.Roles.Select(r => new { s, r })).Where(x => x.r.RoleId == serverRoleKind)
                .Select(x => new DefaultExchangeServerRoleConfigResult { ServerId = x.s.Id, ServerRoleName = x.s.SystemName }).FirstOrDefault();
    }
}
