namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISharePointUserTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult AddSharePointUser(int siteId, BRARENEX.Workflow.Apis.Models.SharePoint.SharePointUserDto input);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult GetSharePointUserDetails(int siteId, int sharePointUserId);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUsersResult GetSharePointUsers(int siteId, object searchString, object currentPage, object pageSize, object sortColumn, object desc, object getPaging, object getTotalCount);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult DeleteSharePointSiteUser(int siteId, int userId, object userId2);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult GetSharePointUserRoles(int siteId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult UpdateSharePointUserRoles(int siteId, int userId, string arg2);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult ResetSharePointUserPassword(int siteId, int userId, object userId2, object temporaryPassword);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult UpdateSharePointUserGeneralProfile(int siteId, int userId, BRARENEX.Workflow.Apis.Models.SharePoint.SharePointGeneralProfileDto userProfileDto);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult GetSharePointUserGeneralProfile(int siteId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.SharePointUserResult GetExistingSharePointUsers(int siteId);
    }
}
