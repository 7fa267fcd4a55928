using BRARENEX.Workflow.Apis.Models.Report;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// Reports on the mailboxes of the Exchange server roles (server role 0: every role).
    /// </summary>
    public partial interface IExchangeServerReportTransaction
    {
        object GetMailboxStatsReport(int serverRoleId);
        object GetMailboxListReport(int serverRoleId, MailboxReportSearchDto search);
        ExchangeCustomReportDto SaveExchangeCustomReport(ExchangeCustomReportDto input, int apiUserId);
        object GetAllExchangeCustomReports(ExchangeCustomReportSearchDto search, int conditionalApiUserId);
        ExchangeCustomReportDto GetExchangeCustomReport(int reportId, int conditionalApiUserId);
        /// <summary>The mailboxes the report lists, or null when the user has no such report.</summary>
        object GetExchangeCustomReportResult(int reportId, int conditionalApiUserId);
        bool DeleteExchangeCustomReport(int reportId, int conditionalApiUserId);
        ExchangeCustomReportDto UpdateExchangeCustomReport(int reportId, ExchangeCustomReportDto input, int conditionalApiUserId);
    }
}
