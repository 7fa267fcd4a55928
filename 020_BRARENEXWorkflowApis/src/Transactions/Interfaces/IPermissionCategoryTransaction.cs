namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IPermissionCategoryTransaction
    {
        object GetAllPermisssionCategories(BRARENEX.Workflow.Apis.Models.PermissionCategory.PermissionCategorySearchDto searchDto, object currentApiUserId);
        void UpdatePermissions(int userRoleId, BRARENEX.Workflow.Apis.Models.PermissionCategory.PermissionCategoryDto input, object currentApiUserId);
    }
}
