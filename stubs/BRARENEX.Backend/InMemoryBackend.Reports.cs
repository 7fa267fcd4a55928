// Stand-in for the control panel's backend (see InMemoryBackend.cs): what the reports are made of
// (disk and bandwidth usage samples, quotas, Exchange mailbox statistics, invoices) and the reports
// themselves. Invoices stay unpaid unless a caller of the stand-in marks them paid.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using BRARENEX.Workflow.Apis.Models.BandWidthUsage;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Report;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    /// <summary>A day's use of disk space or bandwidth ("Disk", "Bandwidth") by a user.</summary>
    public class UsageRecord : IRecord
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Kind { get; set; }
        public DateTime Date { get; set; }
        public long UsedMb { get; set; }
    }

    /// <summary>A resource allocated to a user and how much of it is used, as of a day.</summary>
    public class QuotaRecord : IRecord
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string ResourceName { get; set; }
        public long Allocated { get; set; }
        public long Used { get; set; }
        public DateTime Date { get; set; } = DateTime.UtcNow.Date;
    }

    /// <summary>A report over the records of one of the backend's tables (Source: "Users", "Tickets", ...).</summary>
    public class DynamicReportRecord : IRecord
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public List<string> Columns { get; set; } = new List<string>();
        public List<DynamicReportFilterDto> Filters { get; set; } = new List<DynamicReportFilterDto>();
    }

    public class MailboxStatRecord : IRecord
    {
        public int Id { get; set; }
        public int ServerRoleId { get; set; }
        public int OrganizationId { get; set; }
        public string Mailbox { get; set; }
        public long SizeMb { get; set; }
        public long ItemCount { get; set; }
    }

    public class ExchangeCustomReportRecord : ExchangeCustomReportDto, IRecord
    {
    }

    public class InvoiceRecord : IRecord
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public decimal Amount { get; set; }
        public DateTime IssuedOn { get; set; } = DateTime.UtcNow;
        public DateTime DueOn { get; set; } = DateTime.UtcNow.AddDays(30);
        /// <summary>When the invoice was paid; null while it is unpaid.</summary>
        public DateTime? PaidOn { get; set; }
        public string Status => PaidOn != null ? "Paid" : DueOn < DateTime.UtcNow ? "Overdue" : "Unpaid";
    }

    public class BillingFilterRecord : BillingFilterReportDto, IRecord
    {
        public int OwnerId { get; set; }
    }

    public partial class InMemoryBackend : IDiskUsageTransaction, IBandWidthUsageTransaction, IQuotaReportTransaction, IExchangeServerReportTransaction,
        IInvoiceTransaction, IBillingReportTransaction
    {
        public Table<UsageRecord> Usage { get; } = new Table<UsageRecord>();
        /// <summary>Each user's monthly limit of a kind of usage in MB, by "user/kind".</summary>
        public ConcurrentDictionary<string, long> UsageLimits { get; } = new ConcurrentDictionary<string, long>();
        public Table<QuotaRecord> Quotas { get; } = new Table<QuotaRecord>();
        public Table<DynamicReportRecord> DynamicReports { get; } = new Table<DynamicReportRecord>();
        public Table<MailboxStatRecord> MailboxStats { get; } = new Table<MailboxStatRecord>();
        public Table<ExchangeCustomReportRecord> ExchangeCustomReports { get; } = new Table<ExchangeCustomReportRecord>();
        public Table<InvoiceRecord> Invoices { get; } = new Table<InvoiceRecord>();
        public Table<BillingFilterRecord> BillingFilters { get; } = new Table<BillingFilterRecord>();

        #region Disk and bandwidth usage

        private object UsageReport(string kind, string flag, UsageSearchDto search, int conditionalApiUserId)
        {
            var format = flag == "daily" ? "yyyy-MM-dd" : flag == "monthly" ? "yyyy-MM" : throw new BadRequestException($"Unknown report '{flag}': daily or monthly.");
            return UsageOf(kind, search.From, search.To, conditionalApiUserId).Where(u => search.UserId == 0 || u.UserId == search.UserId)
                .GroupBy(u => u.Date.ToString(format, CultureInfo.InvariantCulture)).OrderBy(g => g.Key)
                .Select(g => new { Period = g.Key, UsedMb = g.Sum(u => u.UsedMb) }).ToList();
        }

        private IEnumerable<UsageRecord> UsageOf(string kind, DateTime? from, DateTime? to, int conditionalApiUserId) =>
            Usage.All().Where(u => u.Kind == kind && (from == null || u.Date >= from) && (to == null || u.Date <= to) && Sees(conditionalApiUserId, u.UserId));

        /// <summary>Each user's use of a kind in the period, with the user's limit (0: none) and whether it was passed.</summary>
        private List<UserUsage> UsersUsage(string kind, DateTime? from, DateTime? to, int conditionalApiUserId) =>
            UsageOf(kind, from, to, conditionalApiUserId).GroupBy(u => u.UserId).Select(g => new UserUsage
            {
                UserId = g.Key,
                UserName = Users.Find(g.Key)?.UserName,
                UsedMb = g.Sum(u => u.UsedMb),
                LimitMb = UsageLimits.TryGetValue($"{g.Key}/{kind}", out var limit) ? limit : 0
            }).OrderBy(u => u.UserId).ToList();

        public class UserUsage
        {
            public int UserId { get; set; }
            public string UserName { get; set; }
            public long UsedMb { get; set; }
            public long LimitMb { get; set; }
            public bool OverUsage => LimitMb > 0 && UsedMb > LimitMb;
        }

        private object UsersUsageReport(string kind, UsersUsageSearchDto search, int conditionalApiUserId, out int totalCount)
        {
            var users = UsersUsage(kind, search.From, search.To, conditionalApiUserId).Where(u => !search.OverUsageOnly || u.OverUsage).ToList();
            totalCount = users.Count;
            return Page(users, search.Page, search.PageSize);
        }

        public object GetDiskUsageReport(string flag, UsageSearchDto searchDto, int conditionalApiUserId) => UsageReport("Disk", flag, searchDto, conditionalApiUserId);

        public object GetDiskUsageUsers(UsersUsageSearchDto searchDto, int conditionalApiUserId, out int totalCount) => UsersUsageReport("Disk", searchDto, conditionalApiUserId, out totalCount);

        public object GetBandwidthUsageReport(string flag, UsageSearchDto searchDto, int conditionalApiUserId) => UsageReport("Bandwidth", flag, searchDto, conditionalApiUserId);

        public object GetBandwidthUsageUsers(UsersUsageSearchDto searchDto, int conditionalApiUserId, out int totalCount) => UsersUsageReport("Bandwidth", searchDto, conditionalApiUserId, out totalCount);

        #endregion

        #region Quotas and panel figures

        private IEnumerable<QuotaRecord> QuotasOf(int conditionalApiUserId) => Quotas.All().Where(q => Sees(conditionalApiUserId, q.UserId));

        /// <summary>The latest figure of each user's resources.</summary>
        private IEnumerable<QuotaRecord> LatestQuotas(int conditionalApiUserId) =>
            QuotasOf(conditionalApiUserId).GroupBy(q => new { q.UserId, q.ResourceName }).Select(g => g.OrderBy(q => q.Date).Last());

        public object GetUserQuotaReport(QuotaReportSearchDto searchParams, int conditionalApiUserId) =>
            LatestQuotas(conditionalApiUserId).Where(q => (searchParams.UserId == 0 || q.UserId == searchParams.UserId) && (string.IsNullOrEmpty(searchParams.ResourceName) || q.ResourceName == searchParams.ResourceName)).ToList();

        public object GetUserAllocatedResources(string resourceNames, int userId, int conditionalApiUserId)
        {
            var names = (resourceNames ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).ToList();
            return LatestQuotas(conditionalApiUserId).Where(q => q.UserId == userId && (names.Count == 0 || names.Contains(q.ResourceName)))
                .ToDictionary(q => q.ResourceName, q => q.Allocated);
        }

        public object GetConsumedResources(int conditionalApiUserId) =>
            LatestQuotas(conditionalApiUserId).GroupBy(q => q.ResourceName).ToDictionary(g => g.Key, g => g.Sum(q => q.Used));

        public object GetDailyResourcesUsage(int conditionalApiUserId) =>
            QuotasOf(conditionalApiUserId).GroupBy(q => new { q.Date, q.ResourceName }).OrderBy(g => g.Key.Date)
                .Select(g => new { Date = g.Key.Date.ToString("yyyy-MM-dd"), g.Key.ResourceName, Used = g.Sum(q => q.Used) }).ToList();

        public object GetMonthlyResourcesUsage(int userId, int conditionalApiUserId) =>
            QuotasOf(conditionalApiUserId).Where(q => q.UserId == userId).GroupBy(q => new { Month = q.Date.ToString("yyyy-MM"), q.ResourceName }).OrderBy(g => g.Key.Month)
                .Select(g => new { g.Key.Month, g.Key.ResourceName, UsedGb = Math.Round(g.Max(q => q.Used) / 1024m) }).ToList();

        public object GetPanelStats(int conditionalApiUserId) => new
        {
            Users = Users.All().Count(u => Sees(conditionalApiUserId, u.Id)),
            Servers = Servers.All().Count(s => conditionalApiUserId == 0 || s.OwnerId == conditionalApiUserId),
            OpenTickets = Tickets.All().Count(t => t.Status != "Closed" && Sees(conditionalApiUserId, t.UserId)),
            Plans = Plans.All().Count(p => Sees(conditionalApiUserId, p.OwnerId)),
            UnpaidInvoices = Invoices.All().Count(i => i.PaidOn == null && Sees(conditionalApiUserId, i.UserId))
        };

        public object GetUsersWebsitesReport(int currentPage, int pageSize) =>
            Page(LatestQuotas(0).Where(q => q.ResourceName == "Websites").Select(q => new { q.UserId, Users.Find(q.UserId)?.UserName, Websites = q.Used, q.Allocated }), currentPage, pageSize);

        #endregion

        #region Dynamic reports

        private DynamicReportRecord Report(int reportId) => DynamicReports.Find(reportId);

        /// <summary>The report's source: the backend's table of that name.</summary>
        private object SourceTable(DynamicReportRecord report) =>
            GetType().GetProperty(report.Source ?? "")?.GetValue(this) is object table && table.GetType().IsGenericType && table.GetType().GetGenericTypeDefinition() == typeof(Table<>)
                ? table : throw new BadRequestException($"Report {report.Name} has no source '{report.Source}'.");

        private IEnumerable<object> SourceRows(DynamicReportRecord report)
        {
            var table = SourceTable(report);
            return ((IEnumerable)table.GetType().GetMethod("All").Invoke(table, null)).Cast<object>();
        }

        private static object Cell(object row, string column) => row.GetType().GetProperty(column)?.GetValue(row);

        private string[] Operations(DynamicReportRecord report, string column)
        {
            var type = SourceTable(report).GetType().GetGenericArguments()[0].GetProperty(column)?.PropertyType;
            type = type == null ? null : Nullable.GetUnderlyingType(type) ?? type;
            return type != null && (type.IsPrimitive && type != typeof(bool) || type == typeof(decimal)) ? new[] { "=", "!=", ">", "<" } : new[] { "=", "!=", "contains" };
        }

        private static bool Matches(object value, DynamicReportFilterDto filter)
        {
            var text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
            var number = decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var n) && decimal.TryParse(filter.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? n.CompareTo(v) : string.Compare(text, filter.Value, StringComparison.OrdinalIgnoreCase);
            switch (filter.Operator)
            {
                case "=": return number == 0;
                case "!=": return number != 0;
                case ">": return number > 0;
                case "<": return number < 0;
                default: return Contains(text, filter.Value);
            }
        }

        public object GetAllReports(DynamicReportsSearchDto searchDto) =>
            DynamicReports.All().Where(r => Contains(r.Name, searchDto.Name)).ToList();

        public object GetDynamicReportDetail(int reportId) => Report(reportId);

        private void CheckFilter(DynamicReportRecord report, DynamicReportFilterDto input)
        {
            if (!report.Columns.Contains(input.Column) || !Operations(report, input.Column).Contains(input.Operator))
                throw new BadRequestException($"Report {report.Name} can't compare column '{input.Column}' with '{input.Operator}'.");
        }

        public DynamicReportFilterDto AddDynamicReportFilter(int reportId, DynamicReportFilterDto input)
        {
            var report = Report(reportId);
            if (report == null)
                return null;
            CheckFilter(report, input);
            (input.Id, input.ReportId) = (report.Filters.Select(f => f.Id).DefaultIfEmpty().Max() + 1, reportId);
            report.Filters.Add(input);
            return input;
        }

        public DynamicReportFilterDto UpdateDynamicReportFilter(int reportId, int filterId, DynamicReportFilterDto input)
        {
            var report = Report(reportId);
            var index = report?.Filters.FindIndex(f => f.Id == filterId) ?? -1;
            if (index < 0)
                return null;
            CheckFilter(report, input);
            (input.Id, input.ReportId) = (filterId, reportId);
            return report.Filters[index] = input;
        }

        public bool DeleteDynamicReportFilter(int reportId, int filterId) => Report(reportId)?.Filters.RemoveAll(f => f.Id == filterId) > 0;

        public object GetDynamicReportFilters(int reportId) => Report(reportId)?.Filters;

        public object GetDynamicReportFilterOperations(int reportId, int filterId) =>
            Report(reportId) is DynamicReportRecord r && r.Filters.FirstOrDefault(f => f.Id == filterId) is DynamicReportFilterDto f ? Operations(r, f.Column) : null;

        public object GetReportColumns(int reportId) => Report(reportId)?.Columns;

        public object GetDynamicReport(string reportName, DynamicReportResultSearchDto searchDto, int conditionalApiUserId)
        {
            var report = DynamicReports.All().FirstOrDefault(r => string.Equals(r.Name, reportName, StringComparison.OrdinalIgnoreCase));
            if (report == null)
                return null;
            var rows = SourceRows(report).Where(row => !(Cell(row, "UserId") is int userId) || Sees(conditionalApiUserId, userId))
                .Where(row => report.Filters.All(f => Matches(Cell(row, f.Column), f)))
                .Select(row => report.Columns.ToDictionary(c => c, c => Cell(row, c))).ToList();
            return new { TotalCount = rows.Count, Rows = Page(rows, searchDto.Page, searchDto.PageSize) };
        }

        #endregion

        #region Exchange mailbox reports

        private IEnumerable<MailboxStatRecord> MailboxesOf(int serverRoleId) => MailboxStats.All().Where(m => serverRoleId == 0 || m.ServerRoleId == serverRoleId);

        private ExchangeCustomReportRecord CustomReport(int reportId, int conditionalApiUserId) =>
            ExchangeCustomReports.Find(reportId) is ExchangeCustomReportRecord r && Sees(conditionalApiUserId, r.OwnerId) ? r : null;

        private static void CheckCommand(ExchangeCustomReportDto input)
        {
            if (input.ReportCommand != nameof(MailboxStatRecord.SizeMb) && input.ReportCommand != nameof(MailboxStatRecord.ItemCount))
                throw new BadRequestException($"Unknown report command '{input.ReportCommand}': SizeMb or ItemCount.");
        }

        public object GetMailboxStatsReport(int serverRoleId)
        {
            var mailboxes = MailboxesOf(serverRoleId).ToList();
            return new { Mailboxes = mailboxes.Count, TotalSizeMb = mailboxes.Sum(m => m.SizeMb), TotalItems = mailboxes.Sum(m => m.ItemCount), Organizations = mailboxes.Select(m => m.OrganizationId).Distinct().Count() };
        }

        public object GetMailboxListReport(int serverRoleId, MailboxReportSearchDto search)
        {
            var mailboxes = MailboxesOf(serverRoleId).Where(m => Contains(m.Mailbox, search.Mailbox)
                                                               && (search.OrganizationId == 0 || m.OrganizationId == search.OrganizationId)).ToList();
            return new { TotalCount = mailboxes.Count, Mailboxes = Page(mailboxes, search.Page, search.PageSize) };
        }

        public ExchangeCustomReportDto SaveExchangeCustomReport(ExchangeCustomReportDto input, int apiUserId)
        {
            CheckCommand(input);
            var report = Mapper.Map<ExchangeCustomReportRecord>(input);
            (report.Id, report.OwnerId) = (0, apiUserId);
            return ExchangeCustomReports.Add(report);
        }

        public object GetAllExchangeCustomReports(ExchangeCustomReportSearchDto search, int conditionalApiUserId) =>
            ExchangeCustomReports.All().Where(r => Sees(conditionalApiUserId, r.OwnerId) && (search.ServerRoleId == 0 || r.ServerRoleId == search.ServerRoleId))
                .Where(r => Contains(r.ReportName, search.ReportName)).ToList();

        public ExchangeCustomReportDto GetExchangeCustomReport(int reportId, int conditionalApiUserId) => CustomReport(reportId, conditionalApiUserId);

        public object GetExchangeCustomReportResult(int reportId, int conditionalApiUserId)
        {
            var report = CustomReport(reportId, conditionalApiUserId);
            if (report == null)
                return null;
            var ranked = MailboxesOf(report.ServerRoleId).OrderByDescending(m => report.ReportCommand == nameof(MailboxStatRecord.SizeMb) ? m.SizeMb : m.ItemCount);
            return report.Top > 0 ? ranked.Take(report.Top).ToList() : ranked.ToList();
        }

        public bool DeleteExchangeCustomReport(int reportId, int conditionalApiUserId) => CustomReport(reportId, conditionalApiUserId) != null && ExchangeCustomReports.Remove(reportId);

        public ExchangeCustomReportDto UpdateExchangeCustomReport(int reportId, ExchangeCustomReportDto input, int conditionalApiUserId)
        {
            var report = CustomReport(reportId, conditionalApiUserId);
            if (report == null)
                return null;
            CheckCommand(input);
            var ownerId = report.OwnerId;
            Mapper.Map(input, report);
            (report.Id, report.OwnerId) = (reportId, ownerId);
            return report;
        }

        #endregion

        #region Invoices and billing reports

        private static object InvoiceStats(List<InvoiceRecord> invoices) => new
        {
            Total = invoices.Count,
            Paid = invoices.Count(i => i.Status == "Paid"),
            Unpaid = invoices.Count(i => i.Status == "Unpaid"),
            Overdue = invoices.Count(i => i.Status == "Overdue"),
            AmountDue = invoices.Where(i => i.PaidOn == null).Sum(i => i.Amount)
        };

        private List<InvoiceRecord> InvoicesOf(int conditionalApiUserId) => Invoices.All().Where(i => Sees(conditionalApiUserId, i.UserId)).ToList();

        private void CheckSees(int conditionalApiUserId, int userId)
        {
            if (!Sees(conditionalApiUserId, userId))
                throw new NotFoundException($"User {userId} is not in your permitted tree.");
        }

        public object GetUserInvoiceStats(int userId, int conditionalApiUserId)
        {
            CheckSees(conditionalApiUserId, userId);
            return InvoiceStats(Invoices.All().Where(i => i.UserId == userId).ToList());
        }

        public object GetChildBillingStats(int userId, int conditionalApiUserId)
        {
            CheckSees(conditionalApiUserId, userId);
            return InvoiceStats(Invoices.All().Where(i => i.UserId != userId && InTree(userId, i.UserId)).ToList());
        }

        public object GetUserBillingStats(int userId, int conditionalApiUserId) => GetUserInvoiceStats(userId, conditionalApiUserId);

        public object GetBillingReport(BillingReportSearchDto searchParams, int conditionalApiUserId, out int totalCount)
        {
            var invoices = InvoicesOf(conditionalApiUserId).Where(i => searchParams.UserId == 0 || i.UserId == searchParams.UserId)
                .Where(i => (searchParams.From == null || i.IssuedOn >= searchParams.From) && (searchParams.To == null || i.IssuedOn <= searchParams.To))
                .Where(i => string.IsNullOrEmpty(searchParams.Status) || string.Equals(i.Status, searchParams.Status, StringComparison.OrdinalIgnoreCase)).ToList();
            totalCount = invoices.Count;
            return Page(invoices, searchParams.Page, searchParams.PageSize);
        }

        /// <summary>The start of each of the last periods, oldest first, and the start of the period a date falls in.</summary>
        private static (List<DateTime> Starts, Func<DateTime, DateTime> StartOf) Periods(string period, int periods)
        {
            var today = DateTime.UtcNow.Date;
            Func<DateTime, DateTime> startOf = period == "daily" ? d => d.Date
                : period == "weekly" ? d => d.Date.AddDays(-(((int)d.DayOfWeek + 6) % 7))
                : (Func<DateTime, DateTime>)(d => new DateTime(d.Year, d.Month, 1));
            var starts = Enumerable.Range(0, periods).Select(i => period == "daily" ? today.AddDays(-i) : period == "weekly" ? startOf(today).AddDays(-7 * i) : startOf(today).AddMonths(-i))
                .Reverse().ToList();
            return (starts, startOf);
        }

        public object GetIncomeStats(string period, int periods, int conditionalApiUserId)
        {
            var (starts, startOf) = Periods(period, periods);
            var paid = InvoicesOf(conditionalApiUserId).Where(i => i.PaidOn != null).ToList();
            return starts.Select(s => new { Period = s.ToString("yyyy-MM-dd"), Amount = paid.Where(i => startOf(i.PaidOn.Value) == s).Sum(i => i.Amount) }).ToList();
        }

        public object GetCashFlowStats(string period, int periods, int conditionalApiUserId)
        {
            var (starts, startOf) = Periods(period, periods);
            var invoices = InvoicesOf(conditionalApiUserId);
            return starts.Select(s => new
            {
                Period = s.ToString("yyyy-MM-dd"),
                Invoiced = invoices.Where(i => startOf(i.IssuedOn) == s).Sum(i => i.Amount),
                Received = invoices.Where(i => i.PaidOn != null && startOf(i.PaidOn.Value) == s).Sum(i => i.Amount)
            }).ToList();
        }

        public object GetAllBillingReportFilters(BillingFilterReportSearchDto searchDto, int apiUserId) =>
            BillingFilters.All().Where(f => f.OwnerId == apiUserId && (searchDto.BillingReportGroupId == 0 || f.BillingReportGroupId == searchDto.BillingReportGroupId)).ToList();

        public BillingFilterReportDto AddBillingReportFilter(BillingFilterReportDto input, int apiUserId)
        {
            var filter = Mapper.Map<BillingFilterRecord>(input);
            (filter.Id, filter.OwnerId) = (0, apiUserId);
            return BillingFilters.Add(filter);
        }

        public BillingFilterReportDto UpdateBillingReportFilter(int filterId, BillingFilterReportDto input, int apiUserId)
        {
            if (!(GetBillingReportFilter(filterId, apiUserId) is BillingFilterRecord filter))
                return null;
            Mapper.Map(input, filter);
            (filter.Id, filter.OwnerId) = (filterId, apiUserId);
            return filter;
        }

        public BillingFilterReportDto GetBillingReportFilter(int filterId, int apiUserId) => BillingFilters.Find(filterId) is BillingFilterRecord f && f.OwnerId == apiUserId ? f : null;

        #endregion
    }
}
