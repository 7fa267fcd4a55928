/*
 * Declares Skype Online settings for an organization: privacy, meeting and push-notification
 * configuration as DAL DTOs, allowed and blocked federated domains, and federation settings. The
 * config getters and updaters and the federation update take both organizationId and
 * apiUserProfileId, while the domain members take only the organization id.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365SkypeOrganizationTransaction
    {
        /// <summary>
        /// Each config updater takes the same DTO type that its getter returns, so a value read by
        /// the getter can be changed and sent back.
        /// </summary>
        void UpdatePrivacyConfig(BRARENEX.DAL.Models.SkypeOnlinePrivacyConfigDto input, int organizationId, int apiUserProfileId);
        void UpdateMeetingConfig(BRARENEX.DAL.Models.SkypeOnlineMeetingConfigDto input, int organizationId, int apiUserProfileId);
        void UpdatePushNotificationConfig(BRARENEX.DAL.Models.SkypeOnlinePushNotificationConfigDto input, int organizationId, int apiUserProfileId);
        BRARENEX.DAL.Models.SkypeOnlinePrivacyConfigDto GetOffice365SkypePrivacyConfig(int organizationId, int apiUserProfileId);
        BRARENEX.DAL.Models.SkypeOnlineMeetingConfigDto GetOffice365SkypeMeetingConfig(int organizationId, int apiUserProfileId);
        BRARENEX.DAL.Models.SkypeOnlinePushNotificationConfigDto GetOffice365SkypeOrgNotificationConfig(int organizationId, int apiUserProfileId);
        /// <summary>
        /// Allowed and blocked domains share SkypeOnlineFederatedDomainDto for adding and removing,
        /// and both list getters return it too.
        /// </summary>
        void AddFederatedDomain(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto input);
        void AddBlockedDomain(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto input);
        void RemoveFederatedDomain(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto input);
        void RemoveBlockedDomain(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto input);
        System.Collections.Generic.List<BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto> GetAllowedFederatedDomains(int organizationId);
        System.Collections.Generic.List<BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto> GetBlockedFederatedDomains(int organizationId);
        void UpdateFederationSettings(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederationSettingsDto input, int apiUserProfileId);
    }
}
