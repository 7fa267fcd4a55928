using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.PermissionCategory
{
    /// <summary>
    /// A group of permissions, with the ones a role holds.
    /// </summary>
    public class PermissionCategory
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<int> PermissionIds { get; set; } = new List<int>();
        /// <summary>The permissions of this category each role holds, by role id.</summary>
        public Dictionary<int, List<int>> RolePermissionIds { get; set; } = new Dictionary<int, List<int>>();
    }
}
