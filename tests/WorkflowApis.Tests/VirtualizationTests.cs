/*
 * Exercises the virtualization and server-management routes: queued operations and the choice of
 * server when one starts, virtual machines driven through the provisioning agent, OS templates, IP
 * addresses, repositories, server roles, local system services, control servers and DNS clusters.
 * ProvisioningServers opens the agent endpoints once per test run, and tests that reach the agent
 * call Open first. The Server helper seeds virtual-machine servers with disk size, disk in use and
 * workload. Tests then change StatusId or Status on the returned records and expect the service's
 * choice of server to follow. Each Call names the status it expects.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BRARENEX.Backend;
using BRARENEX.Common.Provisioning.Dtos.Commands;
using BRARENEX.Web.Models;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.IO;
using BRARENEX.Workflow.Apis.Models.ServerInfo;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Utils.DataTypes;
using Xunit;

namespace WorkflowApis.Tests
{
    /// <summary>
    /// The provisioning endpoints' stand-in servers at the site's setting "ProvisioningUrl", opened
    /// once for the test run.
    /// </summary>
    internal static class ProvisioningServers
    {
        /// <summary>
        /// Lazy runs the factory at most once for all tests, even when several call Open at the
        /// same time, so the endpoints are opened only once. If the factory throws, the same
        /// exception is thrown on every later Open.
        /// </summary>
        private static readonly Lazy<Uri> Address = new Lazy<Uri>(() =>
        {
            // A missing ProvisioningUrl setting makes the Uri constructor throw, and every test
            // that needs the agent then fails.
            var address = new Uri(ConfigurationManager.AppSettings["ProvisioningUrl"]);
            ProvisioningEndpointsServer.Endpoints.Open(address);
            return address;
        });

        /// <summary>
        /// Returns the base address so that callers can build agent URLs relative to it.
        /// </summary>
        public static Uri Open() => Address.Value;
    }

    /// <summary>
    /// Own virtualization: queued operations, virtual machines, OS templates, IP addresses,
    /// repositories, servers, their roles, information and services, control servers, clusters.
    /// </summary>
    public sealed class VirtualizationTests : Site
    {
        /// <summary>
        /// Adds a server in the VirtualMachine role and returns the record itself, not just its id;
        /// the disk in use is given as one hosting order of used MB beside the total hdd and the
        /// workload percentage.
        /// </summary>
        private ServerRecord Server(string name, int hdd = 0, int used = 0, int workload = 0) => Backend.Servers.Add(new ServerRecord
        {
            SystemName = name, RoleId = VirtualizationServerRole.VirtualMachine, Hdd = hdd, WorkloadPercentage = workload,
            WebsiteHostingProductOrders2 = new List<HostingProductOrderDto> { new HostingProductOrderDto { HardDriveSizeMb = used } }
        });

        [Fact]
        public async Task AQueuedOperationStartsOnTheLeastLoadedServerWhenItsOwnTakesNoWork()
        {
            var token = Token();
            var user = UserOf(token);
            // Sets the user's load-balancing choice to Auto before any operation is queued.
            Backend.CustomerSettings.Add(new CustomerSettingRecord { UserId = user, LoadBalancer = new LoadBalancerSettingDto { LoadBalancingChoice = "Auto" } });
            // hv1 has 1000 MB and nothing in use; hv2 has 1000 MB with 800 in use at 80% workload;
            // hv3 has 2000 MB with 500 in use at 10%.
            var gone = Server("hv1", 1000);
            var busy = Server("hv2", 1000, 800, 80);
            var idle = Server("hv3", 2000, 500, 10);
            // The provider's trigger lists all three servers as the candidates.
            Backend.ServiceProvidersTriggers.Add(new ServiceProvidersTriggerRecord { ProviderName = "acme", ServiceProvidersId = 1, ServerIds = { gone.Id, busy.Id, idle.Id } });
            var operation = Backend.CreateNewQueuedOperation(user, Guid.NewGuid(), "Create vm1", gone.Id, 30, QueuedOperationType.Create);
            // The operation was queued on hv1, which is disabled only afterwards, so at start time
            // its own server takes no work and one of the other two must be chosen.
            gone.StatusId = StatusTypes.Disabled;

            Assert.Equal(idle.Id, (int)(await Call(HttpMethod.Put, $"queued-operations/{operation.Id}/start", token))["ServerId"]);
            // After the start, the chosen server's workload reads 25, up from 10.
            Assert.Equal(25, idle.WorkloadPercentage);
            // Starting the same operation a second time gives Conflict.
            await Call(HttpMethod.Put, $"queued-operations/{operation.Id}/start", token, status: HttpStatusCode.Conflict);

            // The agent that ran it reports back through the operation's link, without a token.
            var link = Backend.QueuedOperations.Find(operation.Id).HashId;
            // The confirmation needs a Status, and one with only a Message is refused.
            await Call(HttpMethod.Put, $"queued-operations/{link}/confirm", null, new { Message = "no status" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Put, $"queued-operations/{link}/confirm", null, new { Status = "Completed" });
            Assert.Equal("Completed", (string)(await Call(HttpMethod.Get, $"queued-operations/{operation.Id}", token))["Status"]);
            // The Completed filter lists only the confirmed operation.
            Assert.Single((await Call(HttpMethod.Get, "queued-operations?Status=Completed", token))["Items"]);

            // With all three servers disabled, a new operation has no server left and its start
            // gives Conflict.
            idle.StatusId = busy.StatusId = StatusTypes.Disabled;
            var stranded = Backend.CreateNewQueuedOperation(user, Guid.NewGuid(), "Create vm2", gone.Id, 30, QueuedOperationType.Create);
            await Call(HttpMethod.Put, $"queued-operations/{stranded.Id}/start", token, status: HttpStatusCode.Conflict);
        }

        [Fact]
        public async Task AVirtualMachineIsStartedThroughTheProvisioningAgent()
        {
            // The agent must be open before the start below, since the start runs through it.
            var agent = ProvisioningServers.Open();
            var token = Token(role: DefaultRoleNames.TenantAdmin);
            var guid = Guid.NewGuid().ToString();
            var vm = Backend.VirtualMachines.Add(new VirtualMachineRecord { VirtualMachineId = guid, DisplayName = "vm1", ServerId = Server("hv1").Id });
            // The VM is first registered at the agent directly with a raw HttpClient, using the
            // same VirtualMachineId as the backend record.
            using (var client = new HttpClient())
                Assert.True((await client.PostAsync(new Uri(agent, "virtual-machines/create"),
                    new StringContent("{\"Payload\":{\"VirtualMachineId\":\"" + guid + "\",\"SystemName\":\"vm1\"}}", Encoding.UTF8, "application/json"))).IsSuccessStatusCode);

            // The start's message must contain the agent's report of the finished start.
            Assert.Contains("start of vm1 done", (string)(await Call(HttpMethod.Put, $"virtualization/virtual-machines/{vm.Id}/start", token))["Message"]);
            // Resuming a machine that is running gives Conflict; it can be resumed only after a
            // pause.
            await Call(HttpMethod.Put, $"virtualization/virtual-machines/{vm.Id}/resume", token, status: HttpStatusCode.Conflict);
            await Call(HttpMethod.Put, $"virtualization/virtual-machines/{vm.Id}/pause", token);
            await Call(HttpMethod.Put, $"virtualization/virtual-machines/{vm.Id}/resume", token);
            // The next id names no machine, so the start gives NotFound.
            await Call(HttpMethod.Put, $"virtualization/virtual-machines/{vm.Id + 1}/start", token, status: HttpStatusCode.NotFound);
            // The test expects four queued operations in the backend after these calls.
            Assert.Equal(4, Backend.QueuedOperations.All().Count);
        }

        [Fact]
        public async Task OsTemplatesAreKeptPerOwnerAndListedAsPlatforms()
        {
            var token = Token();
            var id = (int)(await Call(HttpMethod.Post, "virtualization/os-templates", token, new { DisplayName = "Windows 2019", SystemName = "w2019", OsType = "windows", Version = "2019" }))["Id"];
            // The update body carries no Version.
            await Call(HttpMethod.Put, $"virtualization/os-templates/{id}", token, new { DisplayName = "Windows Server 2019", SystemName = "w2019", OsType = "windows" });
            Assert.Equal("Windows Server 2019", (string)(await Call(HttpMethod.Get, $"virtualization/os-templates/{id}", token))["DisplayName"]);
            // The isWindow filter with paging counts the one template made above.
            Assert.Equal(1, (int)(await Call(HttpMethod.Get, "virtualization/os-templates?isWindow=true&perPage=5&pageNo=1", token))["TotalCount"]);
            // Platforms are listed from the templates, so the single entry has the template's
            // OsType.
            Assert.Equal("windows", (string)(await Call(HttpMethod.Get, "platforms", token)).Single()["Type"]);
            // A fresh token from another user can't read this template and gets BadRequest.
            await Call(HttpMethod.Get, $"virtualization/os-templates/{id}", Token(), status: HttpStatusCode.BadRequest);
            // A template without a DisplayName is refused.
            await Call(HttpMethod.Post, "virtualization/os-templates", token, new { SystemName = "nameless" }, HttpStatusCode.BadRequest);
            await Call(HttpMethod.Delete, $"virtualization/os-templates/{id}", token);
        }

        [Fact]
        public async Task IpAddressesAndRepositoriesRefuseDuplicates()
        {
            var token = Token();
            // The same address body is posted twice; the second post gives Conflict.
            var address = new { InternalNetwork = "10.0.0.0/24", InternalAddress = "10.0.0.5", InternetNetwork = "198.51.100.0/24", InternetAddress = "198.51.100.5" };
            var id = (int)(await Call(HttpMethod.Post, "virtualization/ip-addresses", token, address, HttpStatusCode.Created))["Id"];
            await Call(HttpMethod.Post, "virtualization/ip-addresses", token, address, HttpStatusCode.Conflict);
            Assert.Equal("10.0.0.5", (string)(await Call(HttpMethod.Get, $"virtualization/ip-addresses/{id}", token))["InternalAddress"]);
            await Call(HttpMethod.Delete, $"virtualization/ip-addresses/{id}", token);

            // The repository's owner is the user behind the token.
            var repository = new { OwnerId = UserOf(token), Name = "isos", LocalSystemName = "D:\\isos" };
            var repositoryId = (int)(await Call(HttpMethod.Post, "repositories", token, repository, HttpStatusCode.Created))["Id"];
            await Call(HttpMethod.Post, "repositories", token, repository, HttpStatusCode.Conflict);
            Assert.Equal("isos", (string)(await Call(HttpMethod.Get, "repositories?RecordsPerPage=5", token)).Single()["Name"]);
            // Deleting answers NoContent, and the repository is then gone.
            await Call(HttpMethod.Delete, $"repositories/{repositoryId}", token, status: HttpStatusCode.NoContent);
            await Call(HttpMethod.Get, $"repositories/{repositoryId}", token, status: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task AnInternetNetworkInUseIsRefusedThoughAnEarlierAddressHasItAsInternalNetwork()
        {
            // The first record holds the network only as its InternalNetwork, so the Conflict
            // below can come only from the second record's InternetNetwork.
            Backend.IpAddresses.Add(new IpAddressRecord { InternalNetwork = "192.0.2.0/24" });
            Backend.IpAddresses.Add(new IpAddressRecord { InternetNetwork = "192.0.2.0/24" });
            await Call(HttpMethod.Post, "virtualization/ip-addresses", Token(), new { InternetNetwork = "192.0.2.0/24" }, HttpStatusCode.Conflict);
        }

        [Fact]
        public async Task IpAddressesAreListedWithoutAQueryString()
        {
            var token = Token();
            await Call(HttpMethod.Post, "virtualization/ip-addresses", token, new { InternalNetwork = "10.1.0.0/24", InternalAddress = "10.1.0.5" }, HttpStatusCode.Created);
            // A GET with no query string still returns a list, and it holds the one address.
            Assert.Equal("10.1.0.5", (string)(await Call(HttpMethod.Get, "virtualization/ip-addresses", token)).Single()["InternalAddress"]);
        }

        [Fact]
        public async Task ServersTheirRolesAndTheirDatabaseEngineAreManaged()
        {
            ProvisioningServers.Open();
            var token = Token();
            // The Guid in "N" format makes the system name unique for each run; the new id comes
            // back under Data.
            var id = (int)(await Call(HttpMethod.Post, "servers", token, new { SystemName = "sql" + Guid.NewGuid().ToString("N") }))["Data"];
            // The WebPort setting is added straight to the stored record, not through the API.
            Backend.Servers.Find(id).Settings.Add(new KeyValue { Key = "WebPort", Value = "8080" });

            await Call(HttpMethod.Post, $"servers/{id}/roles/14", token, new { TotalResourceAllocated = 10 });
            Assert.Equal(10, (int)(await Call(HttpMethod.Get, $"servers/{id}/roles/14", token))["Data"]["TotalResourceAllocated"]);
            // This route is asked with 14, the role number used above, and must return the WebPort
            // setting added directly as its one entry.
            Assert.Equal("8080", (string)(await Call(HttpMethod.Get, "servers/14/weblimitedrole", token)).Single()["Value"]);
            // The database connection check goes through the provisioning agent opened at the
            // start, and only the right password connects.
            Assert.True((bool)(await Call(HttpMethod.Get, $"servers/{id}/roles/Database/Connect?AdminName=sa&AdminPassword=pw", token))["Data"]["Connected"]);
            Assert.False((bool)(await Call(HttpMethod.Get, $"servers/{id}/roles/Database/Connect?AdminName=sa&AdminPassword=guess", token))["Data"]["Connected"]);
            await Call(HttpMethod.Delete, $"servers/{id}/roles/14", token);
            // Removing the role leaves the server with an empty role list.
            Assert.Empty((await Call(HttpMethod.Get, $"servers/{id}/roles", token))["Data"]);

            Assert.Equal(0, (int)(await Call(HttpMethod.Get, $"servers/{id}", token))["Data"]["SitesCount"]);
            await Call(HttpMethod.Delete, $"servers/{id}", token);
            await Call(HttpMethod.Get, $"servers/{id}", token, status: HttpStatusCode.NotFound);
            // Once the server is deleted, its roles route also gives NotFound.
            await Call(HttpMethod.Get, $"servers/{id}/roles", token, status: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task SystemServicesAreRunAndTheSystemDescribesItself()
        {
            var token = Token();
            Backend.LocalSystemServices.Add(new SystemServiceDto { ServiceName = "W3SVC", Status = "Stopped", StartMode = "Manual" });
            // The service is found by a lower-case name, so the name must be matched without
            // regard to case; starting it from Stopped returns Running.
            Assert.Equal("Running", (string)(await Call(HttpMethod.Put, "server-info/system-services/start", token, new { ServiceName = "w3svc" }))["Data"]["Status"]);
            await Call(HttpMethod.Put, "server-info/system-services/disable", token, new { ServiceName = "W3SVC" });
            // A disabled service can't be restarted and gives Conflict.
            await Call(HttpMethod.Put, "server-info/system-services/restart", token, new { ServiceName = "W3SVC" }, HttpStatusCode.Conflict);
            // A host address that no server has gives NotFound.
            await Call(HttpMethod.Put, "server-info/10.9.9.9/system-services/stop", token, new { ServiceName = "W3SVC" }, HttpStatusCode.NotFound);
            // A body without ServiceName is refused.
            await Call(HttpMethod.Put, "server-info/system-services/stop", token, new { }, HttpStatusCode.BadRequest);
            // The unauthenticated system-info route must report the machine name of the machine
            // the tests run on.
            Assert.Equal(Environment.MachineName, (string)(await Call(HttpMethod.Get, "system-info", null))["MachineName"]);
        }

        [Fact]
        public async Task ControlServersClustersAndProvisioningServersAreKept()
        {
            var token = Token();
            // Send is used instead of Call because the test reads the raw status and the Location
            // header.
            var response = await Send(HttpMethod.Post, "control-servers", token, "{\"SystemName\":\"rack1\",\"IsActive\":true}");
            Assert.Equal(HttpStatusCode.Created, response.StatusCode);
            // The Location path, without its leading slash, is the control server's own route, and
            // the credential route is built from it.
            await Call(HttpMethod.Put, response.Headers.Location.AbsolutePath.TrimStart('/') + "/credential", token, new { UserName = "api", ApiKey = "k1" });
            Assert.Equal("api", (string)(await Call(HttpMethod.Get, response.Headers.Location.AbsolutePath.TrimStart('/'), token))["UserName"]);
            // The upper-case name clashes with the existing one, so names are compared without
            // regard to case.
            await Call(HttpMethod.Post, "control-servers", token, new { SystemName = "RACK1" }, HttpStatusCode.Conflict);

            var primary = Server("dns1");
            var secondary = Server("dns2");
            Backend.ServiceProvidersTriggers.Add(new ServiceProvidersTriggerRecord { ProviderName = "acme", ServiceProvidersId = 7, ServerIds = { primary.Id } });
            // The provider filter returns only dns1, the one server in that provider's trigger;
            // dns2 is not listed.
            Assert.Equal("dns1", (string)(await Call(HttpMethod.Get, "control-servers/provisioning-servers?ProviderName=acme", token)).Single()["SystemName"]);
            var cluster = new { Name = "dns", PrimaryId = primary.Id, SecondaryId = secondary.Id };
            // With both servers up, posting the cluster makes the primary the active one.
            Assert.Equal(primary.Id, (int)(await Call(HttpMethod.Post, "cluster-configurations/windows/dns", token, cluster))["Data"]["ActiveCluster"]);
            primary.Status = "Down";
            // Once the primary's Status is Down, posting the same cluster again makes the
            // secondary active.
            Assert.Equal(secondary.Id, (int)(await Call(HttpMethod.Post, "cluster-configurations/windows/dns", token, cluster))["Data"]["ActiveCluster"]);
            Assert.Single((await Call(HttpMethod.Get, "cluster-configurations?Type=WinClusterDns", token))["Data"]);
            // A PrimaryId that is not a number is refused with BadRequest.
            await Call(HttpMethod.Post, "cluster-configurations/linux/web", token, new { PrimaryId = "first" }, HttpStatusCode.BadRequest);
        }
    }
}
