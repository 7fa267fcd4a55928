/*
 * Declares the permission and user management calls: checks on whether a user may act, and the
 * server pools, time zones and application services a user can be assigned. It also covers
 * creating, enabling, disabling and deleting users, passwords, profiles and billing profiles. Many
 * calls return object rather than a typed result, so a caller must cast to whatever the
 * implementation supplies, while the user changes return NewUserResult. The list calls report
 * their total through an out parameter beside the returned page.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IUserPermissionsTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ExchangeUserPermissionsResult GetExchangeUserPermissions(int conditionalApiUserId, int organizationId);
        bool ValidatePermission(string vmCreate);
        bool CheckUserWithAllPermissions(int conditionalApiUserId, BRARENEX.Workflow.Apis.Models.Emails.UserPermSearchDto notInheritApiPerm);
        object GetServerRoleRegistrarPools(int serverRoleId);
        /// <summary>
        /// Takes offset and records for the window, out long totalResults, a list of search terms,
        /// a column-to-term dictionary and the user identity string.
        /// </summary>
        object List(int serverRoleId, int userId, int offset, int records, out long totalResults, System.Collections.Generic.List<string> searchTermModel, System.Collections.Generic.Dictionary<string, string> columnSearchDictionary, string userIdentity);
        List<object> GetDistinctUsersIdFromGroup(int receiverId);
        /// <summary>
        /// The pools are passed as a bare object.
        /// </summary>
        object AssignServerPools2User(int userId, object userServerPools, int arg2);
        object GetServerTimZones(int serverRoleId);
        int GetOwner(int apiUserId);
        string GetSiteByUserType(int userApiId);
        /// <summary>
        /// The caller's right on a resource kind of an organization (null: the caller's own): the
        /// string "All" for full access, another string naming why there is none, or the scoped
        /// permission object (a GroupFilterDto, or the request DTO to act with).
        /// </summary>
        object ValidateResourcePermsByType(string appId, string appType, string rootAppType, int? organizationId, string validClientId, int userRole, BRARENEX.Workflow.Apis.Controllers.BaseController controller, int permission = 1, bool resolveOrganization = false);
        
        bool IsManageMailDomainPermissionExists(int currentUserId);
        bool IsAssignUsersExists(int currentUserId);
        /// <summary>
        /// Returns an object and also writes qId through an out parameter, so a caller receives two
        /// values.
        /// </summary>
        object GetImpersonatedUserId(string publicFolderAddress, int apiUserId, int arg2, string asPrimaryDomain, BRARENEX.Workflow.Apis.Models.ExchangeServer.AppPermissions exchangeMailDomainUpdate, out int qId);
        object GetApplicationServicesFromServer(BRARENEX.Workflow.Apis.Models.Skype.SkypeSettingsDto skypeSettings, int arg1, int arg2);
        object GetServerApplicationServices(int serverRoleId);
        /// <summary>
        /// Has the same parameter shape as List and returns the user's assigned application
        /// services.
        /// </summary>
        object ListUserAssignedApplicationServices(int serverRoleId, int userId, int offset, int records, out long totalResults, System.Collections.Generic.List<string> searchTermModel, System.Collections.Generic.Dictionary<string, string> columnSearchDictionary, string userIdentity);
        object AssignApplicationServices2User(int userId, object userApplicationServices);
        object GetUserPermission(int apiUserId, int parentId, bool checkConfig);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult AddNewUser(int apiUserId, BRARENEX.Workflow.Apis.Models.User.AddUserDto input);
        bool IsUserAvailableInPermittedTree(int apiUserId, int userId);
        bool IsUserPermittedForCurrentIISServer(int userId, string currentIISServerType, string currentIISServer);
        int GetOrganizationFromResource(string arg0, int exgMailboxId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult DisableUser(int apiUserId, int userId, BRARENEX.Workflow.Apis.Models.User.UserDisableOptionDto disableOptionDto);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult EnableUser(int apiUserId, int userId);
        void ValidParentUser(int userId, int apiUserId);
        /// <summary>
        /// Takes both the new password and its confirmation as strings.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult ChangePassword(int apiUserId, int userId, string newPassword, string confirmPassword);
        object GetUserDetailsWithRole(int apiUserId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult DeleteUser(int userId, int deletedBy);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult ValidNewUserName(int userId, string userName);
        /// <summary>
        /// Filters by search text, role, status, voice server and whether the user has servers or
        /// databases, and gives the total through out totalCount.
        /// </summary>
        object GetAllUsers(int userId, string searchText, int roleId, int startUserId, int conditionalApiUserId, int associationUserId, out int totalCount, string userStatus, int voiceServerId, bool hasServers, bool hasDatabases);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateUserProfile(int apiUserId, int userId, BRARENEX.Workflow.Apis.Models.User.UserProfileDto input);
        object GetUserProfile(int apiUserId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateUserMicrosoftProfile(int apiUserId, int userId, BRARENEX.Workflow.Apis.Models.User.UserMicrosoftProfileDto input);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult AddBillingProfile(int apiUserId, BRARENEX.Workflow.Apis.Models.BillingConfig.BillingProfileDto input);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateBillingProfile(int apiUserId, BRARENEX.Workflow.Apis.Models.BillingConfig.BillingProfileDto input);
        /// <summary>
        /// The owner and organization ids are nullable, so the check can be asked without either
        /// one.
        /// </summary>
        bool CurrentUserIsAdmin(int conditionalApiUserId, int? ownerId, int? organizationId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateStatusOfBillingProfile(int billingProfileId, bool arg1, int apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult SetDefaultBillingPrfile(int apiUserId, int billingProfileId);
        object GetUserBillingProfileDetails(int apiUserId, int billingProfileId);
        /// <summary>
        /// Billing profiles list in the same way: out totalCount beside the returned object, plus a
        /// profileIdFilter string.
        /// </summary>
        object GetAllBillingProfilesDetails(int apiUserId, string searchText, int startRowId, int userId, int customerId, int conditionalApiUserId, int associationUserId, string profileIdFilter, out int totalCount);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult DeleteBillingProfile(int deletedBy, int billingProfileId);
        /// <summary>
        /// Counts come back as BillingConfig.OperationResult and are chosen by the statstype
        /// string.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.BillingConfig.OperationResult GetAllUsersCounts(int apiUserId, string statstype);
        object GetUserBillingDetails(int apiUserId, int userId);
        object GetUserBillingSetting(int userId, int userId2);
        bool IsUserPermissionAvailable(int apiUserId, string manageAllValues);
    }
}
