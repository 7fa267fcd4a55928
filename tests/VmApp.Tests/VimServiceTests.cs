/*
 * Calls the vim25 SOAP client over HTTPS against a local StandIn server and checks each answer.
 * NewService gives each client its own cookie container, which carries the session that Login
 * opens and Logout ends. The first test covers login, a property retrieval across two object
 * types, and logout. The second starts four tasks and follows them through a property-collector
 * filter, calling WaitForUpdates in a loop until none is still running. Parallel runs are turned
 * off because StandIn sets the process-wide certificate validation callback.
 */
using System;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using Vim25Api;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VmApp.Tests
{
    /// <summary>
    /// The generated vim25 client (086) against the stand-in server: each operation the program
    /// calls, with the values it reads back.
    /// </summary>
    public class VimServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own server on its own port.
        /// </summary>
        private readonly StandIn _standIn = new StandIn();

        public void Dispose()
        {
            _standIn.Dispose();
        }

        private VimService NewService()
        {
            // The session cookie lives in this container; a client without one would make every
            // call after Login as a logged-out caller.
            return new VimService { Timeout = 60000, Url = "https://" + _standIn.Host + "/sdk", CookieContainer = new CookieContainer() };
        }

        [Fact]
        public void SessionAndPropertiesRoundTrip()
        {
            var svc = NewService();
            // ServiceInstance is the fixed starting reference from which the session manager, root
            // folder and property collector are read.
            var sc = svc.RetrieveServiceContent(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            Assert.Equal("vpx", sc.about.productLineId);
            Assert.Equal("Folder", sc.rootFolder.type);

            // A wrong password comes back as a SoapException whose message names the login
            // failure.
            var fault = Assert.Throws<SoapException>(() => svc.Login(sc.sessionManager, StandIn.User, "wrong", null));
            Assert.Contains("incorrect user name or password", fault.Message);
            svc.Login(sc.sessionManager, StandIn.User, StandIn.Password, null);

            // One spec asks for the listed paths of two objects: the "web" VM and the root folder.
            var spec = new PropertyFilterSpec
            {
                propSet = new[]
                {
                    new PropertySpec { type = "VirtualMachine", pathSet = new[] { "runtime.powerState", "runtime.host", "config.template" } },
                    new PropertySpec { type = "Folder", pathSet = new[] { "childEntity" } }
                },
                objectSet = new[]
                {
                    new ObjectSpec { obj = new ManagedObjectReference { type = "VirtualMachine", Value = _standIn.VmId("web") } },
                    new ObjectSpec { obj = sc.rootFolder }
                }
            };
            var contents = svc.RetrieveProperties(sc.propertyCollector, new[] { spec });
            var vm = contents.Single(c => c.obj.type == "VirtualMachine").propSet.ToDictionary(p => p.name, p => p.val);
            Assert.Equal(VirtualMachinePowerState.poweredOn, vm["runtime.powerState"]);
            Assert.Equal("HostSystem", ((ManagedObjectReference)vm["runtime.host"]).type);
            // The value arrives boxed as an object, so it is compared with a boxed false.
            Assert.Equal(false, vm["config.template"]);
            var children = (ManagedObjectReference[])contents.Single(c => c.obj.type == "Folder").propSet.Single().val;
            // The root folder's only child is the single Datacenter in the inventory.
            Assert.Equal("Datacenter", children.Single().type);

            svc.Logout(sc.sessionManager);
            // The same request that worked before Logout must now be refused.
            Assert.Throws<SoapException>(() => svc.RetrieveProperties(sc.propertyCollector, new[] { spec }));
        }

        [Fact]
        public void TasksReportTheirOutcomeThroughFilterUpdates()
        {
            var svc = NewService();
            var sc = svc.RetrieveServiceContent(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            svc.Login(sc.sessionManager, StandIn.User, StandIn.Password, null);
            Func<string, ManagedObjectReference> vm = name => new ManagedObjectReference { type = "VirtualMachine", Value = _standIn.VmId(name) };

            var tasks = new[]
            {
                svc.SuspendVM_Task(vm("web")),
                svc.ResetVM_Task(vm("mail")),
                svc.PowerOffVM_Task(vm("db")),
                svc.CreateSnapshot_Task(vm("db"), "before upgrade", "taken by the test", false, false),
            };
            // The filter watches info.state and info.error on every task started above.
            svc.CreateFilter(sc.propertyCollector, new PropertyFilterSpec
            {
                objectSet = tasks.Select(t => new ObjectSpec { obj = t }).ToArray(),
                propSet = new[] { new PropertySpec { type = "Task", pathSet = new[] { "info.state", "info.error" } } }
            }, false);

            // Every state starts as null, so the loop runs at least once.
            var states = tasks.ToDictionary(t => t.Value, t => (object)null);
            var errors = tasks.ToDictionary(t => t.Value, t => (LocalizedMethodFault)null);
            // An empty version asks for the full current state; passing back each reply's version
            // then returns only later changes.
            var version = string.Empty;
            while (states.Values.Any(s => !(s is TaskInfoState) || (TaskInfoState)s == TaskInfoState.running))
            {
                var update = svc.WaitForUpdates(sc.propertyCollector, version);
                version = update.version;
                // filterSet and changeSet can be null in an update, and ?? substitutes empty
                // arrays so the query still runs.
                foreach (var change in from f in update.filterSet ?? new PropertyFilterUpdate[0] from o in f.objectSet from c in o.changeSet ?? new PropertyChange[0] select new { o.obj, c })
                {
                    if (change.c.name == "info.state") states[change.obj.Value] = change.c.val;
                    if (change.c.name == "info.error") errors[change.obj.Value] = (LocalizedMethodFault)change.c.val;
                }
            }

            // Powering off "db", which is already powered off, ends in error; the other three
            // tasks succeed.
            Assert.Equal(new object[] { TaskInfoState.success, TaskInfoState.success, TaskInfoState.error, TaskInfoState.success }, tasks.Select(t => states[t.Value]));
            Assert.Equal("The attempted operation cannot be performed in the current state (Powered off).", errors[tasks[2].Value].localizedMessage);
            // The suspend task also changed the stored power state of "web" on the server.
            Assert.Equal("suspended", _standIn.VmProperty("web", "runtime.powerState"));
        }
    }
}
