/*
 * Filters Exchange custom reports by report name and server role id.
 */
namespace BRARENEX.Workflow.Apis.Models.Report
{
    public partial class ExchangeCustomReportSearchDto
    {
        public string ReportName { get; set; }
        public int ServerRoleId { get; set; }
    }
}
