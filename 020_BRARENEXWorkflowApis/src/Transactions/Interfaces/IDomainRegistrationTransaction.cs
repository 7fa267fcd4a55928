/*
 * Declares domain registration: counting and searching registered domains, suggestions, adding,
 * renewing and deleting registrations, and changing a registration's password, name servers, lock
 * status and contacts.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDomainRegistrationTransaction
    {
        /// <summary>
        /// Counts matches of the search DTO, while the next method takes no filter.
        /// </summary>
        int GetTotalAvailableRegisteredDomains(BRARENEX.Workflow.Apis.Models.Common.RegisteredDomainSearchDto searchDto);
        int GetTotalRegisteredDomainsInDB();
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Common.RegisteredDomainDto> GetRegisteredDomainsBySearchId(BRARENEX.Workflow.Apis.Models.Common.RegisteredDomainSearchDto searchDto);
        /// <summary>
        /// Takes just a domain name and returns availability entries for it.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Common.DomainAvailabilityDto> GetDomainSuggestions(string domainName);
        int DomainRegAdd(BRARENEX.Workflow.Apis.Models.Common.RegisteredDomainDto input);
        BRARENEX.Workflow.Apis.Models.Results.RegisteredDomainDetailsResult GetRegisteredDomainDetails(int registrationId);
        void ChangePassword(int registrationId, BRARENEX.Workflow.Apis.Models.Common.DomainChangePasswordDto inputDto);
        int CountNameCurrentNameServers(int registrationId, bool changeAllDomains);
        void AddNameServers(int registrationId, BRARENEX.Workflow.Apis.Models.Common.DomainNameServersDto inputDto);
        void ChangeDomainLockStatus(int registrationId, BRARENEX.Workflow.Apis.Models.Common.DomainLockStatusDto inputDto);
        /// <summary>
        /// Takes a bare string, not a registration id like its neighbours.
        /// </summary>
        string GetDomainLockStatus(string arg0);
        void DeleteRegisteredDomain(int registrationId);
        void RenewRegisteredDomain(int registrationId, BRARENEX.Workflow.Apis.Models.Common.DomainRenewDto inputDto);
        /// <summary>
        /// Takes its own AddRegisteredDomainDto and returns nothing, unlike DomainRegAdd, which
        /// takes RegisteredDomainDto and returns an int.
        /// </summary>
        void AddDomain(BRARENEX.Workflow.Apis.Models.Common.AddRegisteredDomainDto input);
        /// <summary>
        /// The three contact methods take the same DomainContactDto for a registration id.
        /// </summary>
        void AdministrativeContact(int registrationId, BRARENEX.Workflow.Apis.Models.Common.DomainContactDto inputDto);
        void TechnicalContact(int registrationId, BRARENEX.Workflow.Apis.Models.Common.DomainContactDto inputDto);
        void RegistrantContact(int registrationId, BRARENEX.Workflow.Apis.Models.Common.DomainContactDto inputDto);
    }
}
