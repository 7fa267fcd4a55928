/*
 * Exercises the billing web API through the Site base: billing configuration and currencies, tax
 * rules, recurring durations, plans, payment gateways, add-ons and base OS types. Tests mix HTTP
 * calls with records written straight into Backend. State the API is not used to create here, such
 * as currencies, sold plans, servers and OS types, is seeded directly and then observed through
 * the responses. Ids returned by create calls feed later paths, so the steps within a test must
 * stay in order.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.IO;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Billing configuration, currencies, tax rules, recurring durations, plans, gateways and add-ons.
    /// </summary>
    public sealed class BillingTests : Site
    {
        [Fact]
        public async Task BillingIsConfiguredWithCurrencyTaxAndDurations()
        {
            var token = Token();
            // The currency is added in Backend, not through the API, and its generated Id is what
            // the billing configuration refers to.
            var euro = Backend.Currencies.Add(new CurrencyRecord { Code = "EUR", Name = "Euro", ExchangeRate = 0.9m });
            // Creating the configuration answers Accepted with the new billingConfigId. The PUT
            // below needs that id both in its path and in its body.
            var id = (int)(await Call(HttpMethod.Post, "billing/billing-config", token, new { EntityId = 1, Email = "billing@example.com", CurrencyId = euro.Id, DateFormatIds = new[] { 1 } }, HttpStatusCode.Accepted))["billingConfigId"];
            await Call(HttpMethod.Put, $"billing/billing-config/{id}", token, new { BillingConfigId = id, EntityId = 1, Email = "invoices@example.com", CurrencyId = euro.Id }, HttpStatusCode.Accepted);
            // The GET shows the email from the PUT, which proves the update replaced the value
            // given at creation.
            Assert.Equal("invoices@example.com", (string)(await Call(HttpMethod.Get, "billing/billing-config", token))["Email"]);
            Assert.Equal(euro.Id, (int)(await Call(HttpMethod.Get, "billing/billing-config/currency-config", token))["CurrencyId"]);

            // Marking the currency a favourite is what makes the IsFavourite=true filter return
            // it. Single fails unless it is the only favourite.
            await Call(HttpMethod.Put, $"billing/currencies/{euro.Id}", token, new { IsFavourite = true });
            Assert.Equal("EUR", (string)(await Call(HttpMethod.Get, "billing/currencies?IsFavourite=true", token))["currencyDtos"].Single()["Code"]);
            Assert.Equal("Euro", (string)(await Call(HttpMethod.Get, $"billing/currencies/{euro.Id}", token))["Name"]);
            await Call(HttpMethod.Post, "billing/tax-rules", token, new { TaxRuleName = "VAT", Tax1Values = 20, Tax1Checked = true }, HttpStatusCode.Created);
            Assert.Equal("VAT", (string)(await Call(HttpMethod.Get, "billing/tax-rules", token))["taxRules"].Single()["TaxRuleName"]);

            // The created duration's id is reused for the rename and the delete. Reading by type
            // Plan must then return only this item, under its new name.
            var duration = (int)(await Call(HttpMethod.Post, "billing/recurring-durations", token, new { DisplayName = "Yearly", Duration = 12, IsEditable = true, RecurringType = "Plan" }, HttpStatusCode.Created))["RecurringDurationId"];
            await Call(HttpMethod.Put, $"billing/recurring-durations/{duration}", token, new { DisplayName = "Annual", Duration = 12, IsEditable = true, IsEnabled = true });
            Assert.Equal("Annual", (string)(await Call(HttpMethod.Get, "billing/recurring-durations/Plan", token))["items"].Single()["DisplayName"]);
            await Call(HttpMethod.Delete, $"billing/recurring-durations/{duration}", token);

            // Currency id 999 was never added, so setting it must be refused with BadRequest.
            await Call(HttpMethod.Post, "billing/billing-config/currency-config", token, new { CurrencyId = 999 }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task TheDefaultCurrencyIsOneOfTheSeededCurrencies()
        {
            // Uses the seeded administrator, so currency id 1 comes from seeding rather than from
            // this test.
            var token = await SeededAdministrator();
            await Call(HttpMethod.Post, "billing/billing-config/currency-config", token, new { CurrencyId = 1 });
            // Nothing marked currency 1 as a favourite, so it must appear in the non-favourite
            // list, with code USD.
            Assert.Equal("USD", (string)(await Call(HttpMethod.Get, "billing/currencies?IsFavourite=false", token))["currencyDtos"].Single(c => (int)c["Id"] == 1)["Code"]);
        }

        [Fact]
        public async Task PlansAreAddedReadEditedCopiedListedAndDeleted()
        {
            var token = Token();
            var plan = await Call(HttpMethod.Post, "plans", token, new { Plan = new { DisplayName = "Basic" } });
            var id = (int)plan["Item"]["Id"];
            // A newly created plan starts out editable.
            Assert.True((bool)plan["Item"]["IsEditable"]);
            // A second plan whose name differs only in case is refused, so plan names are compared
            // without regard to case.
            Assert.False((bool)(await Call(HttpMethod.Post, "plans", token, new { Plan = new { DisplayName = "basic" } }))["IsSuccess"]);

            await Call(HttpMethod.Put, $"plans/{id}", token, new { Plan = new { DisplayName = "Basic 2" } });
            Assert.Equal("Basic 2", (string)(await Call(HttpMethod.Get, $"plans/{id}", token))["Item"]["DisplayName"]);
            await Call(HttpMethod.Post, $"plans/{id}/copy", token);
            // After the copy, filtering by the name fragment still yields only the original id, so
            // the copy does not match this filter.
            Assert.Equal(id, (int)(await Call(HttpMethod.Get, "plans?DisplayName=basic", token))["Item"].Single()["Id"]);

            // The stats count is read before and after adding a sold plan record. For example, 4
            // before must become 5 after.
            var before = (int)(await Call(HttpMethod.Get, "plans/stats", token))["Item"];
            var sold = Backend.SoldPlans.Add(new SoldPlanRecord { PlanId = id });
            Assert.Equal(before + 1, (int)(await Call(HttpMethod.Get, "plans/stats", token))["Item"]);
            // While a sold plan points at the plan, deleting it fails. Removing that record lets
            // the same delete succeed, and the plan then reads as NotFound.
            Assert.False((bool)(await Call(HttpMethod.Delete, $"plans/{id}", token))["IsSuccess"]);
            Backend.SoldPlans.Remove(sold.Id);
            Assert.True((bool)(await Call(HttpMethod.Delete, $"plans/{id}", token))["IsSuccess"]);
            await Call(HttpMethod.Get, $"plans/{id}", token, status: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task APlansRecurringDurationsAreReadThroughThePlan()
        {
            var token = Token();
            var id = (int)(await Call(HttpMethod.Post, "plans", token, new { Plan = new { DisplayName = "Monthly" } }))["Item"]["Id"];
            // The duration row is keyed by the plan id and ItemType "Plan", and the plan's
            // recurring-durations endpoint returns its price of 5.
            Backend.ItemRecurringDurations.Add(new ItemRecurringDurationRecord { ItemId = id, ItemType = "Plan", Price = 5 });
            Assert.Equal(5m, (decimal)(await Call(HttpMethod.Get, $"plans/{id}/recurring-durations", token))["Price"]);
        }

        [Fact]
        public async Task GatewaysAreSetUpForTheOwnerAndItsUsers()
        {
            var token = Token();
            // Creates a second token for a User-role account whose parent is the first token's
            // user. That child account's id is where the user gateway value is stored below.
            var user = UserOf(Token(role: DefaultRoleNames.User, parentId: UserOf(token)));
            var euro = Backend.Currencies.Add(new CurrencyRecord { Code = "EUR", Name = "Euro" });
            Assert.True((bool)(await Call(HttpMethod.Post, "gateways", token, new { Name = "Cards", GatewayCode = "cards", IsEnabled = true, CurrencyId = euro.Id }))["Status"]);
            // Posting another gateway whose name differs only in case is answered with Message
            // "Failed".
            Assert.Equal("Failed", (string)(await Call(HttpMethod.Post, "gateways", token, new { Name = "cards" }))["Message"]);
            // Listing by the owner's UserId must return only the created gateway, whose Id the
            // later steps use.
            var id = (int)(await Call(HttpMethod.Get, $"gateways?UserId={UserOf(token)}", token))["Data"].Single()["Id"];

            Assert.True((bool)(await Call(HttpMethod.Put, $"gateways/{id}", token, new { Id = id, Name = "Cards", GatewayCode = "cards", Mode = "Live", IsEnabled = true, CurrencyId = euro.Id }))["Status"]);
            Assert.Equal("Live", (string)(await Call(HttpMethod.Get, $"gateways/{id}", token))["Data"]["Mode"]);
            Assert.True((bool)(await Call(HttpMethod.Post, $"gateways/{id}/gateway-config-variables", token, new { GatewayId = id, VariableName = "ApiKey", VariableValue = "k" }))["Status"]);
            // Config variables are stored per gateway, and user-gateways/{user} stores a value for
            // the child user.
            Assert.True((bool)(await Call(HttpMethod.Post, $"gateways/user-gateways/{user}", token, new { GatewayId = id, VariableName = "CustomerId", VariableValue = "c1" }))["Status"]);
            // The owner's user-gateway list shows the code of the currency the gateway was saved
            // with.
            Assert.Equal("EUR", (string)(await Call(HttpMethod.Get, "gateways/user-gateways", token))["Data"].Single()["CurrencyCode"]);

            Assert.Equal(3, (int)(await Call(HttpMethod.Delete, $"gateways/{id}", token))["Data"]);
            // A gateway without a name is rejected with BadRequest.
            await Call(HttpMethod.Post, "gateways", token, new { GatewayCode = "nameless" }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task AddOnsAndBaseOsTypesAreManagedAndOfferedForNewMachines()
        {
            var token = Token();
            // Creating an add-on answers Created with the new Id, which the edit, read and delete
            // below use.
            var id = (int)(await Call(HttpMethod.Post, "addons", token, new { DisplayName = "Extra disk", ResourceType = "Disk", ComponentName = "VirtualMachine", Price = 5 }, HttpStatusCode.Created))["Id"];
            await Call(HttpMethod.Put, $"addons/{id}", token, new { DisplayName = "Extra SSD", ResourceType = "Disk", ComponentName = "VirtualMachine", Price = 7 });
            Assert.Equal("Extra SSD", (string)(await Call(HttpMethod.Get, $"addons/{id}", token))["DisplayName"]);
            // Filtering by ResourceType Disk must return exactly one add-on.
            Assert.Single(await Call(HttpMethod.Get, "addons?ResourceType=Disk", token));

            var linux = Backend.BaseOsTypes.Add(new BaseOsTypeRecord { Name = "Debian", OsFamily = "Linux", ComponentName = "VirtualMachine" });
            await Call(HttpMethod.Post, $"virtualization/base-os-types/{linux.Id}/copy", token, status: HttpStatusCode.Created);
            // Toggles the original OS type, and the reply shows it as disabled.
            Assert.False((bool)(await Call(HttpMethod.Post, $"virtualization/base-os-types/{linux.Id}/enable-disable", token))["IsEnabled"]);
            // A host server with one ready drive is seeded so that the settings for a new machine
            // list that server and its datastore.
            Backend.Servers.Add(new ServerRecord { SystemName = "host1", RoleId = VirtualizationServerRole.HostServer, Drives = { new DriveStatusDto { Name = "ds1", IsReady = true } } });
            var settings = await Call(HttpMethod.Get, $"virtualization/vm-settings-for-add/{UserOf(token)}", token);
            Assert.Equal("ds1", (string)settings["Servers"].Single()["DataStores"].Single()["Name"]);
            // Only the copy is offered, because the original was disabled above.
            Assert.Equal("Debian (copy)", (string)settings["BaseOsTypes"].Single()["Name"]);
            Assert.Equal("Extra SSD", (string)settings["Resources"].Single()["DisplayName"]);

            await Call(HttpMethod.Delete, $"addons/{id}", token);
            await Call(HttpMethod.Get, $"addons/{id}", token, status: HttpStatusCode.NotFound);
            // An add-on without a display name is rejected with BadRequest.
            await Call(HttpMethod.Post, "addons", token, new { ResourceType = "Disk" }, HttpStatusCode.BadRequest);
        }
    }
}
