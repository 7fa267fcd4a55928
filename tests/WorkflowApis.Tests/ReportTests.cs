/*
 * Checks the report endpoints against usage, user, mailbox and invoice records added straight to
 * Backend, so each expected number can be traced from the seed values. Usage reports group by day
 * or month and compare against UsageLimits. Dynamic reports apply stored filters to a named
 * source. Exchange custom reports rank mailbox statistics by a chosen column. Billing reports
 * split invoices by whether PaidOn is set.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Usage, dynamic, Exchange and billing reports over what the backend holds.
    /// </summary>
    public sealed class ReportTests : Site
    {
        /// <summary>
        /// Disk use of 300 MB and 400 MB in May gives two daily rows and one monthly row of 700 MB.
        /// With a 500 MB disk limit, this user is the one over-usage row for disk. The 50 MB
        /// bandwidth record yields no bandwidth over-usage row.
        /// </summary>
        [Fact]
        public async Task UsageReportsGroupByPeriodAndFindOverUsage()
        {
            var token = Token();
            var user = UserOf(Token(role: DefaultRoleNames.User));
            Backend.Usage.Add(new UsageRecord { UserId = user, Kind = "Disk", Date = new DateTime(2024, 5, 1), UsedMb = 300 });
            Backend.Usage.Add(new UsageRecord { UserId = user, Kind = "Disk", Date = new DateTime(2024, 5, 2), UsedMb = 400 });
            Backend.Usage.Add(new UsageRecord { UserId = user, Kind = "Bandwidth", Date = new DateTime(2024, 5, 2), UsedMb = 50 });
            Backend.UsageLimits[$"{user}/Disk"] = 500;

            Assert.Equal(2, (await Call(HttpMethod.Get, $"reports/disk-usage-report/daily?UserId={user}", token)).Count());
            Assert.Equal(700, (long)(await Call(HttpMethod.Get, $"reports/disk-usage-report/monthly?UserId={user}", token)).Single()["UsedMb"]);
            Assert.Equal(user, (int)(await Call(HttpMethod.Get, "reports/disk-usage-users-report?OverUsageOnly=true", token)).Single()["UserId"]);
            Assert.Empty(await Call(HttpMethod.Get, "reports/bandwidth-usage-users-report?OverUsageOnly=true", token));

            // A yearly disk report with UserId=0 gives 400.
            await Call(HttpMethod.Get, "reports/disk-usage-report/yearly?UserId=0", token, status: HttpStatusCode.BadRequest);
        }

        /// <summary>
        /// The discarded token adds a User-role account. With the filter RoleId &gt; 4, that
        /// account is the one row returned. The same "&gt;" operator gives 400 on the UserName
        /// column but is accepted on RoleId.
        /// </summary>
        [Fact]
        public async Task DynamicReportsFilterTheRecordsOfTheirSource()
        {
            var token = Token();
            Token(role: DefaultRoleNames.User);
            var report = Backend.DynamicReports.Add(new DynamicReportRecord { Name = "Panel users", Source = "Users", Columns = { "UserName", "RoleId" } });

            var filter = (int)(await Call(HttpMethod.Post, $"reports/dynamic-reports/{report.Id}/filters", token, new { Column = "RoleId", Operator = ">", Value = "4" }, HttpStatusCode.Created))["Id"];
            Assert.Contains(">", (await Call(HttpMethod.Get, $"reports/dynamic-reports/{report.Id}/filters/{filter}", token)).Select(o => (string)o));
            // The report is fetched by its name, "Panel users", in the path, and its rows come
            // under Rows.
            var rows = await Call(HttpMethod.Get, "reports/Panel users?PageSize=5", token);
            Assert.Equal(DefaultRoleNames.User, (int)rows["Rows"].Single()["RoleId"]);
            await Call(HttpMethod.Put, $"reports/dynamic-reports/{report.Id}/filters/{filter}", token, new { Column = "RoleId", Operator = "<", Value = "3" });
            // After the filter becomes RoleId < 3, TotalCount equals the count of such users taken
            // straight from Backend.Users.
            Assert.Equal(Backend.Users.All().Count(u => u.RoleId < 3), (int)(await Call(HttpMethod.Get, "reports/Panel users", token))["TotalCount"]);
            await Call(HttpMethod.Delete, $"reports/dynamic-reports/{report.Id}/filters/{filter}", token);
            Assert.Empty(await Call(HttpMethod.Get, $"reports/dynamic-reports/{report.Id}/filters", token));

            await Call(HttpMethod.Post, $"reports/dynamic-reports/{report.Id}/filters", token, new { Column = "UserName", Operator = ">", Value = "a" }, HttpStatusCode.BadRequest);
        }

        /// <summary>
        /// Two mailboxes on role 4 total 1000 MB. A custom report orders by the column named in
        /// ReportCommand and keeps Top rows. SizeMb picks ann (900 against 100), and after the
        /// update ItemCount picks bob (90 against 10). A ReportCommand such as "Colour" that names
        /// no column gives 400.
        /// </summary>
        [Fact]
        public async Task ExchangeCustomReportsRankTheMailboxes()
        {
            var token = Token();
            Backend.MailboxStats.Add(new MailboxStatRecord { ServerRoleId = 4, Mailbox = "ann", SizeMb = 900, ItemCount = 10 });
            Backend.MailboxStats.Add(new MailboxStatRecord { ServerRoleId = 4, Mailbox = "bob", SizeMb = 100, ItemCount = 90 });
            Assert.Equal(1000, (long)(await Call(HttpMethod.Get, "reports/exchange/4/mailbox", token))["TotalSizeMb"]);

            var id = (int)(await Call(HttpMethod.Post, "reports/exchange/custom-report", token, new { ReportName = "Largest", ReportCommand = "SizeMb", ServerRoleId = 4, Top = 1 }, HttpStatusCode.Created))["Id"];
            Assert.Equal("ann", (string)(await Call(HttpMethod.Get, $"reports/exchange/custom-report/{id}/view-result", token)).Single()["Mailbox"]);
            await Call(HttpMethod.Put, $"reports/exchange/custom-report/{id}", token, new { ReportName = "Busiest", ReportCommand = "ItemCount", ServerRoleId = 4, Top = 1 });
            Assert.Equal("bob", (string)(await Call(HttpMethod.Get, $"reports/exchange/custom-report/{id}/view-result", token)).Single()["Mailbox"]);
            Assert.Equal("Busiest", (string)(await Call(HttpMethod.Get, "reports/exchange/custom-report?ServerRoleId=4", token)).Single()["ReportName"]);
            await Call(HttpMethod.Delete, $"reports/exchange/custom-report/{id}", token);
            await Call(HttpMethod.Get, $"reports/exchange/custom-report/{id}", token, status: HttpStatusCode.NotFound);

            await Call(HttpMethod.Post, "reports/exchange/custom-report", token, new { ReportName = "Odd", ReportCommand = "Colour" }, HttpStatusCode.BadRequest);
        }

        /// <summary>
        /// An unpaid invoice of 30 and one of 20 paid now give Paid 1, Unpaid 1 and AmountDue 30.
        /// The daily income's last entry is the 20 paid today. The customer report filtered to
        /// Unpaid has a total count of 1.
        /// </summary>
        [Fact]
        public async Task BillingReportsCountInvoicesUnpaidUntilPaid()
        {
            var token = Token();
            var user = UserOf(token);
            Backend.Invoices.Add(new InvoiceRecord { UserId = user, Amount = 30 });
            Backend.Invoices.Add(new InvoiceRecord { UserId = user, Amount = 20, PaidOn = DateTime.UtcNow });

            var stats = await Call(HttpMethod.Get, "reports/billing/0/user-stats", token);
            Assert.Equal(new[] { 1, 1, 30 }, new[] { (int)stats["Paid"], (int)stats["Unpaid"], (int)stats["AmountDue"] });
            Assert.Equal(20, (decimal)(await Call(HttpMethod.Get, "reports/billing/incomestats/daily", token)).Last()["Amount"]);
            var unpaid = await Send(HttpMethod.Get, "reports/billing/customer-report?Status=Unpaid", token);
            Assert.Equal("1", unpaid.Headers.GetValues("X-Total-Count").Single());

            // Billing filters belong to a report group. After the update, the group's list holds
            // only "Late", and the id one past the new filter gives 404.
            var filter = (int)(await Call(HttpMethod.Post, "reports/billing/filters", token, new { Name = "Open", Status = "Unpaid", BillingReportGroupId = 1 }, HttpStatusCode.Created))["Id"];
            await Call(HttpMethod.Put, $"reports/billing/filters/{filter}", token, new { Name = "Late", Status = "Overdue", BillingReportGroupId = 1 });
            Assert.Equal("Late", (string)(await Call(HttpMethod.Get, "reports/billing/filters?BillingReportGroupId=1", token)).Single()["Name"]);
            await Call(HttpMethod.Get, $"reports/billing/filters/{filter + 1}", token, status: HttpStatusCode.NotFound);
        }
    }
}
