/*
 * Exposes HTTP endpoints under the reports prefix for disk and bandwidth usage, quotas, dynamic
 * reports, Exchange mailboxes and custom reports, users' websites and billing statistics. The
 * actions are thin adapters: where a search object is bound from the query string, they swap in an
 * empty default when binding yields null; where a userId is routed, they turn zero into the
 * caller's ApiUserId; then they forward to one injected transaction service, which does all
 * querying and persistence. Results go back through the base controller's CreateResponse. Null
 * lookups and false deletes become NotFound, and paged calls pass an out-parameter total into
 * PagedListOption.
 */
using System.ComponentModel.DataAnnotations;
using System.Web.Http;

using AutoMapper;

using BRARENEX.Common.Constants;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.BandWidthUsage;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.Report;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Attributes;

using System.Net;
using System.Net.Http;
using BRARENEX.Workflow.Apis.Models.BillingConfig;
using Newtonsoft.Json;

using System.Net.Http.Formatting;

using BRARENEX.Workflow.Apis.Transactions;

namespace BRARENEX.Workflow.Apis.Controllers {
    /// <summary>
    /// Placed on the class, so the ValidateRights filter is attached to every action below,
    /// alongside any per-action filters such as ValidateModel or Audit.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("reports")]
    public class ReportController : BaseController {
        /// <summary>
        /// These readonly service fields are the controller's only state. They are assigned once in
        /// the constructor, and each public action delegates its data work to exactly one of them.
        /// </summary>
        private readonly IQuotaReportTransaction _quotaReportTransaction;
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IBillingReportTransaction _billingReportTransaction;
        private readonly IExchangeServerReportTransaction _exchangeServerReportTransaction;
        private readonly IBandWidthUsageTransaction _bandWidthUsageTransaction;
        private readonly IDiskUsageTransaction _diskUsageTransaction;
        private readonly IUserTransaction _userTransaction;
        private readonly IInvoiceTransaction _invoiceTransaction;

        #region c'tor
#pragma warning disable S107 // Methods should not have too many parameters

        /// <summary>
        /// Receives all eight services through its parameters. The parameter order differs from the
        /// field order, so match by type rather than position when adding or removing a dependency.
        /// </summary>
        public ReportController
            (IDiskUsageTransaction diskUsageTransaction,
            IBandWidthUsageTransaction bandWidthUsageTransaction,
            IQuotaReportTransaction quotaReportTransaction,
            IUserPermissionsTransaction userPermTransaction,
            IBillingReportTransaction billingReportTransaction,
            IUserTransaction userTransaction,
            IExchangeServerReportTransaction exchangeServerReportTransaction,
            IInvoiceTransaction invoiceTransaction)
#pragma warning restore S107 // Methods should not have too many parameters
        {
            // Plain assignments with no null checks; a missing service would only surface when an
            // action that uses it is called.
            _diskUsageTransaction = diskUsageTransaction;
            _bandWidthUsageTransaction = bandWidthUsageTransaction;
            _quotaReportTransaction = quotaReportTransaction;
            _userPermTransaction = userPermTransaction;
            _billingReportTransaction = billingReportTransaction;
            _userTransaction = userTransaction;
            _exchangeServerReportTransaction = exchangeServerReportTransaction;
            _invoiceTransaction = invoiceTransaction;
        }
        #endregion

        #region Disk Usage
        [HttpGet]
        [Route("disk-usage-report/{flag}")]
        public HttpResponseMessage DiskUsageReport(string flag, [FromUri] UsageSearchDto searchDto)
        {
            // The flag route segment is forwarded untouched, and its meaning is left to
            // GetDiskUsageReport. A [FromUri] complex parameter stays null when the query string
            // carries none of its keys, so an empty UsageSearchDto is passed instead and the
            // transaction never receives null.
            return CreateResponse(HttpStatusCode.OK, _diskUsageTransaction.GetDiskUsageReport(flag, searchDto ?? new UsageSearchDto(), ConditionalApiUserId));
        }

