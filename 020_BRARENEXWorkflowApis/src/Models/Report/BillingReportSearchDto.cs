/*
 * Billing report query for one user, with an optional date range, a status and paging.
 */
namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class BillingReportSearchDto
    {
        public int UserId { get; set; }
        /// <summary>
        /// From and To are nullable, so either end of the range can stay unset.
        /// </summary>
        public System.DateTime? From { get; set; }
        public System.DateTime? To { get; set; }
        /// <summary>"Paid", "Unpaid" or "Overdue" (empty: all).</summary>
        public string Status { get; set; }
        /// <summary>
        /// Page starts at 1, but PageSize starts at 0 unless the caller sets it.
        /// </summary>
        public int Page { get; set; } = 1;
        public int PageSize { get; set; }
    }
}
