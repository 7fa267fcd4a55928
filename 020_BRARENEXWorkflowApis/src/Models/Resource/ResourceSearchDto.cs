/*
 * Filters resources by display name, resource type and component name, which are fields of
 * AddUpdateResourceDto.
 */
namespace BRARENEX.Workflow.Apis.Models.Resource
{
    public partial class ResourceSearchDto
    {
        public string DisplayName { get; set; }
        public string ResourceType { get; set; }
        public string ComponentName { get; set; }
    }
}
