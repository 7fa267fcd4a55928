using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365SkypeUserTransaction
    {
        List<BRARENEX.DAL.Models.O365UserDto> GetSkypeUsersFromProvisioning(object clientId, object clientSecret, object tenantId, object domainSuffix);
        object GetO365UserPoliciesAny(int organizationId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicy, object apiUserProfileId);
        object GetO365UserSkypeInfo(int organizationId, int o365UserId, object apiUserProfileId);
        void UpdateO365UsersPasswordInExchangeOnline(int organizationId, int o365UserId, BRARENEX.Workflow.Apis.Models.Office365.Office365UserPasswordDto input, object apiUserProfileId);
        object GetUserAudioVideoStatus(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserAudioVideoSettingsDto userAudioVideoSettingsDto, object apiUserProfileId);
        void AddUpdateUserAudioVideoStatus(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserAudioVideoSettingsDto userAudioVideoSettingsDto, object apiUserProfileId);
        void AssignVoicePolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, object apiUserProfileId);
        void AssignDialPlanPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, object apiUserProfileId);
        void AssignConferencingPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, object apiUserProfileId);
        void AssignExternalAccessPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, object apiUserProfileId);
        void AssignArchivingPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, object apiUserProfileId);
        void AssignLocationPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, object apiUserProfileId);
        void AssignClientPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, object apiUserProfileId);
        void AssignMobilityPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, object apiUserProfileId);
    }
}
