/*
 * Drives the support ticket, message center and outgoing-mail endpoints through Call and Send from
 * Site. Send is used where a response header such as X-Total-Count must be read instead of the
 * JSON body. Each record is taken from creation through listing to deletion. A final failing
 * request then checks how the API answers once a record is gone or the input is invalid. The mail
 * tests rely on templates already in Backend named NewUser and Test.
 */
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
    /// Support tickets, the message center, mail templates and the panel's sent mails.
    /// </summary>
    public sealed class MailTests : Site
    {
        /// <summary>
        /// The ticket number is "T" plus the id padded to six digits, so id 42 gives T000042.
        /// </summary>
        [Fact]
        public async Task TicketsAreAddedRepliedEditedListedAndDeleted()
        {
            var token = Token();
            var category = (int)(await Call(HttpMethod.Post, "panel-conf/tickets/categories", token, new { DisplayName = "Billing" }, HttpStatusCode.Created))["Id"];
            var ticket = await Call(HttpMethod.Post, "tickets", token, new { Subject = "Invoice wrong", CategoryId = category }, HttpStatusCode.Created);
            var id = (int)ticket["Id"];
            Assert.Equal($"T{id:D6}", (string)ticket["TicketNumber"]);

            await Call(HttpMethod.Post, $"tickets/{id}/replies", token, new { Message = "Looking into it" }, HttpStatusCode.Created);
            Assert.Equal("Looking into it", (string)(await Call(HttpMethod.Get, $"tickets/{id}/replies", token)).Single()["Message"]);
            // The update carries the Id in the body as well as in the route. Only the status
            // changes here, and it is read back as Closed.
            await Call(HttpMethod.Put, $"tickets/{id}", token, new { Id = id, Subject = "Invoice wrong", Status = "Closed", CategoryId = category });
            Assert.Equal("Closed", (string)(await Call(HttpMethod.Get, $"tickets/{id}", token))["Status"]);
            await Call(HttpMethod.Post, "tickets", token, new { Subject = "Second" }, HttpStatusCode.Created);
            // The paged request asks for page 2 with one ticket per page, yet X-Total-Count still
            // reports both tickets made in this test.
            var page = await Send(HttpMethod.Get, "tickets?PageSize=1&Page=2", token);
            Assert.Equal("2", page.Headers.GetValues("X-Total-Count").Single());
            Assert.Equal(1, (int)(await Call(HttpMethod.Get, "tickets/summary", token))["Closed"]);
            // A reseller token sees none of these tickets.
            Assert.Empty(await Call(HttpMethod.Get, "tickets?Page=1", Token(role: DefaultRoleNames.Reseller)));

            // Deleting the category gives 400 while the ticket that uses it still exists.
            await Call(HttpMethod.Delete, $"panel-conf/tickets/categories/{category}", token, status: HttpStatusCode.BadRequest);
            await Call(HttpMethod.Delete, $"tickets/{id}", token);
            await Call(HttpMethod.Get, $"tickets/{id}", token, status: HttpStatusCode.NotFound);
            // A ticket that names an unknown category, such as 999, gives 400.
            await Call(HttpMethod.Post, "tickets", token, new { Subject = "Lost", CategoryId = 999 }, HttpStatusCode.BadRequest);
        }

        /// <summary>
        /// Uses a sender and a receiver whose token is made with the User role and the sender as
        /// parent. Setting the status "Mark Done" adds a reply "Mark as Done" after the receiver's
        /// reply, so the replies read "Thanks" then "Mark as Done". Sending a message to oneself
        /// gives 400.
        /// </summary>
        [Fact]
        public async Task MessagesAreSentRepliedClosedAndDeleted()
        {
            var sender = Token();
            var receiverToken = Token(role: DefaultRoleNames.User, parentId: UserOf(sender));
            var receiver = UserOf(receiverToken);

            await Call(HttpMethod.Post, "message-center", sender, new { Summary = "Hi", Message = "Hello", ReceiverId = receiver, Flag = "u" });
            var id = (int)(await Call(HttpMethod.Get, "message-center/sent-messages", sender)).Single()["Id"];
            Assert.Equal("Hello", (string)(await Call(HttpMethod.Get, "message-center/received-messages", receiverToken)).Single()["Message"]);
            await Call(HttpMethod.Post, $"message-center/{id}/message-replies", receiverToken, new { MessageId = id, Summary = "Re", Message = "Thanks" });
            await Call(HttpMethod.Put, $"message-center/{id}", sender, new { Status = "Mark Done" });
            var message = await Call(HttpMethod.Get, $"message-center/{id}", sender);
            Assert.Equal("Mark Done", (string)message["Status"]);
            Assert.Equal(new[] { "Thanks", "Mark as Done" }, message["Replies"].Select(r => (string)r["Message"]));

            await Call(HttpMethod.Delete, $"message-center/{id}", sender);
            await Call(HttpMethod.Get, $"message-center/{id}", sender, status: HttpStatusCode.NotFound);
            await Call(HttpMethod.Post, "message-center", sender, new { Summary = "Me", Message = "Me", ReceiverId = UserOf(sender), Flag = "u" }, HttpStatusCode.BadRequest);
        }

        /// <summary>
        /// After the seeded NewUser template is deleted, updating it by the same id gives 404.
        /// </summary>
        [Fact]
        public async Task TheSeededMailTemplatesAreListedAndDeleted()
        {
            var token = await SeededAdministrator();
            var template = (await Call(HttpMethod.Get, "panel-email-conf/email-templates", token)).Single(t => (string)t["TemplateName"] == "NewUser");
            await Call(HttpMethod.Delete, $"panel-email-conf/email-templates/{template["Id"]}", token);
            await Call(HttpMethod.Put, $"panel-email-conf/email-templates/{template["Id"]}", token, new { Subject = "Welcome" }, HttpStatusCode.NotFound);
        }

        /// <summary>
        /// Delivery settings are saved first, then the Test template's subject is set, so the test
        /// mail sent through it is logged with the subject "Test mail". Resend logs a second mail
        /// instead of changing the first, so TotalCount reaches 2 even with PageSize=1. Each delete
        /// returns how many mails it removed: one by id, then the other by recipient address.
        /// </summary>
        [Fact]
        public async Task MailsGoOutThroughTheTemplatesAndAreListedResentAndDeleted()
        {
            var token = Token();
            var template = Backend.EmailTemplates.All().Single(t => t.TemplateName == "Test");
            await Call(HttpMethod.Post, "panel-email-conf/mail-deilvery-settings", token, new { SmtpHost = "127.0.0.1", SmtpPort = 25 });
            Assert.Equal("127.0.0.1", (string)(await Call(HttpMethod.Get, "panel-email-conf/mail-deilvery-settings", token))["SmtpHost"]);
            await Call(HttpMethod.Put, $"panel-email-conf/email-templates/{template.Id}", token, new { Subject = "Test mail" });
            await Call(HttpMethod.Post, "panel-email-conf/mail-deilvery-settings/test", token, new { SmtpHost = "127.0.0.1", ToAddress = "ann@example.com" });

            var id = (int)(await Call(HttpMethod.Get, "panel-email-conf/emails?PageSize=10", token))["Emails"].Single()["Id"];
            Assert.Equal("Test mail", (string)(await Call(HttpMethod.Get, $"panel-email-conf/emails/{id}", token))["Subject"]);
            await Call(HttpMethod.Put, $"panel-email-conf/emails/{id}/resend", token);
            Assert.Equal(2, (int)(await Call(HttpMethod.Get, "panel-email-conf/emails?PageSize=1", token))["TotalCount"]);
            Assert.Equal(1, (int)await Call(HttpMethod.Delete, $"panel-email-conf/emails/{id}", token));
            Assert.Equal(1, (int)await Call(HttpMethod.Delete, "panel-email-conf/emails/sent-to/ann@example.com", token));

            // With the Test template disabled through its advanced settings, the same test send
            // now gives 400.
            await Call(HttpMethod.Post, "panel-email-conf/email-templates/advance-settings", token, new { TemplateName = "Test", IsEnabled = false });
            await Call(HttpMethod.Post, "panel-email-conf/mail-deilvery-settings/test", token, new { SmtpHost = "127.0.0.1", ToAddress = "ann@example.com" }, HttpStatusCode.BadRequest);
            // Deleting mail id 0 gives 412, not 404.
            await Call(HttpMethod.Delete, "panel-email-conf/emails/0", token, status: HttpStatusCode.PreconditionFailed);
        }
    }
}
