// Stand-in for the control panel's backend (see InMemoryBackend.cs): the virtual machines of the
// panel's virtualization servers, their snapshots and operation results.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AutoMapper;
using BRARENEX.Common.Provisioning.Dtos.Commands;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.IO;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Models.SnapShot;
using BRARENEX.Workflow.Apis.Models.Virtualization;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using CommonApiResult = BRARENEX.Workflow.Apis.Common.Results.ApiResult;

namespace BRARENEX.Backend
{
    /// <summary>
    /// A virtual machine on one of the servers.
    /// </summary>
    public class VirtualMachineRecord : IRecord
    {
        public int Id { get; set; }
        public string VirtualMachineId { get; set; } = Guid.NewGuid().ToString();
        public int ServerId { get; set; }
        public int OwnerId { get; set; }
        public int PrimaryId { get; set; }
        public int ClusterConfigurationId { get; set; }
        public int OsTemplateId { get; set; }
        public string DisplayName { get; set; }
        public string Name { get; set; }
        public string State { get; set; } = "Stopped";
        public bool NeedsAttention { get; set; }
        public string GuestPassword { get; set; }
        public DateTime CreationDate { get; set; } = DateTime.UtcNow;
        public List<CloudSnapShotDetailDto> Snapshots { get; set; } = new List<CloudSnapShotDetailDto>();
        public List<string> IpAddresses { get; set; } = new List<string>();
        public byte[] Thumbnail { get; set; }
    }

    public partial class InMemoryBackend : IVirtualizationServerTransaction
    {
        public Table<VirtualMachineRecord> VirtualMachines { get; } = new Table<VirtualMachineRecord>();

        private VirtualMachineRecord Machine(int id) => VirtualMachines.Find(id) ?? throw new BRARENEX.Workflow.Apis.Models.Organization.NotFoundException($"No virtual machine {id}.");

        private ServerData HostOf(VirtualMachineRecord vm) => Servers.Find(vm.ServerId) is ServerRecord s ? Mapper.Map<ServerData>(s) : new ServerData { Id = vm.ServerId };

        public VirtualMachinePermissionDto GetVirtualMachineForPermissionCheck(int virtualMachineId)
        {
            var vm = Machine(virtualMachineId);
            return new VirtualMachinePermissionDto { Id = vm.Id, VirtualMachineId = vm.VirtualMachineId, DisplayName = vm.DisplayName, PrimaryId = vm.PrimaryId, Server = HostOf(vm) };
        }

        public VirtualMachineByGuidResult GetVirtualMachineByGuid(Guid virtualMachineGuid)
        {
            var vm = VirtualMachines.All().FirstOrDefault(v => Guid.TryParse(v.VirtualMachineId, out var g) && g == virtualMachineGuid)
                     ?? throw new KeyNotFoundException($"No virtual machine {virtualMachineGuid}.");
            var server = Servers.Find(vm.ServerId);
            return new VirtualMachineByGuidResult
            {
                VirtualMachineId = vm.VirtualMachineId,
                Server = new Server { Id = vm.ServerId, IsClusterProvider = server?.IsClusterProvider ?? false }
            };
        }

        /// <summary>The limit the change goes over (the host's capacity in cores), or null.</summary>
        public PriceListVmDto VmLimitsExceeded(UpdateVm updateVmDto, int virtualMachineId, List<string> entityServices)
        {
            var server = Servers.Find(Machine(virtualMachineId).ServerId);
            return server != null && server.ServerCapacity > 0 && updateVmDto.CpuCores > server.ServerCapacity
                ? new PriceListVmDto { Limit = "CpuCores", Maximum = server.ServerCapacity, Asked = updateVmDto.CpuCores }
                : null;
        }

        public VmOperationResult ReCreateOperationResult(VmOperationResult operationResult) => new VmOperationResult
        {
            OperationId = operationResult.OperationId,
            StatusValue = operationResult.StatusValue,
            Message = operationResult.StatusValue < 400 ? $"Operation {operationResult.OperationId} accepted." : operationResult.Message
        };

        public Guid GetVmGuid(int virtualMachineId) => Guid.Parse(Machine(virtualMachineId).VirtualMachineId);

        public VirtualizationServerDb FirstOrDefaultById(int serverId) =>
            Servers.Find(serverId) is ServerRecord s && s.RoleId == VirtualizationServerRole.VirtualMachine ? Mapper.Map<VirtualizationServerDb>(s) : null;

        public VirtualizationServerDb GetVirtualizationProxyConfig(int serverId) =>
            Servers.Find(serverId) is ServerRecord s ? Mapper.Map<VirtualizationServerDb>(s) : null;

