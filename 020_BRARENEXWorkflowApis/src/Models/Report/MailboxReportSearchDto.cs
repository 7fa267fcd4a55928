namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class MailboxReportSearchDto
    {
    }
}
