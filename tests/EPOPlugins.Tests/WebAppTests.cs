/*
 * Tests the web view's page methods in Default. WebAppTests builds an in-process EPOServer with
 * one user and a tree 5 of four nodes, starts its web service on loopback and calls the methods
 * directly. WebAppValuesFileTests starts EPOServerSvc.exe under mono with values read from a
 * measurement file. In both, a session string from VerifyUser is passed to every later call. xUnit
 * creates a new WebAppTests for each fact, so every test gets its own server, which Dispose shuts
 * down.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using EPO.Framework;
using EPO.Interfaces.WCF;
using EPOServerSvc;
using EPOWebApp;
using Xunit;

namespace EPOPlugins.Tests
{
    /// <summary>
    /// The web view's page methods, called as its page's script calls them, against the EPO
    /// server stand-in's web service.
    /// </summary>
    public class WebAppTests : IDisposable
    {
        /// <summary>
        /// Credentials are given as "user:password". SignIn uses this pair.
        /// </summary>
        private readonly EPOServer server = new EPOServer(new[] { "admin:secret" });

        public WebAppTests()
        {
            // Node 1 Datacenter is Normal and has two children: 2 web01, which is Critical, and 3
            // db01, which is Normal. db01 has one child, 4 disk C, which is Warning.
            server.Web.AddTree(new WSStatusTreeNodesTransport
            {
                CalulatedLiveNodeId = 1, TreeId = 5, Caption = "Datacenter", Status = Status.Normal, Children = new[]
                {
                    new WSStatusTreeNodesTransport { CalulatedLiveNodeId = 2, Caption = "web01", Status = Status.Critical },
                    new WSStatusTreeNodesTransport { CalulatedLiveNodeId = 3, Caption = "db01", Status = Status.Normal, Children = new[]
                    {
                        new WSStatusTreeNodesTransport { CalulatedLiveNodeId = 4, Caption = "disk C", Status = Status.Warning },
                    } },
                },
            });
            server.Web.Start("127.0.0.1");
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private static string SignIn()
        {
            return Default.VerifyUser("admin", "secret").response;
        }

        [Fact]
        public void SignedInUser_ReadsTreesAndNodes_UntilSignedOut()
        {
            // A wrong password gives no session, only this error text.
            Assert.Equal("Invalid user name or password", Default.VerifyUser("admin", "wrong").error);
            string session = SignIn();

            Assert.True(Default.ValidateSession(session));
            Assert.Equal("Datacenter", Default.getTrees(session).Single().Name);
            // With Depth 2 the result reaches disk C, two levels below the root.
            NodeWrappedWS all = Default.getAll(new GetAllAttributes { gca = new GetChildrenAttributes { treeId = 5 }, config = new WSWVConfig { Depth = 2 } }, session);
            NodesWS root = all.node.Single();
            // db01 is stored Normal but is expected Yellow, the colour its Warning child disk C
            // would show.
            Assert.Equal(new[] { "Lime", "Red", "Yellow" }, new[] { root.color, root.children[0].color, root.children[1].color });
            // nodePath joins the captions from the root with "/".
            Assert.Equal("Datacenter/db01/disk C", root.children[1].children.Single().nodePath);
            Assert.Equal(new[] { "disk C" }, Default.getChildren(new GetChildrenAttributes { treeId = 5, id = 3 }, session).node.Select(n => n.name));
            // A leaf has no children, and the test expects null here rather than an empty array.
            Assert.Null(Default.getChildren(new GetChildrenAttributes { treeId = 5, id = 4 }, session).node);

            Default.LogOutUser(session);
            Assert.False(Default.ValidateSession(session));
            // With an ended session the reads return empty results instead of failing.
            Assert.Empty(Default.getTrees(session));
            Assert.Empty(Default.getAll(new GetAllAttributes { gca = new GetChildrenAttributes { treeId = 5 }, config = new WSWVConfig { Depth = 1 } }, session).node);
        }

        [Fact]
        public void PropagationMaintenanceAndValues_ChangeWhatTheViewShows()
        {
            string session = SignIn();
            DateTime now = DateTime.Now;
            // Two values are recorded for data key "4": one 30 hours ago and one a minute ago.
            server.Web.Record("4", now.AddHours(-30), 10);
            server.Web.Record("4", now.AddMinutes(-1), 42.5);

            // Stops node 4 propagating its status, which the test expects to leave db01 reading
            // Normal.
            Assert.True(Default.SetPropagate(new TogglePropagateAttributes { combinedNode = "4", propagateValue = false }, session));
            Assert.True(Default.ShouldUpdate(new ShouldUpdateAttributes { treeId = 5, revisionNumber = 1 }, session));
            // Times use the sortable "s" format. The window spans now, so web01 is in maintenance
            // while the test runs.
            Assert.True(Default.SetMaintenance(new SetMaintenanceProperties { from = now.AddHours(-1).ToString("s"), to = now.AddHours(1).ToString("s"), nodes = new[] { 2 }, summary = "patching", description = "OS" }, session));
            NodesWS[] children = Default.getChildren(new GetChildrenAttributes { treeId = 5, id = 1 }, session).node;

            // web01 shows OutOfServiceWindow instead of Critical, and db01 shows Normal instead of
            // its child's Warning.
            Assert.Equal(new[] { "OutOfServiceWindow", "Normal" }, children.Select(n => n.status));
            Assert.Contains("patching", Default.GetEvents(new GetEventsAttributes { from = now.AddDays(-1).ToString("s"), to = now.AddDays(1).ToString("s"), combinedNode = "2" }, session).Single().Text);
            Assert.Equal("42.5", Default.GetLatestValue(session, 4));
            // Only the value from a minute ago falls on today; the two-day range at the next line
            // catches both.
            Assert.Equal(new[] { 42.5 }, Default.GetDataForToday("4", session).values);
            Assert.Equal(2, Default.GetDataFor(new GetDataForAttributes { from = now.AddDays(-2).ToString("s"), to = now.ToString("s"), combinedNode = "4" }, session).values.Length);
            // An unknown session makes the call return false.
            Assert.False(Default.SetPropagate(new TogglePropagateAttributes { combinedNode = "4", propagateValue = true }, "no session"));
        }
    }

    /// <summary>
    /// The value page methods against the stand-in started as the README says, with its values
    /// read from a measurement file.
    /// </summary>
    public class WebAppValuesFileTests
    {
        [Fact]
        public void ValuesOfTheServersMeasurementFile_AreWhatTheViewShows()
        {
            DateTime now = DateTime.Now;
            string file = Path.GetTempFileName();
            // The same two values as the in-process test, at the same offsets, in the file format
            // the -values option reads.
            File.WriteAllText(file, "<Measurements>" +
                $"<item type='EPO.Framework-ValueMeasurement'><TimeStamp>{now.AddHours(-30):s}</TimeStamp><CompleteDataKey>4</CompleteDataKey><Value>10</Value></item>" +
                $"<item type='EPO.Framework-ValueMeasurement'><TimeStamp>{now.AddMinutes(-1):s}</TimeStamp><CompleteDataKey>4</CompleteDataKey><Value>42.5</Value></item></Measurements>");
            // UseShellExecute must be false to redirect the child's standard input and output.
            using (Process server = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EPOServerSvc.exe")}\" -values \"{file}\" admin:secret") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
            {
                try
                {
                    // ReadLine blocks until the first output line arrives, so the calls below wait
                    // until the server says it is listening.
                    Assert.StartsWith("EPO server stand-in listening", server.StandardOutput.ReadLine());
                    string session = Default.VerifyUser("admin", "secret").response;
                    Assert.Equal("42.5", Default.GetLatestValue(session, 4));
                    Assert.Equal(new[] { 42.5 }, Default.GetDataForToday("4", session).values);
                    // Both values come back in time order.
                    Assert.Equal(new[] { 10, 42.5 }, Default.GetDataFor(new GetDataForAttributes { from = now.AddDays(-2).ToString("s"), to = now.ToString("s"), combinedNode = "4" }, session).values);
                }
                finally
                {
                    // This runs in finally, so the child is closed and waited for even when an
                    // assertion fails.
                    server.StandardInput.Close();
                    server.WaitForExit();
                }
            }
        }
    }
}