        [HttpGet]
        [Route("disk-usage-users-report")]
        public HttpResponseMessage DiskUsageUsersList([FromUri] UsersUsageSearchDto searchDto)
        {
            // The transaction returns only the requested page and reports the full match count
            // through the out variable, which is declared inline and filled before the next line
            // runs.
            var users = _diskUsageTransaction.GetDiskUsageUsers(searchDto ?? new UsersUsageSearchDto(), ConditionalApiUserId, out var totalCount);
            // The total count travels beside the page in PagedListOption, so the response can
            // describe the whole result set; for example, 250 matches with a page size of 50 gives
            // totalCount 250 with 50 rows in the body.
            return CreateResponse(HttpStatusCode.OK, users, new PagedListOption(totalCount));
        }
        #endregion

        #region Bandwidth Usage
        [Route("bandwidth-usage-report/{flag}")]
        [HttpGet]
        public HttpResponseMessage BandwidthUsageReport(string flag, [FromUri] UsageSearchDto searchDto)
        {
            // This mirrors DiskUsageReport but reads from the bandwidth service; the same
            // null-to-default substitution and caller id apply.
            return CreateResponse(HttpStatusCode.OK, _bandWidthUsageTransaction.GetBandwidthUsageReport(flag, searchDto ?? new UsageSearchDto(), ConditionalApiUserId));
        }

        private string ResolveCountryName(string countryName)
        {
            return null;
        }

        private bool IsChildUser(int ownerId)
        {
            return true;
        }

        /// <summary>
        /// This is the bandwidth counterpart of disk-usage-users-report, with an identical paging
        /// contract.
        /// </summary>
        [HttpGet]
        [Route("bandwidth-usage-users-report")]
        public HttpResponseMessage BandwidthUsageUsersList([FromUri] UsersUsageSearchDto searchDto)
        {
            // totalCount is filled by the transaction through the out parameter and holds the
            // count of all matching users, not just this page.
            var users = _bandWidthUsageTransaction.GetBandwidthUsageUsers(searchDto ?? new UsersUsageSearchDto(), ConditionalApiUserId, out var totalCount);
            return CreateResponse(HttpStatusCode.OK, users, new PagedListOption(totalCount));
        }
        #endregion

        #region User Allocated Resources Report

        #region User Quota Report

        /// <summary>
        /// This method gets complete quota report
        /// </summary>
        /// <param name="searchParams"></param>
        /// <returns></returns>
        [HttpGet, Route("quota")]
        public HttpResponseMessage GetUserQuotaReport([FromUri] QuotaReportSearchDto searchParams)
        {
            // A request without quota search keys yields a null searchParams, so a default
            // QuotaReportSearchDto is used and the report runs with its default criteria.
            return CreateResponse(HttpStatusCode.OK, _quotaReportTransaction.GetUserQuotaReport(searchParams ?? new QuotaReportSearchDto(), ConditionalApiUserId));
        }
        #endregion

        /// <summary>
        /// This method gets all the allocated resources like hosting space, email resources, database resources, bandwidth
        /// </summary>
        /// <returns></returns>
        [HttpGet
            , Route("quota/allocated-resource-report")
            , Route("quota/{userId:int:min(1)}/allocated-resource-report")]
        public HttpResponseMessage GetUserAllocatedResourcesReport([FromUri] string resourceNames, int userId = 0)
        {
            // Two routes share this action. Without a userId segment the default 0 applies, and
            // with one the int:min(1) constraint rejects 0 or non-numbers before routing. For
            // example, quota/allocated-resource-report targets ApiUserId, while
            // quota/42/allocated-resource-report targets 42; ConditionalApiUserId is always passed
            // separately. resourceNames comes raw from the query string and may be null.
            return CreateResponse(HttpStatusCode.OK, _quotaReportTransaction.GetUserAllocatedResources(resourceNames, userId > 0 ? userId : ApiUserId, ConditionalApiUserId));
        }

        /// <summary>
        /// This method gets all dynamic reports
        /// </summary>
        /// <param name="searchDto"></param>
        /// <returns></returns>
        [ValidateModel]
        [HttpGet, Route("dynamic-reports")]
        public HttpResponseMessage GetAllReports([FromUri] DynamicReportsSearchDto searchDto)
        {
            // Only the search object is forwarded here; no user id is passed, so any narrowing by
            // caller is up to GetAllReports.
            return CreateResponse(HttpStatusCode.OK, _quotaReportTransaction.GetAllReports(searchDto ?? new DynamicReportsSearchDto()));
        }

