/*
 * Drives the status tree editor's "External Objects" tab against the database installed by
 * DatabaseFixture. Outgoing HTTP calls are answered by Flurl's HttpTest. EditorHost plays the
 * editor window: it supplies the data keys and the asset list from ISnipeitAPIPlugin, keeps the
 * tool control the extension adds, and records each node the tab creates as an edit under RootId.
 * The test writes ping probe settings, saves a tree with a root node, loads both plugins from XML,
 * refreshes the tab and checks four things: the tab's leaf paths, the rewritten probe file, the
 * nodes saved from the tab, and that assets now placed in the tree leave the tab.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DatabaseSchema;
using DatabaseSchema.Actions;
using DatabaseSchema.StatusTreeEditors;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using EPO.Framework.Plugins;
using EPO.Framework.Probes;
using EPO.Interfaces.Database;
using EPO.Interfaces.SettingsManager;
using EPO.Interfaces.Snipeit;
using EPO.Interfaces.StatusTree.Editor;
using EPO.Interfaces.StatusTree.Extenders;
using EPO.Probes.Common.Settings;
using EPOServerSvc;
using Flurl.Http.Testing;
using Xunit;

namespace EPOPlugins.Tests
{
    /// <summary>
    /// The editor program's part (the host): a toolbox whose external objects come from the
    /// server's Snipe-IT plugin and whose items make nodes under the tree's root.
    /// </summary>
    internal class EditorHost : ToolBox, IEditorWindow
    {
        /// <summary>
        /// Controls the extension adds with AddToolControl. The test expects exactly one.
        /// </summary>
        public readonly List<Control> ToolControls = new List<Control>();
        /// <summary>
        /// Edits made by CreateNode. They only reach the database when SaveTreeEditsAction runs
        /// them.
        /// </summary>
        public readonly List<TreeEditAction> Edits = new List<TreeEditAction>();
        /// <summary>
        /// Gives each created node a fake id that the save maps to a real one.
        /// </summary>
        public readonly IDTracer Tracer = new IDTracer();
        public string[] DataKeys = new string[0];
        public int RootId;

        public ToolBox ToolBox
        {
            get { return this; }
        }

        public override string[] GetExternalToolBoxObjects()
        {
            // The Snipeit plugin must already be loaded when the tab refreshes; the test loads it
            // before calling Refresh.
            return ((ISnipeitAPIPlugin)EPOApp.FindPlugin(typeof(ISnipeitAPIPlugin))).GetAssetsNotInTree();
        }

        public override string[] GetDataKeys()
        {
            return DataKeys;
        }

        public override void AddToolControl(Control control)
        {
            ToolControls.Add(control);
        }

        public override void FocusToolControl(Control control)
        {
        }

        public override void CreateNode(TreeNodeCreator creator, string labelName, string labelValue)
        {
            // Every created node gets a new fake id and hangs directly under RootId.
            Edits.Add(creator.CreateNode(Tracer.NewFakeId(), RootId, labelName, labelValue));
        }
    }

    /// <summary>
    /// Against an empty database, installed as EPODatabase.Tests installs it.
    /// </summary>
    public class PluginTests : IClassFixture<EPODatabase.Tests.DatabaseFixture>
    {
        /// <summary>
        /// ProbeTargetDevice "probe1" is the device of ProbeFile, and TargetICMPPingProbeIdentifier
        /// "Assets" matches the Comment of the ping settings the test writes. Saved ping nodes
        /// expect From "probe1", and the saved label nodes expect the name "Snipeit".
        /// </summary>
        private const string SnipeitPlugin = "<Plugin type=\"EPO.Plugin.SnipeitAPI-LORVATRO.Plugin.SnipeitAPI\"><Settings>" +
            "<APIVersion>v1</APIVersion><APIHost>127.0.0.1</APIHost><APIPort>8443</APIPort><APIKey>key1</APIKey>" +
            "<CategoryIds><item>3</item><item>4</item></CategoryIds><ProbeTargetDevice>probe1</ProbeTargetDevice>" +
            "<TargetICMPPingProbeIdentifier>Assets</TargetICMPPingProbeIdentifier><LabelName>Snipeit</LabelName></Settings></Plugin>";

        /// <summary>
        /// SnipeitPathRoot makes every tab path start with "Snipeit". The Warning of 200 is what
        /// the saved ping node must carry.
        /// </summary>
        private const string ExternalObjectsPlugin = "<Plugin type=\"EPO.ExternalObjects.TreeExtenders-LORVATRO.ExternalObjects.TreeExtenders\">" +
            "<ExternalObjectProperties><item><Name>SnipeitPathRoot</Name><Value>Snipeit</Value></item></ExternalObjectProperties>" +
            "<IcmpPingExternalObjectProperties><item><Name>Warning</Name><Value>200</Value></item></IcmpPingExternalObjectProperties></Plugin>";

        /// <summary>
        /// One asset in category 4, which shows up as Snipeit\Printers\printer1.
        /// </summary>
        private const string Printers = "{\"total\":1,\"rows\":[{\"id\":12,\"name\":\"printer1\",\"category\":{\"id\":4,\"name\":\"Printers\"}}]}";

        private static readonly SettingFileName ProbeFile = new SettingFileName("probe1", "LORVATROProbeSvc", "LORVATROProbeSvc");

        /// <summary>
        /// PluginLoader loads from a file, so the XML is written to a temporary file first.
        /// </summary>
        private static IPluginFactory Load(string xml)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            return PluginLoader.Load(file);
        }

        /// <summary>
        /// Returns only the leaves, each as its TreeNode.FullPath, whose default separator is a
        /// backslash.
        /// </summary>
        private static string[] Paths(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Count == 0 ? new[] { n.FullPath } : Paths(n.Nodes)).ToArray();
        }

        [Fact]
        public void ExternalObjectsTab_OffersTheAssetsNotInTheTree_AndItsNodesLabelThem()
        {
            using (EPOServer server = new EPOServer(new string[0]))
            using (HttpTest http = new HttpTest())
            {
                IcmpPingProbeSettings ping = new IcmpPingProbeSettings { Comment = "Assets", Devices = new[] { new IcmpPingDevice("pc7", IPAddress.Parse("10.0.0.7"), true) } };
                ISettingFile probeFile = server.Settings.GetSettingFile(ProbeFile);
                probeFile.Write(null, new ProbeServiceSettings { Probes = new ProbeSettings[] { ping } }.GetSettingsAsString());
                IDTracer tracer = new IDTracer();
                ST_Trees tree = ST_Trees.Create(tracer);
                tree.TreeName = "Assets";
                ST_Nodes root = ST_Nodes.Create(tracer);
                root.TreeId = tree.Id;
                // root.TreeId holds the tree's fake id. The saved result's tracer turns the root's
                // fake id into the database id that new nodes use as their parent.
                SaveDBResult<IDBObject> saved = new SaveDBAction<IDBObject>(tracer, new IDBObject[] { root, tree }).Run();
                // The "pc9" ping key is what the expected pc9\Ping leaf and the saved ping node's
                // To of "pc9" correspond to.
                EditorHost host = new EditorHost { RootId = saved.IDTracer.GetRealId(root.Id), DataKeys = new[] { "probe1/LORVATRO.Probes.Common-IcmpPingProbeSettings/FromExternalObject/pc9" } };
                IPluginFactory[] plugins = { Load(SnipeitPlugin), Load(ExternalObjectsPlugin) };

                StatusTreeEditorExtension extension = ((IStatusTreeExtender)EPOApp.FindPlugin(typeof(IStatusTreeExtender))).CreateEditor();
                extension.Editor = host;
                extension.CreatedToolBox();
                // HttpTest hands out queued responses in order: the first request gets Desktops
                // and the second gets Printers.
                http.RespondWith(SnipeitTests.Desktops).RespondWith(Printers);
                host.Refresh();
                ToolBoxControl tab = host.ToolControls.Single().Controls.OfType<ToolBoxControl>().Single();

                Assert.Equal("External Objects", tab.Text);
                Assert.Equal(new[] { @"Snipeit\Desktops\pc7", @"Snipeit\Desktops\pc9\Ping", @"Snipeit\Printers\printer1" }, Paths(tab.Nodes));
                // The request for category 4 must carry key1 from the plugin settings as its
                // bearer token.
                http.ShouldHaveCalled("https://127.0.0.1:8443/api/v1/hardware?category_id=4").WithOAuthBearerToken("key1");
                IcmpPingProbeSettings written = (IcmpPingProbeSettings)((ProbeServiceSettings)probeFile.Current.GetSettings()).Probes.Single();
                // After the refresh the probe file holds pc9's address after pc7's.
                Assert.Equal(new[] { "10.0.0.7", "10.0.0.9" }, written.Devices.Select(d => d.Address));

                // Indices follow the sorted paths above. Snipeit → Desktops → pc7 becomes a folder
                // node, and Snipeit → Desktops → pc9 → Ping becomes a ping node.
                Assert.True(tab.CreateNode(tab.Nodes[0].Nodes[0].Nodes[0]));
                Assert.True(tab.CreateNode(tab.Nodes[0].Nodes[0].Nodes[1].Nodes[0]));
                new SaveTreeEditsAction(tree.Id, host.Tracer, host.Edits.ToArray()).Run();
                ST_CommonICMPPingNodes node = new ReadDBListAction<ST_CommonICMPPingNodes>().Run().Single();
                // From, To and Warning come from ProbeTargetDevice, the pc9 asset and the
                // ExternalObjects plugin's Warning of 200.
                Assert.Equal(new object[] { "Ping", "probe1", "pc9", 200f, ST_CommonICMPPingNodes.eICMPDisplay.Always }, new object[] { node.Caption, node.From, node.To, node.Warning, node.ICMPDisplay });
                Assert.Equal("pc7", new ReadDBListAction<ST_FolderNodes>().Run().Single().Caption);
                // One label named after LabelName is expected for each created node, with texts
                // "7" and "9".
                Assert.Equal(new[] { "7", "9" }, new ReadDBListAction<ST_LabelNodes>().AddWhere(ST_LabelNodes.DBSchema.Name, MatchType.Equals, "Snipeit").Run().Select(l => l.Text).OrderBy(t => t));

                // The same responses are given again. pc7 and pc9 are now in the tree, so only
                // printer1 is left and the whole Desktops branch drops out.
                http.RespondWith(SnipeitTests.Desktops).RespondWith(Printers);
                host.Refresh();
                Assert.Equal(new[] { @"Snipeit\Printers\printer1" }, Paths(tab.Nodes));
                Array.ForEach(plugins, PluginLoader.Unload);
            }
        }
    }
}
