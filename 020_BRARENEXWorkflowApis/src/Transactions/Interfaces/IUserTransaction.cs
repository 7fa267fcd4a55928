using System;
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IUserTransaction
    {
        BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto GetApiUser(object apiUserId, object arg1, bool arg2);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto GetApiUser(object apiUserId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto GetApiUserCustomer(int apiUserId, object arg1, bool arg2);
        BRARENEX.Workflow.Apis.Models.Results.UserByUserIdResult GetUserByUserId(int arg0);
        BRARENEX.Workflow.Apis.Models.Results.UserDetailsResult GetUserDetails(object byUserId);
        BRARENEX.Workflow.Apis.Models.Results.UserDetailsResult GetUserDetails(bool arg0, int conditionalApiUserId, int ownerId);
        List<object> GetProjectMembers(int arg0, object receiverId, object arg2, string arg3, bool arg4, bool checkUserRights, object conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult UpdateUser(int apiUserId, int userId, object email, object parentUserId, object orgId, object setupDate, DateTime? effectiveDate, DateTime? effectiveFrom, object generalToken, int? monthlyBillingDate, object billingCycleType, object userIPAllowedList, object userIPLockedList, object useOrgDefaultLimits, object pBX);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult ChangeUserOwnership(object apiUserId, int userId, bool isParentEligible, List<string> validationMessages);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult GeneratePasswordConfirmation(string userName);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult HandleEmailedConfirmation(string confirmationHash);
        BRARENEX.Workflow.Apis.Models.Results.EisenhowerResult CheckEisenhower(object apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult GeneratePasswordForOneUser(object userToResave);
        BRARENEX.Workflow.Apis.Models.Results.NewUserResult SaveNewlyGeneratedUserPassword(object userId, object apiUserId, object password, object salt);
        void ResumeBillingCycle(object apiUserId, int userId);
        object GetByUsername(object userName);
    }
}