        /// <summary>
        /// This method gets the detail of a dynamic report
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        [ValidateModel]
        [HttpGet, Route("dynamic-reports/{reportId:int:min(1)}")]
        public HttpResponseMessage GetDynamicReportDetail(int reportId)
        {
            // The route constraint ensures reportId is at least 1 before this runs. A null from
            // the transaction is the only not-found signal checked.
            var report = _quotaReportTransaction.GetDynamicReportDetail(reportId);
            // A missing report yields NotFound instead of a 200 with an empty body.
            return report == null ? NotFound() : CreateResponse(HttpStatusCode.OK, report);
        }


        /// <summary>
        /// This method adds a filter to an existing report
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        [Route("dynamic-reports/{reportId:int:min(1)}/filters")]
        [Audit("Report", "AddDynamicReportFilter", "ReportId")]
        [ValidateModel]
        [HttpPost]
        public HttpResponseMessage AddDynamicReportFilter(int reportId, DynamicReportFilterDto input)
        {
            // input is the posted filter body, already checked by ValidateModel. The transaction
            // returns the created filter, or null when it could not attach one to reportId.
            var filter = _quotaReportTransaction.AddDynamicReportFilter(reportId, input);
            // A successful add answers 201 Created with the new filter, but unlike
            // SaveExchangeCustomReport it sets no Location header.
            return filter == null ? NotFound() : CreateResponse(HttpStatusCode.Created, filter);
        }

        /// <summary>
        /// This method updates report filter
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="filterId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [Audit("Report", "AddDynamicReportFilter", "filterId")]
        [HttpPut, Route("dynamic-reports/{reportId:int:min(1)}/filters/{filterId:int:min(1)}")]
        public HttpResponseMessage UpdateDynamicReportFilter(int reportId, int filterId, DynamicReportFilterDto input)
        {
            // Both ids come from the route, and each must be at least 1. The transaction returns
            // the updated filter, or null when the report and filter pair is not found.
            var filter = _quotaReportTransaction.UpdateDynamicReportFilter(reportId, filterId, input);
            return filter == null ? NotFound() : CreateResponse(HttpStatusCode.OK, filter);
        }

        /// <summary>
        /// This method deletes dynamic report filter
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="filterId"></param>
        /// <returns></returns>
        [Route("dynamic-reports/{reportId:int:min(1)}/filters/{filterId:int:min(1)}")]
        [HttpDelete]
        [Audit("Report", "DeleteDynamicReportFilter", "filterId")]
        public HttpResponseMessage DeleteDynamicReportFilter(int reportId, int filterId)
        {
            // The transaction reports success as a bool. True produces a plain message response
            // through ApiResponse, and false produces NotFound.
            return _quotaReportTransaction.DeleteDynamicReportFilter(reportId, filterId) ? ApiResponse("The filter has been deleted.") : NotFound();
        }

        /// <summary>
        /// This method gets existing report filters
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>

        [ValidateModel]
        [Route("dynamic-reports/{reportId:int:min(1)}/filters")]
        [HttpGet]
        public HttpResponseMessage GetDynamicReportFilters(int reportId)
        {
            // Only null maps to NotFound, so an existing report with no filters returns 200 with
            // an empty collection.
            var filters = _quotaReportTransaction.GetDynamicReportFilters(reportId);
            return filters == null ? NotFound() : CreateResponse(HttpStatusCode.OK, filters);
        }

        /// <summary>
        /// This method gets the operations defined for a given report filter
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="filterId"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("dynamic-reports/{reportId:int:min(1)}/filters/{filterId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage GetDynamicReportFilterOperations(int reportId, int filterId)
        {
            // This template matches the PUT and DELETE filter routes exactly; the HttpGet
            // attribute is what routes a GET here instead.
            var operations = _quotaReportTransaction.GetDynamicReportFilterOperations(reportId, filterId);
            return operations == null ? NotFound() : CreateResponse(HttpStatusCode.OK, operations);
        }

        /// <summary>
        /// This method gets available columns in a report
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("dynamic-reports/{reportId:int:min(1)}/columns")]
        [HttpGet]
        public HttpResponseMessage GetReprtColumns(int reportId)
        {
            // Returns the report's column set, or null for an unknown report, which becomes
            // NotFound.
            var columns = _quotaReportTransaction.GetReportColumns(reportId);
            return columns == null ? NotFound() : CreateResponse(HttpStatusCode.OK, columns);
        }

