// Stand-in for the control panel's backend (see InMemoryBackend.cs): organizations, user and server
// roles, customer settings, menus, permission categories, the panel's configuration sections and
// its system entities (lookup lists).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AutoMapper;
using BRARENEX.Common.Helpers.Log;
using BRARENEX.DAL.Models;
using BRARENEX.Web.Models;
using BRARENEX.Workflow.Apis.Exceptions;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto;
using BRARENEX.Workflow.Apis.Models.CustomMenu;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.Office365;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.PermissionCategory;
using BRARENEX.Workflow.Apis.Models.Permissions;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Models.User;
using BRARENEX.Workflow.Apis.Results;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    /// <summary>
    /// An organization (tenant) of a user, with what the Exchange and Office 365 actions keep of it.
    /// </summary>
    public class OrganizationRecord : O365OrganizationDto, IRecord
    {
        public int Id { get; set; }
        public int OrganizationId => Id;
        public int SubscriptionId { get; set; }
        public string GallaLorUserName { get; set; }
        public string GallaLorUserPass { get; set; }
        public bool IsExchangeProvisioned { get; set; }
        public bool HasDatabase { get; set; }
        public bool ResourcesSynced { get; set; }
        public bool ADSynced { get; set; }
        /// <summary>How many users and mailboxes the organization may have (0: no limit).</summary>
        public int UserLimit { get; set; }
        public int MailboxLimit { get; set; }
        public List<Guid> ServiceIds { get; set; } = new List<Guid>();
        public List<string> ActiveSyncPolicies { get; set; } = new List<string>();
    }

    /// <summary>
    /// The settings of one customer (user) of the panel.
    /// </summary>
    public class CustomerSettingRecord : IRecord
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int UserLimit { get; set; }
        public LoadBalancerSettingDto LoadBalancer { get; set; }
        public List<DedicatedServerSettingsDto> DedicatedServers { get; set; } = new List<DedicatedServerSettingsDto>();
        public List<Office365OffersDto> Offers { get; set; } = new List<Office365OffersDto>();
    }

    public class CustomMenuRecord : CustomMenuDto, IRecord
    {
        /// <summary>The owner of a custom menu; 0 for the panel's own menu items.</summary>
        public int OwnerId { get; set; }
    }

    public class PermissionCategoryRecord : PermissionCategory, IRecord
    {
    }

    /// <summary>A setting of a configuration section (SectionQueryCategorie, Config) or of a user.</summary>
    public class ConfigurationRecord : ConfigurationItemsResultDto, IRecord
    {
        public int? Section { get; set; }
        public int UserId { get; set; }
    }

    public class HostPanelAccessRecord : HostPanelAccessDto, IRecord
    {
        public int Id { get => HostPanelAccessId; set => HostPanelAccessId = value; }
    }

    public class SystemEntityRecord : SystemEntityDto, IRecord
    {
    }

    public partial class InMemoryBackend : IOrganizationTransaction, IUserRoleTransaction, ICustomerSettingTransaction, IPermissionCategoryTransaction,
        IMenuTransaction, IHcConfigurationsTransaction, ISettingsTransaction
    {
        public Table<OrganizationRecord> Organizations { get; } = new Table<OrganizationRecord>();
        public Table<CustomerSettingRecord> CustomerSettings { get; } = new Table<CustomerSettingRecord>();
        public Table<CustomMenuRecord> Menus { get; } = new Table<CustomMenuRecord>();
        public Table<PermissionCategoryRecord> PermissionCategories { get; } = new Table<PermissionCategoryRecord>();
        public Table<ConfigurationRecord> Configurations { get; } = new Table<ConfigurationRecord>();
        public Table<HostPanelAccessRecord> HostPanelAccesses { get; } = new Table<HostPanelAccessRecord>();
        public Table<SystemEntityRecord> SystemEntities { get; } = new Table<SystemEntityRecord>();
        /// <summary>Sign-in settings sections (configuration sections) by id and name.</summary>
        public ConcurrentDictionary<int, string> AuthSettingTypes { get; } = new ConcurrentDictionary<int, string>();

        private static string RoleName(int roleId) => typeof(DefaultRoleNames).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == roleId)?.Name;

        private OrganizationRecord Organization(int organizationId) => Organizations.Find(organizationId) ?? throw new NotFoundException($"No organization {organizationId}.");

        #region IOrganizationTransaction

        public OrganizationByIdResult GetOrganizationById(int apiUserId, int arg1) => Organizations.Find(arg1) is OrganizationRecord o ? Mapper.Map<OrganizationByIdResult>(o) : null;

        public bool IsOrganizationExchangeProvisioned(int organizationId) => Organizations.Find(organizationId)?.IsExchangeProvisioned == true;

        public bool AreMoreUsersAllowed(int organizationId)
        {
            var limit = Organization(organizationId).UserLimit;
            return limit == 0 || Users.All().Count(u => u.OrganizationId == organizationId) < limit;
        }

        public bool AreMailboxesAllowedForAccountUsage(int organizationId, int exchangePolicyId, int arg2)
        {
            var limit = Organization(organizationId).MailboxLimit;
            return limit == 0 || arg2 <= limit;
        }

        public List<object> ValidateO365OrgPayload(O365OrganizationDto orgDto, int apiUserProfileId)
        {
            var errors = new List<object>();
            if (string.IsNullOrWhiteSpace(orgDto.OrganizationName))
                errors.Add("An organization name is required.");
            else if (Organizations.All().Any(o => string.Equals(o.OrganizationName, orgDto.OrganizationName, StringComparison.OrdinalIgnoreCase) && !orgDto.Repair))
                errors.Add($"Organization {orgDto.OrganizationName} exists.");
            if (Users.Find(orgDto.ApiUserId) == null)
                errors.Add($"No user {orgDto.ApiUserId}.");
            return errors;
        }

        public void Save(O365OrganizationDto orgDto)
        {
            var org = Organizations.All().FirstOrDefault(o => string.Equals(o.OrganizationName, orgDto.OrganizationName, StringComparison.OrdinalIgnoreCase)) ?? new OrganizationRecord();
            Mapper.Map(orgDto, org);
            Organizations.Add(org);
        }

        public void Delete(int organizationId)
        {
            if (!Organizations.Remove(organizationId))
                throw new NotFoundException($"No organization {organizationId}.");
        }

        public object GetOrganization(int organizationId, int apiUserProfileId) => Organization(organizationId);

        public OrganizationSyncCollectionDto GetAllExchangeOrganizations(OrganizationSyncSearchDto orgSearch)
        {
            return new OrganizationSyncCollectionDto
            {
                Organizations = Page(Organizations.All().Where(o => o.IsExchangeProvisioned), orgSearch.CurntPage, orgSearch.RecordsPerPage)
                    .Select(Mapper.Map<OrganizationSyncDetailDto>).ToList()
            };
        }

        public bool SaveOrganizationDatabase(int organizationId, ExgUpdateOrganizationADSyncDto input) => Organizations.Find(organizationId) is OrganizationRecord o && (o.HasDatabase = true);

        public bool UpdateResourceSyncStatus(ExgUpdateOrganizationADSyncDto input) => Organizations.Find(input.OrganizationId) is OrganizationRecord o && (o.ResourcesSynced = true);

        public bool UpdateADSyncStatus(ExgUpdateOrganizationADSyncDto input) => Organizations.Find(input.OrganizationId) is OrganizationRecord o && (o.ADSynced = true);

        ByIdResult IOrganizationTransaction.GetById(int organizationId) => Organizations.Find(organizationId) is OrganizationRecord o
            ? new ByIdResult { Id = o.Id, OrganizationId = o.Id, OwnerId = o.ApiUserId }
            : null;

        public object GetActiveSyncPolicies(int organizationId, int apiUserProfileId) => Organization(organizationId).ActiveSyncPolicies;

        public bool IsServiceSubscribed(int organizationId, Guid serviceId) => Organizations.Find(organizationId)?.ServiceIds.Contains(serviceId) == true;

        #endregion

        #region IUserRoleTransaction, server roles (IServersTransaction)

        public List<UserRoleDto> GetAllUserRoles(string flag, int apiUserId)
        {
            var callerRole = Users.Find(apiUserId)?.RoleId ?? int.MaxValue;
            return typeof(DefaultRoleNames).GetFields().Select(f => new UserRoleDto { Id = (int)f.GetValue(null), Name = f.Name })
                .Where(r => string.IsNullOrEmpty(flag) || r.Id > callerRole).OrderBy(r => r.Id).ToList();
        }

        public List<ServerRoleDto> GetRoles(string rolesType, string roleName, bool clusterEnabled) =>
            Servers.All().SelectMany(s => s.Roles)
                .Where(r => string.IsNullOrEmpty(rolesType) || string.Equals(r.RoleType, rolesType, StringComparison.OrdinalIgnoreCase))
                .Where(r => Contains(r.RoleName, roleName))
                .Where(r => !clusterEnabled || r.ClusterEnabled).ToList();

        public Dictionary<string, int> GetRolesStats() =>
            Servers.All().SelectMany(s => s.Roles.Select(r => new { s.Id, Type = r.RoleType ?? "" })).Distinct()
                .GroupBy(r => r.Type).ToDictionary(g => g.Key, g => g.Count());

        #endregion

        #region ICustomerSettingTransaction

        private CustomerSettingRecord CustomerSetting(int userId) =>
            CustomerSettings.All().FirstOrDefault(c => c.UserId == userId) ?? CustomerSettings.Add(new CustomerSettingRecord { UserId = userId });

        public List<CustomerSettingDto> GetCustomersSettingByAccountId(int individualId) =>
            CustomerSettings.All().Where(c => c.UserId == individualId).Select(c => new CustomerSettingDto { Id = c.Id, AccountId = c.UserId, UserLimit = c.UserLimit }).ToList();

        public DedicatedServerSettingsDto SaveDedicatedServerSetting(int userId, DedicatedServerSettingsDto input)
        {
            if (Users.Find(userId) == null)
                throw new NotFoundException($"No user {userId}.");
            if (Servers.Find(input.ServerId) == null)
                throw new BadRequestException($"No server {input.ServerId}.");
            var setting = CustomerSetting(userId);
            input.UserId = userId;
            setting.DedicatedServers.RemoveAll(d => d.ServerId == input.ServerId);
            setting.DedicatedServers.Add(input);
            return input;
        }

        public List<DedicatedServerSettingsDto> GetAllDedicatedServerSettings(int userId) => CustomerSetting(userId).DedicatedServers;

        public LoadBalancerSettingDto SaveLoadBalancerSetting(int userId, LoadBalancerSettingDto input)
        {
            if (input.LoadBalancingChoice != "Auto" && input.LoadBalancingChoice != "Manual")
                throw new BadRequestException($"Unknown load balancing choice '{input.LoadBalancingChoice}'.");
            input.UserId = userId;
            return CustomerSetting(userId).LoadBalancer = input;
        }

        public LoadBalancerSettingDto GetLoadBalancerSettings(int userId) => CustomerSettings.All().FirstOrDefault(c => c.UserId == userId)?.LoadBalancer;

        public object GetOffice365Offers(int apiUserProfileId) => CustomerSetting(apiUserProfileId).Offers;

        public object AddUpdateOffice365Offers(Office365OffersDto input, int apiUserProfileId)
        {
            var offers = CustomerSetting(apiUserProfileId).Offers;
            offers.RemoveAll(o => o.OfferId == input.OfferId);
            offers.Add(input);
            return offers;
        }

        public void DeleteOffice365Offers(string offerId, int apiUserProfileId)
        {
            if (CustomerSetting(apiUserProfileId).Offers.RemoveAll(o => o.OfferId == offerId) == 0)
                throw new NotFoundException($"No offer {offerId}.");
        }

        public object GetOffice365Customer(GetO365CustomerDto customerDto, int apiUserProfileId) =>
            Organizations.All().Where(o => o.ApiUserId == apiUserProfileId && !string.IsNullOrEmpty(o.TenantId)).ToList();

        public object O365OrganizationCustomerSetup(Office365CustomerCredentialDto arg0, int serverRoleId, int apiUserProfileId)
        {
            var org = Organizations.All().FirstOrDefault(o => o.ApiUserId == arg0.ApiUserId) ?? throw new NotFoundException($"User {arg0.ApiUserId} has no organization.");
            (org.ClientId, org.ClientSecret, org.TenantId) = (arg0.ClientId, arg0.ClientSecret, arg0.TenantId);
            return org;
        }

        #endregion

        #region IPermissionCategoryTransaction

        public List<PermissionCategory> GetAllPermisssionCategories(PermissionCategorySearchDto searchDto, int currentApiUserId) =>
            PermissionCategories.All().Where(c => Contains(c.Name, searchDto?.Name))
                .Cast<PermissionCategory>().ToList();

        public void UpdatePermissions(int userRoleId, PermissionCategoryDto input, int currentApiUserId)
        {
            if (RoleName(userRoleId) == null)
                throw new ArgumentException($"No user role {userRoleId}.");
            foreach (var category in PermissionCategories.All())
                category.RolePermissionIds[userRoleId] = category.PermissionIds.Intersect(input.PermissionIds).ToList();
        }

        #endregion

        #region IMenuTransaction

        private static object Page(IEnumerable<CustomMenuRecord> menus, int perPage, int pageNo, string displayName, string uri)
        {
            var items = menus.Where(m => Contains(m.DisplayName, displayName))
                .Where(m => Contains(m.Uri, uri))
                .OrderBy(m => m.SortOrder).ThenBy(m => m.Id).ToList();
            return new { TotalCount = items.Count, Items = Page(items, pageNo, perPage) };
        }

        private CustomMenuRecord CustomMenu(int menuItemId, int ownerId) =>
            Menus.Find(menuItemId) is CustomMenuRecord m && m.OwnerId == ownerId && ownerId > 0 ? m : throw new QueryException($"No custom menu {menuItemId}.", 404);

        public object GetAllMenuItems(int perPage, int pageNo, string displayName, string uri) => Page(Menus.All().Where(m => m.OwnerId == 0), perPage, pageNo, displayName, uri);

        public object GetAllCustomMenus(int ownerId, int perPage, int pageNo, string displayName, string uri) => Page(Menus.All().Where(m => m.OwnerId == ownerId), perPage, pageNo, displayName, uri);

        public CustomMenuDto AddCustomMenu(CustomMenuDto input, int ownerId, int apiUserId)
        {
            var menu = Mapper.Map<CustomMenuRecord>(input);
            menu.Id = 0;
            menu.OwnerId = ownerId;
            return Menus.Add(menu);
        }

        public void UpdateCustomMenu(int menuItemId, CustomMenuDto input, int ownerId, int apiUserId)
        {
            Mapper.Map(input, CustomMenu(menuItemId, ownerId)).Id = menuItemId;
        }

        public object GetCustomMenuDetails(int menuItemId, int ownerId, int apiUserId) => CustomMenu(menuItemId, ownerId);

        public void DeleteCustomMenu(int menuItemId, int ownerId, int apiUserId) => Menus.Remove(CustomMenu(menuItemId, ownerId).Id);

        #endregion

        #region IHcConfigurationsTransaction

        private static ConfigurationItemsResultDto WithoutMetadata(ConfigurationRecord c, bool metadata) =>
            new ConfigurationItemsResultDto { Id = c.Id, ConfigurationId = c.ConfigurationId, Name = c.Name, Value = c.Value, Description = metadata ? c.Description : null };

        public List<ConfigurationItemsResultDto> GetConfigurationsDto(int? section, bool metadata = false) =>
            Configurations.All().Where(c => c.Section == section && c.UserId == 0).Select(c => WithoutMetadata(c, metadata)).ToList();

        public void UpdateConfigurations(List<ConfigurationItemDto> configurationItems)
        {
            foreach (var item in configurationItems)
            {
                var setting = Configurations.All().FirstOrDefault(c => c.ConfigurationId == item.ConfigurationId && c.UserId == 0)
                    ?? throw new BadRequestException($"No setting {item.ConfigurationId}.");
                setting.Value = item.Value;
            }
        }

        /// <summary>A user's settings of a section: the section's defaults, each overridden by the user's own value.</summary>
        public List<ConfigurationItemsResultDto> GetConfigurationItemsByUserId(int userId, Config config) =>
            Configurations.All().Where(c => c.Section == (int)config && c.UserId == 0)
                .Select(c => Configurations.All().FirstOrDefault(u => u.UserId == userId && u.ConfigurationId == c.ConfigurationId) is ConfigurationRecord own
                    ? new ConfigurationItemsResultDto { Id = own.Id, ConfigurationId = c.ConfigurationId, Name = c.Name, Value = own.Value, Description = c.Description }
                    : WithoutMetadata(c, true)).ToList();

        public List<ConfigurationItemsDb> UpdateConfigurationItems(List<ConfigurationItemsDb> items, Config config, int userId)
        {
            foreach (var item in items)
            {
                var setting = Configurations.All().FirstOrDefault(c => c.Section == (int)config && c.UserId == 0 && c.ConfigurationId == item.ConfigurationId)
                    ?? throw new BadRequestException($"No setting {item.ConfigurationId}.");
                var own = Configurations.All().FirstOrDefault(c => c.UserId == userId && c.ConfigurationId == item.ConfigurationId)
                    ?? Configurations.Add(new ConfigurationRecord { UserId = userId, ConfigurationId = item.ConfigurationId, Name = setting.Name });
                own.Value = item.Value;
                item.Id = own.Id;
                item.UserId = userId;
            }
            return items;
        }

        public List<HostPanelAccessDto> GetHostPanelAccesses() => HostPanelAccesses.All().Cast<HostPanelAccessDto>().ToList();

        public void UpdateHostPanelAccesses(HostPanelAccessListDto input)
        {
            foreach (var access in input.HostPanelAccesses)
                HostPanelAccesses.Add(Mapper.Map<HostPanelAccessRecord>(access));
        }

        public void DeleteHostPanelAccess(int hostPanelAccessId)
        {
            if (!HostPanelAccesses.Remove(hostPanelAccessId))
                throw new NotFoundException($"No host panel access {hostPanelAccessId}.");
        }

        public Dictionary<int, string> GetAuthSettingTypes() => AuthSettingTypes.ToDictionary(t => t.Key, t => t.Value);

        public int? GetAuthSettingTypeBySectionName(string sectionName) =>
            AuthSettingTypes.Where(t => string.Equals(t.Value, sectionName, StringComparison.OrdinalIgnoreCase)).Select(t => (int?)t.Key).FirstOrDefault();

        public string VerifyAuthSettings(VerifyAuthSettingsDto settings, string userName)
        {
            var section = GetAuthSettingTypeBySectionName(settings.SectionName);
            var missing = settings.ConfigurationItems.Where(i => string.IsNullOrEmpty(i.Value)).Select(i => i.ConfigurationId).ToList();
            if (missing.Count > 0)
                return $"Settings {string.Join(", ", missing)} of section {settings.SectionName} have no value.";
            return Users.All().Any(u => u.UserName == userName) ? $"Sign-in with section {section} works for {userName}." : $"No user {userName}.";
        }

        #endregion

        #region ISettingsTransaction

        public List<SystemEntityDto> GetSystemEntities(string kind, int? parentId = null, string name = null) =>
            SystemEntities.All().Where(e => e.Kind == kind && (parentId == null || e.ParentId == parentId))
                .Where(e => Contains(e.Name, name))
                .Cast<SystemEntityDto>().ToList();

        public int? GetCreditCardTypeId(string creditCardNo) =>
            GetSystemEntities("credit-card-types").FirstOrDefault(t => !string.IsNullOrEmpty(t.Code) && Regex.IsMatch(creditCardNo ?? "", t.Code))?.Id;

        #endregion
    }
}
