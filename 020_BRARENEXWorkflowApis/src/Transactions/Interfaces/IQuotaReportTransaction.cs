using BRARENEX.Workflow.Apis.Models.Report;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The resources allocated to and used by the users, the panel's figures and its dynamic reports
    /// (reports over the panel's records with filters of their own).
    /// </summary>
    public partial interface IQuotaReportTransaction
    {
        object GetUserQuotaReport(QuotaReportSearchDto searchParams, int conditionalApiUserId);
        /// <summary>What is allocated to the user of each resource named (comma separated; all when empty).</summary>
        object GetUserAllocatedResources(string resourceNames, int userId, int conditionalApiUserId);
        object GetConsumedResources(int conditionalApiUserId);
        object GetDailyResourcesUsage(int conditionalApiUserId);
        /// <summary>The resources used by month, in GB rounded.</summary>
        object GetMonthlyResourcesUsage(int userId, int conditionalApiUserId);
        object GetPanelStats(int conditionalApiUserId);
        object GetUsersWebsitesReport(int currentPage, int pageSize);
        object GetAllReports(DynamicReportsSearchDto searchDto);
        object GetDynamicReportDetail(int reportId);
        DynamicReportFilterDto AddDynamicReportFilter(int reportId, DynamicReportFilterDto input);
        DynamicReportFilterDto UpdateDynamicReportFilter(int reportId, int filterId, DynamicReportFilterDto input);
        bool DeleteDynamicReportFilter(int reportId, int filterId);
        object GetDynamicReportFilters(int reportId);
        /// <summary>The operations the filter's column can be compared with.</summary>
        object GetDynamicReportFilterOperations(int reportId, int filterId);
        object GetReportColumns(int reportId);
        /// <summary>The rows of the report: its source's records, in its columns, through its filters.</summary>
        object GetDynamicReport(string reportName, DynamicReportResultSearchDto searchDto, int conditionalApiUserId);
    }
}
