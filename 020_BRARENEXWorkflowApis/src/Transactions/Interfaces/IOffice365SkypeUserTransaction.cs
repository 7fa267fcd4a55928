/*
 * Declares Skype Online operations on single Office 365 users: reading users and policies, setting
 * the password and audio/video settings, and assigning policies of several kinds. Apart from the
 * first member, a user is addressed by organizationId plus o365UserId, together with the
 * apiUserProfileId of the caller.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365SkypeUserTransaction
    {
        /// <summary>
        /// Unlike the other members, it takes application credentials, a tenant id and a domain
        /// suffix instead of an organization id, and returns O365UserDto records.
        /// </summary>
        List<BRARENEX.DAL.Models.O365UserDto> GetSkypeUsersFromProvisioning(string clientId, string clientSecret, string tenantId, string domainSuffix);
        /// <summary>
        /// A SkypeOnlineUserPolicyDto goes in as the query, and a list of the same type comes back.
        /// </summary>
        List<BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto> GetO365UserPoliciesAny(int organizationId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicy, int apiUserProfileId);
        /// <summary>
        /// The result maps string keys to policy DTOs.
        /// </summary>
        Dictionary<string, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto> GetO365UserSkypeInfo(int organizationId, int o365UserId, int apiUserProfileId);
        void UpdateO365UsersPasswordInExchangeOnline(int organizationId, int o365UserId, BRARENEX.Workflow.Apis.Models.Office365.Office365UserPasswordDto input, int apiUserProfileId);
        /// <summary>
        /// The getter also takes a settings DTO as input, and it returns the same type that the
        /// add-or-update member takes.
        /// </summary>
        BRARENEX.DAL.Models.SkypeOnlineUserAudioVideoSettingsDto GetUserAudioVideoStatus(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserAudioVideoSettingsDto userAudioVideoSettingsDto, int apiUserProfileId);
        void AddUpdateUserAudioVideoStatus(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserAudioVideoSettingsDto userAudioVideoSettingsDto, int apiUserProfileId);
        /// <summary>
        /// The eight Assign…PolicyToUser members share one signature, so the signature tells the
        /// policy kinds apart only by which member is called.
        /// </summary>
        void AssignVoicePolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId);
        void AssignDialPlanPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId);
        void AssignConferencingPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId);
        void AssignExternalAccessPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId);
        void AssignArchivingPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId);
        void AssignLocationPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId);
        void AssignClientPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId);
        void AssignMobilityPolicyToUser(int organizationId, int o365UserId, BRARENEX.DAL.Models.SkypeOnlineUserPolicyDto userPolicyDto, int apiUserProfileId);
    }
}
