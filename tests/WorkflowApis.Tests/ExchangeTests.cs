/*
 * Covers the hosted Exchange API: mailboxes, contacts, distribution lists, resource mailboxes,
 * public folders, organization mail rules, server roles and triggers. Most tests write
 * organizations and their mail domains straight into Backend through Organization; one uses the
 * seeded organization instead. Ids returned by the API feed later paths. Backend is also read
 * directly to confirm what the API changed. Ids offset by 100 from real ones are expected to reach
 * no record.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Hosted Exchange: mailboxes (through the Exchange provisioning API), lists, contacts, public
    /// folders, resource mailboxes, mail rules, server role configuration, Exchange servers, triggers.
    /// </summary>
    public sealed class ExchangeTests : Site
    {
        /// <summary>
        /// The service id added to each organization that Organization creates.
        /// </summary>
        private static readonly Guid ExchangeService = Guid.Parse("77119FA0-4EAB-4446-A07A-A0F0FAB5D172");

        /// <summary>
        /// Adds an Exchange-provisioned organization that holds this service and registers the
        /// domain as its mail domain. Mailboxes on that domain depend on this.
        /// </summary>
        private OrganizationRecord Organization(string domain)
        {
            var org = Backend.Organizations.Add(new OrganizationRecord { OrganizationName = domain, IsExchangeProvisioned = true, ServiceIds = { ExchangeService } });
            Backend.ExchangeMailDomains.Add(new ExchangeMailDomainRecord { OrganizationId = org.Id, MailDomain = domain });
            return org;
        }

        [Fact]
        public async Task MailboxIsMadeThroughTheExchangeApiThenChangedAndRemoved()
        {
            var token = Token();
            var org = Organization("contoso.com");
            var mailbox = new { OrganizationId = org.Id, AccountPolicyId = 1, Identity = true, Domain = "contoso.com", UserName = "ann", DisplayName = "Ann" };
            // The mailbox Id from the create reply identifies it in every later path.
            var id = (int)(await Call(HttpMethod.Post, "exchange/mailboxes", token, mailbox))["Id"];
            // The primary address is built from UserName and Domain.
            Assert.Equal("ann@contoso.com", (string)(await Call(HttpMethod.Get, $"exchange/mailboxes/{id}", token))["MailboxPrimarySmtpAddress"]);

            await Call(HttpMethod.Post, "exchange/mail-contacts", token, new { OrganizationId = org.Id, DisplayName = "Bob", ExternalEmailAddress = "bob@fabrikam.com" }, HttpStatusCode.Created);
            // The contact's id is not taken from the create reply; it is looked up in Backend by
            // its external address.
            var bob = Backend.RecipientIdOf("bob@fabrikam.com");
            await Call(HttpMethod.Put, $"exchange/mailboxes/{id}/accepted-senders", token, new { IdList = new[] { bob } });
            // Reading back the accepted senders returns exactly the one contact id that was set.
            Assert.Equal(bob, (int)(await Call(HttpMethod.Get, $"exchange/mailboxes/{id}/accepted-senders", token))["IdList"].Single());
            // An id 100 past the contact's is expected not to exist.
            await Call(HttpMethod.Get, $"exchange/mail-contacts/{bob + 100}", token, status: HttpStatusCode.NotFound);

            await Call(HttpMethod.Put, $"exchange/mailboxes/{id}/enable-disable", token, new { IsEnabled = false });
            // Disabling through the API clears IsActive on the backend recipient. The delete that
            // follows removes the recipient entirely.
            Assert.False(Backend.Recipient(id).IsActive);
            await Call(HttpMethod.Delete, $"exchange/mailboxes/{id}", token);
            Assert.Null(Backend.Recipients.Find(id));

            // The organization has no mail domain matching this Domain, so creating the mailbox is
            // Forbidden.
            await Call(HttpMethod.Post, "exchange/mailboxes", token, new { mailbox.OrganizationId, mailbox.AccountPolicyId, Identity = true, Domain = "fabrikam.com", UserName = "eve" }, HttpStatusCode.Forbidden);
        }

        [Fact]
        public async Task TheSeededOrganizationTakesMailboxesOnItsOwnMailDomain()
        {
            var token = await SeededAdministrator();
            var mailbox = new { OrganizationId = 1, Identity = true, Domain = "northwind.example", UserName = "ann" };
            // The seeded organization refuses a mailbox on this domain until the domain is added
            // as its mail domain; after that, the same request succeeds.
            await Call(HttpMethod.Post, "exchange/mailboxes", token, mailbox, HttpStatusCode.Forbidden);
            await Call(HttpMethod.Post, "office365/mail-domains", token, new { OrganizationId = 1, MailDomain = "northwind.example" }, HttpStatusCode.Created);
            var id = (int)(await Call(HttpMethod.Post, "exchange/mailboxes", token, mailbox))["Id"];
            Assert.Equal("ann@northwind.example", (string)(await Call(HttpMethod.Get, $"exchange/mailboxes/{id}", token))["MailboxPrimarySmtpAddress"]);
        }

        [Fact]
        public async Task ListsResourceMailboxesAndPublicFoldersKeepTheirRecipients()
        {
            var token = Token();
            var org = Organization("contoso.com");
            var ann = (int)(await Call(HttpMethod.Post, "exchange/mailboxes", token, new { OrganizationId = org.Id, Identity = true, Domain = "contoso.com", UserName = "ann" }))["Id"];

            var list = (int)(await Call(HttpMethod.Post, "exchange/distribution-lists", token, new { OrganizationId = org.Id, DisplayName = "Sales", PrimarySmtpAddress = "sales@contoso.com" }, HttpStatusCode.Created))["Id"];
            await Call(HttpMethod.Put, $"exchange/distribution-lists/{list}/members", token, new { IdList = new[] { ann } });
            // Membership is set on the list and read from the mailbox side, which must show only
            // this list.
            Assert.Equal(list, (int)(await Call(HttpMethod.Get, $"exchange/mailboxes/{ann}/memberships", token))["IdList"].Single());
            await Call(HttpMethod.Get, $"exchange/distribution-lists/{list + 100}", token, status: HttpStatusCode.NotFound);

            var room = await Call(HttpMethod.Post, "exchange/resource-mailboxes", token, new { OrganizationId = org.Id, DisplayName = "Room 1", PrimarySmtpAddress = "room1@contoso.com", OwnerUpn = "ann@contoso.com" });
            // This endpoint's reply is JSON text returned as a string, so it is parsed again to
            // reach Id.
            var roomId = (int)Newtonsoft.Json.Linq.JToken.Parse((string)room)["Id"];
            await Call(HttpMethod.Put, $"exchange/resource-mailboxes/{roomId}/delegates", token, new { RecipientUpn = "ann@contoso.com" });
            // The filtered listing is checked as text for the resource's display name.
            Assert.Contains("Room 1", (string)await Call(HttpMethod.Get, $"exchange/resource-mailboxes?OrganizationId={org.Id}&OwnerUpn=ann@contoso.com", token));
            // A delegate whose address matches no recipient is NotFound.
            await Call(HttpMethod.Put, $"exchange/resource-mailboxes/{roomId}/delegates", token, new { RecipientUpn = "nobody@contoso.com" }, HttpStatusCode.NotFound);

            // This request names no organization, and the new folder's id comes back as
            // PublicFolderId.
            var folder = (int)(await Call(HttpMethod.Post, "exchange/public-folders", token, new { PFName = "Docs", PublicFolderAddress = "docs@contoso.com" }, HttpStatusCode.Created))["PublicFolderId"];
            await Call(HttpMethod.Put, $"exchange/public-folders/{folder}/accepted-senders", token, new { IdList = new[] { ann } }, HttpStatusCode.NoContent);
            Assert.Equal(ann, (int)(await Call(HttpMethod.Get, $"exchange/public-folders/{folder}", token))["AcceptedSenders"].Single());
            // Passing the folder's address as both EmailAddress and EmailAddresses is answered
            // with BadRequest.
            await Call(HttpMethod.Delete, $"exchange/public-folders/{folder}/email-addresses?EmailAddress=docs@contoso.com&EmailAddresses=docs@contoso.com", token, status: HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task OrganizationMailRulesAreKeptOnePerOrganization()
        {
            var token = Token();
            var org = Organization("contoso.com").Id;
            await Call(HttpMethod.Post, $"exchange/organizations/{org}/blocked-domain-rules", token, new { BlockedDomains = new[] { "spam.example" } }, HttpStatusCode.Created);
            Assert.Equal("spam.example", (string)(await Call(HttpMethod.Get, $"exchange/organizations/{org}/blocked-domain-rules", token))["BlockedDomains"].Single());
            // A second blocked-domain rule for the same organization is refused.
            await Call(HttpMethod.Post, $"exchange/organizations/{org}/blocked-domain-rules", token, new { OrganizationId = org }, HttpStatusCode.BadRequest);

            await Call(HttpMethod.Post, $"exchange/organizations/{org}/mail-disclaimers", token, new { DisclaimerText = "Confidential" }, HttpStatusCode.Created);
            await Call(HttpMethod.Put, $"exchange/organizations/{org}/mail-disclaimers/enable-disable", token, new { IsEnabled = true });
            // The organization's single disclaimer shows as enabled after the PUT, and a second
            // disclaimer is a Conflict.
            Assert.True((bool)(await Call(HttpMethod.Get, $"exchange/organizations/{org}/mail-disclaimers", token)).Single()["IsEnabled"]);
            await Call(HttpMethod.Post, $"exchange/organizations/{org}/mail-disclaimers", token, new { DisclaimerText = "Again" }, HttpStatusCode.Conflict);

            // An empty journal rule is accepted for an existing organization, while one for an
            // organization id that does not exist is NotFound.
            await Call(HttpMethod.Post, $"exchange/organizations/{org}/journal-rules", token, new { });
            await Call(HttpMethod.Post, $"exchange/organizations/{org + 100}/journal-rules", token, new { }, HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task ServerRolesServersAndTriggersAnswerFromWhatTheyHold()
        {
            var token = Token();
            // A server carrying role 7 is seeded. Connecting succeeds for its host name and is a
            // BadRequest for a host that no server has.
            Backend.Servers.Add(new ServerRecord { SystemName = "exch1", HostName = "exch1.contoso.com", Roles = { new ServerRoleDto { ServerRoleId = 7 } } });
            await Call(HttpMethod.Post, "exchange-server/connect", token, new { HostName = "exch1.contoso.com" });
            await Call(HttpMethod.Post, "exchange-server/connect", token, new { HostName = "exch9.contoso.com" }, HttpStatusCode.BadRequest);
            // The role's server list reports the server by its SystemName.
            Assert.Equal("exch1", (string)(await Call(HttpMethod.Get, "exchange-server/7/servers", token)).Single()["Name"]);

            await Call(HttpMethod.Post, "exchange/7/mailbox-databases", token, new { MailboxDatabaseName = "DB1" });
            Assert.Equal("DB1", (string)(await Call(HttpMethod.Get, "exchange/7/mailbox-databases", token))["MailboxDbs"].Single()["MailboxDatabaseName"]);
            // No server carries role 8, so its mailbox databases are NotFound.
            await Call(HttpMethod.Get, "exchange/8/mailbox-databases", token, status: HttpStatusCode.NotFound);
            await Call(HttpMethod.Post, "exchange/7/activesync-policies", token, new { Name = "Phones" });
            await Call(HttpMethod.Put, "exchange/7/activesync-policies/set-default", token, new { Name = "Phones" });
            // After set-default, the policy reads back with IsDefault true.
            Assert.True((bool)(await Call(HttpMethod.Get, "exchange/7/activesync-policies/Phones", token))["PolicyDetail"]["IsDefault"]);

            await Call(HttpMethod.Post, "exchange/triggers", token, new { TriggerName = "welcome", TriggerEntityId = 1, ActionName = "SendEmail" }, HttpStatusCode.Created);
            // The trigger's ActionName is listed under its TriggerEntityId, and a trigger for
            // entity 99 is NotFound.
            Assert.Equal("SendEmail", (string)(await Call(HttpMethod.Get, "exchange/triggers/actions/1", token)).Single());
            await Call(HttpMethod.Post, "exchange/triggers", token, new { TriggerName = "lost", TriggerEntityId = 99 }, HttpStatusCode.NotFound);
        }
    }
}