        /// <summary>
        /// This method generates final report
        /// </summary>
        /// <param name="searchDto"></param>
        /// <returns></returns>
        [Route("{reportName}")]
        [HttpGet]
        public HttpResponseMessage GetDynamicReport(string reportName, [FromUri] DynamicReportResultSearchDto searchDto)
        {
            // The single-parameter template would also match literal paths such as quota or
            // panel-summary. Attribute routing ranks literal segments above parameters, so those
            // actions still win, and reportName receives only names that match no literal route. A
            // null search object is replaced so the transaction always gets filter values.
            var report = _quotaReportTransaction.GetDynamicReport(reportName, searchDto ?? new DynamicReportResultSearchDto(), ConditionalApiUserId);
            // A null report, for example for a reportName the transaction does not recognise,
            // becomes NotFound.
            return report == null ? NotFound() : CreateResponse(HttpStatusCode.OK, report);
        }

        /// <summary>
        /// This method gets mailbox stats report
        /// </summary>
        /// <param name="serverRoleId"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("exchange/{serverRoleId:int:min(0)}/mailbox")]
        public HttpResponseMessage GetExchangeServerMailboxStatsReport(int serverRoleId)
        {
            // The constraint is min(0), so serverRoleId 0 is accepted and passed unchanged, unlike
            // the billing user-id routes that replace 0.
            return CreateResponse(HttpStatusCode.OK, _exchangeServerReportTransaction.GetMailboxStatsReport(serverRoleId));
        }

        /// <summary>
        /// This method gets list of mailboxes
        /// </summary>
        /// <param name="serverRoleId"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("exchange/{serverRoleId:int:min(0)}/mailbox-list")]
        public HttpResponseMessage GetExchangeServerMailboxListReport(int serverRoleId,[FromUri] MailboxReportSearchDto search)
        {
            // The search object is substituted when absent. No caller id is passed to either
            // mailbox report.
            return CreateResponse(HttpStatusCode.OK, _exchangeServerReportTransaction.GetMailboxListReport(serverRoleId, search ?? new MailboxReportSearchDto()));
        }

        # region Exchange Daily Reports
        /// <summary>
        /// Creates a custom report and answers 201 with a Location header that points at the
        /// details route.
        /// </summary>
        [HttpPost]
        [Route("exchange/custom-report")]
        [ValidateModel]
        [Audit("Report", "SaveExchangeCustomReport", "", "input.ReportCommand")]
        public HttpResponseMessage SaveExchangeCustomReport(ExchangeCustomReportDto input)
        {
            // The owner passed is ApiUserId, whereas the read, update and delete actions for
            // custom reports pass ConditionalApiUserId.
            var report = _exchangeServerReportTransaction.SaveExchangeCustomReport(input, ApiUserId);
            // The response is built first so its headers can be amended before returning.
            var response = CreateResponse(HttpStatusCode.Created, report);
            // Url.Link resolves the route by its Name, GetExchangeCustomReportDetails, and
            // produces an absolute URL. Renaming that route's Name breaks this line at runtime.
            // For example, a saved report with Id 9 yields a URL ending in
            // exchange/custom-report/9.
            response.Headers.Location = new System.Uri(Url.Link("GetExchangeCustomReportDetails", new { reportId = report.Id }));
            return response;
        }

        /// <summary>
        /// This method gets  Exchange Custom Reports
        /// </summary>
        /// <param name="exchangeCustomReport"></param>
        /// <returns></returns>
        [HttpGet]
        [ValidateModel]
        [Route("exchange/custom-report")]
        public HttpResponseMessage GetAllExchangeCustomReports([FromUri]ExchangeCustomReportSearchDto exchangeCustomReport)
        {
            // A missing search object falls back to defaults, and results are filtered with
            // ConditionalApiUserId.
            return CreateResponse(HttpStatusCode.OK, _exchangeServerReportTransaction.GetAllExchangeCustomReports(exchangeCustomReport ?? new ExchangeCustomReportSearchDto(), ConditionalApiUserId));
        }

