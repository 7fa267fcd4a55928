/*
 * Mailbox report query for one organization, with optional mailbox text and paging in which Page
 * starts at 1.
 */
namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class MailboxReportSearchDto
    {
        public string Mailbox { get; set; }
        public int OrganizationId { get; set; }
        public int Page { get; set; } = 1;
        public int PageSize { get; set; }
    }
}
