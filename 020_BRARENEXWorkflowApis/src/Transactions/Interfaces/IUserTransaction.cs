/*
 * Declares reads of a user by id, username, organization or owner, and changes to one: a full
 * update, an ownership change, password generation and confirmation, and resuming the billing
 * cycle.
 */
using System;
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IUserTransaction
    {
        /// <summary>
        /// GetApiUser and GetApiUserCustomer take the same organizationId and activeOnly filters,
        /// and the one-argument GetApiUser overload takes only the id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.User.UserDto GetApiUser(int apiUserId, int? organizationId, bool activeOnly);
        BRARENEX.Workflow.Apis.Models.User.UserDto GetApiUser(int apiUserId);
        BRARENEX.Workflow.Apis.Models.User.UserDto GetApiUserCustomer(int apiUserId, int? organizationId, bool activeOnly);
        BRARENEX.Workflow.Apis.Models.User.UserDto GetUserByUserId(int userId);
        BRARENEX.Workflow.Apis.Models.User.UserDto GetUserDetails(int userId);
        BRARENEX.Workflow.Apis.Models.User.UserDto GetUserDetails(bool withRoles, int conditionalApiUserId, int ownerId);
        List<object> GetProjectMembers(int arg0, int receiverId, object arg2, string arg3, bool arg4, bool checkUserRights, int conditionalApiUserId);
        /// <summary>
        /// Takes every editable field as its own argument, with setupDate required and the
        /// effective dates and monthly billing date nullable.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateUser(int apiUserId, int userId, string email, int parentUserId, int orgId, System.DateTime setupDate, DateTime? effectiveDate, DateTime? effectiveFrom, string generalToken, int? monthlyBillingDate, string billingCycleType, string userIPAllowedList, string userIPLockedList, bool useOrgDefaultLimits, string pBX);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult ChangeUserOwnership(int apiUserId, int userId, bool isParentEligible, List<string> validationMessages);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult GeneratePasswordConfirmation(string userName);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult HandleEmailedConfirmation(string confirmationHash);
        /// <summary>
        /// Returns an EisenhowerResult, the type GeneratePasswordForOneUser takes as its input;
        /// SaveNewlyGeneratedUserPassword then takes a password together with its salt.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.EisenhowerResult CheckEisenhower(int apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult GeneratePasswordForOneUser(BRARENEX.Workflow.Apis.Models.Results.EisenhowerResult userToResave);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult SaveNewlyGeneratedUserPassword(int userId, int apiUserId, string password, string salt);
        void ResumeBillingCycle(int apiUserId, int userId);
        BRARENEX.Workflow.Apis.Models.User.UserDto GetByUsername(string userName);
    }
}
