/*
 * Exercises the office365 routes end to end with a bearer token: mailbox, resource mailbox,
 * contact, distribution list and public folder settings; mail domains and their verification;
 * subscriptions; tenant users, their policies and federation blocked domains. Recipients and
 * organizations are seeded straight into Backend, and their ids are then used in routes. Each Call
 * names the status it expects, so an endpoint that answers with a different code fails the test.
 * Ids come back in a different place for each endpoint, so each test reads them where that
 * endpoint puts them.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Office 365: mailboxes, resource mailboxes, contacts, public folders, lists, mail domains,
    /// subscriptions, tenant users and Skype for Business Online of the organizations.
    /// </summary>
    public sealed class Office365Tests : Site
    {
        /// <summary>
        /// Adds a Mailbox recipient straight to the backend and returns its new id; the address is
        /// both the primary SMTP address and the only email address, flagged primary, and the
        /// organization defaults to 0.
        /// </summary>
        private int Mailbox(string address, int organizationId = 0) =>
            Backend.Recipients.Add(new RecipientRecord { Kind = RecipientKinds.Mailbox, OrganizationId = organizationId, PrimarySmtpAddress = address, EmailAddresses = { new BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto { Address = address, IsPrimary = true } } }).Id;

        [Fact]
        public async Task RecipientsOfOffice365OrganizationsKeepTheirSettings()
        {
            var token = Token();
            var ann = Mailbox("ann@contoso.com");
            var bob = Mailbox("bob@contoso.com");
            // The PUT replaces the send-as list with IdList, and the GET reads the same IdList
            // back with bob as its only entry.
            await Call(HttpMethod.Put, $"office365/mailboxes/{ann}/send-as-permissions", token, new { IdList = new[] { bob } });
            Assert.Equal(bob, (int)(await Call(HttpMethod.Get, $"office365/mailboxes/{ann}/send-as-permissions", token))["IdList"].Single());
            // The body names bob as MailboxId while the route names ann, and this request must be
            // refused with BadRequest.
            await Call(HttpMethod.Post, $"office365/mailboxes/{ann}/archive-mailbox", token, new { MailboxId = bob, ArchiveQuota = 10 }, HttpStatusCode.BadRequest);

            // A created resource mailbox returns its id under Data.Id, not at the top level as a
            // distribution list does.
            var room = (int)(await Call(HttpMethod.Post, "office365/resource-mailboxes", token, new { DisplayName = "Room 2", PrimarySmtpAddress = "room2@contoso.com" }, HttpStatusCode.Created))["Data"]["Id"];
            await Call(HttpMethod.Put, $"office365/resource-mailboxes/{room}/delegates", token, new { IdList = new[] { ann } });
            // Delegates come back wrapped in a resourceMailboxDelegates object, not as a bare
            // IdList.
            Assert.Equal(ann, (int)(await Call(HttpMethod.Get, $"office365/resource-mailboxes/{room}/delegates", token))["resourceMailboxDelegates"]["IdList"].Single());
            // Asking for a plain mailbox on the resource-mailbox route gives BadRequest rather
            // than NotFound.
            await Call(HttpMethod.Get, $"office365/resource-mailboxes/{ann}", token, status: HttpStatusCode.BadRequest);

            await Call(HttpMethod.Post, "office365/mail-contacts", token, new { DisplayName = "Carl", ExternalEmailAddress = "carl@fabrikam.com" });
            // The contact's id is not read from the POST response; it is looked up by its external
            // address.
            var carl = Backend.RecipientIdOf("carl@fabrikam.com");
            Assert.Equal("Carl", (string)(await Call(HttpMethod.Get, $"office365/mail-contacts/{carl}", token))["Data"]["DisplayName"]);
            // A mailbox id on the mail-contact route is refused with BadRequest.
            await Call(HttpMethod.Get, $"office365/mail-contacts/{ann}", token, status: HttpStatusCode.BadRequest);

            var list = (int)(await Call(HttpMethod.Post, "office365/distribution-lists", token, new { DisplayName = "All", PrimarySmtpAddress = "all@contoso.com" }, HttpStatusCode.Created))["Id"];
            // The singular send-as route takes one RecipientId, yet the GET answers with an
            // IdList.
            await Call(HttpMethod.Put, $"office365/distribution-lists/{list}/send-as-permission", token, new { RecipientId = carl });
            Assert.Equal(carl, (int)(await Call(HttpMethod.Get, $"office365/distribution-lists/{list}/send-as-permission", token))["IdList"].Single());
            // Unlike the other recipient routes, a wrong kind of id here gives NotFound.
            await Call(HttpMethod.Get, $"office365/distribution-lists/{ann}", token, status: HttpStatusCode.NotFound);

            // The folder's id comes back as PublicFolderId.
            var folder = (int)(await Call(HttpMethod.Post, "office365/public-folders", token, new { PFName = "Plans", PublicFolderAddress = "plans@contoso.com" }))["PublicFolderId"];
            // Disabling answers NoContent, and the next GET must show IsEnabled false.
            await Call(HttpMethod.Put, $"office365/public-folders/{folder}/enable-disable", token, new { IsEnabled = false }, HttpStatusCode.NoContent);
            Assert.False((bool)(await Call(HttpMethod.Get, $"office365/public-folders/{folder}", token))["IsEnabled"]);
        }

        [Fact]
        public async Task MailDomainsSubscriptionsAndTenantUsersOfOrganizations()
        {
            var token = Token();
            var org = Backend.Organizations.Add(new OrganizationRecord { OrganizationName = "contoso" }).Id;
            // The partial name "cont" in the query must find the organization added above.
            Assert.Equal("contoso", (string)(await Call(HttpMethod.Get, "office365/organizations?OrganizationName=cont", token)).Single()["OrganizationName"]);
            var domain = (int)(await Call(HttpMethod.Post, "office365/mail-domains", token, new { OrganizationId = org, MailDomain = "contoso.com" }, HttpStatusCode.Created))["ExgMailDomainId"];
            // Only the fixed prefix of the DNS verification record is checked, not the full value.
            Assert.StartsWith("MS=ms", (string)(await Call(HttpMethod.Get, $"office365/mail-domains/{domain}/dnsrecord", token))["DnsRecord"]);
            // A PUT with no body on the domain returns it with IsVerified true.
            Assert.True((bool)(await Call(HttpMethod.Put, $"office365/mail-domains/{domain}", token))["IsVerified"]);
            // Adding the same domain name to the same organization again gives Conflict.
            await Call(HttpMethod.Post, "office365/mail-domains", token, new { OrganizationId = org, MailDomain = "contoso.com" }, HttpStatusCode.Conflict);

            // Subscriptions are posted as a batch under the route's organization, and the response
            // is an array with one entry per subscription created.
            var subscriptions = await Call(HttpMethod.Post, $"office365/{org}/subscriptions", token, new { Subscriptions = new[] { new { OrganizationId = org, TenantId = "t1", SubscriptionId = "s1" } } });
            var subscription = (int)subscriptions.Single()["Id"];
            // Suspending answers Accepted, after which IsActive reads false.
            await Call(HttpMethod.Put, $"office365/subscriptions/{subscription}/suspend", token, status: HttpStatusCode.Accepted);
            Assert.False((bool)(await Call(HttpMethod.Get, $"office365/subscriptions/{subscription}", token))["IsActive"]);
            await Call(HttpMethod.Get, $"office365/subscriptions/{subscription + 1}", token, status: HttpStatusCode.NotFound);

            await Call(HttpMethod.Post, $"office365/{org}/users", token, new { OrganizationId = org, UserName = "dan@contoso.com" }, HttpStatusCode.Created);
            // The new user's id is taken from a search by name, since the POST's body is not read.
            var dan = (int)(await Call(HttpMethod.Get, $"office365/{org}/users?Search=dan", token)).Single()["Id"];
            await Call(HttpMethod.Put, $"office365/{org}/users/{dan}/voice-policy", token, new { PolicyName = "Tag:Intl" }, HttpStatusCode.Accepted);
            // The voice policy set on one user shows up in the organization's user-policies list
            // as its single entry.
            Assert.Equal("Tag:Intl", (string)(await Call(HttpMethod.Get, $"office365/organizations/{org}/user-policies", token)).Single()["PolicyName"]);
            // The blocked domain is added with PUT, answers Accepted, and is then the only entry
            // in the list.
            await Call(HttpMethod.Put, $"office365/organizations/{org}/skype-federation/blocked-domains", token, new { DomainName = "rival.example" }, HttpStatusCode.Accepted);
            Assert.Equal("rival.example", (string)(await Call(HttpMethod.Get, $"office365/organizations/{org}/skype-federation/blocked-domains", token)).Single()["DomainName"]);
        }

        [Fact]
        public async Task SubscriptionsAreSearchedInTheRequestedOrganization()
        {
            var token = Token();
            var org = Backend.Organizations.Add(new OrganizationRecord()).Id;
            // Three subscriptions are posted under org: two belong to org and one, also named s1,
            // to org + 1, so a search that ignored the route's organization would return two
            // matches for s1.
            await Call(HttpMethod.Post, $"office365/{org}/subscriptions", token, new { Subscriptions = new[] { new { OrganizationId = org, SubscriptionId = "s1" }, new { OrganizationId = org + 1, SubscriptionId = "s1" }, new { OrganizationId = org, SubscriptionId = "s2" } } });
            // Only org's s1 is found, even though the same vendor id exists in another
            // organization.
            Assert.Equal(org, (int)(await Call(HttpMethod.Get, $"office365/{org}/subscriptions?VendorSubscriptionId=s1", token)).Single()["OrganizationId"]);
            // The count is 2 because the subscription of org + 1 is left out.
            Assert.Equal(2, (await Call(HttpMethod.Get, $"office365/{org}/subscriptions", token)).Count());
            // With a ResourceType filter too, every row must still belong to the route's
            // organization.
            Assert.All(await Call(HttpMethod.Get, $"office365/{org}/subscriptions?ResourceType=1", token), validation => Assert.Equal(org, (int)validation["OrganizationId"]));
        }
    }
}
