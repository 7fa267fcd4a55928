/*
 * Declares the SharePoint user operations of a site: adding, listing, reading and deleting users,
 * reading and setting their roles and general profile, and resetting passwords. Every call is
 * keyed first by siteId and answers through ServiceResult, which holds a SharePointUserDto, a
 * list, a bool or a profile DTO.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISharePointUserTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<BRARENEX.Workflow.Apis.Models.SharePoint.SharePointUserDto> AddSharePointUser(int siteId, BRARENEX.Workflow.Apis.Models.SharePoint.SharePointUserDto input);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<BRARENEX.Workflow.Apis.Models.SharePoint.SharePointUserDto> GetSharePointUserDetails(int siteId, int sharePointUserId);
        /// <summary>
        /// The list call takes a search string, a page number and size, a sort column with an
        /// OrderNames direction, a getPaging flag and an int getTotalCount.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SharePoint.SharePointUserDto>> GetSharePointUsers(int siteId, string searchString, int currentPage, int pageSize, string sortColumn, BRARENEX.Workflow.Apis.Models.SharePoint.OrderNames order, bool getPaging, int getTotalCount);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<bool> DeleteSharePointSiteUser(int siteId, int userId, int actingUserId);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SharePoint.SharePointRoleDto>> GetSharePointUserRoles(int siteId, int userId);
        /// <summary>
        /// The role ids arrive as one string, not as a list.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<bool> UpdateSharePointUserRoles(int siteId, int userId, string roleIds);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<bool> ResetSharePointUserPassword(int siteId, int userId, int actingUserId, string temporaryPassword);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<bool> UpdateSharePointUserGeneralProfile(int siteId, int userId, BRARENEX.Workflow.Apis.Models.SharePoint.SharePointGeneralProfileDto userProfileDto);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<BRARENEX.Workflow.Apis.Models.SharePoint.SharePointGeneralProfileDto> GetSharePointUserGeneralProfile(int siteId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SharePoint.SharePointUserDto>> GetExistingSharePointUsers(int siteId);
    }
}
