/*
 * Selects saved billing report filters by the id of the group they belong to.
 */
namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class BillingFilterReportSearchDto
    {
        public int BillingReportGroupId { get; set; }
    }
}
