// Stand-in for the control panel's backend (see InMemoryBackend.cs): the domains registered
// through the panel, the top-level domains it sells, the registrars it registers through and the
// domains being transferred to it. The registries are not had: a registration is taken at once.
// A missing record is a KeyNotFoundException (the actions answer 404), a clash a DataException (409).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using AutoMapper;
using BRARENEX.Workflow.Apis.Models.Common;
using BRARENEX.Workflow.Apis.Models.DomainRegistrants;
using BRARENEX.Workflow.Apis.Models.DomainTLDs;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.TransferedDomain;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public class RegisteredDomainRecord : RegisteredDomainDto, IRecord
    {
        public string Password { get; set; }
    }

    public class DomainTLDRecord : DomainTLDDto, IRecord
    {
    }

    public class DomainRegistrantRecord : IRecord
    {
        public int Id { get; set; }
        public bool IsEnabled { get; set; } = true;
        public DomainRegistrantConfigurationDto Configuration { get; set; }
        public DomainRegistrantPrivacyDto Privacy { get; set; }
    }

    public class TransferedDomainRecord : TransferedDomainDto, IRecord
    {
    }

    public partial class InMemoryBackend : IDomainRegistrationTransaction, IDomainTLDsTransaction, IDomainTLDPricesTransaction, IDomainRegistrantsTransaction, ITransferedDomainTransaction
    {
        public Table<RegisteredDomainRecord> RegisteredDomains { get; } = new Table<RegisteredDomainRecord>();
        public Table<DomainTLDRecord> DomainTLDs { get; } = new Table<DomainTLDRecord>();
        public Table<DomainRegistrantRecord> DomainRegistrants { get; } = new Table<DomainRegistrantRecord>();
        public Table<TransferedDomainRecord> TransferedDomains { get; } = new Table<TransferedDomainRecord>();

        private static T Found<T>(T record, string what, int id) where T : class => record ?? throw new KeyNotFoundException($"No {what} {id}.");

        private bool DomainTaken(string domainName) =>
            RegisteredDomains.All().Any(d => string.Equals(d.DomainName, domainName, StringComparison.OrdinalIgnoreCase))
            || TransferedDomains.All().Any(d => string.Equals(d.DomainName, domainName, StringComparison.OrdinalIgnoreCase));

        #region Registered domains

        private IEnumerable<RegisteredDomainRecord> Matching(RegisteredDomainSearchDto searchDto) =>
            RegisteredDomains.All().Where(d => Contains(d.DomainName, searchDto?.DomainName));

        private RegisteredDomainRecord Domain(int registrationId) => Found(RegisteredDomains.Find(registrationId), "registered domain", registrationId);

        public int GetTotalAvailableRegisteredDomains(RegisteredDomainSearchDto searchDto) => Matching(searchDto).Count();

        public int GetTotalRegisteredDomainsInDB() => RegisteredDomains.All().Count;

        public List<RegisteredDomainDto> GetRegisteredDomainsBySearchId(RegisteredDomainSearchDto searchDto) =>
            Page(Matching(searchDto).Select(Mapper.Map<RegisteredDomainDto>), searchDto?.PageNumber ?? 1, searchDto?.PageSize ?? 0);

        /// <summary>The name under each enabled TLD, and whether it is free.</summary>
        public List<DomainAvailabilityDto> GetDomainSuggestions(string domainName)
        {
            var label = domainName.Split('.')[0];
            return DomainTLDs.All().Where(t => t.IsEnabled)
                .Select(t => $"{label}.{t.TLDName}")
                .Select(name => new DomainAvailabilityDto { DomainName = name, Available = !DomainTaken(name) }).ToList();
        }

        /// <summary>Registers the domain for its years (the TLD must be sold and enabled).</summary>
        public int DomainRegAdd(RegisteredDomainDto input)
        {
            var tld = input.DomainName.Substring(input.DomainName.IndexOf('.') + 1);
            if (!DomainTLDs.All().Any(t => t.IsEnabled && string.Equals(t.TLDName, tld, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException($"Domains under .{tld} are not sold.");
            if (DomainTaken(input.DomainName))
                throw new DuplicateNameException($"{input.DomainName} is taken.");
            var record = Mapper.Map<RegisteredDomainRecord>(input);
            record.Id = 0;
            record.DateExpires = DateTime.UtcNow.AddYears(input.Years).ToString("yyyy-MM-dd");
            record.LockStatus = "1";
            return RegisteredDomains.Add(record).Id;
        }

        public RegisteredDomainDetailsResult GetRegisteredDomainDetails(int registrationId) =>
            RegisteredDomains.Find(registrationId) is RegisteredDomainRecord d ? Mapper.Map<RegisteredDomainDetailsResult>(d) : null;

        public void ChangePassword(int registrationId, DomainChangePasswordDto inputDto) => Domain(registrationId).Password = inputDto.Password;

        /// <summary>The name servers of the domain, or of all domains of its owner.</summary>
        public int CountNameCurrentNameServers(int registrationId, bool changeAllDomains)
        {
            var domain = Domain(registrationId);
            return changeAllDomains
                ? RegisteredDomains.All().Where(d => d.OwnerId == domain.OwnerId).Select(d => d.NameServers.Count).DefaultIfEmpty().Max()
                : domain.NameServers.Count;
        }

        public void AddNameServers(int registrationId, DomainNameServersDto inputDto)
        {
            var domain = Domain(registrationId);
            foreach (var d in inputDto.ChangeAllDomains ? RegisteredDomains.All().Where(d => d.OwnerId == domain.OwnerId).ToList() : new List<RegisteredDomainRecord> { domain })
                d.NameServers.AddRange(inputDto.NameServers.Where(n => !d.NameServers.Contains(n, StringComparer.OrdinalIgnoreCase)));
        }

        public void ChangeDomainLockStatus(int registrationId, DomainLockStatusDto inputDto) => Domain(registrationId).LockStatus = inputDto.LockStatus;

        public string GetDomainLockStatus(string registrationId) => Domain(int.Parse(registrationId, CultureInfo.InvariantCulture)).LockStatus;

        public void DeleteRegisteredDomain(int registrationId)
        {
            if (!RegisteredDomains.Remove(registrationId))
                throw new KeyNotFoundException($"No registered domain {registrationId}.");
        }

        public void RenewRegisteredDomain(int registrationId, DomainRenewDto inputDto)
        {
            var domain = Domain(registrationId);
            var expires = DateTime.ParseExact(domain.DateExpires, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            domain.DateExpires = expires.AddYears(inputDto.Years).ToString("yyyy-MM-dd");
        }

        public void AddDomain(AddRegisteredDomainDto input)
        {
            if (DomainTaken(input.DomainName))
                throw new DuplicateNameException($"{input.DomainName} is kept already.");
            RegisteredDomains.Add(new RegisteredDomainRecord { DomainName = input.DomainName, DateExpires = input.DateExpires, LockStatus = "0" });
        }

        public void AdministrativeContact(int registrationId, DomainContactDto inputDto) => Domain(registrationId).AdminContact = inputDto;

        public void TechnicalContact(int registrationId, DomainContactDto inputDto) => Domain(registrationId).TechContact = inputDto;

        public void RegistrantContact(int registrationId, DomainContactDto inputDto) => Domain(registrationId).RegContact = inputDto;

        #endregion

        #region TLDs and prices

        private IEnumerable<DomainTLDRecord> Matching(DomainTLDSearchDto searchDto) => DomainTLDs.All().Where(t => Contains(t.TLDName, searchDto?.TLDName));

        public int GetTotalAvailableDomainTLDs(DomainTLDSearchDto searchDto) => Matching(searchDto).Count();

        public int GetTotalDomainTLDsInDB() => DomainTLDs.All().Count;

        public List<DomainTLDDto> GetDomainTLDsBySearchId(DomainTLDSearchDto searchDto) =>
            Page(Matching(searchDto).Select(Mapper.Map<DomainTLDDto>), searchDto?.PageNumber ?? 1, searchDto?.PageSize ?? 0);

        public int DomainTLDAdd(DomainTLDDto input)
        {
            if (DomainTLDs.All().Any(t => string.Equals(t.TLDName, input.TLDName.TrimStart('.'), StringComparison.OrdinalIgnoreCase)))
                throw new DuplicateNameException($".{input.TLDName} is sold already.");
            var record = Mapper.Map<DomainTLDRecord>(input);
            record.Id = 0;
            record.TLDName = input.TLDName.TrimStart('.');
            return DomainTLDs.Add(record).Id;
        }

        public void DomainTLDEdit(int tldId, DomainTLDDto input)
        {
            Found(DomainTLDs.Find(tldId), "TLD", tldId);
            var record = Mapper.Map<DomainTLDRecord>(input);
            record.Id = tldId;
            record.TLDName = input.TLDName.TrimStart('.');
            DomainTLDs.Add(record);
        }

        public void DeleteTLD(int tldId)
        {
            var tld = Found(DomainTLDs.Find(tldId), "TLD", tldId);
            if (RegisteredDomains.All().Any(d => d.DomainName.EndsWith("." + tld.TLDName, StringComparison.OrdinalIgnoreCase)))
                throw new ConstraintException($"Domains under .{tld.TLDName} are registered.");
            DomainTLDs.Remove(tldId);
        }

        public DomainTLDDto GetDomainTLDDetails(int tldId) => Mapper.Map<DomainTLDDto>(Found(DomainTLDs.Find(tldId), "TLD", tldId));

        /// <summary>The prices of each matching TLD for one to ten years.</summary>
        private IEnumerable<DomainTLDPricesDto> Prices(DomainTLDSearchDto searchDto) =>
            Matching(searchDto).SelectMany(t => Enumerable.Range(1, 10).Select(years => new DomainTLDPricesDto
            {
                TLDName = t.TLDName,
                Years = years,
                RegistrationPrice = t.RegistrationPrice + t.RenewalPrice * (years - 1),
                RenewalPrice = t.RenewalPrice * years
            }));

        public int GetTotalAvailableDomainTLDPrices(DomainTLDSearchDto searchDto) => Prices(searchDto).Count();

        public int GetTotalDomainTLDPricesInDB() => Prices(null).Count();

        public List<DomainTLDPricesDto> GetDomainTLDPricesBySearchId(DomainTLDSearchDto searchDto) =>
            Page(Prices(searchDto), searchDto?.PageNumber ?? 1, searchDto?.PageSize ?? 0);

        #endregion

        #region Registrars

        private DomainRegistrantRecord Registrant(int registrantId) => Found(DomainRegistrants.Find(registrantId), "registrar", registrantId);

        private static DomainRegistrantDto RegistrantDto(DomainRegistrantRecord r) => new DomainRegistrantDto { Id = r.Id, Name = r.Configuration?.Name, IsEnabled = r.IsEnabled };

        public void DeleteRegistrant(int registrantId)
        {
            if (!DomainRegistrants.Remove(registrantId))
                throw new KeyNotFoundException($"No registrar {registrantId}.");
        }

        public DomainRegistrantDto GetDomainRegistrantDetails(int registrantId) => RegistrantDto(Registrant(registrantId));

        public void UpdateDomainRegistrant(int registrantId, DomainRegistrantEnableDisableDto input) => Registrant(registrantId).IsEnabled = input.IsEnabled;

        public List<DomainRegistrantConfigurationDto> GetDomainRegistrantConfiguration(int registrantId) =>
            (registrantId == 0 ? DomainRegistrants.All() : new List<DomainRegistrantRecord> { Registrant(registrantId) }).Select(r => r.Configuration).ToList();

        public int AddDomainRegistrantConfiguration(DomainRegistrantConfigurationDto input)
        {
            var record = input.RegistrantId == 0 ? DomainRegistrants.Add(new DomainRegistrantRecord()) : Registrant(input.RegistrantId);
            record.Configuration = Mapper.Map<DomainRegistrantConfigurationDto>(input);
            record.Configuration.RegistrantId = record.Id;
            return record.Id;
        }

        public void SetDomainRegistrantPrivacy(DomainRegistrantPrivacyDto input) => Registrant(input.RegistrantId).Privacy = input;

        public List<DomainRegistrantPrivacyDto> GetDomainRegistrantPrivacy(int registrantId) =>
            (registrantId == 0 ? DomainRegistrants.All() : new List<DomainRegistrantRecord> { Registrant(registrantId) })
                .Select(r => r.Privacy ?? new DomainRegistrantPrivacyDto { RegistrantId = r.Id }).ToList();

        public List<DomainRegistrantDto> GetAllDomainRegistrants(DomainRegistrantSearchDto searchDto) =>
            DomainRegistrants.All().Select(RegistrantDto).Where(r => Contains(r.Name, searchDto.Name)).ToList();

        #endregion

        #region Transfers

        public List<TransferedDomainDto> GetAllTransferedDomains(TransferedDomainSearchDto searchDto) =>
            TransferedDomains.All().Where(d => Contains(d.DomainName, searchDto.DomainName) && (string.IsNullOrEmpty(searchDto.Status) || d.Status == searchDto.Status))
                .Select(Mapper.Map<TransferedDomainDto>).ToList();

        /// <summary>Starts the transfer (Pending) of a domain the panel does not hold yet.</summary>
        public int AddTransferedDomain(TransferedDomainDto input)
        {
            if (DomainTaken(input.DomainName))
                throw new DuplicateNameException($"{input.DomainName} is held or being transferred already.");
            var record = Mapper.Map<TransferedDomainRecord>(input);
            record.Id = 0;
            record.Status = "Pending";
            return TransferedDomains.Add(record).Id;
        }

        public void DeleteTransferedDomain(int domainId)
        {
            if (!TransferedDomains.Remove(domainId))
                throw new KeyNotFoundException($"No transferred domain {domainId}.");
        }

        public TransferedDomainDto GetTransferedDomainDetails(int domainId) => Mapper.Map<TransferedDomainDto>(Found(TransferedDomains.Find(domainId), "transferred domain", domainId));

        #endregion
    }
}
