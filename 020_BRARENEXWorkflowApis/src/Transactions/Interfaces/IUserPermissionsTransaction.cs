using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IUserPermissionsTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ExchangeUserPermissionsResult GetExchangeUserPermissions(object conditionalApiUserId, int organizationId);
        bool ValidatePermission(object vmCreate);
        object CheckUserWithAllPermissions(object conditionalApiUserId, BRARENEX.Workflow.Apis.Models.Emails.UserPermSearchDto notInheritApiPerm);
        object GetServerRoleRegistrarPools(int serverRoleId);
        object List(int serverRoleId, int userId, object offset, object records, out long totalResults, object searchTermModel, object columnSearchDictionary, object userIdentity);
        List<object> GetDistinctUsersIdFromGroup(object receiverId);
        object AssignServerPools2User(int userId, object userServerPools, object arg2);
        object GetServerTimZones(int serverRoleId);
        object GetOwner(object apiUserId);
        string GetSiteByUserType(object userApiId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> ValidateResourcePermsByType(object appId, object appType, object rootAppType, int organizationId, object validClientId, object userRole, BRARENEX.Workflow.Apis.Controllers.Office365MailContactController arg6);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> ValidateResourcePermsByType(object appId, object appType, object rootAppType, int arg3, object validClientId, object userRole, BRARENEX.Workflow.Apis.Controllers.Office365MailContactController arg6, int arg7, bool arg8);
        bool IsManageMailDomainPermissionExists(object currentUserId);
        bool IsAssignUsersExists(object currentUserId);
        object GetImpersonatedUserId(object publicFolderAddress, object apiUserId, object arg2, object asPrimaryDomain, object exchangeMailDomainUpdate, out int qId);
        object GetApplicationServicesFromServer(BRARENEX.Workflow.Apis.Models.Skype.SkypeSettingsDto skypeSettings, int arg1, object arg2);
        object GetServerApplicationServices(int serverRoleId);
        object ListUserAssignedApplicationServices(int serverRoleId, int userId, object offset, object records, out long totalResults, object searchTermModel, object columnSearchDictionary, object userIdentity);
        object AssignApplicationServices2User(int userId, object userApplicationServices);
        object GetUserPermission(object apiUserId, object parentId, bool checkConfig);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult AddNewUser(object apiUserId, BRARENEX.Workflow.Apis.Models.User.AddUserDto input);
        bool IsUserAvailableInPermittedTree(int apiUserId, int userId);
        bool IsUserPermittedForCurrentIISServer(int userId, object currentIISServerType, object currentIISServer);
        int GetOrganizationFromResource(string arg0, int exgMailboxId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult DisableUser(int apiUserId, int userId, BRARENEX.Workflow.Apis.Models.User.UserDisableOptionDto disableOptionDto);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult EnableUser(int apiUserId, int userId);
        void ValidParentUser(int userId, object apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult ChangePassword(object apiUserId, int userId, object newPassword, object confirmPassword);
        object GetUserDetailsWithRole(object apiUserId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult DeleteUser(int userId, int deletedBy);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult ValidNewUserName(object userId, string userName);
        object GetAllUsers(object userId, object searchText, object roleId, object startUserId, object conditionalApiUserId, object associationUserId, out int totalCount, object userStatus, object voiceServerId, object hasServers, object hasDatabases);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateUserProfile(int apiUserId, int userId, BRARENEX.Workflow.Apis.Models.User.UserProfileDto input);
        object GetUserProfile(object apiUserId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateUserMicrosoftProfile(int apiUserId, int userId, BRARENEX.Workflow.Apis.Models.User.UserMicrosoftProfileDto input);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult AddBillingProfile(object apiUserId, BRARENEX.Workflow.Apis.Models.BillingConfig.BillingProfileDto input);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateBillingProfile(object apiUserId, BRARENEX.Workflow.Apis.Models.BillingConfig.BillingProfileDto input);
        bool CurrentUserIsAdmin(object conditionalApiUserId, object ownerId, object organizationId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateStatusOfBillingProfile(int billingProfileId, bool arg1, object apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult SetDefaultBillingPrfile(object apiUserId, int billingProfileId);
        object GetUserBillingProfileDetails(object apiUserId, int billingProfileId);
        object GetAllBillingProfilesDetails(object apiUserId, object searchText, object startRowId, object userId, object customerId, object conditionalApiUserId, object associationUserId, object profileIdFilter, out int totalCount);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult DeleteBillingProfile(int deletedBy, int billingProfileId);
        BRARENEX.Workflow.Apis.Models.BillingConfig.OperationResult GetAllUsersCounts(object apiUserId, string statstype);
        object GetUserBillingDetails(object apiUserId, int userId);
        object GetUserBillingSetting(object userId, int userId2);
        bool IsUserPermissionAvailable(int apiUserId, object manageAllValues);
    }
}
