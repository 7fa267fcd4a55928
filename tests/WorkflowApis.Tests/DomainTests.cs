/*
 * Drives the domain API: TLDs on sale, registrations and their upkeep, registrar configuration,
 * and domain transfers. Each test creates what its later steps depend on. Several steps rely on
 * state left by earlier ones; for example, the domain must be unlocked before its EPP code can be
 * sent, and an existing registration blocks deleting its TLD. Send posts raw JSON where the
 * response headers are needed, and the Location header gives the path of the new resource.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Domains: the TLDs sold, registrations, registrars and transfers.
    /// </summary>
    public sealed class DomainTests : Site
    {
        /// <summary>
        /// Builds an anonymous contact whose first name and email local part are the given name;
        /// the other fields are fixed.
        /// </summary>
        private static object Contact(string name) => new { FirstName = name, LastName = "Doe", Email = name + "@example.test", Phone = "+1.5550100", Country = "US" };

        [Fact]
        public async Task ADomainIsRegisteredUnderASoldTldAndLookedAfter()
        {
            var token = Token();
            // The request is sent as raw JSON so the full response, including its Location header,
            // is available.
            var tld = await Send(HttpMethod.Post, "domain-tlds", token, "{\"TLDName\":\".test\",\"RegistrationPrice\":10,\"RenewalPrice\":12}");
            Assert.Equal(HttpStatusCode.Created, tld.StatusCode);
            // The TLD was posted with a leading dot but is read back without it.
            Assert.Equal("test", (string)(await Call(HttpMethod.Get, tld.Headers.Location.AbsolutePath.TrimStart('/'), token))["TLDName"]);
            // Requests a page of three prices for the TLD and checks that the third row's
            // RegistrationPrice is 34.
            Assert.Equal(34m, (decimal)(await Call(HttpMethod.Get, "domain-tlds/prices?TLDName=test&PageSize=3", token))["Results"][2]["RegistrationPrice"]);
            // Adding the same TLD again, this time without the dot, is a Conflict, so names are
            // matched after the dot is dropped.
            await Call(HttpMethod.Post, "domain-tlds", token, new { TLDName = "test" }, HttpStatusCode.Conflict);

            var contacts = new { RegistrantContact = Contact("reg"), AdministrativeContact = Contact("adm"), TechnicalContact = Contact("tech") };
            // With only the registrant contact, the registration is refused with
            // PreconditionFailed; all three contacts are needed.
            await Call(HttpMethod.Post, "domain-registration", token, new { DomainName = "shop.test", Contacts = new { RegistrantContact = Contact("reg") } }, HttpStatusCode.PreconditionFailed);
            var id = (int)(await Call(HttpMethod.Post, "domain-registration", token, new { DomainName = "shop.test", Years = 2, Contacts = contacts }, HttpStatusCode.Created))["DomainRegId"];
            // No TLD for this name is on sale, so the registration is a BadRequest.
            await Call(HttpMethod.Post, "domain-registration", token, new { DomainName = "shop.org", Contacts = contacts }, HttpStatusCode.BadRequest);
            Assert.False((bool)(await Call(HttpMethod.Get, "domain-registration/check-availabilty/shop", token)).Single()["Available"]);

            await Call(HttpMethod.Put, $"domain-registration/{id}/change-nameservers", token, new { NameServers = new[] { "ns1.example.test", "ns2.example.test" } }, HttpStatusCode.NoContent);
            // Range(3, 12) gives twelve nameservers, ns3 to ns14. That list is refused, while the
            // earlier list of two was accepted.
            await Call(HttpMethod.Put, $"domain-registration/{id}/change-nameservers", token, new { NameServers = Enumerable.Range(3, 12).Select(n => $"ns{n}.example.test") }, HttpStatusCode.PreconditionFailed);
            // The EPP code cannot be sent while the domain is locked. After LockStatus "0", the
            // same request is accepted.
            await Call(HttpMethod.Put, $"domain-registration/{id}/email-eppcode", token, new { }, HttpStatusCode.PreconditionFailed);
            await Call(HttpMethod.Put, $"domain-registration/{id}/change-lock", token, new { LockStatus = "0" }, HttpStatusCode.NoContent);
            await Call(HttpMethod.Put, $"domain-registration/{id}/email-eppcode", token, new { }, HttpStatusCode.NoContent);
            var expires = (string)(await Call(HttpMethod.Get, $"domain-registration/{id}", token))["DateExpires"];
            await Call(HttpMethod.Put, $"domain-registration/{id}/domain-renew", token, new { Years = 1 }, HttpStatusCode.NoContent);
            // The first four characters of DateExpires are taken as the year, so a one-year
            // renewal must raise that number by one.
            Assert.Equal(int.Parse(expires.Substring(0, 4)) + 1, int.Parse(((string)(await Call(HttpMethod.Get, $"domain-registration/{id}", token))["DateExpires"]).Substring(0, 4)));
            Assert.Equal(1, (int)(await Call(HttpMethod.Get, "domain-registration?DomainName=shop", token))["TotalAvailable"]);
            // The TLD's id is the last segment of its Location. Deleting the TLD while a
            // registration uses it is a Conflict.
            await Call(HttpMethod.Delete, "domain-tlds/" + tld.Headers.Location.Segments.Last(), token, status: HttpStatusCode.Conflict);
            await Call(HttpMethod.Delete, $"domain-registration/{id}", token, status: HttpStatusCode.NoContent);
            await Call(HttpMethod.Get, $"domain-registration/{id}/whois-contact", token);
        }

        [Fact]
        public async Task RegistrarsAreConfiguredAndDomainsTransferred()
        {
            var token = Token();
            // Creating the registrar answers Created with the RegistrantId used in the steps
            // below.
            var registrar = (int)(await Call(HttpMethod.Post, "domain-registrant/configuration", token, new { Name = "OpenRegistry", ApiUrl = "https://api.registry.example/" }, HttpStatusCode.Created))["RegistrantId"];
            // A registrar without an ApiUrl is refused.
            await Call(HttpMethod.Post, "domain-registrant/configuration", token, new { Name = "NoUrl" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Put, $"domain-registrant/{registrar}", token, new { IsEnabled = false }, HttpStatusCode.NoContent);
            Assert.False((bool)(await Call(HttpMethod.Get, $"domain-registrant/{registrar}", token))["IsEnabled"]);
            await Call(HttpMethod.Post, "domain-registrant/privacy", token, new { RegistrantId = registrar, PrivacyEnabled = true, Price = 5 }, HttpStatusCode.NoContent);
            Assert.True((bool)(await Call(HttpMethod.Get, "domain-registrant/privacy/0", token)).Single()["PrivacyEnabled"]);
            // Searching by a lower-case fragment finds the registrar, so the name filter ignores
            // case and matches part of the name.
            Assert.Equal("OpenRegistry", (string)(await Call(HttpMethod.Get, "domain-registrant?Name=open", token)).Single()["Name"]);
            Assert.Equal("https://api.registry.example/", (string)(await Call(HttpMethod.Get, $"domain-registrant/configuration/{registrar}", token)).Single()["ApiUrl"]);
            await Call(HttpMethod.Delete, $"domain-registrant/{registrar}", token, status: HttpStatusCode.NoContent);
            await Call(HttpMethod.Get, $"domain-registrant/{registrar}", token, status: HttpStatusCode.NotFound);

            // Raw JSON is used again so the Location of the new transfer can be followed.
            var transfer = await Send(HttpMethod.Post, "transfer-domain", token, "{\"DomainName\":\"moving.test\",\"AuthCode\":\"epp-123\"}");
            Assert.Equal(HttpStatusCode.Created, transfer.StatusCode);
            Assert.Equal("Pending", (string)(await Call(HttpMethod.Get, transfer.Headers.Location.AbsolutePath.TrimStart('/'), token))["Status"]);
            // The same domain cannot be submitted for transfer twice, and a transfer without an
            // AuthCode is a BadRequest.
            await Call(HttpMethod.Post, "transfer-domain", token, new { DomainName = "moving.test", AuthCode = "epp-123" }, HttpStatusCode.Conflict);
            await Call(HttpMethod.Post, "transfer-domain", token, new { DomainName = "nocode.test" }, HttpStatusCode.BadRequest);
            // Only the one pending transfer matches the Status filter.
            Assert.Single(await Call(HttpMethod.Get, "transfer-domain?Status=Pending", token));
            await Call(HttpMethod.Delete, transfer.Headers.Location.AbsolutePath.TrimStart('/'), token, status: HttpStatusCode.NoContent);
        }
    }
}
