// Stand-in for the control panel's backend (see InMemoryBackend.cs): the cloud machines (Amazon
// machines with their snapshots; Azure machines are servers of the panel, see AddConnectAzureServer)
// and the cloud images they are made from. The provider's answers are not had: a started machine
// runs at once, and a Windows machine's password is there once it runs.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.Workflow.Apis.Common.Constants;
using BRARENEX.Workflow.Apis.Models.CloudVirtualization;
using BRARENEX.Workflow.Apis.Models.General;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.SnapShot;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public class CloudOsTemplateRecord : CloudOsTemplateDto, IRecord
    {
        /// <summary>"Amazon" or "Azure".</summary>
        public string Cloud { get; set; }
    }

    public class AmazonVmRecord : IRecord
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public int CustomerId { get; set; }
        public int ParentId { get; set; }
        public int ProviderId { get; set; }
        public int CloudOsTemplateId { get; set; }
        public string SubscriptionName { get; set; }
        public VmCloudStateEnum State { get; set; } = VmCloudStateEnum.Stopped;
        public string Password { get; set; }
        public List<CloudSnapShotDetailDto> Snapshots { get; set; } = new List<CloudSnapShotDetailDto>();
    }

    public partial class InMemoryBackend : IAmazonVirtualMachinesTransaction, ICloudOsTemplatesTransaction, IAzureVirtualMachinesTransaction
    {
        public Table<CloudOsTemplateRecord> CloudOsTemplates { get; } = new Table<CloudOsTemplateRecord>();
        public Table<AmazonVmRecord> AmazonVms { get; } = new Table<AmazonVmRecord>();
        private int _lastSnapshotId;

        #region Cloud images

        private AzureCloudOsTemplatesResult Images(string cloud, CloudOsTemplateSearchDto input)
        {
            var images = CloudOsTemplates.All().Where(t => t.Cloud == cloud
                && Contains(t.DisplayName, input?.DisplayName)).ToList();
            var pageSize = input?.PageSize > 0 ? input.PageSize : images.Count;
            return new AzureCloudOsTemplatesResult
            {
                TotalRecords = images.Count,
                CloudOsTemplates = images.Skip(Math.Max((input?.PageNumber ?? 1) - 1, 0) * pageSize).Take(pageSize).Cast<CloudOsTemplateDto>().ToList()
            };
        }

        private CloudOsTemplateDto SaveImage(string cloud, int id, CloudOsTemplateDto input)
        {
            if (CloudOsTemplates.All().Any(t => t.Cloud == cloud && t.Id != id && string.Equals(t.DisplayName, input.DisplayName, StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException($"An {cloud} image named {input.DisplayName} exists.");
            var record = Mapper.Map<CloudOsTemplateRecord>(input);
            record.Id = id;
            record.Cloud = cloud;
            if (id > 0 && Image(cloud, id) == null)
                throw new ArgumentException($"No {cloud} image {id}.");
            CloudOsTemplates.Add(record);
            return Mapper.Map<CloudOsTemplateDto>(record);
        }

        private CloudOsTemplateRecord Image(string cloud, int id) => CloudOsTemplates.Find(id) is CloudOsTemplateRecord t && t.Cloud == cloud ? t : null;

        private bool DeleteImage(string cloud, int id) =>
            Image(cloud, id) != null && !AmazonVms.All().Any(v => v.CloudOsTemplateId == id) && CloudOsTemplates.Remove(id);

        ByIdResult ICloudOsTemplatesTransaction.GetById(int osCoreionId) =>
            CloudOsTemplates.Find(osCoreionId) is CloudOsTemplateRecord t ? new ByIdResult { Id = t.Id, IsLinux = t.IsLinux } : null;

        public AzureCloudOsTemplatesResult GetAzureCloudOsTemplates(CloudOsTemplateSearchDto input, int currentApiUserId) => Images("Azure", input);

        public AzureCloudOsTemplatesResult GetAmazonCloudOsTemplates(CloudOsTemplateSearchDto input, int currentApiUserId) => Images("Amazon", input);

        public CloudOsTemplateDto CreateAzureOsTemplate(CloudOsTemplateDto input) => SaveImage("Azure", 0, input);

        public CloudOsTemplateDto CreateAmazonOsTemplate(CloudOsTemplateDto input) => SaveImage("Amazon", 0, input);

        public CloudOsTemplateDto UpdateAzureOsTemplate(int cloudOsTemplateId, CloudOsTemplateDto input) => SaveImage("Azure", cloudOsTemplateId, input);

        public CloudOsTemplateDto UpdateAmazonOsTemplate(int cloudOsTemplateId, CloudOsTemplateDto input) => SaveImage("Amazon", cloudOsTemplateId, input);

        public CloudOsTemplateDto GetAzureOsTemplateDetails(int cloudOsTemplateId) => Image("Azure", cloudOsTemplateId);

        public CloudOsTemplateDto GetAmazonOsTemplateDetails(int cloudOsTemplateId) => Image("Amazon", cloudOsTemplateId);

        public bool DeleteAzureOsTemplate(int cloudOsTemplateId, int currentApiUserId) => DeleteImage("Azure", cloudOsTemplateId);

        public bool DeleteAmazonOsTemplate(int cloudOsTemplateId, int currentApiUserId) => DeleteImage("Amazon", cloudOsTemplateId);

        /// <summary>The disk size (GB) the image gives a machine.</summary>
        public int AmazonInspectDisk(int cloudOsTemplateId, int currentApiUserId) =>
            Image("Amazon", cloudOsTemplateId)?.DiskSizeGb ?? throw new ArgumentException($"No Amazon image {cloudOsTemplateId}.");

        #endregion

        #region Amazon machines

        private AmazonVmDetailResult Detail(AmazonVmRecord vm) => vm == null ? null : new AmazonVmDetailResult
        {
            Id = vm.Id,
            DisplayName = vm.DisplayName,
            CustomerId = vm.CustomerId,
            Customer = new Customer { ParentId = vm.ParentId },
            CurrentState = vm.State,
            CurrentStateId = (int)vm.State,
            CloudOsTemplate = new CloudOsTemplate { Id = vm.CloudOsTemplateId },
            Provider = new Provider { ProviderType = Providers.Find(vm.ProviderId)?.ProviderType ?? (int)ProviderTypeEnum.Aws },
            Subscriptions = new Subscriptions { SubscriptionName = vm.SubscriptionName }
        };

        /// <summary>A new machine of the customer (null when the customer has one of that name).</summary>
        public AmazonVmDetailResult AddAwsVm(CloudAddVmDto input, int userId, int parentId)
        {
            if (Image("Amazon", input.OsCoreionId) == null)
                throw new ArgumentException($"No Amazon image {input.OsCoreionId}.");
            if (AmazonVms.All().Any(v => v.CustomerId == input.CustomerId && string.Equals(v.DisplayName, input.DisplayName, StringComparison.OrdinalIgnoreCase)))
                return null;
            return Detail(AmazonVms.Add(new AmazonVmRecord
            {
                DisplayName = input.DisplayName,
                CustomerId = input.CustomerId,
                ParentId = parentId,
                ProviderId = input.ProviderId,
                CloudOsTemplateId = input.OsCoreionId,
                Password = Image("Amazon", input.OsCoreionId).IsLinux ? null : Guid.NewGuid().ToString("N").Substring(0, 16)
            }));
        }

        public AmazonVmDetailResult GetAmazonVmDetail(int virtualMachineId) => Detail(AmazonVms.Find(virtualMachineId));

        public AmazonVmDetailResult CheckIfExist(int virtualMachineId) => Detail(AmazonVms.Find(virtualMachineId));

        public bool UpdateAmazonVm(int virtualMachineId, CloudAddVmDto input)
        {
            var vm = AmazonVms.Find(virtualMachineId);
            if (vm == null || vm.DisplayName == input.DisplayName)
                return false;
            vm.DisplayName = input.DisplayName;
            return true;
        }

        public bool DeleteAmazonVm(int virtualMachineId) => AmazonVms.Remove(virtualMachineId);

        public List<CloudVirtualMachineSimpleDto> ListVms(CloudVirtualMachineSearchDto searchDto, out AwsVirtualMachine searchDtoOut)
        {
            searchDto = searchDto ?? new CloudVirtualMachineSearchDto();
            var vms = AmazonVms.All().AsEnumerable();
            var sortBy = string.Equals(searchDto.SortBy, "DisplayName", StringComparison.OrdinalIgnoreCase) ? "DisplayName" : "Id";
            vms = sortBy == "DisplayName" ? vms.OrderBy(v => v.DisplayName) : vms.OrderBy(v => v.Id);
            if (searchDto.SortOrder == 1)
                vms = vms.Reverse();
            var all = vms.ToList();
            var pageSize = searchDto.PageSize > 0 ? searchDto.PageSize : 10;
            var pageNumber = Math.Max(searchDto.PageNumber, 1);
            searchDtoOut = new AwsVirtualMachine { SortBy = sortBy, SortOrder = searchDto.SortOrder, PageNumber = pageNumber, PageSize = pageSize, Count = all.Count };
            return all.Skip((pageNumber - 1) * pageSize).Take(pageSize)
                .Select(v => new CloudVirtualMachineSimpleDto { Id = v.Id, DisplayName = v.DisplayName, State = v.State.ToCloudDto(), CustomerId = v.CustomerId }).ToList();
        }

        public List<CloudSnapShotDetailDto> ListSnapShots(int virtualMachineId) => AmazonVms.Find(virtualMachineId)?.Snapshots.ToList();

        public bool TakeAmazonSnapShot(string name, AmazonVmDetailResult vm)
        {
            var record = AmazonVms.Find(vm.Id);
            if (record == null || string.IsNullOrWhiteSpace(name) || record.Snapshots.Any(s => s.Name == name))
                return false;
            record.Snapshots.Add(new CloudSnapShotDetailDto
            {
                Id = System.Threading.Interlocked.Increment(ref _lastSnapshotId),
                Name = name,
                SnapShotName = $"snap-{record.Id}-{name}",
                VirtualMachineId = record.Id,
                CreatedOn = DateTime.UtcNow
            });
            return true;
        }

        public void UpdateAmazonVmState(AmazonVmDetailResult vm, VmCloudStateEnum state)
        {
            if (AmazonVms.Find(vm.Id) is AmazonVmRecord record)
                record.State = state;
        }

        /// <summary>Restores the machine from its snapshot; it is stopped afterwards.</summary>
        public bool ApplyAmazonSnapShot(AmazonVmDetailResult vm, string snapShotName)
        {
            var record = AmazonVms.Find(vm.Id);
            if (record?.Snapshots.Any(s => s.SnapShotName == snapShotName) != true)
                return false;
            record.State = VmCloudStateEnum.Stopped;
            return true;
        }

        public CloudSnapShotDetailDto GetSnapShotDetail(int snapShotId, int userId) =>
            AmazonVms.All().Where(v => v.CustomerId == userId || v.ParentId == userId).SelectMany(v => v.Snapshots).FirstOrDefault(s => s.Id == snapShotId);

        public bool DeleteAmazonSnapShot(AmazonVmDetailResult vm, int snapshotId) =>
            AmazonVms.Find(vm.Id)?.Snapshots.RemoveAll(s => s.Id == snapshotId) > 0;

        private bool Move(AmazonVmDetailResult vm, VmCloudStateEnum state)
        {
            if (!(AmazonVms.Find(vm.Id) is AmazonVmRecord record))
                return false;
            record.State = state;
            return true;
        }

        public bool StartAmazonVm(AmazonVmDetailResult vm) => Move(vm, VmCloudStateEnum.Running);

        public bool RebootAmazonVm(AmazonVmDetailResult vm) => Move(vm, VmCloudStateEnum.Running);

        public bool ShutdownAmazonVm(AmazonVmDetailResult vm) => Move(vm, VmCloudStateEnum.Stopped);

        public bool TransferAmazonVm(TransferCloudVmDto input, int virtualMachineId, int userId)
        {
            var record = AmazonVms.Find(virtualMachineId);
            if (record == null || input.NewOwnerId <= 0)
                return false;
            record.CustomerId = input.NewOwnerId;
            return true;
        }

        public string GetVmCurrentState(int virtualMachineId) => AmazonVms.Find(virtualMachineId)?.State.ToCloudDto();

        /// <summary>The Windows password once the machine runs (empty before; null for a Linux machine).</summary>
        public AmazonVmUserPasswordResult GetAmazonVmUserPassword(FetchCloudMachinePasswordDto input, int virtualMachineId)
        {
            var record = AmazonVms.Find(virtualMachineId);
            if (record?.Password == null)
                return null;
            return new AmazonVmUserPasswordResult { PasswordData = record.State == VmCloudStateEnum.Running ? record.Password : string.Empty };
        }

        #endregion

        #region Azure machines (servers of the panel)

        private IEnumerable<ServerRecord> AzureMachines =>
            Servers.All().Where(s => Providers.Find(s.ProviderId)?.ProviderType == (int)ProviderTypeEnum.Azure);

        /// <summary>The machine (whoever owns it: the actions check the caller's rights on it).</summary>
        public ServerModelResult GetServerModel(int virtualMachineId, int? conditionalApiUserId) =>
            AzureMachines.FirstOrDefault(s => s.Id == virtualMachineId) is ServerRecord s
                ? new ServerModelResult { ApiServer = new ApiServer { OwnerId = s.OwnerId ?? 0 }, OrganizationId = s.OrganizationId, ServerId = s.Id }
                : null;

        ByIdResult IAzureVirtualMachinesTransaction.GetById(int virtualMachineId) =>
            AzureMachines.FirstOrDefault(s => s.Id == virtualMachineId) is ServerRecord s
                ? new ByIdResult { Id = s.Id, ServerId = s.Id, IsLinux = s.IsLinux, OwnerId = s.OwnerId, OrganizationId = s.OrganizationId }
                : null;

        public List<CloudVirtualMachineSimpleDto> GetListServerModel(CloudVirtualMachineSearchDto searchDto) =>
            AzureMachines.Select(s => new CloudVirtualMachineSimpleDto { Id = s.Id, DisplayName = s.SystemName, State = s.Status, CustomerId = s.OwnerId ?? 0 }).ToList();

        #endregion
    }
}
