/*
 * Declares customer settings: per-account settings, Office 365 offers and customer setup,
 * dedicated server and load balancer settings, and a predicate lookup over CustomerSetting
 * entities.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICustomerSettingTransaction
    {
        List<BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.CustomerSettingDto> GetCustomersSettingByAccountId(int individualId);
        object GetOffice365Offers(int apiUserProfileId);
        object AddUpdateOffice365Offers(BRARENEX.Workflow.Apis.Models.Office365.Office365OffersDto input, int apiUserProfileId);
        /// <summary>
        /// Offers are addressed by a string id, acting for the given API user profile.
        /// </summary>
        void DeleteOffice365Offers(string offerId, int apiUserProfileId);
        object GetOffice365Customer(BRARENEX.DAL.Models.GetO365CustomerDto customerDto, int apiUserProfileId);
        /// <summary>
        /// Save methods return a DTO of the same type they receive.
        /// </summary>
        BRARENEX.Web.Models.DedicatedServerSettingsDto SaveDedicatedServerSetting(int userId, BRARENEX.Web.Models.DedicatedServerSettingsDto input);
        List<BRARENEX.Web.Models.DedicatedServerSettingsDto> GetAllDedicatedServerSettings(int userId);
        BRARENEX.Web.Models.LoadBalancerSettingDto SaveLoadBalancerSetting(int userId, BRARENEX.Web.Models.LoadBalancerSettingDto input);
        /// <summary>The customer's load balancing choice, or null when none is set.</summary>
        BRARENEX.Web.Models.LoadBalancerSettingDto GetLoadBalancerSettings(int userId);
        object O365OrganizationCustomerSetup(BRARENEX.Workflow.Apis.Models.Office365.Office365CustomerCredentialDto arg0, int serverRoleId, int apiUserProfileId);
        /// <summary>
        /// Takes a compiled Func delegate, not an expression tree, over the DAL entity
        /// CustomerSetting, and returns that entity itself rather than a DTO.
        /// </summary>
        BRARENEX.DAL.Entities.CustomerSetting GetSingleOrDefault(System.Func<BRARENEX.DAL.Entities.CustomerSetting, bool> predicate);
    }
}
