/*
 * Search filter that holds a role type id as a string, not a number.
 */
namespace BRARENEX.Workflow.Apis.Models.Providers
{
    public partial class ProviderSearchDto
    {
        public string RoleTypeId { get; set; }
    }
}
