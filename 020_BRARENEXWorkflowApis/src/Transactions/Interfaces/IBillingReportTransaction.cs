using BRARENEX.Workflow.Apis.Models.Report;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// Reports on the invoices and payments of the users.
    /// </summary>
    public partial interface IBillingReportTransaction
    {
        /// <summary>The invoice figures of the users under the user.</summary>
        object GetChildBillingStats(int userId, int conditionalApiUserId);
        /// <summary>The invoice figures of the user.</summary>
        object GetUserBillingStats(int userId, int conditionalApiUserId);
        object GetBillingReport(BillingReportSearchDto searchParams, int conditionalApiUserId, out int totalCount);
        /// <summary>The payments received in each of the last periods ("daily", "weekly", "monthly").</summary>
        object GetIncomeStats(string period, int periods, int conditionalApiUserId);
        /// <summary>What was invoiced and what was received in each of the last periods.</summary>
        object GetCashFlowStats(string period, int periods, int conditionalApiUserId);
        object GetAllBillingReportFilters(BillingFilterReportSearchDto searchDto, int apiUserId);
        BillingFilterReportDto AddBillingReportFilter(BillingFilterReportDto input, int apiUserId);
        BillingFilterReportDto UpdateBillingReportFilter(int filterId, BillingFilterReportDto input, int apiUserId);
        BillingFilterReportDto GetBillingReportFilter(int filterId, int apiUserId);
    }
}
