/*
 * Pages and filters the cloud OS template list by display name.
 */
namespace BRARENEX.Workflow.Apis.Models.General
{
    public partial class CloudOsTemplateSearchDto
    {
        public string DisplayName { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
