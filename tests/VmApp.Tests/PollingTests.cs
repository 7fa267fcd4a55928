/*
 * Drives the VmApp poller against the server held by _standIn and checks the deltas PollComparer
 * reports after each poll round; one more test merges deltas into a SearchFilter. Each polling
 * test saves server settings, starts the poller and waits on a blocking queue that the DataReady
 * handler fills with one array of added servers and one of updated servers per round. Between
 * rounds a test renames a VM or starts one, then skips rounds until one carries updates. Dispose
 * stops the poller and sets the interval back to 30 seconds, because Settings is static.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using VmApp.DataModel;
using VmApp.Poll;
using VmApp.TreeItems;
using Xunit;

namespace VmApp.Tests
{
    /// <summary>
    /// The poller reading the stand-in through the configured settings, and PollComparer turning
    /// its rounds into tree deltas with rolled-up states.
    /// </summary>
    public class PollingTests : IDisposable
    {
        private readonly StandIn _standIn = new StandIn();
        /// <summary>
        /// Each item is one round: index 0 holds the comparer's adds and index 1 its updates,
        /// copied with ToArray when the event fires so later rounds cannot change them.
        /// </summary>
        private readonly BlockingCollection<VmServerDelta[][]> _rounds = new BlockingCollection<VmServerDelta[][]>();
        private readonly Poller _poller = new Poller();

        public PollingTests()
        {
            Settings.CheckLoadSettings();
            // A 200 ms interval makes rounds come quickly enough for the tests.
            Settings.PollingInterval = TimeSpan.FromMilliseconds(200);
            var comparer = new PollComparer(_poller);
            comparer.DataReady += (o, e) => _rounds.Add(new[] { comparer.MostRecentAdds.ToArray(), comparer.MostRecentUpdates.ToArray() });
        }

        public void Dispose()
        {
            // The poller is stopped before the server is disposed, so no round runs against a
            // disposed server.
            _poller.Stop(true);
            Settings.PollingInterval = TimeSpan.FromSeconds(30);
            _standIn.Dispose();
        }

        private VmServerDelta[][] NextRound()
        {
            VmServerDelta[][] round;
            // Waits up to 60 seconds for a round; a timeout fails with this message instead of
            // hanging the test.
            Assert.True(_rounds.TryTake(out round, 60000), "no poll round finished");
            return round;
        }

        [Fact]
        public void RoundsRollVmStatesUpAndReportChanges()
        {
            Settings.SaveSettings(new[] { _standIn.Host },
                new Dictionary<string, string> { { _standIn.Host, StandIn.User } },
                new Dictionary<string, string> { { _standIn.Host, StandIn.Password } });
            _poller.Start();

            // The first round reports the server as an add, with its whole tree under
            // ChildInserts.
            var server = NextRound()[0].Single();
            Assert.Equal(_standIn.Host, server.Id);
            Assert.Equal(string.Empty, server.ErrorMessage);
            Assert.False(server.IsEsx);
            var dc = server.ChildInserts.Single();
            Assert.Equal("Lab", dc.DisplayName);
            // The datacenter reads Red because host esx-a is Red, which in turn comes from vm db
            // being Red while web is Green; esx-b is Green.
            Assert.Equal(VmObjectState.Red, dc.State);
            var hosts = dc.ChildInserts.ToDictionary(h => h.DisplayName);
            Assert.Equal(VmObjectState.Red, hosts["esx-a"].State);
            Assert.Equal(VmObjectState.Green, hosts["esx-b"].State);
            var vms = hosts["esx-a"].ChildInserts.ToDictionary(v => v.DisplayName);
            Assert.Equal(new[] { "db", "web" }, vms.Keys.OrderBy(x => x));
            Assert.Equal(VmObjectState.Red, vms["db"].State);
            Assert.Equal("Lab", vms["db"].DataCenter);
            Assert.Equal(VmObjectState.Green, vms["web"].State);
            Assert.Equal("Debian GNU/Linux", vms["web"].OS);
            Assert.Equal("esx-a", vms["web"].Host);

            // Starting db should turn it Green, which then rolls up so esx-a and the datacenter
            // turn Green as well.
            var start = new VmStartOperation(_standIn.VmId("db"), _standIn.Host, StandIn.User, StandIn.Password);
            start.Start();
            VmServerDelta[][] round;
            // Rounds without updates are skipped, because the start may land after one or more
            // polls.
            do round = NextRound(); while (round[1].Length == 0);

            // The server is already known, so nothing is added; the change arrives as nested
            // ChildUpdates along the single path down to db.
            Assert.Empty(round[0]);
            var dcUpdate = round[1].Single().ChildUpdates.Single();
            Assert.Equal(VmObjectState.Green, dcUpdate.State);
            var hostUpdate = dcUpdate.ChildUpdates.Single();
            Assert.Equal("esx-a", hostUpdate.DisplayName);
            Assert.Equal(VmObjectState.Green, hostUpdate.State);
            Assert.Equal("db", hostUpdate.ChildUpdates.Single().DisplayName);
        }

        [Fact]
        public void ServerRefusingTheLoginIsShownWithTheReason()
        {
            Settings.SaveSettings(new[] { _standIn.Host },
                new Dictionary<string, string> { { _standIn.Host, StandIn.User } },
                new Dictionary<string, string> { { _standIn.Host, "wrong" } });
            _poller.Start();

            // A refused login still gives an add for the server, carrying the error text and no
            // children.
            var server = NextRound()[0].Single();
            Assert.Equal("Unable to connect: Cannot complete login due to an incorrect user name or password.", server.ErrorMessage);
            Assert.Empty(server.ChildInserts);
        }

        [Fact]
        public void RenamedVmIsReportedAsAnUpdate()
        {
            Settings.SaveSettings(new[] { _standIn.Host },
                new Dictionary<string, string> { { _standIn.Host, StandIn.User } },
                new Dictionary<string, string> { { _standIn.Host, StandIn.Password } });
            _poller.Start();
            NextRound();

            var id = _standIn.VmId("web");
            // Changes the VM's name in the server's inventory, so the next poll sees it.
            _standIn.Server.Read(inv => inv.Get(id).Props["name"] = "aaa");
            VmServerDelta[][] round;
            do round = NextRound(); while (round[1].Length == 0);

            var host = round[1].Single().ChildUpdates.Single().ChildUpdates.Single();
            // The id stays the same, so the rename shows as an update with the new DisplayName,
            // not as a remove and an insert.
            Assert.Empty(host.ChildRemoves);
            Assert.Empty(host.ChildInserts);
            Assert.Equal(id, host.ChildUpdates.Single().Id);
            Assert.Equal("aaa", host.ChildUpdates.Single().DisplayName);
        }
    }

    public class SearchFilterTests
    {
        /// <summary>
        /// Builds a server, datacenter, host and VM tree, all as inserts like a first poll or all
        /// as updates like a change to known items.
        /// </summary>
        private static VmServerDelta Server(bool update, params VmDelta[] vms)
        {
            var host = new VmHostDelta("h1", "esx-a", VmObjectState.Green, null);
            var dc = new VmDatacenterDelta("dc1", "Lab", VmObjectState.Green, null);
            var server = new VmServerDelta("srv", "srv", VmObjectState.Gray, null, false);
            if (update) { host.AddUpdateDeltas(vms); dc.AddUpdateDeltas(new[] { host }); server.AddUpdateDeltas(new[] { dc }); }
            else { host.AddInsertDeltas(vms); dc.AddInsertDeltas(new[] { host }); server.AddInsertDeltas(new[] { dc }); }
            return server;
        }

        private static VmDelta Vm(string id, string name, VmObjectState state)
        {
            return new VmDelta(id, name, state, "srv", null, "Lab", "", "esx-a");
        }

        [Fact]
        public void PolledUpdatesReachTheFilteredVms()
        {
            // Both db and dev contain "d" and stay in the filter; the merge turns vm1 Green while
            // dev keeps Red, giving "Green Red".
            var filter = new SearchFilter("d", new[] { Server(false, Vm("vm1", "db", VmObjectState.Red), Vm("vm2", "dev", VmObjectState.Red)) });
            filter.MergePoll(Enumerable.Empty<VmServerDelta>(), new[] { Server(true, Vm("vm1", "db", VmObjectState.Green)) }, Enumerable.Empty<string>());
            Assert.Equal("Green Red", string.Join(" ", filter.CurrentVMs.Select(v => v.State)));
        }
    }
}
