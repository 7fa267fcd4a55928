// Stand-in for the control panel's backend (see InMemoryBackend.cs): the roles of the servers, what
// the servers report of themselves (counters, .NET versions, system services), the control servers
// (cloud accounts), the provisioning endpoints of objects and the clusters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AutoMapper;
using BRARENEX.Common.Helpers.Extensions;
using BRARENEX.Workflow.Apis.Helpers.Data;
using BRARENEX.Workflow.Apis.Models.ClusterConfigurations;
using BRARENEX.Workflow.Apis.Models.ControlServers;
using BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.ServerInfo;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Models.SharePoint;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public class ControlServerRecord : IRecord
    {
        public int Id { get; set; }
        public string SystemName { get; set; }
        public bool IsActive { get; set; }
        public string UserName { get; set; }
        public string ApiKey { get; set; }
    }

    /// <summary>
    /// A provisioning endpoint of an object ("Server/5": the endpoints server 5 is reached through).
    /// </summary>
    public class EndpointRecord : IRecord
    {
        public int Id { get; set; }
        public string Owner { get; set; }
        public string Url { get; set; }
    }

    public class ClusterConfigurationRecord : IRecord
    {
        public int Id { get; set; }
        public ClusterConfigurationsDto Cluster { get; set; }
    }

    public partial class InMemoryBackend : IServerInfoTransaction, IServerResourcesReportTransaction, IControlServersTransaction, IEndpointsTransaction, IClusterConfigurationsTransaction
    {
        public Table<ControlServerRecord> ControlServers { get; } = new Table<ControlServerRecord>();
        public Table<EndpointRecord> Endpoints { get; } = new Table<EndpointRecord>();
        public Table<ClusterConfigurationRecord> ClusterConfigurations { get; } = new Table<ClusterConfigurationRecord>();
        /// <summary>The system services of this machine (server address "").</summary>
        public List<SystemServiceDto> LocalSystemServices { get; } = new List<SystemServiceDto>();

        private static ApiResult<T> NotFound<T>(string message) => Refused<T>(HttpStatusCode.NotFound, message);

        #region Server roles

        public ApiResult<List<ServerRoleDto>> GetServerRoles(int serverId) =>
            Servers.Find(serverId) is ServerRecord s ? Result(s.Roles.ToList()) : NotFound<List<ServerRoleDto>>($"No server {serverId}.");

        public ApiResult<ServerRoleDto> GetServerRole(int serverId, int roleId) =>
            Servers.Find(serverId)?.Roles.FirstOrDefault(r => r.RoleId == roleId) is ServerRoleDto role ? Result(role) : NotFound<ServerRoleDto>($"Server {serverId} has no role {roleId}.");

        public ApiResult<ServerRoleDto> AddUpdateServerRole(int serverId, int roleId, ServerRoleDto input)
        {
            var server = Servers.Find(serverId);
            if (server == null)
                return NotFound<ServerRoleDto>($"No server {serverId}.");
            var role = server.Roles.FirstOrDefault(r => r.RoleId == roleId);
            if (role == null)
                server.Roles.Add(role = new ServerRoleDto { RoleId = roleId, ServerRoleId = Servers.All().SelectMany(s => s.Roles).Select(r => r.ServerRoleId).DefaultIfEmpty().Max() + 1 });
            role.TotalResourceAllocated = input.TotalResourceAllocated;
            role.CspSettings = input.CspSettings;
            return Result(role);
        }

        public ApiResult<bool> DeleteServerRole(int serverId, int roleId) =>
            Servers.Find(serverId)?.Roles.RemoveAll(r => r.RoleId == roleId) > 0 ? Result(true) : NotFound<bool>($"Server {serverId} has no role {roleId}.");

        #endregion

        #region Server information and reports

        public List<ServerInfoDto> GetExchangeServerInfo() => GetServerInfo(new ServerInfoDto { ServerRole = "Exchange" });

        public List<ServerInfoDto> GetServerInfo(ServerInfoDto filter) =>
            Servers.All().Select(Mapper.Map<ServerInfoDto>).Where(s => (filter.ServerId == 0 || s.ServerId == filter.ServerId)
                && Contains(s.ServerName, filter.ServerName)
                && (string.IsNullOrEmpty(filter.ServerRole) || string.Equals(s.ServerRole, filter.ServerRole, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(filter.ServerType) || string.Equals(s.ServerType, filter.ServerType, StringComparison.OrdinalIgnoreCase))).ToList();

        public SystemInformationDto GetSystemInformation() => new SystemInformationDto
        {
            MachineName = Environment.MachineName,
            OperatingSystem = Environment.OSVersion.ToString(),
            ProcessorCount = Environment.ProcessorCount,
            RuntimeVersion = Environment.Version.ToString(),
            Uptime = TimeSpan.FromMilliseconds(Environment.TickCount & int.MaxValue)
        };

        private List<SystemServiceDto> ServicesOf(string serverIp) => string.IsNullOrEmpty(serverIp)
            ? LocalSystemServices
            : Servers.All().FirstOrDefault(s => s.InternalIp == serverIp)?.SystemServices;

        public ApiResult<List<SystemServiceDto>> GetSystemServices(string serverIp) =>
            ServicesOf(serverIp) is List<SystemServiceDto> services ? Result(services.ToList()) : NotFound<List<SystemServiceDto>>($"No server at {serverIp}.");

        public ApiResult<SystemServiceDto> ChangeSystemService(string serverIp, UpdateSystemServiceDto serviceInfo, string action)
        {
            var service = ServicesOf(serverIp)?.FirstOrDefault(s => string.Equals(s.ServiceName, serviceInfo.ServiceName, StringComparison.OrdinalIgnoreCase));
            if (service == null)
                return NotFound<SystemServiceDto>($"No service {serviceInfo.ServiceName} on {(string.IsNullOrEmpty(serverIp) ? "this server" : serverIp)}.");
            if (service.StartMode == "Disabled" && (action == "start" || action == "restart"))
                return new ApiResult<SystemServiceDto> { Success = false, Status = HttpStatusCode.Conflict, Message = $"{service.ServiceName} is disabled.", Data = service };
            switch (action)
            {
                case "start": case "continue": case "restart": service.Status = "Running"; break;
                case "stop": service.Status = "Stopped"; break;
                case "pause": service.Status = "Paused"; break;
                case "manual": service.StartMode = "Manual"; break;
                case "automatic": service.StartMode = "Automatic"; break;
                case "disable": service.StartMode = "Disabled"; break;
            }
            return Result(service);
        }

        private ApiResult<ResourceReportPagedResultDto<PagedResult<ListResultDto<T>>>> Report<T>(int serverId, Func<ServerRecord, List<T>> items)
        {
            var server = Servers.Find(serverId);
            if (server == null)
                return NotFound<ResourceReportPagedResultDto<PagedResult<ListResultDto<T>>>>($"No server {serverId}.");
            var list = items(server);
            var page = new PagedResult<ListResultDto<T>> { Data = new ListResultDto<T> { Items = list, TotalCount = list.Count } };
            page.Meta.Total = list.Count;
            return Result(new ResourceReportPagedResultDto<PagedResult<ListResultDto<T>>> { ServerId = serverId, Report = page });
        }

        public ApiResult<ResourceReportPagedResultDto<PagedResult<ListResultDto<WindowsServerDotNetVersionDto>>>> GetDotNetFrameworkVersions(int serverId) =>
            Report(serverId, s => s.DotNetVersions.ToList());

        public ApiResult<ResourceReportPagedResultDto<PagedResult<ListResultDto<PerfCounterValuesDto>>>> GetProcessorUsageSummary(int serverId) =>
            Report(serverId, s => s.PerfCounters.Where(c => c.CounterName == "Processor").ToList());

        public ApiResult<ResourceReportPagedResultDto<PagedResult<ListResultDto<PerfCounterValuesDto>>>> GetRamUsageSummary(int serverId) =>
            Report(serverId, s => s.PerfCounters.Where(c => c.CounterName == "Memory").ToList());

        public ApiResult<ResourceReportPagedResultDto<SystemSummaryDto<ListResultDto<PerfCounterValuesDto>>>> GetServerSummary(int serverId)
        {
            var server = Servers.Find(serverId);
            if (server == null)
                return NotFound<ResourceReportPagedResultDto<SystemSummaryDto<ListResultDto<PerfCounterValuesDto>>>>($"No server {serverId}.");
            var latest = server.PerfCounters.GroupBy(c => c.CounterName).Select(g => g.OrderBy(c => c.Time).Last()).ToList();
            return Result(new ResourceReportPagedResultDto<SystemSummaryDto<ListResultDto<PerfCounterValuesDto>>>
            {
                ServerId = serverId,
                Report = new SystemSummaryDto<ListResultDto<PerfCounterValuesDto>>
                {
                    SystemName = server.SystemName,
                    OperatingSystem = server.OperatingSystem,
                    Counters = new ListResultDto<PerfCounterValuesDto> { Items = latest, TotalCount = latest.Count }
                }
            });
        }

        public ServiceResult<UserOrganizationDto> GetUserOrganization(int userId, int siteId) => Users.Find(userId) is UserRecord user && user.OrganizationId.HasValue
            ? Served(new UserOrganizationDto { ClientId = user.OrganizationId.Value })
            : new ServiceResult<UserOrganizationDto> { Success = false };

        public ServiceResult<List<ResourceAttributeDto>> GetServerResourceAttributes(int serverId, int resourceTypeId) => new ServiceResult<List<ResourceAttributeDto>>
        {
            Success = Servers.Find(serverId) != null,
            Result = Servers.Find(serverId)?.Settings.Select(k => new ResourceAttributeDto { VariableName = k.Key, VariableValue = k.Value }).ToList()
        };

        /// <summary>The role of a server (the server's type with it), or null.</summary>
        public RoleByIdResult GetRoleById(string providerType, int serverRoleId) =>
            Servers.All().FirstOrDefault(s => s.Roles.Any(r => r.ServerRoleId == serverRoleId)) is ServerRecord server
                ? new RoleByIdResult { server_types = new server_types { Id = server.ServerTypeId } }
                : null;

        #endregion

        #region Control servers and endpoints

        private static ServiceResponse<T> Response<T>(HttpStatusCode status, T message) => new ServiceResponse<T> { Status = status, Message = message };

        public ServiceResponse<ControlServerWithCredentialsDto> AddControlServer(ControlServerDto input)
        {
            if (ControlServers.All().Any(c => string.Equals(c.SystemName, input.SystemName, StringComparison.OrdinalIgnoreCase)))
                return Response<ControlServerWithCredentialsDto>(HttpStatusCode.Conflict, null);
            var record = ControlServers.Add(Mapper.Map<ControlServerRecord>(input));
            return GetControlServerDetails(record.Id);
        }

        public ServiceResponse<ControlServerWithCredentialsDto> GetControlServerDetails(int controlserverId) => ControlServers.Find(controlserverId) is ControlServerRecord c
            ? Response(HttpStatusCode.OK, new ControlServerWithCredentialsDto { SystemId = c.Id, SystemName = c.SystemName, IsActive = c.IsActive, UserName = c.UserName, ApiKey = c.ApiKey })
            : Response<ControlServerWithCredentialsDto>(HttpStatusCode.NotFound, null);

        public ServiceResponse<List<ControlServerDto>> GetControlServers(int? skip, int? take, string search, string sortBy, bool sortDescending)
        {
            var servers = ControlServers.All().Where(c => Contains(c.SystemName, search))
                .Select(c => new ControlServerDto { SystemId = c.Id, SystemName = c.SystemName, IsActive = c.IsActive });
            servers = string.Equals(sortBy, "SystemName", StringComparison.OrdinalIgnoreCase) ? servers.OrderBy(c => c.SystemName) : servers;
            if (sortDescending)
                servers = servers.Reverse();
            return Response(HttpStatusCode.OK, servers.Skip(skip ?? 0).Take(take ?? int.MaxValue).ToList());
        }

        public ServiceResponse<object> UpdateControlServerCredentials(int controlserverId, string userName, string apiKey)
        {
            var record = ControlServers.Find(controlserverId);
            if (record == null)
                return Response<object>(HttpStatusCode.NotFound, $"No control server {controlserverId}.");
            record.UserName = string.IsNullOrWhiteSpace(userName) ? record.UserName : userName;
            record.ApiKey = string.IsNullOrWhiteSpace(apiKey) ? record.ApiKey : apiKey;
            return Response<object>(HttpStatusCode.OK, "Credentials updated.");
        }

        public ServiceResponse<object> UpdateControlServerActiveFlag(int controlserverId, bool isActive)
        {
            var record = ControlServers.Find(controlserverId);
            if (record == null)
                return Response<object>(HttpStatusCode.NotFound, $"No control server {controlserverId}.");
            record.IsActive = isActive;
            return Response<object>(HttpStatusCode.OK, isActive ? "Activated." : "Deactivated.");
        }

        public ServiceResponse<List<ServerDto>> GetProvisioningServers(ProvisioningServersSearchDto search) => Response(HttpStatusCode.OK,
            ServiceProvidersTriggers.All().Where(t => t.IsActive && !t.IsDeleted && (string.IsNullOrEmpty(search.ProviderName) || t.ProviderName == search.ProviderName))
                .SelectMany(t => t.ServerIds).Distinct().Select(Servers.Find).Where(s => s != null).Select(Mapper.Map<ServerDto>).ToList());

        public ApiResult<PagedResult> GetAllEndpoints(string owner, int page, int pageSize)
        {
            var endpoints = Endpoints.All().Where(e => e.Owner == owner).ToList();
            var result = new PagedResult<List<EndpointRecord>> { Data = endpoints.Skip(Math.Max(page - 1, 0) * pageSize).Take(pageSize).ToList() };
            result.Meta.Total = endpoints.Count;
            return Result<PagedResult>(result);
        }

        #endregion

        #region Clusters

        public ClusterConfigurationsDto GetClusterConfiById(int clusterConfigurationId) =>
            ClusterConfigurations.Find(clusterConfigurationId)?.Cluster ?? throw new KeyNotFoundException($"No cluster configuration {clusterConfigurationId}.");

        /// <summary>The cluster's active node is its primary when that server is up, else its secondary when that one is.</summary>
        public ApiResult<ClusterConfigurationsDto> UpdateClusterConfiguration(ClusterBase configuration)
        {
            var type = configuration.GetType().Name;
            var record = ClusterConfigurations.All().FirstOrDefault(c => c.Cluster.Type == type) ?? ClusterConfigurations.Add(new ClusterConfigurationRecord());
            var cluster = Mapper.Map<ClusterConfigurationsDto>(configuration);
            cluster.Id = record.Id;
            cluster.Type = type;
            cluster.ActiveCluster = new[] { (int?)cluster.PrimaryId, cluster.SecondaryId }.FirstOrDefault(id => id.HasValue && Servers.Find(id.Value)?.Status == "Up");
            record.Cluster = cluster;
            return Result(cluster);
        }

        public ApiResult<List<ClusterConfigurationsDto>> GetClusterConfigurations(ClusterConfigurationSearchDto searchDto) =>
            Result(ClusterConfigurations.All().Select(c => c.Cluster).Where(c => (string.IsNullOrEmpty(searchDto.Type) || c.Type == searchDto.Type)
                && (searchDto.ServerId == null || c.ServerId == searchDto.ServerId)).ToList());

        #endregion
    }
}