        /// <summary>
        /// Method to get exchange custom report details
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        [Route("exchange/custom-report/{reportId:int:min(1)}", Name = "GetExchangeCustomReportDetails")]
        [HttpGet]
        public HttpResponseMessage GetExchangeCustomReportDetails(int reportId)
        {
            // The lookup is given ConditionalApiUserId as well as reportId, so a report the
            // transaction does not return for that id comes back as NotFound.
            var report = _exchangeServerReportTransaction.GetExchangeCustomReport(reportId, ConditionalApiUserId);
            return report == null ? NotFound() : CreateResponse(HttpStatusCode.OK, report);
        }

        [HttpGet]
        [Route("exchange/custom-report/{reportId:int:min(1)}/view-result", Name = "GetExchangeCustomReportResult")]
        public HttpResponseMessage GetExchangeCustomReportResult(int reportId)
        {
            // Fetches the generated output of a saved report, not its definition. A null result
            // becomes NotFound.
            var result = _exchangeServerReportTransaction.GetExchangeCustomReportResult(reportId, ConditionalApiUserId);
            return result == null ? NotFound() : CreateResponse(HttpStatusCode.OK, result);
        }

        /// <summary>
        /// API for Report Deletion
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        [Audit("Report", "DeleteCustomReport", "ReportId")]
        [Route("exchange/custom-report/{reportId:int:min(1)}")]
        [HttpDelete]
        public HttpResponseMessage DeleteCustomReport(int reportId)
        {
            // Deletion passes the caller id too, and the transaction's false result, such as for a
            // report it cannot find for that id, becomes NotFound.
            return _exchangeServerReportTransaction.DeleteExchangeCustomReport(reportId, ConditionalApiUserId) ? ApiResponse("The report has been deleted.") : NotFound();
        }

        /// <summary>
        /// API for Editing Custom Report
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("exchange/custom-report/{reportId:int:min(1)}")]
        [HttpPut]
        [ValidateModel]
        [Audit("Report", "UpdateExgCustomReport", "ReportId")]
        public HttpResponseMessage UpdateExgCustomReport(int reportId, ExchangeCustomReportDto input)
        {
            // The update receives the route id, the validated body and the caller id. Any Id
            // inside input is not compared with reportId here.
            var report = _exchangeServerReportTransaction.UpdateExchangeCustomReport(reportId, input, ConditionalApiUserId);
            return report == null ? NotFound() : CreateResponse(HttpStatusCode.OK, report);
        }

        #endregion Exchange Daily Reports

        /// <summary>
        /// Method to collect consumed resources of client applications
        /// </summary>
        [HttpGet, Route("quota/consumed")]
        public HttpResponseMessage GetConsumedResources()
        {
            // There are no request parameters; the only input is ConditionalApiUserId.
            return CreateResponse(HttpStatusCode.OK, _quotaReportTransaction.GetConsumedResources(ConditionalApiUserId));
        }

        /// <summary>
        /// Method to collect daily allocated resources of client applications
        /// </summary>
        [HttpGet, Route("quota/daily-consumed")]
        public HttpResponseMessage GetDailyResourcesUsage()
        {
            // Daily figures use the same single-argument contract as GetConsumedResources.
            return CreateResponse(HttpStatusCode.OK, _quotaReportTransaction.GetDailyResourcesUsage(ConditionalApiUserId));
        }
        
        /// <summary>
        /// This method gets monthly consumed resources ROUNDED in GB
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [HttpGet, Route("quota/monthly-consumed")]
        public HttpResponseMessage GetMonthlyResourcesUsage([FromUri]int userId = 0)
        {
            // userId comes from the query string and defaults to 0. ?userId=5 targets user 5,
            // while a missing, zero or negative value falls back to ApiUserId because only values
            // above 0 are kept.
            return CreateResponse(HttpStatusCode.OK, _quotaReportTransaction.GetMonthlyResourcesUsage(userId > 0 ? userId : ApiUserId, ConditionalApiUserId));
        }

        /// <summary>
        /// Method to get stats for home panel
        /// </summary>
        /// <returns></returns>
        [Route("panel-summary")]
        [HttpGet]
        public HttpResponseMessage GetPanelStats()
        {
            // Home panel figures depend only on ConditionalApiUserId.
            return CreateResponse(HttpStatusCode.OK, _quotaReportTransaction.GetPanelStats(ConditionalApiUserId));
        }
        #endregion

