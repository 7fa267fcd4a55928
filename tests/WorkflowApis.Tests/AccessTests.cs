/*
 * Calls the workflow API over HTTP through the Site base class and checks the access and
 * configuration endpoints against records seeded straight into Backend. Each test takes a token
 * from Token, sometimes for another role, seeds the backend stores, then uses Call with a method,
 * a route, a token, an optional body and an expected status, reading the JSON result by key.
 * UserOf gives the user id that is sent in owner, parent and customer fields. Most tests end with
 * a call that must be refused, so both the normal path and the checks of each endpoint are
 * covered.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Sign-in, users, roles, customer settings, menus, permissions, configuration and lookups.
    /// </summary>
    public sealed class AccessTests : Site
    {
        [Fact]
        public async Task TokenIsIssuedReadAndRevoked()
        {
            Backend.Users.Add(new UserRecord { UserName = "ann", Password = "pw", RoleId = DefaultRoleNames.User });
            // A wrong password must be refused with 401 before the right one is tried.
            await Call(HttpMethod.Post, "auth-tokens", null, new { UserName = "ann", Password = "wrong" }, HttpStatusCode.Unauthorized);
            // The issued token is read from the Token field and then used to authorize its own
            // lookup.
            var token = (string)(await Call(HttpMethod.Post, "auth-tokens", null, new { UserName = "ann", Password = "pw" }))["Token"];

            Assert.Equal("ann", (string)(await Call(HttpMethod.Get, "auth-tokens?token=" + token, token))["UserName"]);
            await Call(HttpMethod.Delete, "auth-tokens?token=" + token, token);
            // After revoking, the lookup is made with a newly issued token and must answer 404.
            await Call(HttpMethod.Get, "auth-tokens?token=" + token, Token(), status: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task LookupsAnswerFromWhatTheBackendHolds()
        {
            var token = Token();
            // Two states under different ParentId values show that the route's trailing 4 filters
            // by parent: only Bavaria comes back.
            Backend.SystemEntities.Add(new SystemEntityRecord { Kind = "states", Name = "Bavaria", ParentId = 4 });
            Backend.SystemEntities.Add(new SystemEntityRecord { Kind = "states", Name = "Ohio", ParentId = 5 });
            // The card type's Code is a regular expression: 4111111111111111 starts with 4 and has
            // 16 digits, so it matches and returns visa's id, while 5111111111111111 starts with 5
            // and gives 404.
            var visa = Backend.SystemEntities.Add(new SystemEntityRecord { Kind = "credit-card-types", Name = "Visa", Code = "^4[0-9]{15}$" });
            // One server with a Web role and a Database role backs both the role-type filter,
            // which gives only MySQL, and the stats count of 1 for Web.
            Backend.Servers.Add(new ServerRecord { Roles = { new ServerRoleDto { RoleName = "IIS", RoleType = "Web" }, new ServerRoleDto { RoleName = "MySQL", RoleType = "Database" } } });

            Assert.Equal("Bavaria", (string)(await Call(HttpMethod.Get, "system-entities/states/4", token)).Single()["Name"]);
            Assert.Equal(visa.Id, (int)await Call(HttpMethod.Get, "system-entities/credit-card-types/4111111111111111", token));
            await Call(HttpMethod.Get, "system-entities/credit-card-types/5111111111111111", token, status: HttpStatusCode.NotFound);
            Assert.Equal("MySQL", (string)(await Call(HttpMethod.Get, "server-roles?rolesType=Database", token)).Single()["RoleName"]);
            Assert.Equal(1, (int)(await Call(HttpMethod.Get, "server-roles/stats", token))["Web"]);

            var reseller = Token(role: DefaultRoleNames.Reseller);
            // A reseller sees 7 roles but may assign only the four listed, in that order.
            Assert.Equal(7, (await Call(HttpMethod.Get, "user-roles", reseller)).Count());
            Assert.Equal(new[] { "TenantAdmin", "GroupAdmin", "PowerUserPlus", "User" }, (await Call(HttpMethod.Get, "user-roles/assignable", reseller)).Select(r => (string)r["Name"]));
        }

        [Fact]
        public async Task CustomerSettingsAreSavedAndRead()
        {
            var token = Token();
            // The customer is the user behind a newly issued reseller token.
            var customer = UserOf(Token(role: DefaultRoleNames.Reseller));
            var server = Backend.Servers.Add(new ServerRecord { SystemName = "web1" });

            // Dedicated-server settings are created with 201 and read back as a list.
            await Call(HttpMethod.Post, $"customer-settings/{customer}/dedicated-server", token, new { ServerId = server.Id, DisAllowNewSignup = true }, HttpStatusCode.Created);
            Assert.True((bool)(await Call(HttpMethod.Get, $"customer-settings/{customer}/dedicated-server", token)).Single()["DisAllowNewSignup"]);
            // Load balancer settings answer 404 until they are first saved.
            await Call(HttpMethod.Get, $"customer-settings/{customer}/load-balancer-settings", token, status: HttpStatusCode.NotFound);
            await Call(HttpMethod.Post, $"customer-settings/{customer}/load-balancer-settings", token, new { LoadBalancingChoice = "Manual" }, HttpStatusCode.Created);
            Assert.Equal("Manual", (string)(await Call(HttpMethod.Get, $"customer-settings/{customer}/load-balancer-settings", token))["LoadBalancingChoice"]);

            // "Manual" was accepted above, while a LoadBalancingChoice outside the accepted values
            // is refused with 400.
            await Call(HttpMethod.Post, $"customer-settings/{customer}/load-balancer-settings", token, new { LoadBalancingChoice = "Sometimes" }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task CustomMenusAreAddedReadEditedListedAndDeleted()
        {
            var token = Token();
            // The new item's id comes back under lower-case "id".
            var id = (int)(await Call(HttpMethod.Post, "panel-conf/menu-items/custom", token, new { DisplayName = "Docs", Uri = "http://docs" }))["id"];
            await Call(HttpMethod.Post, "panel-conf/menu-items/custom", token, new { DisplayName = "Shop", Uri = "http://shop", SortOrder = 1 });

            Assert.Equal("Docs", (string)(await Call(HttpMethod.Get, $"panel-conf/menu-items/custom/{id}", token))["DisplayName"]);
            await Call(HttpMethod.Put, $"panel-conf/menu-items/custom/{id}", token, new { DisplayName = "Help", Uri = "http://help" });
            // perPage=1 returns one item, yet TotalCount still counts both; the renamed item is
            // the one on this page.
            var page = await Call(HttpMethod.Get, "panel-conf/menu-items/custom?perPage=1&pageNo=1", token);
            Assert.Equal(2, (int)page["TotalCount"]);
            Assert.Equal("Help", (string)page["Items"].Single()["DisplayName"]);
            await Call(HttpMethod.Delete, $"panel-conf/menu-items/custom/{id}", token);

            // A deleted item answers with HTTP 400 and code 404 in the body, not with an HTTP 404.
            Assert.Equal(404, (int)(await Call(HttpMethod.Get, $"panel-conf/menu-items/custom/{id}", token, status: HttpStatusCode.BadRequest))["code"]);
            // A menu item without a DisplayName is refused.
            await Call(HttpMethod.Post, "panel-conf/menu-items/custom", token, new { Uri = "http://nameless" }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task RolePermissionsAreGrantedByCategory()
        {
            var token = Token();
            Backend.PermissionCategories.Add(new PermissionCategoryRecord { Name = "Servers", PermissionIds = { 1, 2, 3 } });

            // Granting 2, 3 and 9 to the reseller role keeps only 2 and 3, the ids in the Servers
            // category; 9 is in no seeded category. The result is keyed by the role id as a
            // string.
            var categories = await Call(HttpMethod.Put, $"permission-category/{DefaultRoleNames.Reseller}", token, new { PermissionIds = new[] { 2, 3, 9 } });
            Assert.Equal(new[] { 2, 3 }, categories["Data"].Single()["RolePermissionIds"][DefaultRoleNames.Reseller.ToString()].Select(p => (int)p));
            // Name=serv finds the Servers category, so the filter matches part of the name
            // regardless of case.
            Assert.Single((await Call(HttpMethod.Get, "permission-category?Name=serv", token))["Data"]);

            // No role with id 99 exists, so the grant is refused.
            await Call(HttpMethod.Put, "permission-category/99", token, new { PermissionIds = new[] { 1 } }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task DisplaySettingsOverrideTheDefaultsForTheUser()
        {
            var token = Token();
            Backend.Configurations.Add(new ConfigurationRecord { Section = 1, ConfigurationId = 11, Name = "Theme", Value = "light" });

            // Display settings are kept per user: this token's user reads dark, while a newly
            // issued token still reads the seeded light.
            var saved = await Call(HttpMethod.Put, "settings/display-settings", token, new { ConfigurationItems = new[] { new { ConfigurationId = 11, Value = "dark" } } });
            Assert.Equal("dark", (string)saved.Single()["Value"]);
            Assert.Equal("dark", (string)(await Call(HttpMethod.Get, "settings/display-settings", token)).Single()["Value"]);
            Assert.Equal("light", (string)(await Call(HttpMethod.Get, "settings/display-settings", Token())).Single()["Value"]);

            // Configuration id 12 was never seeded, so saving it is refused.
            await Call(HttpMethod.Put, "settings/display-settings", token, new { ConfigurationItems = new[] { new { ConfigurationId = 12, Value = "x" } } }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task PanelConfigurationSectionsAndHostPanelAccessAreSaved()
        {
            var token = Token();
            Backend.Configurations.Add(new ConfigurationRecord { Section = 3, ConfigurationId = 31, Name = "SiteName", Value = "Panel", Description = "The panel's name" });

            await Call(HttpMethod.Post, "panel-conf/general-settings", token, new { ConfigurationItems = new[] { new { ConfigurationId = 31, Value = "My panel" } } });
            // General settings are the section 3 records, read back under Data.
            Assert.Equal("My panel", (string)(await Call(HttpMethod.Get, "panel-conf/general-settings", token))["Data"].Single()["Value"]);
            // Each saved host panel access gets an id, which the DELETE then sends in its body.
            await Call(HttpMethod.Post, "panel-conf/host-panel-access", token, new { HostPanelAccesses = new[] { new { IpAddress = "10.0.0.1" } } });
            var access = (int)(await Call(HttpMethod.Get, "panel-conf/host-panel-access", token)).Single()["HostPanelAccessId"];
            await Call(HttpMethod.Delete, "panel-conf/host-panel-access", token, new { HostPanelAccessId = access });
            Assert.Empty(await Call(HttpMethod.Get, "panel-conf/host-panel-access", token));

            // An IpAddress that is not an address is refused.
            await Call(HttpMethod.Post, "panel-conf/host-panel-access", token, new { HostPanelAccesses = new[] { new { IpAddress = "nowhere" } } }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task BandwidthUsageSettingsAreReadFromTheirOwnSection()
        {
            var token = Token();
            // The section 1 record must not show up on the bandwidth endpoint, so Single below
            // only passes when just the section 5 record is returned.
            Backend.Configurations.Add(new ConfigurationRecord { Section = 1, ConfigurationId = 15, Name = "DiskWarningPercent", Value = "90" });
            Backend.Configurations.Add(new ConfigurationRecord { Section = 5, ConfigurationId = 51, Name = "BandwidthWarningPercent", Value = "80" });

            await Call(HttpMethod.Post, "panel-conf/bandwidth-usage-settings", token, new { ConfigurationItems = new[] { new { ConfigurationId = 51, Value = "75" } } });
            Assert.Equal("75", (string)(await Call(HttpMethod.Get, "panel-conf/bandwidth-usage-settings", token))["Data"].Single()["Value"]);
        }

        [Fact]
        public async Task UsersAreAddedReadEditedListedAndDeleted()
        {
            var token = Token();
            var admin = UserOf(token);
            // The returned Item carries an Email flag, true here, next to the new user; the
            // NewUser email is checked later in Backend.Emails.
            var added = await Call(HttpMethod.Post, "panel-users", token, new { UserName = "bob", Password = "pw", Email = "bob@example.com", FirstName = "Bob", ParentId = admin }, HttpStatusCode.Created);
            var id = (int)added["Item"]["User"]["UserId"];
            Assert.True((bool)added["Item"]["Email"]);
            Assert.Equal("bob", (string)(await Call(HttpMethod.Get, $"panel-users/{id}", token))["User"]["User"]["UserName"]);

            await Call(HttpMethod.Put, $"panel-users/{id}", token, new { Email = "robert@example.com", ParentUserId = admin, BillingCycleType = "StartupDate" });
            await Call(HttpMethod.Put, $"panel-users/{id}/general-profile", token, new { FirstName = "Robert", Email = "robert@example.com" });
            Assert.Equal("Robert", (string)(await Call(HttpMethod.Get, $"panel-users/{id}/general-profile", token))["User"]["FirstName"]);
            // Send returns the raw response so the X-Total-Count header can be read; one user
            // matches "robert" after the edits above.
            var found = await Send(HttpMethod.Get, "panel-users?SearchText=robert", token);
            Assert.Equal("1", found.Headers.GetValues("X-Total-Count").Single());
            // A password reset request needs no token and leaves a ConfirmationHash on the user,
            // which the confirm route takes.
            await Call(HttpMethod.Get, "panel-users/passwords/bob/request", null);
            await Call(HttpMethod.Get, $"panel-users/passwords/{Backend.Users.Find(id).ConfirmationHash}/confirm", null);
            // Three emails in order: account creation, the reset request and the reset after
            // confirmation.
            Assert.Equal(new[] { "NewUser", "PasswordRetrieval", "PasswordReset" }, Backend.Emails.All().Select(e => e.EmailType));
            // Confirming replaced the stored password, so it is no longer pw.
            Assert.NotEqual("pw", Backend.Users.Find(id).Password);

            await Call(HttpMethod.Put, $"panel-users/{id}/disable", token, new { Reason = "unpaid" });
            Assert.Equal("Disabled", (string)(await Call(HttpMethod.Get, $"panel-users/{id}", token))["User"]["Status"]);
            await Call(HttpMethod.Delete, $"panel-users/{id}", token);
            // After the delete, reading the user answers 400.
            await Call(HttpMethod.Get, $"panel-users/{id}", token, status: HttpStatusCode.BadRequest);
            // ParentId 9999 names no user, so the add is refused.
            await Call(HttpMethod.Post, "panel-users", token, new { UserName = "eve", Password = "pw", ParentId = 9999 }, HttpStatusCode.BadRequest);
        }
    }
}
