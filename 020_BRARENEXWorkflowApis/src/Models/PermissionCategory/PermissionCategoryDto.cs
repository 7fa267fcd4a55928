namespace BRARENEX.Workflow.Apis.Models.PermissionCategory
{
    public partial class PermissionCategoryDto
    {
    }
}
