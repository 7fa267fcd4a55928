using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using DatabaseSchema;
using DatabaseSchema.Actions;
using DatabaseSchema.Actions.Security;
using DatabaseSchema.Actions.StatusTree;
using DatabaseSchema.StatusTreeEditors;
using DatabaseSchema.Upgraders;
using DatabaseSchema.Views;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Upgrades;
using EPO.Framework;
using EPO.Framework.Plugins;
using EPO.Interfaces.Database;
using EPO.Interfaces.Security;
using EPO.Interfaces.Server;
using EPO.Interfaces.StatusTree.Editor;
using EPOServerSvc;
using Xunit;

namespace EPODatabase.Tests
{
    public class DatabaseTests : IClassFixture<DatabaseFixture>
    {
        private static int latestRevision = new DatabaseSchema.Upgraders.Upgrader().GetUpgradeSteps().Max(s => s.Revision);

        private static T Save<T>(IDTracer tracer, params T[] items) where T : IDBObject
        {
            return new SaveDBAction<T>(tracer, items).Run().SavedItems.First();
        }

        private static ST_Nodes NewNode(IDTracer tracer, int treeId, int? parentId)
        {
            ST_Nodes node = ST_Nodes.Create(tracer);
            node.TreeId = treeId;
            node.ParentId = parentId;
            return node;
        }

        private static ST_Trees NewTree(IDTracer tracer)
        {
            ST_Trees tree = ST_Trees.Create(tracer);
            tree.TreeName = "Tree " + Guid.NewGuid();
            return tree;
        }

        private static List<string> RolesOf(int groupId)
        {
            return new ReadDBListAction<Sec_RolesInGroup>().AddWhere(Sec_RolesInGroup.DBSchema.GroupId, MatchType.Equals, groupId).Run().Select(r => r.RoleName).ToList();
        }

        [Fact]
        public void Install_CreatesTheTableOfEveryRecordAtTheLatestRevision()
        {
            Assert.Equal(latestRevision, UpgradeRunner.GetRevision(DatabaseFixture.Module));
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();
                foreach (Type t in typeof(ST_Nodes).Assembly.GetTypes().Where(t => t.IsAbstract && t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(DBObject<>)))
                {
                    typeof(DBObject<>).MakeGenericType(t).GetMethod("Read", new[] { typeof(System.Data.IDbConnection) }).Invoke(null, new object[] { conn });
                }
            }
        }

        [Fact]
        public void Upgrade_FromAnOlderRevision_RunsTheStepsAboveIt()
        {
            Sec_Groups group = Sec_Groups.Create();
            group.GroupName = "Operators";
            group = Save(new IDTracer(), group);
            foreach (string role in new[] { "LORVATRO.Interfaces-ViewStatusTreeRole", "LORVATRO.Interfaces-EditStatusTreeRole", "EPO.Interfaces-ManageStatusTreesRole" })
            {
                new InsertQuery(Sec_RolesInGroup.DBSchema.Table).AddSet(Sec_RolesInGroup.DBSchema.GroupId, group.Id).AddSet(Sec_RolesInGroup.DBSchema.RoleName, role).ExecuteNonQuery(OpenConnection());
            }
            UpgradeRunner.SetRevision(DatabaseFixture.Module, 2033, false);

            UpgradeRunner.Run(new DatabaseSchema.Upgraders.Upgrader());

            Assert.Equal(latestRevision, UpgradeRunner.GetRevision(DatabaseFixture.Module));
            List<string> roles = RolesOf(group.Id);
            Assert.Contains("LORVATRO.Interfaces-EditDisabledGroupsRole", roles);
            Assert.Contains("LORVATRO.Interfaces-ViewNotesRole", roles);
            Assert.Contains("EPO.Interfaces-FirstUseWizardRole", roles);
            Assert.Single(roles, "LORVATRO.Interfaces-EditNotesRole");
        }

        private static SqlConnection OpenConnection()
        {
            SqlConnection conn = SqlConnection.CreateFromServer();
            conn.Open();
            return conn;
        }

        [Fact]
        public void Records_AreSavedReadListedAndDeleted_ThroughTheServer()
        {
            using (EPOServer server = new EPOServer(new[] { "admin:secret" }))
            {
                server.Start("127.0.0.1");
                IEPOServer remote = (IEPOServer)Activator.GetObject(typeof(IEPOServer), "tcp://127.0.0.1:" + EPOServer.Port + "/EPOUiSvc/EPOServerSvc");
                IEPOServerClientSession session = remote.Login(new UserPasswordHolder("admin", "secret", EPOLoginFlags.LowSecurity), 1);
                PluginEntry plugin = EPOApp.RegisterPlugin(PluginLocations.Server, session.GlobalServerPlugins[0]);
                try
                {
                    // Saved children first: their keys are the fake ids of records saved after them.
                    IDTracer tracer = new IDTracer();
                    ST_Trees tree = NewTree(tracer);
                    ST_Nodes node = NewNode(tracer, tree.Id, null);
                    ST_FolderNodes folder = ST_FolderNodes.Create();
                    folder.Id = node.Id;
                    folder.Caption = "Servers";
                    ST_Note note = ST_Note.Create(tracer);
                    note.NodeId = node.Id;
                    note.When = new DateTime(2024, 5, 1, 8, 0, 0);
                    note.UserName = "admin";
                    note.Note = "disk replaced";
                    SaveDBResult<IDBObject> saved = new SaveDBAction<IDBObject>(tracer, new IDBObject[] { note, folder, node, tree }).Run();

                    int treeId = saved.IDTracer.GetRealId(tree.Id), nodeId = saved.IDTracer.GetRealId(node.Id);
                    Assert.False(IDTracer.IsFakeId(nodeId));
                    Assert.Equal(treeId, new ReadDBByIdAction<ST_Nodes>(nodeId).Run().TreeId);
                    Assert.Equal("Servers", new ReadDBByIdAction<ST_FolderNodes>(nodeId).Run().Caption);
                    ST_Note read = new ReadDBListAction<ST_Note>().AddWhere(ST_Note.DBSchema.NodeId, MatchType.Equals, nodeId).Run().Single();
                    Assert.Equal("disk replaced", read.Note);

                    read.Note = "disk and fan replaced";
                    Save(saved.IDTracer, read);
                    Assert.Equal("disk and fan replaced", new ReadDBByIdAction<ST_Note>(read.Id).Run().Note);

                    new DeleteNoteAction(read.Id).Run();
                    Assert.Empty(new ReadDBListAction<ST_Note>().AddWhere(ST_Note.DBSchema.NodeId, MatchType.Equals, nodeId).Run());
                    Assert.Contains(server.ExecutedActions, a => a.Action is DeleteNoteAction);
                }
                finally
                {
                    EPOApp.UnregisterPlugin(plugin);
                }
            }
        }
    }
}
