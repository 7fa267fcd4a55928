/*
 * Exercises the hosting endpoints end to end through Call, inherited from Site, and seeds records
 * straight into Backend where a test needs state the API does not create. Most tests get a token,
 * build a server with the private Server helper and take one resource through create, a
 * conflicting create, reads, updates and delete, checking status codes and JSON fields along the
 * way. Names come from fresh GUIDs, so each duplicate-name check meets only the name its own test
 * made. Tests that reach provisioning endpoints call ProvisioningServers.Open before anything
 * else.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Workflow.Apis.Models.Attachments;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Web hosting: websites and web servers, databases, mail domains, applications and their
    /// configuration, hosting service categories, log rotation.
    /// </summary>
    public sealed class HostingTests : Site
    {
        /// <summary>
        /// Adds a server record directly to Backend and returns it; the returned record's Id is
        /// what later routes use. SystemName is the package name followed by a 32-hex-digit GUID
        /// with no dashes ("N" format), so two servers for the same package never share a system
        /// name. Callers pass a package that matches the resource they create, such as "IIS" for
        /// websites, "MsSql" for databases and "Mail" for mail domains.
        /// </summary>
        private ServerRecord Server(string package) =>
            Backend.Servers.Add(new ServerRecord { SystemName = package + Guid.NewGuid().ToString("N"), PackageName = package, InternalIp = "10.1.1.1" });

        /// <summary>
        /// Takes one website through its whole life. Reposting the same name gives 409 and a body
        /// without WebsiteName gives 400. A server id 100 past the real one gives 404 on the
        /// per-server listing. After the delete, posting the same name succeeds again, so the name
        /// is freed once the site is gone.
        /// </summary>
        [Fact]
        public async Task AWebsiteIsMadeWithItsZoneAndFtpAccountsOnTheEndpoints()
        {
            ProvisioningServers.Open();
            var token = Token();
            var server = Server("IIS");
            // A new GUID with ".test" makes the domain unique, so the first POST cannot itself be
            // a conflict.
            var name = Guid.NewGuid().ToString("N") + ".test";
            // The create response wraps the new record under Data; its Id is used in every later
            // website route.
            var id = (int)(await Call(HttpMethod.Post, "websites", token, new { WebsiteName = name, ServerId = server.Id }))["Data"]["Id"];
            await Call(HttpMethod.Post, "websites", token, new { WebsiteName = name, ServerId = server.Id }, HttpStatusCode.Conflict);
            await Call(HttpMethod.Post, "websites", token, new { ServerId = server.Id }, HttpStatusCode.BadRequest);
            Assert.Equal(name, (string)(await Call(HttpMethod.Get, $"websites/{id}", token))["Name"]);
            Assert.Equal(name, (string)(await Call(HttpMethod.Get, $"web-server/{server.Id}/websites", token))["Data"].Single()["Name"]);
            await Call(HttpMethod.Get, $"web-server/{server.Id + 100}/websites", token, status: HttpStatusCode.NotFound);

            // FTP users belong to the website. A second "deploy" gives 409 even without a Folder,
            // so the duplicate is detected by display name within the site.
            var ftpUser = (int)(await Call(HttpMethod.Post, $"websites/{id}/ftp-users", token, new { DisplayName = "deploy", Password = "pw", Folder = "/app" }))["Data"]["Id"];
            await Call(HttpMethod.Post, $"websites/{id}/ftp-users", token, new { DisplayName = "deploy", Password = "pw" }, HttpStatusCode.Conflict);
            // The account is disabled before its permissions change, and the GET afterwards shows
            // that CanWrite still took effect.
            await Call(HttpMethod.Put, $"websites/{id}/ftp-users/{ftpUser}/status", token, new { Enabled = false });
            await Call(HttpMethod.Put, $"websites/{id}/ftp-users/{ftpUser}/permissions", token, new { Folder = "/", CanWrite = true });
            Assert.True((bool)(await Call(HttpMethod.Get, $"websites/{id}/ftp-users/{ftpUser}", token))["Data"]["CanWrite"]);
            Assert.Equal(2, (await Call(HttpMethod.Get, $"websites/{id}/system-users", token))["Data"].Count());
            await Call(HttpMethod.Delete, $"websites/{id}/ftp-users/{ftpUser}", token);
            // Once the FTP user is deleted, updating it gives 404 instead of creating it again.
            await Call(HttpMethod.Put, $"websites/{id}/ftp-users/{ftpUser}", token, new { Password = "new" }, HttpStatusCode.NotFound);

            await Call(HttpMethod.Post, $"websites/{id}/cronjob", token, new { Schedule = "*/5 * * * *", Command = "php cron.php" });
            await Call(HttpMethod.Post, $"websites/{id}/cronjob", token, new { Schedule = "every minute", Command = "php cron.php" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Get, $"websites/{id}/stats/view", token, status: HttpStatusCode.Conflict);
            await Call(HttpMethod.Put, $"websites/{id}/stats/enable", token);
            Assert.Equal($"http://{name}/stats/", (string)(await Call(HttpMethod.Get, $"websites/{id}/stats/view", token))["Data"]);
            // Only the PEM header of the generated CSR is checked, not what it contains.
            Assert.StartsWith("-----BEGIN CERTIFICATE REQUEST-----", (string)(await Call(HttpMethod.Post, $"websites/{id}/dedicated-ssl/csr", token, new { CommonName = name }))["Data"]);
            await Call(HttpMethod.Put, $"websites/{id}/stop", token);
            // The stop is checked through the paged list under Data.Items, where this site is
            // picked out by Id.
            Assert.Equal("Stopped", (string)(await Call(HttpMethod.Get, "websites", token))["Data"]["Items"].Single(s => (int)s["Id"] == id)["Status"]);

            await Call(HttpMethod.Delete, $"websites/{id}", token);
            await Call(HttpMethod.Get, $"websites/{id}", token, status: HttpStatusCode.NotFound);
            await Call(HttpMethod.Post, "websites", token, new { WebsiteName = name, ServerId = server.Id });
        }

        /// <summary>
        /// An address counts as free when it belongs to the server's role and no website holds it.
        /// Role 77 has .7 and .8, and held.test holds .8, so only .7 comes back. The result is the
        /// same from the lookup keyed by role id and from the one keyed by server id.
        /// </summary>
        [Fact]
        public async Task WebServersOfferTheAddressesNoWebsiteHolds()
        {
            var token = Token();
            var server = Server("IIS");
            // Id 77 links this role to the IP records seeded next through their ServerRoleId.
            server.Roles.Add(new ServerRoleDto { ServerRoleId = 77, RoleId = 77 });
            Backend.IpAddresses.Add(new IpAddressRecord { InternetAddress = "198.51.100.7", ServerRoleId = 77 });
            Backend.IpAddresses.Add(new IpAddressRecord { InternetAddress = "198.51.100.8", ServerRoleId = 77 });
            Backend.Websites.Add(new WebsiteRecord { WebsiteName = "held.test", ServerId = server.Id, IpAddress = "198.51.100.8" });
            Assert.Equal("198.51.100.7", (string)(await Call(HttpMethod.Get, "web-server/77/freeips", token))["Data"].Single()["InternetAddress"]);
            Assert.Equal("198.51.100.7", (string)(await Call(HttpMethod.Get, $"web-server/IPs?ServerId={server.Id}", token))["Data"].Single()["InternetAddress"]);
        }

        /// <summary>
        /// Takes a database and its login through their life on an MsSql server. The connectivity
        /// check uses the login's current password, so "pw" connects before the change and fails
        /// after it. The action history is expected to hold exactly three entries after the backup
        /// and the two restore attempts.
        /// </summary>
        [Fact]
        public async Task DatabasesAndTheirLoginsAreMadeBackedUpAndRestoredOnTheServer()
        {
            ProvisioningServers.Open();
            var token = Token();
            var server = Server("MsSql");
            // The conflicting second POST leaves out SizeMb and is still rejected, so the
            // duplicate is detected by DisplayName on the same server.
            var db = (int)(await Call(HttpMethod.Post, "databases", token, new { DisplayName = "shop", ServerId = server.Id, SizeMb = 100 }))["Data"]["Id"];
            await Call(HttpMethod.Post, "databases", token, new { DisplayName = "shop", ServerId = server.Id }, HttpStatusCode.Conflict);
            var login = (int)(await Call(HttpMethod.Post, "databases/users", token, new { DisplayName = "app", Password = "pw", ServerId = server.Id }))["Data"]["Id"];
            // Assign takes a list of login ids. Afterwards the login lists "shop" as its one
            // assigned database.
            await Call(HttpMethod.Put, $"databases/{db}/assign", token, new { DatabaseUserIds = new[] { login } });
            Assert.True((bool)(await Call(HttpMethod.Post, $"databases/{db}/connectivity", token, new { LoginName = "app", Password = "pw" }))["Data"]["Connected"]);
            await Call(HttpMethod.Put, $"databases/users/{login}/change-password", token, new { Password = "pw2" });
            Assert.False((bool)(await Call(HttpMethod.Post, $"databases/{db}/connectivity", token, new { LoginName = "app", Password = "pw" }))["Data"]["Connected"]);
            Assert.Equal("shop", (string)(await Call(HttpMethod.Get, $"databases/users/{login}/assigned-databases", token))["Data"].Single()["DisplayName"]);

            // The backup result is a name that restore accepts. Restoring any other name, such as
            // "other.bak", gives 409.
            var backup = (string)(await Call(HttpMethod.Post, $"databases/{db}/backup", token))["Data"]["Result"];
            await Call(HttpMethod.Post, $"databases/{db}/restore", token, new { BackupName = backup });
            await Call(HttpMethod.Post, $"databases/{db}/restore", token, new { BackupName = "other.bak" }, HttpStatusCode.Conflict);
            Assert.Equal(3, (await Call(HttpMethod.Get, $"databases/{db}/action-history", token))["Data"].Count());

            // Removing the panel record directly leaves the database on the server, so the system
            // listing still shows it and it can be imported by name. A name the server lacks gives
            // 404. Deleting the imported record empties the system listing too.
            Backend.Databases.Remove(db);
            Assert.Equal("shop", (string)(await Call(HttpMethod.Get, $"databases/system?ServerId={server.Id}", token))["Data"].Single());
            var imported = (int)(await Call(HttpMethod.Post, "databases/import", token, new { DisplayName = "shop", ServerId = server.Id }))["Data"]["Id"];
            await Call(HttpMethod.Post, "databases/import", token, new { DisplayName = "absent", ServerId = server.Id }, HttpStatusCode.NotFound);
            await Call(HttpMethod.Delete, $"databases/{imported}", token);
            Assert.Empty((await Call(HttpMethod.Get, $"databases/system?ServerId={server.Id}", token))["Data"]);
        }

        /// <summary>
        /// Role 14 allocates 2 resources in total. The first domain takes 1, so a second asking for
        /// 2 would need 3 and is refused with 404.
        /// </summary>
        [Fact]
        public async Task MailDomainsTakeMailboxesWithinTheServersCapacity()
        {
            var token = Token();
            var server = Server("Mail");
            server.Roles.Add(new ServerRoleDto { ServerRoleId = 14, RoleId = 14, TotalResourceAllocated = 2 });
            var id = (int)(await Call(HttpMethod.Post, "mail-domains", token, new { ServerId = server.Id, DisplayName = "mail.test", ResourceCount = 1 }))["MailDomainId"];
            await Call(HttpMethod.Post, "mail-domains", token, new { ServerId = server.Id, DisplayName = "more.test", ResourceCount = 2 }, HttpStatusCode.NotFound);

            var box = (int)(await Call(HttpMethod.Post, $"mail-domains/{id}/mailboxes", token, new { Email = "ann@mail.test", DisplayName = "Ann", Password = "pw", MailQuota = 100 }))["MailBoxId"];
            await Call(HttpMethod.Post, $"mail-domains/{id}/mailboxes/{box}/email-aliases", token, new { EmailAddress = "sales@mail.test" });
            await Call(HttpMethod.Post, $"mail-domains/{id}/mailboxes/{box}/email-aliases", token, new { EmailAddress = "sales@other.test" }, HttpStatusCode.BadRequest);
            // A mailbox update must name the current password in SelectedPassword. "wrong" gives
            // 400, while "pw" lets the password and the display name change in one call.
            await Call(HttpMethod.Put, $"mail-domains/{id}/mailboxes/{box}", token, new { Password = "new", SelectedPassword = "wrong" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Put, $"mail-domains/{id}/mailboxes/{box}", token, new { Password = "new", SelectedPassword = "pw", DisplayName = "Ann B" });
            Assert.Equal("Ann B", (string)(await Call(HttpMethod.Get, $"mail-domains/{id}/mailboxes/{box}", token))["DisplayName"]);
            // The distribution list is read back by its display name, not by an id.
            await Call(HttpMethod.Post, $"mail-domains/{id}/distribution-lists", token, new { DisplayName = "team", ListItem1 = "ann@mail.test" });
            Assert.Equal("ann@mail.test", (string)(await Call(HttpMethod.Get, $"mail-domains/{id}/distribution-lists/team", token))["ListItem1"]);
            // The mail-domain listing is filtered by ServerId and returns a bare array, not a Data
            // wrapper.
            Assert.Equal("mail.test", (string)(await Call(HttpMethod.Get, $"mail-domains?ServerId={server.Id}", token)).Single()["DisplayName"]);
        }

        /// <summary>
        /// Spamexperts filtering needs the application configured first, so it gives 412 before the
        /// configuration PUT. A configuration whose ApiUrl is not a URL gives 400. The mail domain
        /// is seeded as owned by the caller. Filtering it twice gives 409, and refreshing web
        /// access returns a token different from the one issued at filtering.
        /// </summary>
        [Fact]
        public async Task ApplicationsAreConfiguredAndFilterMailDomains()
        {
            var token = Token();
            await Call(HttpMethod.Post, "applications/spamexperts", token, new { MailDomainName = "mail.test" }, HttpStatusCode.PreconditionFailed);
            await Call(HttpMethod.Put, "configuration/applications/spamexperts", token, new { ApiUrl = "not a url" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Put, "configuration/applications/spamexperts", token, new { ApiUrl = "https://spam.example/", UserName = "u" });
            Assert.Equal("u", (string)(await Call(HttpMethod.Get, "configuration/applications/spamexperts/0", token))["Data"]["UserName"]);
            Backend.MailDomains.Add(new MailDomainRecord { DisplayName = "mail.test", OwnerId = UserOf(token) });
            var filtered = (await Call(HttpMethod.Post, "applications/spamexperts", token, new { MailDomainName = "mail.test" }))["Data"];
            await Call(HttpMethod.Post, "applications/spamexperts", token, new { MailDomainName = "mail.test" }, HttpStatusCode.Conflict);
            Assert.NotEqual((string)filtered["WebAccessToken"], (string)(await Call(HttpMethod.Put, "applications/spamexperts/mail.test/refresh-webaccess", token))["Data"]["WebAccessToken"]);
            // Deletion uses the Id from the filtering response, and afterwards the list of
            // filtered domains is empty.
            await Call(HttpMethod.Delete, $"applications/spamexperts/{filtered["Id"]}", token);
            Assert.Empty((await Call(HttpMethod.Get, "applications/spamexperts", token))["Data"]);

            await Call(HttpMethod.Put, "configuration/applications/sitepro", token, new { ApiUrl = "https://builder.example/" });
            var site = Backend.Websites.Add(new WebsiteRecord { WebsiteName = "shop.test", OwnerId = UserOf(token) });
            Assert.Equal("https://builder.example/builder?domain=shop.test", (string)(await Call(HttpMethod.Get, $"applications/sitepro/{site.Id}", token))["Data"]["BuilderUrl"]);
            // The category is seeded directly, and the categories route returns it in a bare
            // array.
            Backend.HostingServiceCategories.Add(new CategoryRecord { DisplayName = "Web hosting" });
            Assert.Equal("Web hosting", (string)(await Call(HttpMethod.Get, "composite-resources/categories", token)).Single()["DisplayName"]);
        }

        /// <summary>
        /// An owner has at most one log rotation setting. GET gives 404 before one exists, a second
        /// POST gives 409, and later changes go through PUT. Frequency is checked on update:
        /// "yearly" gives 400, while "monthly" is stored and read back.
        /// </summary>
        [Fact]
        public async Task LogRotationIsSetOncePerOwner()
        {
            var token = Token();
            await Call(HttpMethod.Get, "log-rotation", token, status: HttpStatusCode.NotFound);
            await Call(HttpMethod.Post, "log-rotation", token, new { Frequency = "weekly", KeepFiles = 4 });
            await Call(HttpMethod.Post, "log-rotation", token, new { Frequency = "daily" }, HttpStatusCode.Conflict);
            await Call(HttpMethod.Put, "log-rotation", token, new { Frequency = "yearly" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Put, "log-rotation", token, new { Frequency = "monthly", Compress = true });
            Assert.Equal("monthly", (string)(await Call(HttpMethod.Get, "log-rotation", token))["Data"]["Frequency"]);
            await Call(HttpMethod.Delete, "log-rotation", token);
        }
    }
}
