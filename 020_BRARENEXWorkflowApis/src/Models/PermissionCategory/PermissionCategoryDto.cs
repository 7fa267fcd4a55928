using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.PermissionCategory
{
    /// <summary>
    /// The permissions a role is to hold.
    /// </summary>
    public class PermissionCategoryDto
    {
        public List<int> PermissionIds { get; set; } = new List<int>();
    }
}
