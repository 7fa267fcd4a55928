/*
 * Runs VM power and snapshot operations end to end against a StandIn instance, then checks the VM
 * state it reports. Each test builds an operation from a VM id, host, user and password. Run
 * starts the operation and blocks until it raises Finished or Failed. Results are read back from
 * the StandIn, either by a VM property path or through its Server inventory.
 */
using System;
using System.Threading;
using VmApp.Poll;
using Xunit;

namespace VmApp.Tests
{
    /// <summary>VM operations as the tree's buttons start them, against the stand-in.</summary>
    public class VmOperationTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of this class for each test and calls Dispose after it, so
        /// each test gets its own StandIn with its seeded VMs unchanged.
        /// </summary>
        private readonly StandIn _standIn = new StandIn();

        public void Dispose()
        {
            _standIn.Dispose();
        }

        /// <summary>Runs the operation; true when it raised Finished, false for Failed.</summary>
        private static bool Run(VmOperation op)
        {
            // Stays null until a handler runs. Both handlers assign it before calling Set, so
            // after a successful Wait it is never null and Value cannot throw.
            bool? finished = null;
            var done = new ManualResetEventSlim();
            // The handlers are attached before Start, so an operation that ends quickly, even on
            // the calling thread, still signals.
            op.Finished += (o, e) => { finished = true; done.Set(); };
            op.Failed += (o, e) => { finished = false; done.Set(); };
            op.Start();
            // The 60 second cap turns a hung operation into a test failure instead of a stalled
            // run.
            Assert.True(done.Wait(60000), "the operation never ended");
            return finished.Value;
        }

        [Fact]
        public void PowerOperationsFollowTheVmState()
        {
            Assert.True(Run(new VmSuspendOperation(_standIn.VmId("web"), _standIn.Host, StandIn.User, StandIn.Password)));
            Assert.Equal("suspended", _standIn.VmProperty("web", "runtime.powerState"));

            var stop = new VmStopOperation(_standIn.VmId("db"), _standIn.Host, StandIn.User, StandIn.Password);
            // Stopping the db VM, which is powered off, must raise Failed, and FailMessage carries
            // the server's message about the current state.
            Assert.False(Run(stop));
            Assert.Equal("The attempted operation cannot be performed in the current state (Powered off).", stop.FailMessage);
        }

        [Fact]
        public void SnapshotIsTakenWithNameAndDescription()
        {
            var op = new VmSnapshotOperation("50% done", "Taken before the upgrade", _standIn.VmId("web"), _standIn.Host, StandIn.User, StandIn.Password);
            Assert.True(Run(op));

            // Follows the VM's snapshot.currentSnapshot property, a MoRef, to the snapshot object
            // it names, and reads that object's properties inside Server.Read.
            var snapshot = _standIn.Server.Read(inv => inv.Get(((VimServer.MoRef)inv.Get(_standIn.VmId("web")).Props["snapshot.currentSnapshot"]).Value));
            // The assertion expects the stored name with its percent sign doubled.
            Assert.Equal("50%% done", snapshot.Props["name"]);
            Assert.Equal("Taken before the upgrade", snapshot.Props["description"]);
        }

        [Fact]
        public void WrongPasswordFailsTheOperationBeforeAnyTask()
        {
            var op = new VmStartOperation(_standIn.VmId("db"), _standIn.Host, StandIn.User, "wrong");
            // The wrong password fails at login. The db VM's power state stays poweredOff, so no
            // power-on reached it.
            Assert.False(Run(op));
            Assert.Equal("Cannot complete login due to an incorrect user name or password.", op.FailMessage);
            Assert.Equal("poweredOff", _standIn.VmProperty("db", "runtime.powerState"));
        }
    }
}
