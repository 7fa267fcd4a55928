// Stand-in for the control panel's backend (see InMemoryBackend.cs): the catalogues of the
// virtualization area: OS templates, IP addresses, repositories and providers.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.Workflow.Apis.Exceptions;
using BRARENEX.Workflow.Apis.Models.Attachments;
using BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto;
using BRARENEX.Workflow.Apis.Models.Queues;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public class OsTemplateRecord : VmOsTemplateDto, IRecord
    {
        public int OwnerId { get; set; }
        public int ChangedBy { get; set; }
    }

    public class IpAddressRecord : IpAddressDto, IRecord
    {
    }

    public class RepositoryRecord : RepositoryDto, IRecord
    {
    }

    public class ProviderRecord : IRecord
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string EmailAddress { get; set; }
        /// <summary>A ProviderTypeEnum value.</summary>
        public int ProviderType { get; set; }
    }

    /// <summary>
    /// A resource sold (the pool a customer's machines are provisioned from) and its provider.
    /// </summary>
    public class CResourceRecord : IRecord
    {
        public int Id { get; set; }
        public Guid ResourceGuid { get; set; } = Guid.NewGuid();
        public int ProviderId { get; set; }
        public bool IsActive { get; set; } = true;
    }

    public partial class InMemoryBackend : ICResourceTransaction, IOsTemplatesTransaction, IIpAddressTransaction, IRepositoriesTransaction, IProviderTransaction, IPlatformTransaction, IVLANTransaction
    {
        public Table<OsTemplateRecord> OsTemplates { get; } = new Table<OsTemplateRecord>();
        public Table<IpAddressRecord> IpAddresses { get; } = new Table<IpAddressRecord>();
        public Table<RepositoryRecord> Repositories { get; } = new Table<RepositoryRecord>();
        public Table<ProviderRecord> Providers { get; } = new Table<ProviderRecord>();
        public Table<CResourceRecord> CResources { get; } = new Table<CResourceRecord>();

        #region OS templates

        /// <summary>The owner's template; another owner's or a missing one is refused as not found (400 with code 404).</summary>
        private OsTemplateRecord Template(int osTemplateId, int ownerId) =>
            OsTemplates.Find(osTemplateId) is OsTemplateRecord t && t.OwnerId == ownerId ? t : throw new QueryException($"No OS template {osTemplateId}.", 404);

        public string GetTemplateSystemName(int oSTemplateId) => OsTemplates.Find(oSTemplateId)?.SystemName ?? throw new QueryException($"No OS template {oSTemplateId}.", 404);

        public ListResultDto<VmOsTemplateDto> GetAllOsTemplates(int perPage, int pageNo, string displayName, bool isWindow)
        {
            var templates = OsTemplates.All().Where(t => Contains(t.DisplayName, displayName)
                && string.Equals(t.OsType, "windows", StringComparison.OrdinalIgnoreCase) == isWindow).ToList();
            return new ListResultDto<VmOsTemplateDto>
            {
                TotalCount = templates.Count,
                Items = Page(templates, pageNo, perPage).Select(Mapper.Map<VmOsTemplateDto>).ToList()
            };
        }

        public int AddOsTemplate(VmOsTemplateDto input, int ownerId, int apiUserId)
        {
            if (OsTemplates.All().Any(t => t.OwnerId == ownerId && string.Equals(t.DisplayName, input.DisplayName, StringComparison.OrdinalIgnoreCase)))
                throw new QueryException($"An OS template named {input.DisplayName} exists.", 409);
            var record = Mapper.Map<OsTemplateRecord>(input);
            record.Id = 0;
            record.OwnerId = ownerId;
            record.ChangedBy = apiUserId;
            return OsTemplates.Add(record).Id;
        }

        public void UpdateOsTemplate(int osTemplateId, VmOsTemplateDto input, int ownerId, int apiUserId)
        {
            var record = Template(osTemplateId, ownerId);
            Mapper.Map(input, record);
            record.Id = osTemplateId;
            record.ChangedBy = apiUserId;
        }

        public VmOsTemplateDto GetOsTemplateDetails(int osTemplateId, int ownerId) => Mapper.Map<VmOsTemplateDto>(Template(osTemplateId, ownerId));

        public void DeleteOsTemplate(int osTemplateId, int ownerId)
        {
            Template(osTemplateId, ownerId);
            if (VirtualMachines.All().Any(v => v.OsTemplateId == osTemplateId))
                throw new QueryException($"OS template {osTemplateId} is in use.", 409);
            OsTemplates.Remove(osTemplateId);
        }

        public List<PlatFormDto> GetPlatforms() => OsTemplates.All()
            .Select(t => new PlatFormDto { Name = t.DisplayName, Type = t.OsType, Version = t.Version }).ToList();

        #endregion

        #region IP addresses

        public IpAddressDto GetFirstByInternalNetwork(string internalNetwork) =>
            internalNetwork == null ? null : IpAddresses.All().FirstOrDefault(a => a.InternalNetwork == internalNetwork || a.InternetNetwork == internalNetwork);

        public IpAddressDto GetFirstByIpAddressInternal(string internalAddress) =>
            internalAddress == null ? null : IpAddresses.All().FirstOrDefault(a => a.InternalAddress == internalAddress || a.InternetAddress == internalAddress);

        public IpAddressDto AddIpAddress(IpAddressDto input)
        {
            var record = Mapper.Map<IpAddressRecord>(input);
            record.Id = 0;
            return Mapper.Map<IpAddressDto>(IpAddresses.Add(record));
        }

        public bool DeleteIpAddress(int ipAddressId) => IpAddresses.Remove(ipAddressId);

        public List<IpAddressDto> GetAllIpAddresses(IpAddressSearchDto searchDto) => IpAddresses.All().Select(Mapper.Map<IpAddressDto>).ToList();

        public IpAddressDto GetIpAddressById(int ipAddressId, int apiUserId) => IpAddresses.Find(ipAddressId) is IpAddressRecord a ? Mapper.Map<IpAddressDto>(a) : null;

        #endregion

        #region Repositories

        public List<RepositoryDto> GetAllRepositories(RepositorySearchDto searchDto) =>
            Page(Repositories.All(), searchDto.PageNumber, searchDto.RecordsPerPage).Cast<RepositoryDto>().ToList();

        public List<RepositoryDto> GetAllRepositories() => Repositories.All().Cast<RepositoryDto>().ToList();

        public RepositoryDto GetRepositoryDetails(int repositoryId) => Repositories.Find(repositoryId);

        public bool CheckIfRepositoryExists(string name, string localSystemName) =>
            Repositories.All().Any(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(r.LocalSystemName, localSystemName, StringComparison.OrdinalIgnoreCase));

        public RepositoryDto AddRepository(RepositoryDto input)
        {
            var record = Mapper.Map<RepositoryRecord>(input);
            record.Id = 0;
            return Repositories.Add(record);
        }

        public bool DeleteRepository(int repositoryId) => Repositories.Remove(repositoryId);

        #endregion

        #region Providers

        private static ProviderDto ProviderDtoOf(ProviderRecord provider) =>
            new ProviderDto { Id = provider.Id, Name = provider.Name, EmailAddress = provider.EmailAddress, ProviderType = provider.ProviderType.ToString() };

        public ProviderDto GetProviderById(int providerId) => Providers.Find(providerId) is ProviderRecord p ? ProviderDtoOf(p) : null;

        public List<ProviderDto> GetProvidersByProviderType(int providerType) => Providers.All().Where(p => p.ProviderType == providerType).Select(ProviderDtoOf).ToList();

        /// <summary>The resource sold through the provider, with the provider's type; null when none is.</summary>
        public ProviderByIdResult GetCResourceByProviderId(int providerId) =>
            CResources.All().Any(r => r.ProviderId == providerId) && Providers.Find(providerId) is ProviderRecord p ? new ProviderByIdResult { ProviderType = p.ProviderType } : null;

        /// <summary>The resource of that id (active ones only when activeOnly).</summary>
        public ResourceResult GetResource(Guid resourceGuid, bool withDeleted, bool activeOnly) =>
            CResources.All().FirstOrDefault(r => r.ResourceGuid == resourceGuid && (!activeOnly || r.IsActive)) is CResourceRecord r
                ? new ResourceResult { Id = r.Id } : throw new KeyNotFoundException($"No resource {resourceGuid}.");

        #endregion
    }
}
