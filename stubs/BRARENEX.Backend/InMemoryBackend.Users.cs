// Stand-in for the control panel's backend (see InMemoryBackend.cs): the panel's users, their tree
// (each user under its parent), profiles, billing profiles, passwords and permissions.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.Workflow.Apis.Controllers;
using BRARENEX.Workflow.Apis.Models.BillingConfig;
using BRARENEX.Workflow.Apis.Models.Emails;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Skype;
using BRARENEX.Workflow.Apis.Models.User;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public class BillingProfileRecord : BillingProfileDto, IRecord
    {
    }

    public partial class InMemoryBackend : IUserPermissionsTransaction, IUserTransaction
    {
        public Table<BillingProfileRecord> BillingProfiles { get; } = new Table<BillingProfileRecord>();
        /// <summary>Permission keys (such as "VmCreate") taken away from the panel's users.</summary>
        public HashSet<string> DeniedPermissions { get; } = new HashSet<string>();
        /// <summary>The organization of each resource, by "resource kind/resource id".</summary>
        public ConcurrentDictionary<string, int> ResourceOrganizations { get; } = new ConcurrentDictionary<string, int>();
        /// <summary>What is assigned to a user on a server role, by "user/server role/kind".</summary>
        public ConcurrentDictionary<string, object> UserAssignments { get; } = new ConcurrentDictionary<string, object>();

        private static bool IsAdminRole(int roleId) => roleId == DefaultRoleNames.SuperAdmin || roleId == DefaultRoleNames.Administrator;

        /// <summary>The user and everyone under it; an administrator's tree is every user.</summary>
        private List<UserRecord> Tree(int userId)
        {
            var user = Users.Find(userId);
            if (user == null)
                return new List<UserRecord>();
            if (IsAdminRole(user.RoleId))
                return Users.All();
            var tree = new List<UserRecord> { user };
            for (var i = 0; i < tree.Count; i++)
                tree.AddRange(Users.All().Where(u => u.ParentId == tree[i].Id && !tree.Contains(u)));
            return tree;
        }

        private bool InTree(int apiUserId, int userId) => Tree(apiUserId).Any(u => u.Id == userId);

        /// <summary>Whether the records of the user are the caller's to see: 0 (an administrator) sees all, else the user's tree.</summary>
        private bool Sees(int conditionalApiUserId, int userId) => conditionalApiUserId == 0 || InTree(conditionalApiUserId, userId);

        private static NewUserResult Succeeded(UserRecord user) => new NewUserResult { IsSucceeded = true, Record = Mapper.Map<Record>(user) };

        private static NewUserResult Failed(string message) => new NewUserResult { IsSucceeded = false, Messages = message };

        private NewUserResult WithUser(int apiUserId, int userId, Action<UserRecord> change)
        {
            var user = Users.Find(userId);
            if (user == null || !InTree(apiUserId, userId))
                return Failed($"User {userId} is not in your permitted tree.");
            change(user);
            return Succeeded(user);
        }

        private static UserDto ToDto(UserRecord user) => user == null ? null : Mapper.Map<UserDto>(user);

        #region IUserPermissionsTransaction

        public ExchangeUserPermissionsResult GetExchangeUserPermissions(int conditionalApiUserId, int organizationId) => new ExchangeUserPermissionsResult
        {
            CanManageOrganization = conditionalApiUserId == 0 || Organizations.Find(organizationId) is OrganizationRecord org && InTree(conditionalApiUserId, org.ApiUserId)
        };

        public bool ValidatePermission(string vmCreate) => !DeniedPermissions.Contains(vmCreate);

        public bool CheckUserWithAllPermissions(int conditionalApiUserId, UserPermSearchDto notInheritApiPerm) =>
            conditionalApiUserId == 0 || Users.Find(conditionalApiUserId)?.Scopes.Contains(notInheritApiPerm?.KeyConstant?.ToString()) == true;

        public object GetServerRoleRegistrarPools(int serverRoleId) =>
            Servers.All().Where(s => s.Roles.Any(r => r.ServerRoleId == serverRoleId)).SelectMany(s => s.RegistrarPools).ToList();

        private List<object> Assigned(string kind, int serverRoleId, int userId, int offset, int records, out long totalResults)
        {
            var items = UserAssignments.TryGetValue($"{userId}/{serverRoleId}/{kind}", out var value) && value is System.Collections.IEnumerable list
                ? list.Cast<object>().ToList() : new List<object>();
            totalResults = items.Count;
            return items.Skip(offset).Take(records > 0 ? records : items.Count).ToList();
        }

        public object List(int serverRoleId, int userId, int offset, int records, out long totalResults, List<string> searchTermModel, Dictionary<string, string> columnSearchDictionary, string userIdentity) =>
            Assigned("pools", serverRoleId, userId, offset, records, out totalResults);

        public List<object> GetDistinctUsersIdFromGroup(int receiverId) => Tree(receiverId).Where(u => u.Id != receiverId).Select(u => (object)u.Id).Distinct().ToList();

        public object AssignServerPools2User(int userId, object userServerPools, int arg2)
        {
            UserAssignments[$"{userId}/0/pools"] = userServerPools;
            return userServerPools;
        }

        public object GetServerTimZones(int serverRoleId) =>
            Servers.All().Where(s => s.Roles.Any(r => r.ServerRoleId == serverRoleId)).SelectMany(s => s.Settings).Where(k => k.Key.StartsWith("TimeZone", StringComparison.OrdinalIgnoreCase)).ToList();

        public int GetOwner(int apiUserId)
        {
            var user = Users.Find(apiUserId);
            return user?.ParentId > 0 && !IsAdminRole(user.RoleId) && user.RoleId != DefaultRoleNames.Reseller ? user.ParentId.Value : apiUserId;
        }

        public string GetSiteByUserType(int userApiId) => Users.Find(userApiId)?.Site;

        public object ValidateResourcePermsByType(string appId, string appType, string rootAppType, int? organizationId, string validClientId, int userRole, BaseController controller, int permission = 1, bool resolveOrganization = false)
        {
            if (IsAdminRole(userRole) || organizationId == null)
                return "All";
            var org = Organizations.Find(organizationId.Value);
            return org != null && InTree(controller.ApiUserId, org.ApiUserId) ? "All" : $"No permission on organization {organizationId}.";
        }

        public bool IsManageMailDomainPermissionExists(int currentUserId) => Users.Find(currentUserId) is UserRecord u && (IsAdminRole(u.RoleId) || u.Scopes.Contains("ManageMailDomain"));

        public bool IsAssignUsersExists(int currentUserId) => Users.Find(currentUserId) is UserRecord u && (IsAdminRole(u.RoleId) || u.Scopes.Contains("AssignUsers"));

        public object GetImpersonatedUserId(string publicFolderAddress, int apiUserId, int arg2, string asPrimaryDomain, AppPermissions exchangeMailDomainUpdate, out int qId)
        {
            qId = 0;
            return Organizations.Find(arg2)?.ApiUserId ?? apiUserId;
        }

        public object GetApplicationServicesFromServer(SkypeSettingsDto skypeSettings, int arg1, int arg2) =>
            Servers.All().SelectMany(s => s.Settings).Where(k => k.Key.StartsWith("ApplicationService", StringComparison.OrdinalIgnoreCase)).ToList();

        public object GetServerApplicationServices(int serverRoleId) =>
            Servers.All().Where(s => s.Roles.Any(r => r.ServerRoleId == serverRoleId)).SelectMany(s => s.Settings)
                .Where(k => k.Key.StartsWith("ApplicationService", StringComparison.OrdinalIgnoreCase)).ToList();

        public object ListUserAssignedApplicationServices(int serverRoleId, int userId, int offset, int records, out long totalResults, List<string> searchTermModel, Dictionary<string, string> columnSearchDictionary, string userIdentity) =>
            Assigned("services", serverRoleId, userId, offset, records, out totalResults);

        public object AssignApplicationServices2User(int userId, object userApplicationServices)
        {
            UserAssignments[$"{userId}/0/services"] = userApplicationServices;
            return userApplicationServices;
        }

        public object GetUserPermission(int apiUserId, int parentId, bool checkConfig) => InTree(apiUserId, parentId) ? ToDto(Users.Find(parentId)) : null;

        public NewUserResult AddNewUser(int apiUserId, AddUserDto input)
        {
            var name = ValidNewUserName(apiUserId, input.UserName);
            if (!name.IsSucceeded)
                return name;
            var user = Mapper.Map<UserRecord>(input);
            user.Id = 0;
            user.ParentId = input.ParentId > 0 ? input.ParentId : apiUserId;
            user.RoleId = input.RoleId > 0 ? input.RoleId : DefaultRoleNames.User;
            user.CustomerId = Users.Find(user.ParentId.Value)?.CustomerId ?? 0;
            user.SetupDate = DateTime.UtcNow;
            return Succeeded(Users.Add(user));
        }

        public bool IsUserAvailableInPermittedTree(int apiUserId, int userId) => InTree(apiUserId, userId);

        public bool IsUserPermittedForCurrentIISServer(int userId, string currentIISServerType, string currentIISServer) => Users.Find(userId) != null;

        public int GetOrganizationFromResource(string arg0, int exgMailboxId) => ResourceOrganizations.TryGetValue($"{arg0}/{exgMailboxId}", out var id) ? id : Recipients.Find(exgMailboxId)?.OrganizationId ?? 0;

        public NewUserResult DisableUser(int apiUserId, int userId, UserDisableOptionDto disableOptionDto) =>
            WithUser(apiUserId, userId, user =>
            {
                foreach (var u in disableOptionDto?.DisableChildUsers == true ? Tree(userId) : new List<UserRecord> { user })
                    u.Status = "Disabled";
            });

        public NewUserResult EnableUser(int apiUserId, int userId) => WithUser(apiUserId, userId, user => user.Status = "Active");

        public void ValidParentUser(int userId, int apiUserId)
        {
            if (!InTree(apiUserId, userId))
                throw new UnauthorizedAccessException($"User {userId} is not under user {apiUserId}.");
        }

        public NewUserResult ChangePassword(int apiUserId, int userId, string newPassword, string confirmPassword) =>
            string.IsNullOrEmpty(newPassword) || newPassword != confirmPassword
                ? Failed("The new password and its confirmation differ.")
                : WithUser(apiUserId, userId, user => user.Password = newPassword);

        public object GetUserDetailsWithRole(int apiUserId, int userId) =>
            InTree(apiUserId, userId) && Users.Find(userId) is UserRecord u ? new { User = ToDto(u), Role = RoleName(u.RoleId), u.Status } : null;

        public NewUserResult DeleteUser(int userId, int deletedBy)
        {
            if (userId == deletedBy)
                return Failed("You can't delete yourself.");
            if (Users.All().Any(u => u.ParentId == userId))
                return Failed("The user has users under it.");
            return WithUser(deletedBy, userId, user => Users.Remove(user.Id));
        }

        public NewUserResult ValidNewUserName(int userId, string userName) =>
            string.IsNullOrWhiteSpace(userName) ? Failed("A user name is required.")
            : Users.All().Any(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase)) ? Failed($"User name {userName} is taken.")
            : new NewUserResult { IsSucceeded = true };

        public object GetAllUsers(int userId, string searchText, int roleId, int startUserId, int conditionalApiUserId, int associationUserId, out int totalCount, string userStatus, int voiceServerId, bool hasServers, bool hasDatabases)
        {
            var users = Tree(conditionalApiUserId > 0 ? conditionalApiUserId : userId)
                .Where(u => Contains(u.UserName + " " + u.Email + " " + u.FirstName, searchText))
                .Where(u => roleId == 0 || u.RoleId == roleId)
                .Where(u => associationUserId == 0 || u.ParentId == associationUserId)
                .Where(u => string.IsNullOrEmpty(userStatus) || string.Equals(u.Status, userStatus, StringComparison.OrdinalIgnoreCase))
                .Where(u => !hasServers || Servers.All().Any(s => s.OwnerId == u.Id))
                .Where(u => u.Id > startUserId).ToList();
            totalCount = users.Count;
            return users.Select(ToDto).ToList();
        }

        public NewUserResult UpdateUserProfile(int apiUserId, int userId, UserProfileDto input) => WithUser(apiUserId, userId, user => Mapper.Map(input, user));

        public object GetUserProfile(int apiUserId, int userId) => InTree(apiUserId, userId) ? Mapper.Map<UserProfileDto>(Users.Find(userId)) : null;

        public NewUserResult UpdateUserMicrosoftProfile(int apiUserId, int userId, UserMicrosoftProfileDto input) => WithUser(apiUserId, userId, user => Mapper.Map(input, user));

        public NewUserResult AddBillingProfile(int apiUserId, BillingProfileDto input)
        {
            var profile = Mapper.Map<BillingProfileRecord>(input);
            profile.Id = 0;
            profile.UserId = input.UserId > 0 ? input.UserId : apiUserId;
            if (!InTree(apiUserId, profile.UserId))
                return Failed($"User {profile.UserId} is not in your permitted tree.");
            profile.IsDefault = !BillingProfiles.All().Any(p => p.UserId == profile.UserId);
            return new NewUserResult { IsSucceeded = true, Record = new Record { UserId = BillingProfiles.Add(profile).Id } };
        }

        private NewUserResult WithBillingProfile(int apiUserId, int billingProfileId, Action<BillingProfileRecord> change)
        {
            var profile = BillingProfiles.Find(billingProfileId);
            if (profile == null || !InTree(apiUserId, profile.UserId))
                return Failed($"No billing profile {billingProfileId}.");
            change(profile);
            return new NewUserResult { IsSucceeded = true, Record = new Record { UserId = profile.UserId } };
        }

        public NewUserResult UpdateBillingProfile(int apiUserId, BillingProfileDto input) =>
            WithBillingProfile(apiUserId, input.Id, profile =>
            {
                var (userId, isDefault) = (profile.UserId, profile.IsDefault);
                Mapper.Map(input, profile);
                (profile.UserId, profile.IsDefault) = (userId, isDefault);
            });

        public bool CurrentUserIsAdmin(int conditionalApiUserId, int? ownerId, int? organizationId) =>
            conditionalApiUserId == 0 || ownerId == conditionalApiUserId || organizationId > 0 && Organizations.Find(organizationId.Value)?.ApiUserId == conditionalApiUserId;

        public NewUserResult UpdateStatusOfBillingProfile(int billingProfileId, bool arg1, int apiUserId) => WithBillingProfile(apiUserId, billingProfileId, p => p.IsActive = arg1);

        public NewUserResult SetDefaultBillingPrfile(int apiUserId, int billingProfileId) => WithBillingProfile(apiUserId, billingProfileId, profile =>
        {
            foreach (var p in BillingProfiles.All().Where(p => p.UserId == profile.UserId))
                p.IsDefault = p.Id == billingProfileId;
        });

        public object GetUserBillingProfileDetails(int apiUserId, int billingProfileId) =>
            BillingProfiles.Find(billingProfileId) is BillingProfileRecord p && InTree(apiUserId, p.UserId) ? p : null;

        public object GetAllBillingProfilesDetails(int apiUserId, string searchText, int startRowId, int userId, int customerId, int conditionalApiUserId, int associationUserId, string profileIdFilter, out int totalCount)
        {
            var profiles = BillingProfiles.All().Where(p => InTree(apiUserId, p.UserId) && (userId == 0 || p.UserId == userId) && p.Id > startRowId)
                .Where(p => Contains(p.ProfileName, searchText))
                .Where(p => string.IsNullOrEmpty(profileIdFilter) || profileIdFilter.Split(',').Contains(p.Id.ToString())).ToList();
            totalCount = profiles.Count;
            return profiles;
        }

        public NewUserResult DeleteBillingProfile(int deletedBy, int billingProfileId) => WithBillingProfile(deletedBy, billingProfileId, p => BillingProfiles.Remove(p.Id));

        public OperationResult GetAllUsersCounts(int apiUserId, string statstype)
        {
            var users = Tree(apiUserId).Where(u => u.Id != apiUserId).ToList();
            return new OperationResult(true, new
            {
                Total = users.Count,
                Active = users.Count(u => u.Status == "Active"),
                Disabled = users.Count(u => u.Status != "Active"),
                Customers = users.Count(u => u.RoleId == DefaultRoleNames.Reseller || u.RoleId == DefaultRoleNames.TenantAdmin)
            });
        }

        public object GetUserBillingDetails(int apiUserId, int userId) =>
            InTree(apiUserId, userId) ? new { Users.Find(userId).BillingConfig, BillingProfiles = BillingProfiles.All().Where(p => p.UserId == userId).ToList() } : null;

        public object GetUserBillingSetting(int userId, int userId2) => InTree(userId, userId2) ? Users.Find(userId2).BillingConfig ?? new UserBillingCreditDto() : null;

        public bool IsUserPermissionAvailable(int apiUserId, string manageAllValues) =>
            Users.Find(apiUserId) is UserRecord u && (IsAdminRole(u.RoleId) || u.Scopes.Contains(manageAllValues));

        #endregion

        #region IUserTransaction

        public UserDto GetApiUser(int apiUserId, int? organizationId, bool activeOnly) =>
            Users.Find(apiUserId) is UserRecord u && (organizationId == null || u.OrganizationId == organizationId) && (!activeOnly || u.Status == "Active") ? ToDto(u) : null;

        public UserDto GetApiUser(int apiUserId) => ToDto(Users.Find(apiUserId));

        public UserDto GetApiUserCustomer(int apiUserId, int? organizationId, bool activeOnly)
        {
            var user = GetApiUser(apiUserId, organizationId, activeOnly);
            return user == null ? null : ToDto(Users.Find(Users.Find(apiUserId).CustomerId)) ?? user;
        }

        public UserDto GetUserByUserId(int userId) => ToDto(Users.Find(userId));

        public UserDto GetUserDetails(int userId) => ToDto(Users.Find(userId));

        public UserDto GetUserDetails(bool withRoles, int conditionalApiUserId, int ownerId) =>
            Sees(conditionalApiUserId, ownerId) ? ToDto(Users.Find(ownerId)) : null;

        public List<object> GetProjectMembers(int arg0, int receiverId, object arg2, string arg3, bool arg4, bool checkUserRights, int conditionalApiUserId) =>
            Users.All().Where(u => u.Id == receiverId && u.Status == "Active" && (!checkUserRights || InTree(conditionalApiUserId, u.Id) || InTree(u.Id, conditionalApiUserId)))
                .Select(u => (object)ToDto(u)).ToList();

        public NewUserResult UpdateUser(int apiUserId, int userId, string email, int parentUserId, int orgId, DateTime setupDate, DateTime? effectiveDate, DateTime? effectiveFrom, string generalToken, int? monthlyBillingDate, string billingCycleType, string userIPAllowedList, string userIPLockedList, bool useOrgDefaultLimits, string pBX)
        {
            if (parentUserId > 0 && (parentUserId == userId || !InTree(apiUserId, parentUserId)))
                return Failed($"User {parentUserId} can't be the parent.");
            return WithUser(apiUserId, userId, user =>
            {
                user.Email = email ?? user.Email;
                user.ParentId = parentUserId > 0 ? parentUserId : user.ParentId;
                user.OrganizationId = orgId > 0 ? orgId : user.OrganizationId;
                user.SetupDate = setupDate == default(DateTime) ? user.SetupDate : setupDate;
                user.EffectiveDate = effectiveDate;
                user.EffectiveFrom = effectiveFrom;
                user.GeneralToken = generalToken;
                user.MonthlyBillingDate = monthlyBillingDate;
                user.BillingCycleType = billingCycleType;
                user.UserIPAllowedList = userIPAllowedList;
                user.UserIPLockedList = userIPLockedList;
                user.UseOrgDefaultLimits = useOrgDefaultLimits;
                user.PBX = pBX;
            });
        }

        public NewUserResult ChangeUserOwnership(int apiUserId, int userId, bool isParentEligible, List<string> validationMessages)
        {
            if (!isParentEligible)
                return Failed(string.Join(" ", validationMessages.DefaultIfEmpty($"User {apiUserId} can't own users.")));
            if (userId == apiUserId || Tree(userId).Any(u => u.Id == apiUserId && !IsAdminRole(Users.Find(userId).RoleId)))
                return Failed($"User {userId} can't be put under user {apiUserId}.");
            var user = Users.Find(userId);
            if (user == null)
                return Failed($"No user {userId}.");
            user.ParentId = apiUserId;
            return Succeeded(user);
        }

        public NewUserResult GeneratePasswordConfirmation(string userName)
        {
            var user = Users.All().FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
            if (user == null)
                return new NewUserResult { IsSucceeded = true };
            user.ConfirmationHash = Guid.NewGuid().ToString("N");
            user.ConfirmationHashExpireDate = DateTime.UtcNow.AddDays(1);
            return Succeeded(user);
        }

        public NewUserResult HandleEmailedConfirmation(string confirmationHash)
        {
            var user = Users.All().FirstOrDefault(u => u.ConfirmationHash != null && u.ConfirmationHash == confirmationHash);
            if (user == null)
                return new NewUserResult { IsSucceeded = true };
            if (user.ConfirmationHashExpireDate < DateTime.UtcNow)
                return Failed("The confirmation has expired.");
            user.ConfirmationHash = null;
            user.Password = user.ResetPassword = NewPassword();
            return Succeeded(user);
        }

        private static string NewPassword() => Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Substring(0, 12);

        public EisenhowerResult CheckEisenhower(int apiUserId) => Users.Find(apiUserId) is UserRecord u && u.Status == "Active" ? Mapper.Map<EisenhowerResult>(u) : null;

        public NewUserResult GeneratePasswordForOneUser(EisenhowerResult userToResave)
        {
            userToResave.Password = NewPassword();
            userToResave.Salt = Guid.NewGuid().ToString("N");
            return new NewUserResult { IsSucceeded = true, Record = new Record { UserId = userToResave.UserId, FirstName = userToResave.FirstName, Email = userToResave.Email, ResetPassword = userToResave.Password } };
        }

        public NewUserResult SaveNewlyGeneratedUserPassword(int userId, int apiUserId, string password, string salt) => WithUser(apiUserId, userId, user =>
        {
            user.Password = password;
            user.Salt = salt;
        });

        public void ResumeBillingCycle(int apiUserId, int userId)
        {
            var user = Users.Find(userId);
            if (user == null || !InTree(apiUserId, userId))
                throw new KeyNotFoundException($"User {userId} is not in your permitted tree.");
            user.BillingResumedOn = DateTime.UtcNow;
        }

        public UserDto GetByUsername(string userName) => ToDto(Users.All().FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase)));

        #endregion
    }
}
