/*
 * Takes cloud virtual machines and their OS templates through the workflow API, once for Amazon
 * and once for Azure, against providers seeded in Backend. Each test creates a template, builds a
 * machine from it and drives it through start, password, snapshot or delete routes. Alongside the
 * success codes it checks refusals for duplicates, wrong ids and wrong roles. Amazon calls report
 * the machine's state, while Azure calls answer with the name of a queued operation.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Workflow.Apis.Common.Constants;
using BRARENEX.Workflow.Apis.Models.ServerRoles;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// Cloud machines and images: Amazon and Azure, and the providers.
    /// </summary>
    public sealed class CloudTests : Site
    {
        [Fact]
        public async Task AnAmazonMachineIsMadeFromAnImageRunAndSnapshotted()
        {
            var token = Token();
            var me = UserOf(token);
            var aws = Backend.Providers.Add(new ProviderRecord { Name = "aws", ProviderType = (int)ProviderTypeEnum.Aws });
            var image = (int)(await Call(HttpMethod.Post, "amazon/os-templates", token, new { DisplayName = "Windows 2019", ImageName = "ami-1", DiskSizeGb = 30 }))["Id"];
            // The inspect route reports the 30 GB given when the template was created.
            Assert.Equal(30, (int)await Call(HttpMethod.Get, $"amazon/os-templates/{image}/inpect-disk", token));
            Assert.Single((await Call(HttpMethod.Get, "amazon/os-templates", token))["Data"]);
            // "windows 2019" differs from the first name only in case, and it is still refused as
            // a duplicate.
            await Call(HttpMethod.Post, "amazon/os-templates", token, new { DisplayName = "windows 2019", ImageName = "ami-2" }, HttpStatusCode.BadRequest);

            var machine = new { CustomerId = me, ProviderId = aws.Id, OsCoreionId = image, DisplayName = "web" };
            await Call(HttpMethod.Post, "amazon/virtual-machines", token, machine, HttpStatusCode.Created);
            // Posting the same machine a second time gives 409.
            await Call(HttpMethod.Post, "amazon/virtual-machines", token, machine, HttpStatusCode.Conflict);
            var id = (int)(await Call(HttpMethod.Get, "amazon/virtual-machines?PageSize=5", token))["AwsVirtualMachines"].Single()["Id"];

            // Before the machine runs, a password fetch is only accepted with 202; after the start
            // it returns 16 characters of password data.
            await Call(HttpMethod.Put, $"amazon/virtual-machines/{id}/fetchpassword", token, new { }, HttpStatusCode.Accepted);
            await Call(HttpMethod.Put, $"amazon/virtual-machines/{id}/start", token);
            // Starting a machine that is already running is a conflict.
            await Call(HttpMethod.Put, $"amazon/virtual-machines/{id}/start", token, status: HttpStatusCode.Conflict);
            Assert.Equal("Running", (string)await Call(HttpMethod.Get, $"amazon/virtual-machines/{id}/state", token));
            Assert.Equal(16, ((string)(await Call(HttpMethod.Put, $"amazon/virtual-machines/{id}/fetchpassword", token, new { }))["PasswordData"]).Length);

            await Call(HttpMethod.Put, $"amazon/virtual-machines/{id}/snapshots", token, new { Name = "before" });
            var snapshot = (await Call(HttpMethod.Get, $"amazon/virtual-machines/{id}/snapshots", token)).Single();
            // After this PUT on the snapshot's own route, the machine's state reads Stopped.
            await Call(HttpMethod.Put, $"amazon/virtual-machines/{id}/snapshots/{snapshot["Id"]}", token, new { SnapShotName = (string)snapshot["SnapShotName"] });
            Assert.Equal("Stopped", (string)await Call(HttpMethod.Get, $"amazon/virtual-machines/{id}/state", token));
            // A token for the User role may not read this machine, which belongs to the admin.
            await Call(HttpMethod.Get, $"amazon/virtual-machines/{id}", Token(role: BRARENEX.Workflow.Apis.Models.ExchangeServer.DefaultRoleNames.User), status: HttpStatusCode.Unauthorized);
            await Call(HttpMethod.Delete, $"amazon/os-templates/{image}", token);
            Assert.Equal(image, (int)(await Call(HttpMethod.Get, $"amazon/os-templates/{image}", token))["Data"]["Id"]);
        }

        [Fact]
        public async Task AnAzureMachineIsConnectedAndItsOperationsQueued()
        {
            var token = Token();
            var azure = Backend.Providers.Add(new ProviderRecord { Name = "azure", ProviderType = (int)ProviderTypeEnum.Azure });
            var image = (int)(await Call(HttpMethod.Post, "msazure/os-templates", token, new { DisplayName = "Ubuntu", ImageName = "Canonical:UbuntuServer:18.04-LTS", IsLinux = true }))["Id"];
            await Call(HttpMethod.Post, "msazure/os-templates", token, new { ImageName = "nameless" }, HttpStatusCode.BadRequest);
            // The server's role 41 is what ServerRoleId 41 in the machine request refers to.
            Backend.Servers.Add(new ServerRecord { SystemName = "azure-host", ServerTypeId = 1, Roles = { new ServerRoleDto { ServerRoleId = 41, RoleId = 41 } } });
            var organization = Backend.Organizations.Add(new OrganizationRecord());
            var machine = new { ProviderId = azure.Id, OsCoreionId = image, ServerRoleId = 41, OwnerId = UserOf(token), OrganizationId = organization.Id, DisplayName = "app1", VhdUrl = "https://store.example/app1.vhd" };

            var id = (int)(await Call(HttpMethod.Post, "azure/virtual-machines", token, machine))["Id"];
            Assert.Equal(UserOf(token), (int)(await Call(HttpMethod.Get, $"azure/virtual-machines/{id}", token))["ApiServer"]["OwnerId"]);
            Assert.Single(await Call(HttpMethod.Get, "azure/virtual-machines", token));
            // Starting does not change a state here; it answers with a queued operation named
            // ServerStart plus the machine id.
            var queued = await Call(HttpMethod.Put, $"azure/virtual-machines/{id}/start", token);
            Assert.Equal($"ServerStart {id}", (string)queued["OperationName"]);
            // A body Id that differs from the route id is refused.
            await Call(HttpMethod.Put, $"azure/virtual-machines/{id}", token, new { Id = id + 1, OrganizationId = organization.Id }, HttpStatusCode.BadRequest);
            // image + 1 names no template, so the request is refused.
            await Call(HttpMethod.Post, "azure/virtual-machines", token, new { ProviderId = azure.Id, OsCoreionId = image + 1, ServerRoleId = 41 }, HttpStatusCode.BadRequest);
            Assert.Equal("7", (string)(await Call(HttpMethod.Get, "providers?RoleTypeId=7", token))["Item"]);

            var reseller = Token(role: BRARENEX.Workflow.Apis.Models.ExchangeServer.DefaultRoleNames.Reseller);
            // The customer is created under the reseller, so the reseller may delete the
            // customer's machine, which queues ServerDelete with that machine's id.
            var customer = UserOf(Token(role: BRARENEX.Workflow.Apis.Models.ExchangeServer.DefaultRoleNames.User, parentId: UserOf(reseller)));
            var customersMachine = Backend.Servers.Add(new ServerRecord { ProviderId = azure.Id, OwnerId = customer }).Id;
            Assert.Equal($"ServerDelete {customersMachine}", (string)(await Call(HttpMethod.Delete, $"azure/virtual-machines/{customersMachine}", reseller))["OperationName"]);
        }
    }
}
