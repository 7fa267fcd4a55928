/*
 * Filters dynamic reports by a name string.
 */
namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class DynamicReportsSearchDto
    {
        public string Name { get; set; }
    }
}
