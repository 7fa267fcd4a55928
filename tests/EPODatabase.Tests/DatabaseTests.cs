/*
 * Integration tests for the database layer, run against the database that DatabaseFixture
 * prepares. They cover revision handling on install and upgrade, saving linked records, reads,
 * list queries, a view, deletes, status tree edits, users and groups, and one round trip through a
 * running server. Records are built with fake ids from an IDTracer and saved together in one
 * SaveDBAction. They are then found again through GetRealId, which maps each fake id to the id the
 * database gave it. Names read back by value carry a Guid, so rows from other tests in the shared
 * database don't match.
 */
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
        /// <summary>
        /// The highest Revision among the upgrade steps. A database that is installed or fully
        /// upgraded is expected to report exactly this value.
        /// </summary>
        private static int latestRevision = new DatabaseSchema.Upgraders.Upgrader().GetUpgradeSteps().Max(s => s.Revision);

        /// <summary>
        /// Saves the items in one SaveDBAction with the given tracer and returns the first saved
        /// item. Callers use it to get the record back carrying its database id.
        /// </summary>
        private static T Save<T>(IDTracer tracer, params T[] items) where T : IDBObject
        {
            return new SaveDBAction<T>(tracer, items).Run().SavedItems.First();
        }

        /// <summary>
        /// Builds an unsaved node whose Id comes from the tracer, so other records can point at it
        /// before it is saved.
        /// </summary>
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
            // The Guid keeps trees from different tests apart and lets the failed-save test look
            // this tree up by name.
            tree.TreeName = "Tree " + Guid.NewGuid();
            return tree;
        }

        private static List<string> RolesOf(int groupId)
        {
            // Reads the role names linked to a group straight from the role table, independent of
            // the user and group actions.
            return new ReadDBListAction<Sec_RolesInGroup>().AddWhere(Sec_RolesInGroup.DBSchema.GroupId, MatchType.Equals, groupId).Run().Select(r => r.RoleName).ToList();
        }

        [Fact]
        public void Install_CreatesTheTableOfEveryRecordAtTheLatestRevision()
        {
            Assert.Equal(latestRevision, UpgradeRunner.GetRevision(DatabaseFixture.Module));
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();
                // Each abstract type in the schema assembly whose base type is DBObject<T> is read
                // once through the static Read(IDbConnection) of DBObject<T>. Any read that throws
                // fails the test.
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
                // The roles are written with a plain InsertQuery, so only this row data is in
                // place when the upgrade runs.
                new InsertQuery(Sec_RolesInGroup.DBSchema.Table).AddSet(Sec_RolesInGroup.DBSchema.GroupId, group.Id).AddSet(Sec_RolesInGroup.DBSchema.RoleName, role).ExecuteNonQuery(OpenConnection());
            }
            // Setting the stored revision back to 2033 makes the upgrader run every step above
            // 2033 against the group created here.
            UpgradeRunner.SetRevision(DatabaseFixture.Module, 2033, false);

            UpgradeRunner.Run(new DatabaseSchema.Upgraders.Upgrader());

            Assert.Equal(latestRevision, UpgradeRunner.GetRevision(DatabaseFixture.Module));
            List<string> roles = RolesOf(group.Id);
            // The steps above 2033 are expected to add these three roles to the group. The notes
            // edit role must be present exactly once.
            Assert.Contains("LORVATRO.Interfaces-EditDisabledGroupsRole", roles);
            Assert.Contains("LORVATRO.Interfaces-ViewNotesRole", roles);
            Assert.Contains("EPO.Interfaces-FirstUseWizardRole", roles);
            Assert.Single(roles, "LORVATRO.Interfaces-EditNotesRole");
        }

        private static SqlConnection OpenConnection()
        {
            // Returns a connection that is already open.
            SqlConnection conn = SqlConnection.CreateFromServer();
            conn.Open();
            return conn;
        }

        [Fact]
        public void Records_AreSavedReadListedAndDeleted_ThroughTheServer()
        {
            // Starts a server with one account, reaches it over TCP remoting at the server's port
            // and logs in.
            using (EPOServer server = new EPOServer(new[] { "admin:secret" }))
            {
                server.Start("127.0.0.1");
                IEPOServer remote = (IEPOServer)Activator.GetObject(typeof(IEPOServer), "tcp://127.0.0.1:" + EPOServer.Port + "/EPOUiSvc/EPOServerSvc");
                IEPOServerClientSession session = remote.Login(new UserPasswordHolder("admin", "secret", EPOLoginFlags.LowSecurity), 1);
                // Registers the first global server plugin from the session locally, so the
                // actions below go through the server. The finally block unregisters it so later
                // tests don't use it.
                PluginEntry plugin = EPOApp.RegisterPlugin(PluginLocations.Server, session.GlobalServerPlugins[0]);
                try
                {
                    // Saved children first: their keys are the fake ids of records saved after them.
                    IDTracer tracer = new IDTracer();
                    ST_Trees tree = NewTree(tracer);
                    ST_Nodes node = NewNode(tracer, tree.Id, null);
                    ST_FolderNodes folder = ST_FolderNodes.Create();
                    // The folder record shares its node's id, so it is keyed by the node's fake id
                    // until the save resolves it.
                    folder.Id = node.Id;
                    folder.Caption = "Servers";
                    ST_Note note = ST_Note.Create(tracer);
                    note.NodeId = node.Id;
                    note.When = new DateTime(2024, 5, 1, 8, 0, 0);
                    note.UserName = "admin";
                    note.Note = "disk replaced";
                    SaveDBResult<IDBObject> saved = new SaveDBAction<IDBObject>(tracer, new IDBObject[] { note, folder, node, tree }).Run();

                    // The result's tracer maps each fake id to its real id. The node's real id
                    // must no longer be a fake id.
                    int treeId = saved.IDTracer.GetRealId(tree.Id), nodeId = saved.IDTracer.GetRealId(node.Id);
                    Assert.False(IDTracer.IsFakeId(nodeId));
                    Assert.Equal(treeId, new ReadDBByIdAction<ST_Nodes>(nodeId).Run().TreeId);
                    Assert.Equal("Servers", new ReadDBByIdAction<ST_FolderNodes>(nodeId).Run().Caption);
                    ST_Note read = new ReadDBListAction<ST_Note>().AddWhere(ST_Note.DBSchema.NodeId, MatchType.Equals, nodeId).Run().Single();
                    Assert.Equal("disk replaced", read.Note);

                    read.Note = "disk and fan replaced";
                    // Saving a record that is already stored updates it, and the change is read
                    // back under the same id.
                    Save(saved.IDTracer, read);
                    Assert.Equal("disk and fan replaced", new ReadDBByIdAction<ST_Note>(read.Id).Run().Note);

                    new DeleteNoteAction(read.Id).Run();
                    Assert.Empty(new ReadDBListAction<ST_Note>().AddWhere(ST_Note.DBSchema.NodeId, MatchType.Equals, nodeId).Run());
                    // ExecutedActions shows that the delete ran on the server side.
                    Assert.Contains(server.ExecutedActions, a => a.Action is DeleteNoteAction);
                }
                finally
                {
                    EPOApp.UnregisterPlugin(plugin);
                }
            }
        }
            [Fact]
        public void DisabledInfoView_ListsTheJoinedRowsInItsOrder_AndDeletingTheGroupRemovesThem()
        {
            IDTracer tracer = new IDTracer();
            ST_Trees tree = NewTree(tracer);
            ST_Nodes node = NewNode(tracer, tree.Id, null);
            List<IDBObject> items = new List<IDBObject> { tree, node };
            // Two disabled groups are saved, 20 June first and then 10 June, each with a member
            // row for the same node.
            foreach (int day in new[] { 20, 10 })
            {
                ST_DisabledGroup group = ST_DisabledGroup.Create(tracer);
                group.Summary = "Maintenance " + day;
                group.From = new DateTime(2024, 6, day);
                ST_DisabledNode member = ST_DisabledNode.Create();
                member.DisabledGroupId = group.Id;
                member.NodeId = node.Id;
                items.Add(member);
                items.Add(group);
            }
            new SaveDBAction<IDBObject>(tracer, items).Run();

            List<ST_DisabledInfoPerNode> info = new ReadDBListAction<ST_DisabledInfoPerNode>()
                .AddWhere(ST_DisabledNode.DBSchema.NodeId, MatchType.Equals, tracer.GetRealId(node.Id)).Run().ToList();
            // The view is expected to list the rows by From ascending, 10 before 20, even though
            // they were saved the other way round. A Till that was never set reads back as null.
            Assert.Equal(new[] { 10, 20 }, info.Select(i => i.From.Day));
            Assert.Null(info[0].Till);

            // Deleting the 10 June group removes its joined row and leaves one.
            new DeleteDisabledGroupAction(info[0].GroupId).Run();
            Assert.Single(new ReadDBListAction<ST_DisabledInfoPerNode>().AddWhere(ST_DisabledNode.DBSchema.NodeId, MatchType.Equals, tracer.GetRealId(node.Id)).Run());
        }

        /// <summary>
        /// Collects every table name passed to TablesChanged, in call order, so the test can check
        /// which tables a delete reported.
        /// </summary>
        private class ChangesListener : EPO.Database.Sql.Plugin.IDatabaseChangesListener
        {
            public readonly List<string> Tables = new List<string>();
            public void TablesChanged(string[] tableNames) { Tables.AddRange(tableNames); }
        }

        [Fact]
        public void DeletingAServiceWindow_TellsTheListeners()
        {
            IDTracer tracer = new IDTracer();
            SW_ServiceWindow window = SW_ServiceWindow.Create(tracer);
            window.Name = "Nights";
            window = Save(tracer, window);
            ChangesListener listener = new ChangesListener();
            // The listener is registered only around the delete and unregistered in finally, so it
            // sees just that delete and no later test reaches it.
            PluginEntry plugin = EPOApp.RegisterPlugin(listener);
            try
            {
                new DeleteServiceWindowAction(window.Id).Run();
            }
            finally
            {
                EPOApp.UnregisterPlugin(plugin);
            }
            Assert.Null(new ReadDBByIdAction<SW_ServiceWindow>(window.Id).Run());
            Assert.Contains("SW_ServiceWindow", listener.Tables);
        }

        [Fact]
        public void NodeDetails_SavedWithTheirNewNode_TakeTheNodesRealId()
        {
            IDTracer tracer = new IDTracer();
            ST_Trees tree = NewTree(tracer);
            ST_Nodes camNode = NewNode(tracer, tree.Id, null), logNode = NewNode(tracer, tree.Id, null);
            // Each detail record takes its node's fake id as its own Id, so saving both nodes in
            // the same call must give each detail its node's real id.
            ST_SecurityWebCamNodes cam = ST_SecurityWebCamNodes.Create();
            cam.Id = camNode.Id;
            cam.Caption = "Door";
            cam.Device = "cam1";
            cam.DataKey = "cam1.door";
            ST_WindowsNTLogCountNodes log = ST_WindowsNTLogCountNodes.Create();
            log.Id = logNode.Id;
            log.Caption = "Errors";
            log.Device = "srv1";
            log.DataKey = "srv1.errors";
            new SaveDBAction<IDBObject>(tracer, new IDBObject[] { cam, log, camNode, logNode, tree }).Run();

            Assert.Equal("Door", new ReadDBByIdAction<ST_SecurityWebCamNodes>(tracer.GetRealId(camNode.Id)).Run().Caption);
            Assert.Equal("Errors", new ReadDBByIdAction<ST_WindowsNTLogCountNodes>(tracer.GetRealId(logNode.Id)).Run().Caption);
        }

        [Fact]
        public void Save_WithAForeignKeyNoItemResolves_SavesNothing()
        {
            IDTracer tracer = new IDTracer();
            ST_Trees tree = NewTree(tracer);
            // The parent id is a fresh fake id that no item in this save carries, so it cannot be
            // resolved.
            ST_Nodes orphan = NewNode(tracer, tree.Id, tracer.NewFakeId());

            // The save throws, and the tree listed before the orphan must not be found afterwards,
            // so nothing from the failed save is kept.
            Assert.Throws<ApplicationException>(() => new SaveDBAction<IDBObject>(tracer, new IDBObject[] { tree, orphan }).Run());
            Assert.Empty(new ReadDBListAction<ST_Trees>().AddWhere(ST_Trees.DBSchema.TreeName, MatchType.Equals, tree.TreeName).Run());
        }

        [Fact]
        public void StatusTreeEdits_CreateNodesWithIds_Move_DeleteOrphanLabels_AndDelete()
        {
            IDTracer tracer = new IDTracer();
            ST_Trees tree = Save(tracer, NewTree(tracer));
            // Fake ids chosen up front let the child's construct action name its parent before
            // either node exists. SaveTreeEditsAction returns the tracer that maps both ids to
            // real ones.
            int parent = tracer.NewFakeId(), child = tracer.NewFakeId();
            TreeNodeConstructActionWithDBId createChild = new TreeNodeConstructActionWithDBId(child, parent, new NodeWithIdCreator());
            // The child is created with Propagate set to false through its property bag, and the
            // saved node is checked for it below.
            createChild.Properties["Node.Propagate"] = false;
            IDTracer ids = new SaveTreeEditsAction(tree.Id, tracer,
                new TreeNodeConstructActionWithDBId(parent, null, new NodeWithIdCreator()), createChild).Run();
            int parentId = ids.GetRealId(parent), childId = ids.GetRealId(child);
            ST_Nodes created = new ReadDBByIdAction<ST_Nodes>(childId).Run();
            Assert.Equal(parentId, created.ParentId);
            Assert.False(created.Propagate);

            ST_LabelNodes label = ST_LabelNodes.Create();
            label.Id = childId;
            label.Name = "AssetTag";
            label.Text = "42";
            ST_Note note = ST_Note.Create(ids);
            note.NodeId = childId;
            note.When = DateTime.Now;
            note.UserName = "admin";
            note.Note = "moved";
            // A label and a note are attached to the child, so the later edits can show which
            // records each edit removes.
            new SaveDBAction<IDBObject>(ids, new IDBObject[] { label, note }).Run();

            // Moving with a null parent leaves the node with no parent. DeleteOrphanLabelsAction
            // removes the child's label row but leaves the node in place.
            new SaveTreeEditsAction(tree.Id, ids, new MoveAction(childId, null), new DeleteOrphanLabelsAction(childId)).Run();
            Assert.Null(new ReadDBByIdAction<ST_Nodes>(childId).Run().ParentId);
            Assert.Null(new ReadDBByIdAction<ST_LabelNodes>(childId).Run());

            // Deleting the child removes its notes as well, while the parent node stays.
            new SaveTreeEditsAction(tree.Id, ids, new DeleteAction(childId, false)).Run();
            Assert.Null(new ReadDBByIdAction<ST_Nodes>(childId).Run());
            Assert.Empty(new ReadDBListAction<ST_Note>().AddWhere(ST_Note.DBSchema.NodeId, MatchType.Equals, childId).Run());
            Assert.NotNull(new ReadDBByIdAction<ST_Nodes>(parentId).Run());
        }

        [Fact]
        public void KnownDataKeys_AreReadCompressed_AliveAndAddedAfter()
        {
            IDTracer tracer = new IDTracer();
            List<MS_KnownDataKeys> keys = new List<MS_KnownDataKeys>();
            foreach (string name in new[] { "srv1.cpu", "srv1.disk", "srv2.cpu" })
            {
                MS_KnownDataKeys key = MS_KnownDataKeys.Create(tracer);
                key.DataKey = name;
                key.DataKeyHash = HashCalculator.TextToInt32(name.ToUpperInvariant());
                key.Alive = name != "srv1.disk";
                // srv1.disk is the only key that is not alive, and srv2.cpu, added in 2030, is the
                // only key added later than 2020.
                key.Added = name == "srv2.cpu" ? new DateTime(2030, 1, 1) : new DateTime(2020, 1, 1);
                keys.Add(key);
            }
            new SaveDBAction<MS_KnownDataKeys>(tracer, keys).Run();

            // true keeps only alive keys and false keeps them all. The date, when set, keeps keys
            // added after it, so 2029 leaves only srv2.cpu.
            ICollection<string> alive = new GetKnownDataKeysAction(true, null).Run().DataKeys;
            Assert.Contains("srv1.cpu", alive);
            Assert.DoesNotContain("srv1.disk", alive);
            Assert.Contains("srv1.disk", new GetKnownDataKeysAction(false, null).Run().DataKeys);
            Assert.Equal(new[] { "srv2.cpu" }, new GetKnownDataKeysAction(false, new DateTime(2029, 1, 1)).Run().DataKeys);
        }

        [Fact]
        public void Notes_AreFoundByNodeOrByDataKeyIgnoringCase_WithinTheTimes()
        {
            IDTracer tracer = new IDTracer();
            ST_Trees tree = NewTree(tracer);
            ST_Nodes node = NewNode(tracer, tree.Id, null);
            List<IDBObject> items = new List<IDBObject> { tree, node };
            foreach (int hour in new[] { 8, 12, 18 })
            {
                ST_Note note = ST_Note.Create(tracer);
                // The 12 o'clock note has only a mixed-case data key. The 8 and 18 o'clock notes
                // have only the node.
                note.NodeId = hour == 12 ? (int?)null : node.Id;
                note.NoteDataKey = hour == 12 ? "Srv9.CPU" : null;
                note.When = new DateTime(2024, 7, 1, hour, 0, 0);
                note.UserName = "admin";
                note.Note = "at " + hour;
                items.Add(note);
            }
            new SaveDBAction<IDBObject>(tracer, items).Run();
            int nodeId = tracer.GetRealId(node.Id);
            DateTime from = new DateTime(2024, 7, 1, 7, 0, 0), till = new DateTime(2024, 7, 1, 17, 0, 0);

            // The window 07:00–17:00 keeps 8 for the node and 12 for the lower-cased key. 18 falls
            // outside the window.
            Assert.Equal(new[] { "at 8" }, new GetNotesAction(nodeId, from, till).Run().Select(n => n.Note));
            Assert.Equal(new[] { "at 12" }, new GetNotesAction("srv9.cpu", from, till).Run().Select(n => n.Note));
            GetNotesAction both = new GetNotesAction(nodeId, from, till.AddHours(2)) { NoteDataKey = "SRV9.cpu" };
            // Node and key together, with the window widened to 19:00, give all three notes. They
            // are sorted before comparing, so the order the action returns doesn't matter.
            Assert.Equal(new[] { "at 12", "at 18", "at 8" }, both.Run().Select(n => n.Note).OrderBy(n => n));
        }

        [Fact]
        public void UsersAndGroups_AreUpdatedAndRead_AndADeletedUserLeavesItsGroups()
        {
            IDTracer tracer = new IDTracer();
            Sec_Users user = Sec_Users.Create(tracer);
            // A random suffix makes the user name unique, so it can be picked out of all users and
            // looked up by name.
            user.UserName = "Oper" + Guid.NewGuid().ToString("N").Substring(0, 8);
            user.Enabled = true;
            Sec_Groups group = Sec_Groups.Create(tracer);
            group.GroupName = "Night shift";
            Sec_UsersInGroup member = Sec_UsersInGroup.Create();
            member.UserId = user.Id;
            member.GroupId = group.Id;
            Sec_RolesInGroup role = Sec_RolesInGroup.Create();
            role.GroupId = group.Id;
            role.RoleName = EPO.Interfaces.StatusTree.ViewStatusTreeRole.Instance.Name;
            // One action saves the user, group, membership and role together. They are linked
            // through the tracer's fake ids.
            new UpdateUsersAndGroupsAction { IDTracer = tracer, Users = new[] { user }, Groups = new[] { group }, UsersInGroups = new[] { member }, RolesInGroup = new[] { role } }.Run();

            UsersAndGroups all = new ReadUsersAndGroupsAction().Run();
            Sec_Users read = all.Users.Single(u => u.UserName == user.UserName);
            Assert.Contains(all.UsersInGroups, m => m.UserId == read.Id && m.GroupId == tracer.GetRealId(group.Id));
            using (SqlConnection conn = OpenConnection())
            {
                // Looking up the upper-cased name is expected to find the same user.
                Assert.Equal(read.Id, Sec_Users.FindByUserName(conn, user.UserName.ToUpperInvariant()).Id);
                // The user's roles come from the group it was placed in, which was given this one
                // role.
                Assert.Equal(new[] { "EPO.Interfaces-ViewStatusTreeRole" }, read.GetRoles(conn));
            }

            // A user marked for deletion and passed back is deleted together with its membership
            // rows.
            read.MarkForDeletion();
            new UpdateUsersAndGroupsAction { IDTracer = tracer, Users = new[] { read }, Groups = new Sec_Groups[0], UsersInGroups = new Sec_UsersInGroup[0], RolesInGroup = new Sec_RolesInGroup[0] }.Run();
            all = new ReadUsersAndGroupsAction().Run();
            Assert.DoesNotContain(all.Users, u => u.Id == read.Id);
            Assert.DoesNotContain(all.UsersInGroups, m => m.UserId == read.Id);
        }

        [Fact]
        public void UsersAndGroups_HandedBackWhole_SaveTheOneChange()
        {
            IDTracer tracer = new IDTracer();
            Sec_Groups group = Sec_Groups.Create(tracer);
            group.GroupName = "Day " + Guid.NewGuid().ToString("N").Substring(0, 8);
            new UpdateUsersAndGroupsAction { IDTracer = tracer, Users = new Sec_Users[0], Groups = new[] { group }, UsersInGroups = new Sec_UsersInGroup[0], RolesInGroup = new Sec_RolesInGroup[0] }.Run();

            UsersAndGroups all = new ReadUsersAndGroupsAction().Run();
            Sec_Groups read = all.Groups.Single(g => g.GroupName == group.GroupName);
            Sec_RolesInGroup role = Sec_RolesInGroup.Create();
            role.GroupId = read.Id;
            role.RoleName = EPO.Interfaces.StatusTree.ViewStatusTreeRole.Instance.Name;
            // Everything that was read is passed back unchanged, plus one new role row. The group
            // must end up with just that role.
            new UpdateUsersAndGroupsAction { IDTracer = tracer, Users = all.Users, Groups = all.Groups, UsersInGroups = all.UsersInGroups, RolesInGroup = all.RolesInGroup.Concat(new[] { role }) }.Run();

            Assert.Equal(new[] { role.RoleName }, RolesOf(read.Id));
        }
    }
}
