/*
 * Pages through a dynamic report's result rows. Page starts at 1 and PageSize at 0 unless set.
 */
namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class DynamicReportResultSearchDto
    {
        public int Page { get; set; } = 1;
        public int PageSize { get; set; }
    }
}
