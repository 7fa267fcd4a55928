/*
 * These tests drive the Skype for Business and SharePoint endpoints through the in-memory site.
 * They seed servers, SIP domains, sites and users straight into Backend, then read the answers as
 * JSON through Call, which also asserts the status. Two tests sign in as the administrator from
 * the backend's data file and rely on its records with id 1. The last test does not use HTTP at
 * all. It writes an organization, a user and a web application through UnitOfWork, sets
 * ApiSecurityContext.Current, and calls the transactions directly with Backend as their Endpoints.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using FarmSite = BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSiteDto;
using BRARENEX.DAL.Core;
using BRARENEX.DAL.Entities;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Models.SharePointServer;
using BRARENEX.Workflow.Apis.Models.Skype;
using BRARENEX.Workflow.Apis.Security;
using BRARENEX.Workflow.Apis.Transactions;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Skype for Business (line URIs, users, workflows) and SharePoint (farms, site users, and the
    /// sync of an organization's sites and users into the panel's data layer).
    /// </summary>
    public sealed class SkypeSharePointTests : Site
    {
        [Fact]
        public async Task SkypeLineUrisUsersAndWorkflows()
        {
            var token = Token();
            var lineUri = (int)(await Call(HttpMethod.Post, "skype-server/line-uris", token, new { PhoneNumber = "+15550100", Extension = "100" }))["Id"];
            // Posting the same number and extension a second time is refused with 400.
            await Call(HttpMethod.Post, "skype-server/line-uris", token, new { PhoneNumber = "+15550100", Extension = "100" }, HttpStatusCode.BadRequest);
            // The GET answers with a list holding one entry. Its LineUri is "tel:" + number +
            // ";ext=" + extension, so "+15550100" and "100" give "tel:+15550100;ext=100".
            Assert.Equal("tel:+15550100;ext=100", (string)(await Call(HttpMethod.Get, $"skype-server/line-uris/{lineUri}", token)).Single()["LineUri"]);

            // Add assigns the record's Id, and the user posted next refers to it.
            var domain = Backend.SipDomains.Add(new SipDomainRecord { Domain = { Name = "contoso.com", OrganizationId = 4 } }).Id;
            var user = (int)(await Call(HttpMethod.Post, "skype/users", token, new { SipAddress = "ann@contoso.com", SkypeSipDomainId = domain, UserType = 2, LineUriId = lineUri }, HttpStatusCode.Created))["Id"];
            // The user has no Extension of its own. The "100" listed here comes from the line URI
            // linked through LineUriId.
            Assert.Equal("100", (string)(await Call(HttpMethod.Get, "skype/users?CurrentPage=1&PageSize=10", token))["SkypeUsersList"].Single()["Extension"]);
            await Call(HttpMethod.Put, $"skype/users/{user}/change-password", token, new { Password = "short" }, HttpStatusCode.BadRequest);
            // The address's domain, fabrikam.com, does not match the SIP domain's name,
            // contoso.com, so the user is refused.
            await Call(HttpMethod.Post, "skype/users", token, new { SipAddress = "ann@fabrikam.com", SkypeSipDomainId = domain, UserType = 2 }, HttpStatusCode.BadRequest);

            var workflow = (int)(await Call(HttpMethod.Post, "skype/workflows", token, new { WorkflowName = "Help desk", QueueType = "Hunt", DisplayNumber = 1 }, HttpStatusCode.Created))["Id"];
            await Call(HttpMethod.Put, $"skype/workflows/{workflow}/federation", token, new { Status = "Enabled" }, HttpStatusCode.NoContent);
            Assert.True((bool)(await Call(HttpMethod.Get, $"skype/workflows/{workflow}/settings", token))["IsFederationAllowed"]);
            // The id one past the workflow just created names no workflow, so this must answer
            // 404.
            await Call(HttpMethod.Get, $"skype/workflows/{workflow + 1}/settings", token, status: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task SkypeUsersAreAddedOnTheSeededSipDomain()
        {
            // Signs in with admin/admin through auth-tokens. SkypeSipDomainId 1 below is a SIP
            // domain from the same data file.
            var token = await SeededAdministrator();
            await Call(HttpMethod.Post, "skype/users", token, new { SipAddress = "ann@northwind.example", SkypeSipDomainId = 1, UserType = 2 }, HttpStatusCode.Created);
            // Single() also asserts that the seeded administrator's list holds only the user just
            // added.
            Assert.Equal("ann@northwind.example", (string)(await Call(HttpMethod.Get, "skype/users?CurrentPage=1&PageSize=10", token))["SkypeUsersList"].Single()["SipAddress"]);
        }

        [Fact]
        public async Task OnPremiseSkypeUsersStopAtTheirRegistrarPoolsLimit()
        {
            var token = Token();
            // Registrar pool 5 has SkypeUsersNumber 1. The first user with UserType 1 on that pool
            // is created and the second on the same pool is refused with 400.
            Backend.Servers.Add(new ServerRecord { SystemName = "lync1", RegistrarPools = { new SkypeRegistrarPoolDto { Id = 5, Fqdn = "pool1.contoso.com", SkypeUsersNumber = 1 } } });
            var domain = Backend.SipDomains.Add(new SipDomainRecord { Domain = { Name = "contoso.com", OrganizationId = 4 } }).Id;
            await Call(HttpMethod.Post, "skype/users", token, new { SipAddress = "ann@contoso.com", SkypeSipDomainId = domain, UserType = 1, SkypeRegistrarPoolId = 5 }, HttpStatusCode.Created);
            await Call(HttpMethod.Post, "skype/users", token, new { SipAddress = "bob@contoso.com", SkypeSipDomainId = domain, UserType = 1, SkypeRegistrarPoolId = 5 }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task UsersAreAddedToTheSeededSharePointSite()
        {
            var token = await SeededAdministrator();
            await Call(HttpMethod.Post, "sharepoint/sites/1/users", token, new { UserName = "ann", DisplayName = "Ann" });
            // The stored name is "ann" plus "@hosting.example". That domain comes from the seeded
            // data, not from the request.
            Assert.Equal("ann@hosting.example", (string)(await Call(HttpMethod.Get, "sharepoint/sites/1/users", token))["Data"]["Result"].Single()["UserName"]);
        }

        [Fact]
        public async Task SharePointFarmsAndSiteUsers()
        {
            var token = Token();
            Backend.Servers.Add(new ServerRecord { HostName = "sp1.contoso.com", Settings = { new KeyValue { Key = "SharePointWebApplication", Value = "http://intranet.contoso.com/" } } });
            // The web application URL is read from the server's SharePointWebApplication setting,
            // found by HostName. The host "sp9" matches no server, so connecting to it gives 400.
            Assert.Equal("http://intranet.contoso.com/", (string)(await Call(HttpMethod.Post, "sharepoint-server/web-applications", token, new { HostName = "sp1.contoso.com" })).Single()["Url"]);
            await Call(HttpMethod.Post, "sharepoint-server/connect", token, new { HostName = "sp9.contoso.com" }, HttpStatusCode.BadRequest);

            var owner = Backend.Users.Add(new UserRecord { UserName = "owner", OrganizationId = 3 });
            var site = Backend.SharePointSites.Add(new SharePointSiteRecord { Url = "http://intranet.contoso.com/sites/hr", OwnerId = owner.Id, Roles = { new BRARENEX.Workflow.Apis.Models.SharePoint.SharePointRoleDto { RoleId = 1, Name = "Read" } } });
            // The server of type 1 that lists the site carries the Domain setting used to qualify
            // the names of users added to it.
            Backend.Servers.Add(new ServerRecord { ServerTypeId = 1, SiteIds = { site.Id }, Settings = { new KeyValue { Key = "Domain", Value = "corp.example" } } });
            await Call(HttpMethod.Post, $"sharepoint/sites/{site.Id}/users", token, new { UserName = "ann", DisplayName = "Ann" });
            var ann = site.Users.All().Single();
            Assert.Equal("ann@corp.example", ann.User.UserName);
            await Call(HttpMethod.Post, $"sharepoint/sites/{site.Id}/users/{ann.Id}/roles", token, new { Roles = new[] { new { RoleId = 1 } } });
            Assert.Equal("Read", (string)(await Call(HttpMethod.Get, $"sharepoint/sites/{site.Id}/users/{ann.Id}/roles", token))["Data"]["Result"].Single()["Name"]);
            // RoleId 2 is not among the site's roles, which hold only RoleId 1, so the assignment
            // is refused.
            await Call(HttpMethod.Post, $"sharepoint/sites/{site.Id}/users/{ann.Id}/roles", token, new { Roles = new[] { new { RoleId = 2 } } }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public void SitesAndUsersOfTheOrganizationsFarmAreSyncedAndAssigned()
        {
            var backend = Backend;
            // The farm is keyed by the URL that the organization below stores as its PortalUrl,
            // and that is how the sync finds it. It has one site with one user, contoso\ann,
            // holding "Read".
            backend.SharePointFarms["http://portal.contoso.com/"] = new List<FarmSite>
            {
                new FarmSite { Url = "http://intranet.contoso.com/sites/hr", SharePointWebApplicationID = 1, SharePointUsers = { new SharePointSiteUserDto { UserName = "contoso\\ann", Roles = { "Read" } } } }
            };
            int apiUserId;
            using (var unitOfWork = new UnitOfWork())
            {
                // The GUID suffix gives each run a distinct organization Code.
                var organization = new Organization { Code = "contoso" + System.Guid.NewGuid().ToString("N"), PortalUrl = "http://portal.contoso.com/" };
                unitOfWork.Repository<Organization>().Insert(organization);
                // Saving here assigns OrganizationID, which the user and the web application
                // inserted next refer to. The second save assigns ApiUserID, which is read after
                // it.
                unitOfWork.SaveChanges();
                var user = new ApiUser { UserName = "bob", IsActive = true, OrganizationID = organization.OrganizationID };
                unitOfWork.Repository<ApiUser>().Insert(user);
                unitOfWork.Repository<SharePointWebApplication>().Insert(new SharePointWebApplication { SharePointWebApplicationName = "Intranet", OrganizationID = organization.OrganizationID, IsActive = true });
                unitOfWork.SaveChanges();
                apiUserId = user.ApiUserID;
            }
            // The sync and the assignment act for this user. The request token set here is cleared
            // at the end of the test to make the sync fail.
            ApiSecurityContext.Current = new ApiSecurityContext { ApiUserID = apiUserId, OrgEndpointPermissionRequestToken = "token" };

            Assert.Equal(Status.Successful, new SharePointServiceTransaction { Endpoints = backend }.SyncSharePointResources(apiUserId).StatusID);
            var site = new UnitOfWork().Repository<SharePointSite>().Get(s => s.Url == "http://intranet.contoso.com/sites/hr");
            // The synced site carries ann's "Read" role, taken from the farm data.
            Assert.Equal("Read", site.SharePointUsers.Single().SharePointSiteRoles.Single().Name);

            var conf = new SharePointConfTransaction { Endpoints = backend };
            // Assigning the site adds the calling user, bob, to its SharePoint users under a name
            // ending in "\bob", and records the site in bob's ApiUserSites.
            Assert.Equal(Status.Successful, conf.AssignSPWebApp2User(new AssignSharePointWebApplicationDto { SiteId = site.SharePointSiteID, Assign = true }).StatusID);
            Assert.Contains(site.SharePointUsers, u => u.UserName.EndsWith("\\bob"));
            Assert.Equal(site.SharePointSiteID, new UnitOfWork().Repository<ApiUser>().Get(u => u.ApiUserID == apiUserId).ApiUserSites.Single().SiteID);
            // An empty search returns the user's one web application with the one site just
            // assigned.
            Assert.Equal("http://intranet.contoso.com/sites/hr", conf.GetUserSPWebApplications(new SharePointUserWebApplicationSearchDto()).SPWebApplication.Single().SharepointSites.Single().Url);

            ApiSecurityContext.Current.OrgEndpointPermissionRequestToken = null;
            // With no request token in the security context, the same sync reports Error.
            Assert.Equal(Status.Error, new SharePointServiceTransaction { Endpoints = backend }.SyncSharePointResources(apiUserId).StatusID);
        }
    }
}
