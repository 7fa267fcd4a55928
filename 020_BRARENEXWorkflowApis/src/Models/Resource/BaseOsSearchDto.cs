/*
 * Filters base OS types by name and OS family.
 */
namespace BRARENEX.Workflow.Apis.Models.Resource
{
    public partial class BaseOsSearchDto
    {
        public string Name { get; set; }
        public string OsFamily { get; set; }
    }
}
