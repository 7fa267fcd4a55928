/*
 * Filters the permission category list by a name string.
 */
namespace BRARENEX.Workflow.Apis.Models.PermissionCategory
{
    public partial class PermissionCategorySearchDto
    {
        public string Name { get; set; }
    }
}
