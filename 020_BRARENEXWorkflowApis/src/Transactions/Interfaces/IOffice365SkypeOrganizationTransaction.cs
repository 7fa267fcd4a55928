namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365SkypeOrganizationTransaction
    {
        void UpdatePrivacyConfig(BRARENEX.DAL.Models.SkypeOnlinePrivacyConfigDto input, int organizationId, int apiUserProfileId);
        void UpdateMeetingConfig(BRARENEX.DAL.Models.SkypeOnlineMeetingConfigDto input, int organizationId, int apiUserProfileId);
        void UpdatePushNotificationConfig(BRARENEX.DAL.Models.SkypeOnlinePushNotificationConfigDto input, int organizationId, int apiUserProfileId);
        object GetOffice365SkypePrivacyConfig(int organizationId, int apiUserProfileId);
        object GetOffice365SkypeMeetingConfig(int organizationId, int apiUserProfileId);
        object GetOffice365SkypeOrgNotificationConfig(int organizationId, int apiUserProfileId);
        void AddFederatedDomain(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto input);
        void AddBlockedDomain(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto input);
        void RemoveFederatedDomain(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto input);
        void RemoveBlockedDomain(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederatedDomainDto input);
        object GetAllowedFederatedDomains(int organizationId);
        object GetBlockedFederatedDomains(int organizationId);
        void UpdateFederationSettings(int organizationId, BRARENEX.DAL.Models.SkypeOnlineFederationSettingsDto input, int apiUserProfileId);
    }
}
