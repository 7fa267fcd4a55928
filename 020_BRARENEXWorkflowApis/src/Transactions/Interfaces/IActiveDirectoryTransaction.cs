using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.ActiveDirectory;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The Active Directory domains the panel reaches, and the domains it trusts with organizations.
    /// </summary>
    public partial interface IActiveDirectoryTransaction
    {
        /// <summary>Whether the domain controller answers to the credentials.</summary>
        bool CheckConnectivity(ExchangeSettingsDto settings);
        /// <summary>The units of the domain the controller serves (a wrong credential is refused).</summary>
        List<OrganizationalUnitDto> GetAllOrganizationalUnits(ExchangeSettingsDto settings);
        /// <summary>The units one level under the unit, in the domain trusted with the organization.</summary>
        List<OrganizationalUnitDto> GetChildOrganizationalUnits(int organizationId, OrganizationalUnitDto organizationalUnit);
        List<string> GetDomainControllers(ActiveDirectorySettingsDto settings);
        ActiveDirectoryDto AddTrust(ActiveDirectoryDto input);
        /// <summary>The trust as changed, or null when there is none of that id.</summary>
        ActiveDirectoryDto UpdateTrust(ActiveDirectoryDto input);
        List<ActiveDirectoryDto> GetAllTrusts(ActiveDirectorySearchDto searchDto);
        ActiveDirectoryDto GetTrust(int activeDirectoryTrustId);
        bool DeleteTrust(int activeDirectoryTrustId);
        /// <summary>The organizations linked to the trust, or null when there is none of that id.</summary>
        List<int> GetTrustOrganizations(int activeDirectoryTrustId);
        List<int> AddRemoveTrustOrganizations(int activeDirectoryTrustId, ActiveDirectoryTrustOrganizationListDto input);
    }
}
