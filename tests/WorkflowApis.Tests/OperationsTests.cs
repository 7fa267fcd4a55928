using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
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
            Backend.DirectoryDomains.Add(new DirectoryDomainRecord
            {
                DomainName = "corp.example", DomainControllers = { "dc1.corp.example" }, UserName = "admin", Password = "pw",
                OrganizationalUnits = { "OU=Sales,DC=corp,DC=example", "OU=East,OU=Sales,DC=corp,DC=example", "OU=IT,DC=corp,DC=example" }
            });
            var organization = Backend.Organizations.Add(new OrganizationRecord { OrganizationName = "Acme" });
            var settings = new { HostName = "dc1.corp.example", UserName = "admin", Password = "pw" };

            await Call(HttpMethod.Post, "active-directory/connect", token, settings);
            Assert.Equal(3, (await Call(HttpMethod.Post, "active-directory/ous", token, settings)).Count());
            var trust = new { DisplayName = "Corp", DomainName = "corp.example", HostName = "dc1.corp.example", UserName = "admin", Password = "pw" };
            var id = (int)(await Call(HttpMethod.Post, "active-directory/trust", token, trust, HttpStatusCode.Created))["Id"];
            await Call(HttpMethod.Put, "active-directory/trust", token, new { Id = id, DisplayName = "Corporate", trust.DomainName, trust.HostName, trust.UserName, trust.Password });
            Assert.Equal("Corporate", (string)(await Call(HttpMethod.Get, "active-directory/trust?DisplayName=corp", token)).Single()["DisplayName"]);
            await Call(HttpMethod.Post, $"active-directory/trust/{id}/organizations", token, new { Organizations = new[] { new { organization.OrganizationId, IsAssociated = true } } });
            Assert.Equal(organization.Id, (int)(await Call(HttpMethod.Get, $"active-directory/trust/{id}/organizations", token)).Single());

            var units = await Call(HttpMethod.Get, $"active-directory/sub-ous/{organization.Id}?DistinguishedName=OU=Sales,DC=corp,DC=example", token);
            Assert.Equal("East", (string)units.Single()["Name"]);
            await Call(HttpMethod.Delete, $"active-directory/trust/{id}", token);
            await Call(HttpMethod.Get, $"active-directory/trust/{id}", token, status: HttpStatusCode.NotFound);

            await Call(HttpMethod.Post, "active-directory/connect", token, new { settings.HostName, settings.UserName, Password = "wrong" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Post, "active-directory/trust", token, new { trust.DisplayName, trust.DomainName, trust.HostName, trust.UserName, Password = "wrong" }, HttpStatusCode.BadRequest);
        }
    }
}
