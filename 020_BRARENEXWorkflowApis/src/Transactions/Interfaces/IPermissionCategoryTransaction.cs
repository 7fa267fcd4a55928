/*
 * Declares listing of permission categories and replacing the permissions of a user role through a
 * PermissionCategoryDto, both for the current API user.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IPermissionCategoryTransaction
    {
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.PermissionCategory.PermissionCategory> GetAllPermisssionCategories(BRARENEX.Workflow.Apis.Models.PermissionCategory.PermissionCategorySearchDto searchDto, int currentApiUserId);
        void UpdatePermissions(int userRoleId, BRARENEX.Workflow.Apis.Models.PermissionCategory.PermissionCategoryDto input, int currentApiUserId);
    }
}
