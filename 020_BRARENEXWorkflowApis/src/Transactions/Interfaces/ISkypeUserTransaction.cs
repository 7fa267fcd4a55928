/*
 * Declares the Skype user operations: listing an organization's users by SkypeUserTypes or through
 * a search DTO, adding one user or a bulk list, checking bulk feasibility, and reading or deleting
 * a user by id. It also reads and updates the password, general profile, advanced, status,
 * forwarding, telephony and policy settings. Each setter takes the user id and the DTO for one
 * settings area and returns an int rather than the updated DTO, while each reader returns the DTO
 * for its area.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeUserTransaction
    {
        List<BRARENEX.Workflow.Apis.Models.Skype.SkypeUserDto> GetSkypeUsersByOrg(int organizationId, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserTypes userType);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeUserDto AddSkypeUser(BRARENEX.Workflow.Apis.Models.Skype.SkypeUserDto input);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeUserListDetailedDto GetSkypeUsers(BRARENEX.Workflow.Apis.Models.Skype.SkypeUserSearchDto searchDetails);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeUserDto GetSkypeUserById(int skypeUserId);
        int DeleteSkypeUser(int skypeUserId);
        int EditSkypeUserPassword(int userId, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserChangePasswordDto passwordDto);
        int UpdateSkypeUserProperties(int userId, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserGeneralProfileDto userProfileDto);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeUserGeneralProfileDto GetSkypeUserGeneralProfileDetails(int userId);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeUserAdvancedPropertiesDto GetSkypeUserAdvancedSettingsDetails(int userId);
        int UpdateSkypeUserAdvancedSettings(int userId, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserAdvancedPropertiesDto userPropDto);
        int UpdateSkypeUserStatus(int userId, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserStatusDto userStatusDto);
        int UpdateSkypeUserForwardingSettings(int userId, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserForwardingSettingsDto userForwardingDto);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeUserForwardingSettingsDto GetForwardingSettingsByUserId(int userId);
        /// <summary>
        /// The feasibility check and the bulk add take separate DTOs, SkypeBulkUsersFeasibilityDto
        /// and SkypeBulkUsersListDto, and the bulk add returns the same SkypeUserListDetailedDto as
        /// GetSkypeUsers.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Skype.SkypeBulkUsersFeasibilityOutput CheckBulkSkypeUsersFeasibility(BRARENEX.Workflow.Apis.Models.Skype.SkypeBulkUsersFeasibilityDto input);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeUserListDetailedDto AddListOfSkypeUsers(BRARENEX.Workflow.Apis.Models.Skype.SkypeBulkUsersListDto input);
        int UpdateSkypeUserTelephonySettings(int userId, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserTelephonySettingsDto userTelephonySettingsDto);
        int UpdateSkypeUserPolicySettings(int userId, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserPolicySettingsDto userPolicySettingsDto);
    }
}