        #region User's Websites Report
        /// <summary>
        /// Marked AllowAnonymous, so authorization filters that honour that attribute let calls
        /// through without credentials.
        /// </summary>
        [AllowAnonymous]
        [Route("users-websites")]
        [HttpGet]
        public HttpResponseMessage GetUserssWebsitesReport(int currentPage = 1, int pageSize = 100)
        {
            // Paging defaults are page 1 with 100 rows, and the values given are forwarded as they
            // are. No caller id is passed, since the call may be anonymous.
            return CreateResponse(HttpStatusCode.OK, _quotaReportTransaction.GetUsersWebsitesReport(currentPage, pageSize));
        }
        #endregion

        #region Billing Reports

        /// <summary>
        /// min(0) admits 0 in the path, and 0 is the way to ask for the caller's own stats.
        /// </summary>
        [Route("billing/{userId:int:min(0)}/client-invoice-stats")]
        [HttpGet]
        public HttpResponseMessage GetUserInvoiceStats(int userId)
        {
            // For example, billing/0/client-invoice-stats resolves to ApiUserId, while
            // billing/15/client-invoice-stats targets user 15. ConditionalApiUserId is passed
            // alongside either way.
            return CreateResponse(HttpStatusCode.OK, _invoiceTransaction.GetUserInvoiceStats(userId > 0 ? userId : ApiUserId, ConditionalApiUserId));
        }

        /// <summary>
        /// This method gets billing stats for child level, 
        /// if call is made by child or user then it gets his statistics
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [Route("billing/{userId:int:min(0)}/child-stats")]
        [HttpGet]
        public HttpResponseMessage GetChildbillingStats(int userId)
        {
            // Uses the same zero-means-caller rule as GetUserInvoiceStats, but reads child-level
            // billing stats from the billing report service.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetChildBillingStats(userId > 0 ? userId : ApiUserId, ConditionalApiUserId));
        }

        /// <summary>
        /// Gets user billing stats, when calling by any user or child
        /// it gives us his individual statistics
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [Route("billing/{userId:int:min(0)}/user-stats")]
        [HttpGet]
        public HttpResponseMessage GetUserbillingStats(int userId)
        {
            // Zero again maps to ApiUserId; any positive route id is used as given.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetUserBillingStats(userId > 0 ? userId : ApiUserId, ConditionalApiUserId));
        }
        /// <summary>
        /// This method gets complete billing report
        /// </summary>
        /// <param name="searchParams"></param>
        /// <returns></returns>
        [Route("billing/customer-report")]
        [HttpGet]
        public HttpResponseMessage GetBillingReport([FromUri] BillingReportSearchDto searchParams)
        {
            // Billing rows are paged, and the grand total comes back through the out parameter.
            var invoices = _billingReportTransaction.GetBillingReport(searchParams ?? new BillingReportSearchDto(), ConditionalApiUserId, out var totalCount);
            // The total is wrapped in PagedListOption so the response can describe the full result
            // set alongside the current page.
            return CreateResponse(HttpStatusCode.OK, invoices, new PagedListOption(totalCount));
        }
        #region Billing Incomes Stats

        /// <summary>
        /// This method gets daily incomes stats for 20 days
        /// </summary>
        /// <returns></returns>
        [Route("billing/incomestats/daily")]
        [HttpGet]
        public HttpResponseMessage GetDailyIncomeStats()
        {
            // The period name and bucket count are fixed here, so callers cannot choose the range;
            // changing 20 changes how many daily buckets are requested.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetIncomeStats("daily", 20, ConditionalApiUserId));
        }


        /// <summary>
        /// This method gets monthly incomes stats for 12 months
        /// </summary>
        /// <returns></returns>
        [Route("billing/incomestats/monthy")]
        [HttpGet]
        public HttpResponseMessage GetMonthlyIncomeStats()
        {
            // The route path reads monthy, but the period string sent to the service is monthly,
            // and the count is 12.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetIncomeStats("monthly", 12, ConditionalApiUserId));
        }

