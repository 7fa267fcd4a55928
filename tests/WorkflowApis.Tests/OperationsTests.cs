/*
 * Covers directory trusts, server backup and restore, and the scheduler's service endpoints. Each
 * test seeds records directly into Backend, then calls the routes that act on them. The directory
 * tests describe a domain with its controller, credentials and organizational units, and a wrong
 * password is rejected with 400. The backup test waits for a restore by polling. The scheduler
 * tests read back the counts each service run returns and the status it leaves on the seeded
 * records.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Workflow.Apis.Models.EmailTemplates;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using BRARENEX.Workflow.Apis.Models.Servers;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Active Directory trusts, server backups and restores, and the scheduler's service runs.
    /// </summary>
    public sealed class OperationsTests : Site
    {
        [Fact]
        public async Task TrustedDomainsAreAddedLinkedToOrganizationsAndBrowsed()
        {
            var token = Token();
            // Three OUs are seeded, with East nested under Sales. The OU listing returns all
            // three, while sub-ous under the Sales distinguished name returns only East, named
            // without its OU= prefix.
            Backend.DirectoryDomains.Add(new DirectoryDomainRecord
            {
                DomainName = "corp.example", DomainControllers = { "dc1.corp.example" }, UserName = "admin", Password = "pw",
                OrganizationalUnits = { "OU=Sales,DC=corp,DC=example", "OU=East,OU=Sales,DC=corp,DC=example", "OU=IT,DC=corp,DC=example" }
            });
            var organization = Backend.Organizations.Add(new OrganizationRecord { OrganizationName = "Acme" });
            var settings = new { HostName = "dc1.corp.example", UserName = "admin", Password = "pw" };

            // Connect and the OU listing take the controller host name and credentials, not the
            // domain name.
            await Call(HttpMethod.Post, "active-directory/connect", token, settings);
            Assert.Equal(3, (await Call(HttpMethod.Post, "active-directory/ous", token, settings)).Count());
            var trust = new { DisplayName = "Corp", DomainName = "corp.example", HostName = "dc1.corp.example", UserName = "admin", Password = "pw" };
            var id = (int)(await Call(HttpMethod.Post, "active-directory/trust", token, trust, HttpStatusCode.Created))["Id"];
            await Call(HttpMethod.Put, "active-directory/trust", token, new { Id = id, DisplayName = "Corporate", trust.DomainName, trust.HostName, trust.UserName, trust.Password });
            // The filter "corp" finds "Corporate", so it matches part of the name regardless of
            // case.
            Assert.Equal("Corporate", (string)(await Call(HttpMethod.Get, "active-directory/trust?DisplayName=corp", token)).Single()["DisplayName"]);
            // An organization is linked by its OrganizationId with IsAssociated true. The listing
            // for the trust then returns the organization's Id, a separate field.
            await Call(HttpMethod.Post, $"active-directory/trust/{id}/organizations", token, new { Organizations = new[] { new { organization.OrganizationId, IsAssociated = true } } });
            Assert.Equal(organization.Id, (int)(await Call(HttpMethod.Get, $"active-directory/trust/{id}/organizations", token)).Single());

            // The sub-OU route takes the organization's Id in the path and the parent
            // distinguished name in the query.
            var units = await Call(HttpMethod.Get, $"active-directory/sub-ous/{organization.Id}?DistinguishedName=OU=Sales,DC=corp,DC=example", token);
            Assert.Equal("East", (string)units.Single()["Name"]);
            await Call(HttpMethod.Delete, $"active-directory/trust/{id}", token);
            await Call(HttpMethod.Get, $"active-directory/trust/{id}", token, status: HttpStatusCode.NotFound);

            await Call(HttpMethod.Post, "active-directory/connect", token, new { settings.HostName, settings.UserName, Password = "wrong" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Post, "active-directory/trust", token, new { trust.DisplayName, trust.DomainName, trust.HostName, trust.UserName, Password = "wrong" }, HttpStatusCode.BadRequest);
        }

        /// <summary>
        /// The seeded administrator reaches the seeded domain through its controller, and the OU
        /// listing includes Northwind.
        /// </summary>
        [Fact]
        public async Task TheSeededDomainIsReachedThroughItsController()
        {
            var token = await SeededAdministrator();
            var units = await Call(HttpMethod.Post, "active-directory/ous", token, new { HostName = "dc1.hosting.example", UserName = "administrator", Password = "Directory#1" });
            Assert.Contains("Northwind", units.Select(u => (string)u["Name"]));
        }

        /// <summary>
        /// The restore is checked through its effect on the live record: SiteIds is emptied, and
        /// after the restore call the site id 7 comes back. The test polls up to 50 times at 100
        /// ms, about five seconds, because the restore may not be finished when the call returns.
        /// Deleting the settings returns Code 200 in the body, and afterwards the backup service
        /// gives 404 for this server.
        /// </summary>
        [Fact]
        public async Task ServersAreBackedUpAnalyzedAndRestored()
        {
            var token = Token();
            var server = Backend.Servers.Add(new ServerRecord { SystemName = "mail1", SiteIds = { 7 }, Settings = { new KeyValue { Key = "Smtp", Value = "on" } }, Roles = { new ServerRoleDto { RoleType = "Exchange" } } });
            // Settings are stored per server id, with the folder where the backup reports go.
            await Call(HttpMethod.Post, $"RbxSettings/{server.Id}", token, new { ServerId = server.Id, ReportFolderPath = "/backups/mail1", IsEnabled = true });
            Assert.Equal("/backups/mail1", (string)(await Call(HttpMethod.Get, $"RbxSettings/{server.Id}", token))["ReportFolderPath"]);
            await Call(HttpMethod.Put, $"services/rbx-backup/{server.Id}", token);
            Assert.Equal("mail1", (string)(await Call(HttpMethod.Get, "rbx/servers", token))["Servers"].Single()["ServerName"]);
            // After the rbx-backup run, analyzing that folder finds a backup.
            Assert.True((bool)(await Call(HttpMethod.Get, $"rbx/servers/{server.Id}/analyze?ReportFolderPath=/backups/mail1", token))["BackupFound"]);

            server.SiteIds.Clear();
            // The backup path is the report folder followed by RBXDatabaseBackup.
            await Call(HttpMethod.Put, $"rbx/servers/{server.Id}/restore", token, new { BackupPath = "/backups/mail1/RBXDatabaseBackup" });
            for (var i = 0; i < 50 && server.SiteIds.Count == 0; i++)
                await Task.Delay(100);
            Assert.Equal(new[] { 7 }, server.SiteIds);
            // Searching the server's log for "restored" finds exactly one line.
            Assert.Single((await Call(HttpMethod.Get, $"rbx/servers/{server.Id}/Logging?SearchString=restored", token))["Lines"]);

            Assert.Equal(200, (int)(await Call(HttpMethod.Delete, $"RbxSettings/{server.Id}", token))["Code"]);
            await Call(HttpMethod.Put, $"services/rbx-backup/{server.Id}", token, status: HttpStatusCode.NotFound);
        }

        /// <summary>
        /// One user has an invoice of 10 due yesterday and 600 MB of disk use against a 500 MB
        /// limit. So billing counts one defaulter, disableusers disables that user, disk-usage
        /// reports 600 MB and disk-over-usage mails one user. The first send-emails run sends
        /// nothing. After MailDelivery is set, the next run sends one mail and marks it Sent.
        /// </summary>
        [Fact]
        public async Task SchedulerRunsTheBillingUserUsageAndMailJobs()
        {
            var token = Token();
            var user = Backend.Users.Add(new UserRecord { UserName = "late", Email = "late@example.com", RoleId = DefaultRoleNames.User });
            Backend.Invoices.Add(new InvoiceRecord { UserId = user.Id, Amount = 10, DueOn = DateTime.UtcNow.AddDays(-1) });
            Backend.Usage.Add(new UsageRecord { UserId = user.Id, Kind = "Disk", Date = DateTime.UtcNow, UsedMb = 600 });
            // Limits are keyed "<user id>/<kind>", so user 12 would have the key "12/Disk".
            Backend.UsageLimits[$"{user.Id}/Disk"] = 500;

            Assert.Equal(1, (int)(await Call(HttpMethod.Put, "services/billing", token))["Defaulters"]);
            Assert.Equal(1, (int)(await Call(HttpMethod.Put, "services/disableusers", token))["Disabled"]);
            Assert.Equal("Disabled", user.Status);
            Assert.Equal(600, (long)(await Call(HttpMethod.Put, "services/disk-usage", token)).Single()["UsedMb"]);
            Assert.Equal(1, (int)(await Call(HttpMethod.Put, "services/disk-over-usage", token))["Mailed"]);
            Assert.Equal(0, (int)(await Call(HttpMethod.Put, "services/send-emails", token))["Sent"]);
            Backend.MailDelivery = new MailDeliverySettingsDto { SmtpHost = "127.0.0.1" };
            Assert.Equal(1, (int)(await Call(HttpMethod.Put, "services/send-emails", token))["Sent"]);
            Assert.Equal("Sent", Backend.Emails.All().Single().Status);
        }

        /// <summary>
        /// The VM operation queued for host1 is reported Running under its id. The Exchange queue
        /// run returns the id of the Organization operation and marks it Completed. The last
        /// serverinfo entry carries a RefreshedOn time. The Exchange sync lists the provisioned
        /// organization, the Office 365 sync returns nothing, and ResourcesSynced is true once both
        /// have run.
        /// </summary>
        [Fact]
        public async Task SchedulerRunsTheQueueServerAndOrganizationJobs()
        {
            var token = Token();
            var server = Backend.Servers.Add(new ServerRecord { SystemName = "host1" });
            var vm = Backend.QueuedOperations.Add(new QueuedOperationRecord { Type = "Create", ServerId = server.Id });
            var exchange = Backend.QueuedOperations.Add(new QueuedOperationRecord { Type = "Organization" });
            var organization = Backend.Organizations.Add(new OrganizationRecord { OrganizationName = "Acme", IsExchangeProvisioned = true });

            Assert.Equal("Running", (string)(await Call(HttpMethod.Put, $"services/creatvm/{server.Id}", token))[vm.Id.ToString()]);
            Assert.Equal(exchange.Id, (int)(await Call(HttpMethod.Put, "services/exchange-queued-op", token)).Single());
            Assert.Equal("Completed", exchange.Status);
            Assert.NotNull((DateTime?)(await Call(HttpMethod.Put, "services/serverinfo", token)).Last()["RefreshedOn"]);
            Assert.Contains(organization.Id, (await Call(HttpMethod.Put, "services/exchange-sync-resources?logging=true", token)).Select(o => (int)o));
            Assert.Empty(await Call(HttpMethod.Put, "services/office365-sync-resources", token));
            Assert.True(organization.ResourcesSynced);
        }
    }
}
