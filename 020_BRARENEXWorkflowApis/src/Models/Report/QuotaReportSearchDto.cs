/*
 * Quota report query by user id and resource name.
 */
namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class QuotaReportSearchDto
    {
        public int UserId { get; set; }
        public string ResourceName { get; set; }
    }
}