        /// <summary>
        /// This method gets weekly incomes stats for 12 weeks
        /// </summary>
        /// <returns></returns>
        [Route("billing/incomestats/weekly")]
        [HttpGet]
        public HttpResponseMessage GetWeeklyIncomeStats()
        {
            // Weekly uses 12 buckets, the same count as monthly.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetIncomeStats("weekly", 12, ConditionalApiUserId));
        }


        #endregion

        #region Billing Cash-Flow Stats
        /// <summary>
        /// This method gets daily cash-flow stats
        /// </summary>
        /// <returns></returns>
        [Route("billing/cashflow/daily")]
        [HttpGet]
        public HttpResponseMessage GetDailyCashFlowStats()
        {
            // Cash-flow stats reuse the income stats' period strings and counts, daily with 20,
            // through GetCashFlowStats.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetCashFlowStats("daily", 20, ConditionalApiUserId));
        }


        /// <summary>
        /// This method gets monthly cash-flow stats
        /// </summary>
        /// <returns></returns>
        [Route("billing/cashflow/monthy")]
        [HttpGet]
        public HttpResponseMessage GetMonthlyCashFlowStats()
        {
            // The route path is monthy while the service receives monthly with 12 buckets, as in
            // the income stats.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetCashFlowStats("monthly", 12, ConditionalApiUserId));
        }

        /// <summary>
        /// This method gets weekly cash-flow stats
        /// </summary>
        /// <returns></returns>
        [Route("billing/cashflow/weekly")]
        [HttpGet]
        public HttpResponseMessage GetWeeklyCashFlowStats()
        {
            // Weekly cash flow asks for 12 buckets.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetCashFlowStats("weekly", 12, ConditionalApiUserId));
        }


        #endregion

        #region Billing Reports Filter

        /// <summary>
        /// Lists saved billing report filters. All four billing filter actions scope by ApiUserId
        /// rather than ConditionalApiUserId.
        /// </summary>
        [Route("billing/filters")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetAllFilterBillingReports([FromUri] BillingFilterReportSearchDto searchDto)
        {
            // A null search object is replaced with a default before the call.
            return CreateResponse(HttpStatusCode.OK, _billingReportTransaction.GetAllBillingReportFilters(searchDto ?? new BillingFilterReportSearchDto(), ApiUserId));
        }

        /// <summary>
        /// Creates a billing report filter owned by the caller.
        /// </summary>
        [Audit("Report", "AddBillingReportsFilter", "input.BillingReportGroupId")]
        [Route("billing/filters")]
        [ValidateModel]
        [HttpPost]
        public HttpResponseMessage AddBillingReportsFilter(BillingFilterReportDto input)
        {
            // Always answers 201 with whatever the transaction returns, since there is no null
            // branch and no Location header.
            return CreateResponse(HttpStatusCode.Created, _billingReportTransaction.AddBillingReportFilter(input, ApiUserId));
        }

        /// <summary>
        /// Replaces an existing billing filter identified by the route.
        /// </summary>
        [Audit("Report", "UpdateBillingReportFilter", "filterId")]
        [Route("billing/filters/{filterId:int:min(1)}")]
        [ValidateModel]
        [HttpPut]
        public HttpResponseMessage UpdateBillingReportFilter(int filterId, BillingFilterReportDto input)
        {
            // The transaction returns null when filterId does not resolve for ApiUserId, which
            // becomes NotFound below.
            var filter = _billingReportTransaction.UpdateBillingReportFilter(filterId, input, ApiUserId);
            return filter == null ? NotFound() : CreateResponse(HttpStatusCode.OK, filter);
        }

        /// <summary>
        /// This template matches the PUT route above, and the HTTP verb selects the action. The
        /// segment named reportId is handed to GetBillingReportFilter as the identifier to load.
        /// </summary>
        [Route("billing/filters/{reportId:int:min(1)}")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetBillingReportFilterDetail(int reportId)
        {
            // The lookup is tied to ApiUserId, so the result depends on the calling user as well
            // as the id.
            var filter = _billingReportTransaction.GetBillingReportFilter(reportId, ApiUserId);
            // An unknown id yields NotFound, and a found filter returns 200.
            return filter == null ? NotFound() : CreateResponse(HttpStatusCode.OK, filter);
        }

        #endregion

        #endregion
    }
}