        public VirtualMachineByIdResult GetVirtualMachineById(int virtualMachineId)
        {
            var vm = Machine(virtualMachineId);
            var result = Mapper.Map<VirtualMachineByIdResult>(vm);
            result.Server = HostOf(vm);
            result.ClusterConfiguration = new ClusterConfiguration { Id = vm.ClusterConfigurationId };
            result.ManageVirtualMachineSnapShots = vm.Snapshots.ToList();
            result.ManageVirtualMachineIpAddresses = vm.IpAddresses.ToList();
            result.OsTemplate = OsTemplates.Find(vm.OsTemplateId) is OsTemplateRecord t ? new OsTemplate { Type = new BRARENEX.Workflow.Apis.Models.Results.Type { SystemName = t.OsType } } : null;
            return result;
        }

        public CommonApiResult GetServerSystemVirtualMachinesList(int serverId) =>
            new CommonApiResult { Status = HttpStatusCode.OK, Data = VirtualMachines.All().Where(v => v.ServerId == serverId).ToList() };

        public CommonApiResult GetServerSystemVirtualMachinesDetails(int serverId, string virtualMachineGuid)
        {
            var vm = VirtualMachines.All().FirstOrDefault(v => v.ServerId == serverId && string.Equals(v.VirtualMachineId, virtualMachineGuid, StringComparison.OrdinalIgnoreCase));
            return new CommonApiResult { Status = vm == null ? HttpStatusCode.NotFound : HttpStatusCode.OK, Data = vm };
        }

        public void CheckVirtualMachineDependencies(VirtualMachineByIdResult vm)
        {
            if (Machine(vm.Id).Snapshots.Count > 0)
                throw new InvalidOperationException($"Virtual machine {vm.Id} still has snapshots.");
        }

        public ApiResult<List<VMResult>> ListVirtualMachines(string sortAction, string sortField, string sortValue, int page, int rpp)
        {
            var machines = VirtualMachines.All().AsEnumerable();
            if (string.Equals(sortAction, "desc", StringComparison.OrdinalIgnoreCase))
                machines = machines.Reverse();
            var items = Page(machines, page, rpp)
                .Select(v => { var r = Mapper.Map<VMResult>(v); r.Server = HostOf(v); return r; }).ToList();
            return Result(items);
        }

        public List<CloudSnapShotDetailDto> GetVmAllSnapShots(int virtualMachineId, int apiUserId) => Machine(virtualMachineId).Snapshots.ToList();

        public HttpStatusCode GetVmSnapShotsDetail(int snapShotId) =>
            VirtualMachines.All().Any(v => v.Snapshots.Count >= snapShotId && snapShotId > 0) ? HttpStatusCode.OK : HttpStatusCode.NotFound;

        public VirtualMachineByIdResult CreateVm(Guid virtualMachineGuid, string systemName, string displayName, int ownerId, uint[] ipAddressIds, int roleId,
            int serverRegionId, string password, string userName, int timeoutInMinutes, string domain, string notes, string template, bool isProductionSystem,
            string network, int operationId, bool startAfterCreate, string requestedResourceAssignmentType, int clusterConfigurationId)
        {
            var server = Servers.All().FirstOrDefault(s => s.RegionId == serverRegionId);
            var vm = VirtualMachines.Add(new VirtualMachineRecord
            {
                VirtualMachineId = virtualMachineGuid.ToString(),
                Name = systemName,
                DisplayName = displayName,
                OwnerId = ownerId,
                ServerId = server?.Id ?? 0,
                ClusterConfigurationId = clusterConfigurationId,
                GuestPassword = password,
                State = startAfterCreate ? "Running" : "Stopped"
            });
            return GetVirtualMachineById(vm.Id);
        }

        public void TransferVm(VirtualMachinePermissionDto vm, QueuedOperationDto operation, int clusterConfigurationId) =>
            Machine(vm.Id).ClusterConfigurationId = clusterConfigurationId;

        public HttpStatusCode ChangeGuestUserPassword(int virtualMachineId, string newGuestPassword)
        {
            var vm = VirtualMachines.Find(virtualMachineId);
            if (vm == null)
                return HttpStatusCode.NotFound;
            vm.GuestPassword = newGuestPassword;
            return HttpStatusCode.OK;
        }

        public Task<Stream> GetVirtualMachineThumbnail(int virtualMachineId) =>
            VirtualMachines.Find(virtualMachineId)?.Thumbnail is byte[] image ? Task.FromResult<Stream>(new MemoryStream(image)) : null;

        public void RecordAddedVirtualMachine(AddVmDto input, AddVmOperationResult result)
        {
            if (result.StatusValue >= 400)
                return;
            VirtualMachines.Add(new VirtualMachineRecord
            {
                VirtualMachineId = result.VirtualMachineId ?? Guid.NewGuid().ToString(),
                DisplayName = input.DisplayName,
                ServerId = input.ServerId,
                ClusterConfigurationId = input.ClusterConfigurationId,
                GuestPassword = input.Password
            });
        }
    }
}
