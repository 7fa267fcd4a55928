// Stand-in for the control panel's backend (see InMemoryBackend.cs): Office 365 organizations'
// mail domains, subscriptions, users and their Skype for Business settings, as the actions hand
// them in (Microsoft's services are not reached).
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.DAL.Models;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.Office365;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.SharePointServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend
    {
        /// <summary>The mail domains of the organizations' mail services.</summary>
        public Table<ExchangeMailDomainRecord> ExchangeMailDomains { get; } = new Table<ExchangeMailDomainRecord>();

        private ExchangeMailDomainRecord ExchangeMailDomain(int apiUserId, int id) =>
            ExchangeMailDomains.Find(id) is ExchangeMailDomainRecord d && (apiUserId == 0 || d.OwnerId == apiUserId) ? d : throw new NotFoundException($"Mail domain {id} was not found.");

        public Office365MailDomainDto AddOffice365MailDomain(int apiUserId, Office365MailDomainDto input)
        {
            if (ExchangeMailDomains.All().Any(d => string.Equals(d.MailDomain, input.MailDomain, StringComparison.OrdinalIgnoreCase)))
                throw new ConflictException($"The mail domain {input.MailDomain} is in use.");
            var domain = ExchangeMailDomains.Add(new ExchangeMailDomainRecord
            {
                OwnerId = apiUserId,
                OrganizationId = input.OrganizationId,
                MailDomain = input.MailDomain,
                // The TXT record that proves the domain is the organization's.
                DnsRecord = "MS=ms" + Math.Abs(Guid.NewGuid().GetHashCode())
            });
            return domain.ToDto();
        }

        public void DeleteOffice365MailDomain(int apiUserId, int exgMaildomainId) => ExchangeMailDomains.Remove(ExchangeMailDomain(apiUserId, exgMaildomainId).Id);

        public Office365MailDomainDto VerifyOffice365MailDomain(int apiUserId, int exgMaildomainId)
        {
            var domain = ExchangeMailDomain(apiUserId, exgMaildomainId);
            domain.IsVerified = true;
            return domain.ToDto();
        }

        public string GetOffice365MailDomainDnsRecord(int apiUserId, int exgMaildomainId) => ExchangeMailDomain(apiUserId, exgMaildomainId).DnsRecord;
    }

    public partial class InMemoryBackend : IO365SubscriptionTransaction, IO365UserTransaction, IMicrosoftAzureTransaction, IOffice365SharePointSiteTransaction,
        IOffice365SkypeOrganizationTransaction, IOffice365SkypeUserTransaction
    {
        public Table<SubscriptionRecord> Subscriptions { get; } = new Table<SubscriptionRecord>();
        public Table<O365UserRecord> O365Users { get; } = new Table<O365UserRecord>();
        /// <summary>What the organizations' Office 365 services hold: settings by type and named lists.</summary>
        public Dictionary<int, RecipientRecord> O365Organizations { get; } = new Dictionary<int, RecipientRecord>();
        /// <summary>The site templates of SharePoint farms (by server role) and of SharePoint Online (by organization).</summary>
        public Table<WebTemplateRecord> WebTemplates { get; } = new Table<WebTemplateRecord>();

        private RecipientRecord O365Organization(int organizationId) =>
            O365Organizations.TryGetValue(organizationId, out var o) ? o : O365Organizations[organizationId] = new RecipientRecord { Id = organizationId, OrganizationId = organizationId };

        private O365UserRecord O365User(int organizationId, int userId) =>
            O365Users.Find(userId) is O365UserRecord u && (organizationId == 0 || u.User.OrganizationId == organizationId) ? u : throw new NotFoundException($"Office 365 user {userId} was not found.");

        // Organizations (of InMemoryBackend.Access.cs) as Office 365 sees them

        public List<O365OrganizationDto> GetAllO365Organizations(O365OrganizationSearchDto orgSearch, int apiUserProfileId) =>
            Organizations.All().Where(o => (apiUserProfileId == 0 || o.ApiUserId == apiUserProfileId)
                && Contains(o.OrganizationName, orgSearch.OrganizationName))
                .Cast<O365OrganizationDto>().ToList();

        /// <summary>The public folder mailboxes (of any Exchange server role) assigned to the organization's owner.</summary>
        public List<ExchangePfMailboxDto> GetPfMailboxes(int organizationId, int apiUserProfileId) =>
            ExchangeRoles.Values.SelectMany(r => r.PfMailboxes).Where(m => m.UserId == Organization(organizationId).ApiUserId).ToList();

        // Subscriptions

        private SubscriptionRecord Subscription(int id) => Subscriptions.Find(id) ?? throw new NotFoundException($"Subscription {id} was not found.");

        List<SubscriptionDto> IO365SubscriptionTransaction.GetAll(int apiUserProfileId) => Subscriptions.All().Where(s => s.OwnerId == apiUserProfileId).Select(s => s.Subscription).ToList();

        void IO365SubscriptionTransaction.Add(SubscriptionDto input, int apiUserProfileId)
        {
            input.IsActive = true;
            input.Id = Subscriptions.Add(new SubscriptionRecord { OwnerId = apiUserProfileId, Subscription = input }).Id;
        }

        void IO365SubscriptionTransaction.Update(SubscriptionDto input, int apiUserProfileId)
        {
            var record = Subscription(input.Id);
            input.IsActive = record.Subscription.IsActive;
            record.Subscription = input;
        }

        public SubscriptionDto GetSubscriptionById(int subscriptionId) => Subscription(subscriptionId).Subscription;
        void IO365SubscriptionTransaction.UpdateFlag(int subscriptionId, bool isActive, int apiUserProfileId) => Subscription(subscriptionId).Subscription.IsActive = isActive;

        /// <summary>
        /// Whether a subscription holds what deploying Exchange into it takes: the tenant, the
        /// application's credentials, the resource group and region.
        /// </summary>
        public List<ValidationSummary> ValidateExcahangeSpecificSubscription(SubscriptionDto subscription, int apiUserProfileId, int organizationId)
        {
            var settings = new Dictionary<string, string>
            {
                ["Tenant"] = subscription.TenantId, ["Application client id"] = subscription.AppClientId, ["Application client secret"] = subscription.AppClientSecret,
                ["Resource group"] = subscription.ResourceGroup, ["Region"] = subscription.Region
            };
            return settings.Select(setting => new ValidationSummary
            {
                Task = "Check the subscription's " + setting.Key.ToLowerInvariant(),
                Description = setting.Key + (string.IsNullOrEmpty(setting.Value) ? " is missing." : " is set."),
                Result = (string.IsNullOrEmpty(setting.Value) ? ValidationResult.Failed : ValidationResult.Passed).GetStringValue(),
                SubscriptionId = subscription.Id,
                OrganizationId = organizationId
            }).ToList();
        }

        // Users of the organizations' tenants

        /// <summary>The users the tenant of the domain has (those saved with an address of it); Skype for Business's are its administrators'.</summary>
        public List<O365UserDto> GetUsersFromProvisioning(string clientId, string clientSecret, string tenantId, string domainSuffix) => TenantUsers(domainSuffix, false);

        public List<O365UserDto> GetSkypeUsersFromProvisioning(string clientId, string clientSecret, string tenantId, string domainSuffix) => TenantUsers(domainSuffix, true);

        private List<O365UserDto> TenantUsers(string domainSuffix, bool skype) =>
            O365Users.All().Select(u => u.User).Where(u => u.UserName != null && u.UserName.EndsWith("@" + domainSuffix, StringComparison.OrdinalIgnoreCase)
                && (u.UserType == UserType.SfbAdmin.GetStringValue()) == skype).ToList();

        public void SaveO365User(O365UserDto input, int apiUserProfileId, out string message)
        {
            var existing = O365Users.All().FirstOrDefault(u => string.Equals(u.User.UserName, input.UserName, StringComparison.OrdinalIgnoreCase));
            input.Licenses = input.Licenses ?? existing?.User.Licenses ?? new List<string>();
            input.Id = O365Users.Add(new O365UserRecord { Id = existing?.Id ?? 0, User = input, Skype = existing?.Skype ?? new RecipientRecord() }).Id;
            message = existing == null ? $"User {input.UserName} added." : $"User {input.UserName} updated.";
        }

        public void UpdateO365UserLicense(int userId, O365UpdateLicenseDto input, int apiUserProfileId)
        {
            var licenses = O365User(0, userId).User.Licenses;
            licenses.AddRange((input.Licenses ?? new List<string>()).Except(licenses));
        }

        public void RemoveO365UserLicense(int userId, O365UpdateLicenseDto input, int apiUserProfileId) =>
            O365User(0, userId).User.Licenses.RemoveAll(l => input.Licenses?.Contains(l) == true);

        void IO365UserTransaction.Delete(int userId) => O365Users.Remove(O365User(0, userId).Id);
        public O365UserDto GetO365User(int o365UserId, int apiUserProfileId) => O365User(0, o365UserId).User;

        public List<O365UserDto> GetO365Users(int organizationId, O365UserSearchDto searchDto, int apiUserProfileId) =>
            O365Users.All().Select(u => u.User).Where(u => u.OrganizationId == organizationId
                && Contains(u.UserName, searchDto?.Search)).ToList();

        public List<SharePointWebTemplateDto> GetOffice365WebTemplates(SharePointGetWebTemplateDto webTemplateDto, int apiUserProfileId) =>
            WebTemplates.All().Where(t => t.OrganizationId == webTemplateDto.OrganizationId && (string.IsNullOrEmpty(webTemplateDto.LocaleId) || t.Template.LocaleId == webTemplateDto.LocaleId))
                .Select(t => t.Template).ToList();

        // Skype for Business Online of the organizations and their users

        public void UpdatePrivacyConfig(SkypeOnlinePrivacyConfigDto input, int organizationId, int apiUserProfileId) => O365Organization(organizationId).Settings[typeof(SkypeOnlinePrivacyConfigDto)] = input;
        public void UpdateMeetingConfig(SkypeOnlineMeetingConfigDto input, int organizationId, int apiUserProfileId) => O365Organization(organizationId).Settings[typeof(SkypeOnlineMeetingConfigDto)] = input;
        public void UpdatePushNotificationConfig(SkypeOnlinePushNotificationConfigDto input, int organizationId, int apiUserProfileId) => O365Organization(organizationId).Settings[typeof(SkypeOnlinePushNotificationConfigDto)] = input;
        public SkypeOnlinePrivacyConfigDto GetOffice365SkypePrivacyConfig(int organizationId, int apiUserProfileId) => O365Organization(organizationId).Setting<SkypeOnlinePrivacyConfigDto>();
        public SkypeOnlineMeetingConfigDto GetOffice365SkypeMeetingConfig(int organizationId, int apiUserProfileId) => O365Organization(organizationId).Setting<SkypeOnlineMeetingConfigDto>();
        public SkypeOnlinePushNotificationConfigDto GetOffice365SkypeOrgNotificationConfig(int organizationId, int apiUserProfileId) => O365Organization(organizationId).Setting<SkypeOnlinePushNotificationConfigDto>();
        public void AddFederatedDomain(int organizationId, SkypeOnlineFederatedDomainDto input) => ChangeDomains(organizationId, "AllowedDomains", input, true);
        public void AddBlockedDomain(int organizationId, SkypeOnlineFederatedDomainDto input) => ChangeDomains(organizationId, "BlockedDomains", input, true);
        public void RemoveFederatedDomain(int organizationId, SkypeOnlineFederatedDomainDto input) => ChangeDomains(organizationId, "AllowedDomains", input, false);
        public void RemoveBlockedDomain(int organizationId, SkypeOnlineFederatedDomainDto input) => ChangeDomains(organizationId, "BlockedDomains", input, false);
        public List<SkypeOnlineFederatedDomainDto> GetAllowedFederatedDomains(int organizationId) => Domains(organizationId, "AllowedDomains").ToList();
        public List<SkypeOnlineFederatedDomainDto> GetBlockedFederatedDomains(int organizationId) => Domains(organizationId, "BlockedDomains").ToList();
        public void UpdateFederationSettings(int organizationId, SkypeOnlineFederationSettingsDto input, int apiUserProfileId) => O365Organization(organizationId).Settings[typeof(SkypeOnlineFederationSettingsDto)] = input;

        /// <summary>The domains an organization's users may (AllowedDomains) or may not (BlockedDomains) federate with, by organization and list.</summary>
        public Dictionary<string, List<SkypeOnlineFederatedDomainDto>> FederatedDomains { get; } = new Dictionary<string, List<SkypeOnlineFederatedDomainDto>>();

        private List<SkypeOnlineFederatedDomainDto> Domains(int organizationId, string list) =>
            FederatedDomains.TryGetValue(organizationId + "/" + list, out var domains) ? domains : FederatedDomains[organizationId + "/" + list] = new List<SkypeOnlineFederatedDomainDto>();

        private void ChangeDomains(int organizationId, string list, SkypeOnlineFederatedDomainDto input, bool add)
        {
            var domains = Domains(organizationId, list);
            domains.RemoveAll(d => string.Equals(d.DomainName, input.DomainName, StringComparison.OrdinalIgnoreCase));
            if (add)
                domains.Add(input);
        }

        /// <summary>The policies assigned to the organization's users (those named like the filter's when it names one).</summary>
        public List<SkypeOnlineUserPolicyDto> GetO365UserPoliciesAny(int organizationId, SkypeOnlineUserPolicyDto userPolicy, int apiUserProfileId) =>
            O365Users.All().Where(u => u.User.OrganizationId == organizationId).SelectMany(u => u.Policies.Values)
                .Where(p => string.IsNullOrEmpty(userPolicy?.PolicyName) || p.PolicyName == userPolicy.PolicyName).ToList();

        public Dictionary<string, SkypeOnlineUserPolicyDto> GetO365UserSkypeInfo(int organizationId, int o365UserId, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies;
        public void UpdateO365UsersPasswordInExchangeOnline(int organizationId, int o365UserId, Office365UserPasswordDto input, int apiUserProfileId) => O365User(organizationId, o365UserId).User.Password = input.Password;
        public SkypeOnlineUserAudioVideoSettingsDto GetUserAudioVideoStatus(int organizationId, int o365UserId, SkypeOnlineUserAudioVideoSettingsDto userAudioVideoSettingsDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Skype.Setting<SkypeOnlineUserAudioVideoSettingsDto>();
        public void AddUpdateUserAudioVideoStatus(int organizationId, int o365UserId, SkypeOnlineUserAudioVideoSettingsDto userAudioVideoSettingsDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Skype.Settings[typeof(SkypeOnlineUserAudioVideoSettingsDto)] = userAudioVideoSettingsDto;
        public void AssignVoicePolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies["Voice"] = userPolicyDto;
        public void AssignDialPlanPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies["DialPlan"] = userPolicyDto;
        public void AssignConferencingPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies["Conferencing"] = userPolicyDto;
        public void AssignExternalAccessPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies["ExternalAccess"] = userPolicyDto;
        public void AssignArchivingPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies["Archiving"] = userPolicyDto;
        public void AssignLocationPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies["Location"] = userPolicyDto;
        public void AssignClientPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies["Client"] = userPolicyDto;
        public void AssignMobilityPolicyToUser(int organizationId, int o365UserId, SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId) => O365User(organizationId, o365UserId).Policies["Mobility"] = userPolicyDto;
    }

    public class SubscriptionRecord : IRecord
    {
        public int Id { get; set; }
        public int OwnerId { get; set; }
        public SubscriptionDto Subscription { get; set; }
    }

    /// <summary>
    /// A user of an Office 365 tenant, the Skype for Business policies assigned to it (by kind) and
    /// its other Skype settings.
    /// </summary>
    public class O365UserRecord : IRecord
    {
        public int Id { get => User.Id; set => User.Id = value; }
        public O365UserDto User { get; set; } = new O365UserDto();
        public Dictionary<string, SkypeOnlineUserPolicyDto> Policies { get; } = new Dictionary<string, SkypeOnlineUserPolicyDto>();
        public RecipientRecord Skype { get; set; } = new RecipientRecord();
    }

    public class WebTemplateRecord : IRecord
    {
        public int Id { get; set; }
        public int ServerRoleId { get; set; }
        public int OrganizationId { get; set; }
        public SharePointWebTemplateDto Template { get; set; }
    }

    /// <summary>
    /// A mail domain of an organization and the DNS record that verifies it.
    /// </summary>
    public class ExchangeMailDomainRecord : IRecord
    {
        public int Id { get; set; }
        public int OwnerId { get; set; }
        public int OrganizationId { get; set; }
        public string MailDomain { get; set; }
        public bool IsVerified { get; set; }
        public string DnsRecord { get; set; }

        public Office365MailDomainDto ToDto() => new Office365MailDomainDto { ExgMailDomainId = Id, OrganizationId = OrganizationId, MailDomain = MailDomain, IsVerified = IsVerified, DnsRecord = DnsRecord };
    }
}
