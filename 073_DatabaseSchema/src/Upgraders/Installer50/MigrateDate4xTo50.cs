/*
 * Copies users, service windows and status trees from an older database into the current one while
 * the product is upgraded. Upgrade finds the old connection string in a saved config file, opens
 * the old connection and a transaction on the new one, then runs AddUsers, AddServiceWindows and
 * AddTree in that order before info.Save writes the collected rows. Every new row is created
 * through one shared MigrateInformation instance that ties old Guid keys to new integer ids, so a
 * later step can look up ids an earlier step created. Tree nodes are read parent by parent: the
 * nested NodeReader builds each node table's query, creates the common ST_Nodes row and remembers
 * the keys it found, so folders can recurse into their children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using DatabaseSchema.Upgraders.Migrate;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using EPO.Interfaces;
using EPO.Interfaces.Escalations;
using EPO.Interfaces.EPointManager;
using EPO.Interfaces.Measurements;
using EPO.Interfaces.Notifications;
using EPO.Interfaces.Security;
using EPO.Interfaces.Server;
using EPO.Interfaces.SettingsManager;
using EPO.Interfaces.StatusTree;

namespace DatabaseSchema.Upgraders.Installer50
{
	/// <summary>
    /// Exracts all data from the v4 database (if present) and transforms and loads
    /// it into the v5 database.
	/// </summary>
	public class MigrateDate4xTo50: UpgradeStep
    {
        /// <summary>
        /// Connection to the old database. Upgrade opens it, and every query in this class reads
        /// through it, including NodeReader.Execute through its back reference. It is assigned in a
        /// using statement, so it can only be used while Upgrade is still inside that block.
        /// </summary>
        private SqlConnection oldConnection;
        /// <summary>
        /// Connection to the new database. Its only direct use here is to open it and begin the
        /// transaction; rows reach the new database through info.Save.
        /// </summary>
        private SqlConnection newConnection;
        /// <summary>
        /// Transaction on the new connection. It is begun before any rows are collected and is
        /// handed to info.Save at the end of Upgrade.
        /// </summary>
        private IDbTransaction transaction;
        /// <summary>
        /// Shared by AddUsers, AddServiceWindows, AddTree and NodeReader. Rows created through it
        /// under an old key can later be resolved with GetIdFor and tested with HasIdFor, which is
        /// how weekly shifts find their window and nodes find their parent and service window.
        /// </summary>
        private MigrateInformation info;

        public MigrateDate4xTo50()
			: base(100) {}

		/// <summary>
		/// Does work only when the saved old config file exists and holds a non-empty
		/// orDataConnectionString setting. Otherwise it returns without opening either database, so
		/// a system with no old installation passes through this step with no effect.
		/// </summary>
		public override void Upgrade()
		{
			// The old server config is looked for under this expanded file name. When it is
			// absent, the normal outcome is that the step skips itself.
			string configFile = EPOApp.ExpandFileName(@"EPOServerSvc.exe.config.v4x");
			if (File.Exists(configFile))
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(configFile);
                // The XPath selects the appSettings add element whose key attribute is
                // orDataConnectionString. SelectSingleNode returns null when no node matches, and
                // the as cast leaves null for a node that is not an element.
                var connectionString = xmlDoc.DocumentElement.SelectSingleNode("/configuration/appSettings/add[@key='orDataConnectionString']") as XmlElement;
                // A missing element and an empty value both skip the migration.
                // XmlElement.GetAttribute returns an empty string when the attribute is absent, so
                // that case is caught by the same comparison.
                if (connectionString != null && connectionString.GetAttribute("value") != "")
                {
                    // The value of the setting is used as the full connection string for the old
                    // database.
                    var sqlDatabase = SqlDatabase.CreateFromString(connectionString.GetAttribute("value"));
                    // oldConnection, newConnection and transaction are assigned inside using
                    // statements, so all three are disposed when Upgrade leaves these blocks. The
                    // helper methods read them as fields and must run only inside these blocks.
                    using (oldConnection = sqlDatabase.CreateSqlConnection())
                    {
                        oldConnection.Open();
                        // The new database connection comes from the server's own settings, not
                        // from the old config file.
                        using (newConnection = SqlConnection.CreateFromServer())
                        {
                            newConnection.Open();
                            using (transaction = newConnection.BeginTransaction())
                            {
                                // MigrateInformation is loaded after the transaction begins and
                                // before any helper runs, because every helper creates its rows
                                // through info.
                                info = MigrateInformation.Load();

                                EPOApp.LogI("Reading users");
                                AddUsers();
                                // Service windows must be migrated before the trees.
                                // NodeReader.GetNodeId links a node to a service window only when
                                // info.HasIdFor knows the window's key, so running AddTree first
                                // would leave every migrated node without its service window.
                                EPOApp.LogI("Reading service windows");
                                AddServiceWindows();
                                EPOApp.LogI("Reading trees");
                                AddTree();
                                EPOApp.LogI("Saving data");
                                // Save receives the open transaction, and the rows collected by
                                // the three steps are written through it.
                                info.Save(transaction);
                            }
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Turns each old Operator row with a non-empty UserName into an enabled Sec_Users row
        /// under its old Key. Every such user joins one Administrators group, and gets a second
        /// membership when the old Group names a different group. Rows whose UserName is null or
        /// empty are skipped entirely, including their Group value.
        /// </summary>
        private void AddUsers() {
            var table = new Table("Operator");
            // The column order here fixes the reader indexes used below: Key is 0, UserName is 1
            // and Group is 2.
            var SQ = new SelectQuery()
                .AddColumn(new ExtendedColumn(table, "Key", SqlType.Guid))
                .AddColumn(table, "UserName")
                .AddColumn(table, "Group")
                .AddFrom(table);

            // Created lazily for the first usable user. An Operator table with no named users
            // therefore leaves no Administrators group and no role rows.
            Sec_Groups allGroup = null;
		    // Groups are keyed by their lower-cased name, so old names that differ only in case
		    // share one group, and that group keeps the casing of the first row seen. For example,
		    // 'Ops' followed by 'OPS' gives a single group named 'Ops'. The Administrators group
		    // is entered here as well, so an old group with that name maps onto it.
		    var groupsByGroupName = new Dictionary<string, Sec_Groups>();

            using (IDataReader reader = SQ.ExecuteReader(oldConnection))
            {
                while (reader.Read())
                {
                    if (!reader.IsDBNull(1)) {
                        string originalUserName = reader.GetString(1);
                        // The Key is read before the empty-name check, but it is used only for
                        // rows that pass that check.
                        Guid userKey = reader.GetGuid(0);
                        if (originalUserName != "")
                        {
                            if (allGroup == null) {
                                // We need to create a default all users group
                                allGroup = info.Create<Sec_Groups>();
                                allGroup.GroupName = "Administrators";
                                groupsByGroupName.Add(allGroup.GroupName.ToLowerInvariant(), allGroup);

                                // Register roles for the all users group
                                var roleInGroup = info.Create<Sec_RolesInGroup>();
                                // This block and the twenty-one that follow each add one
                                // Sec_RolesInGroup row, twenty-two in all, which gives every
                                // migrated user the whole list of roles through the Administrators
                                // group. A role that is not listed here is not granted by this
                                // step. Each row uses allGroup.Id, which is read right after
                                // Create.
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = EditConfigurationRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = EditStatusTreeRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewStatusTreeRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = EditBusinessViewsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewDisabledGroupsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = EditDisabledGroupsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewServiceWindowsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = EditServiceWindowsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = EditNotesRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewNotesRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = SetNewStatusRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ManageLicensesRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewLicensesRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ManageUsersRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewUsersRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = MeasurementViewerRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = MeasurementDatabaseManagerRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewNotificationsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewOwnEscalationsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = EditOwnEscalationsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = ViewAllEscalationsRole.Instance.Name;

                                roleInGroup = info.Create<Sec_RolesInGroup>();
                                roleInGroup.GroupId = allGroup.Id;
                                roleInGroup.RoleName = EditAllEscalationsRole.Instance.Name;
                            }

                            // The old Key is passed to Create, as it is for service windows, trees
                            // and nodes whose keys are later resolved through GetIdFor.
                            var user = info.Create<Sec_Users>(userKey);
                            user.UserName = originalUserName;
                            // Every migrated user starts enabled; nothing in the old row is
                            // consulted for this.
                            user.Enabled = true;

                            // Every named user joins the Administrators group, whatever the old
                            // Group column holds, so each migrated user gets all twenty-two roles.
                            var userInAllGroup = info.Create<Sec_UsersInGroup>();
                            userInAllGroup.UserId = user.Id;
                            userInAllGroup.GroupId = allGroup.Id;

                            // A null or empty Group leaves the user with the Administrators
                            // membership only.
                            if (!reader.IsDBNull(2)) {
                                var originalGroupName = reader.GetString(2);
                                if (originalGroupName != "")
                                {
                                    Sec_Groups group;
                                    // The lookup uses the lower-cased name. 'Administrators',
                                    // 'ADMINISTRATORS' and 'administrators' all resolve to
                                    // allGroup, and an unknown name creates a new group with no
                                    // roles.
                                    if (!groupsByGroupName.TryGetValue(originalGroupName.ToLowerInvariant(), out group))
                                    {
                                        // A group created here gets no Sec_RolesInGroup rows, so
                                        // its members' roles come only from the Administrators
                                        // membership.
                                        group = info.Create<Sec_Groups>();
                                        group.GroupName = originalGroupName;
                                        groupsByGroupName.Add(group.GroupName.ToLowerInvariant(), group);
                                    }
                                    // Skips the second membership when the old group is the
                                    // Administrators group, since the user was already added to it
                                    // above. Without this check, such a user would get two
                                    // identical Sec_UsersInGroup rows.
                                    if (group != allGroup)
                                    {
                                        var userInGroup = info.Create<Sec_UsersInGroup>();
                                        userInGroup.UserId = user.Id;
                                        userInGroup.GroupId = group.Id;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies old weekly shift definitions into SW_ServiceWindow rows under their old Key, then
        /// copies each shift time into an SW_WeeklyShift linked to its window. The two queries must
        /// run in this order, because each time row finds its window through info.GetIdFor, which
        /// only knows the keys the first loop registered.
        /// </summary>
        private void AddServiceWindows()
        {
            var table = new Table("TL_WeeklyShift");
            var SQ = new SelectQuery()
                .AddColumn(new ExtendedColumn(table, "Key", SqlType.Guid))
                .AddColumn(table, "Name")
                .AddColumn(table, "Description")
                .AddFrom(table);
            using (IDataReader reader = SQ.ExecuteReader(oldConnection))
            {
                while (reader.Read())
                {
                    // Key, Name and Description are columns 0, 1 and 2. Only Description is
                    // checked for null, so it stays null on the new row when the old value is
                    // absent.
                    var swKey = reader.GetGuid(0);

                    var name = reader.GetString(1);
                    string description = null;
                    if (!reader.IsDBNull(2)) {
                        description = reader.GetString(2);
                    }

                    // Created under the old Key. Both the shift times below and GetNodeId rely on
                    // this key to find the window.
                    var servicewindow = info.Create<SW_ServiceWindow>(swKey);
                    servicewindow.Name = name;
                    servicewindow.Description = description;
                }
            }

            // table and SQ are reused for the second query. The first reader has already been
            // disposed by the time this query runs.
            table = new Table("TL_WeeklyShiftTime");
            SQ = new SelectQuery()
                .AddColumn(new ExtendedColumn(table, "WeeklyShift_K", SqlType.Guid))
                .AddColumn(table, "Day")
                .AddColumn(table, "Start")
                .AddColumn(table, "End")
                .AddFrom(table);
            using (IDataReader reader = SQ.ExecuteReader(oldConnection))
            {
                while (reader.Read())
                {
                    // WeeklyShift_K holds the old Key of the shift's service window.
                    var parentKey = reader.GetGuid(0);

                    var dayOfWeek = reader.GetInt32(1);
                    var startTime = reader.GetInt32(2);
                    var endTime = reader.GetInt32(3);

                    // A shift time has no old key of its own, so it is created without one and
                    // cannot be looked up later by key.
                    SW_WeeklyShift shift = info.Create<SW_WeeklyShift>();
                    shift.ServiceWindowId = info.GetIdFor(parentKey);
                    // Start and End are read as whole seconds. For example, Start 30600 becomes a
                    // TimeSpan of 8 h 30 min and End 63000 becomes 17 h 30 min.
                    shift.StartTime = TimeSpan.FromSeconds(startTime);
                    shift.EndTime = TimeSpan.FromSeconds(endTime);
                    // Day is cast straight to System.DayOfWeek, where 0 is Sunday and 6 is
                    // Saturday, so a stored 1 becomes Monday. A value outside 0 to 6 passes
                    // through the cast without an error.
                    shift.DayOfWeek = (DayOfWeek)dayOfWeek;
                }
            }
        }

        /// <summary>
        /// Creates one ST_Trees row per old ST_Tree under its old Key, then migrates each tree's
        /// nodes, treating the tree itself as the first parent.
        /// </summary>
        private void AddTree()
        {
            Table table = new Table("ST_Tree");
            SelectQuery SQ = new SelectQuery()
                .AddColumn(new ExtendedColumn(table, "Key", SqlType.Guid))
                .AddColumn(table, "Name")
                .AddFrom(table);
            // Trees and their old keys are kept in two parallel lists, so index i of one list
            // matches index i of the other in the loop below.
            var trees = new List<ST_Trees>();
            var treeKeys = new List<Guid>();
            using (IDataReader reader = SQ.ExecuteReader(oldConnection)) {
                while (reader.Read())
                {
                    var treeKey = reader.GetGuid(0);

                    var treeName = reader.GetString(1);
                    var tree = info.Create<ST_Trees>(treeKey);
                    tree.TreeName = treeName;
                    // Every migrated tree has NoGroupsMeansAll set to true, whatever the old row
                    // held.
                    tree.NoGroupsMeansAll = true;
                    trees.Add(tree);
                    treeKeys.Add(treeKey);

                    // Records the tree name under its key in info, in the same way folder captions
                    // are recorded in Migrate_ST_FoldersFor.
                    info.RegisterKeyName(treeKey, treeName);
                }
            }
            // Node migration starts only after the tree reader has been disposed, because the node
            // queries run on the same oldConnection.
            for (int  i = 0; i < trees.Count; i++) {
                EPOApp.LogI("Reading nodes for tree {0}", trees[i].TreeName);
                // Top-level nodes have no parent node, so parentId is null, while their old
                // Parent_K equals the tree's Key, which is passed as parentKey.
                MigriteNodesForParent(trees[i].Id, null, treeKeys[i]);
            }
        }

        /// <summary>
        /// Builds and runs the query for one node table under one parent, and turns the common
        /// columns at the end of each row into an ST_Nodes row. A caller adds its own columns with
        /// AddColumn, calls Execute, reads its columns by their own indexes, calls GetNodeId once
        /// per row, and may call SearchChildNodes after the reader closes. Each instance serves one
        /// parent, because Execute appends the common columns every time it runs.
        /// </summary>
        class NodeReader {
            private int treeId;
            private MigrateDate4xTo50 migrateDate4xTo50;
            private Guid parentKey;
            private int? parentId;
            /// <summary>
            /// The constructor filters this query to rows whose Parent_K equals a Guid parameter.
            /// Execute supplies the parent key as that parameter's value.
            /// </summary>
            public readonly SelectQuery SQ = new SelectQuery();
            public readonly Table Table;
            /// <summary>
            /// Index of the Key column. Execute sets it to the number of columns the caller added,
            /// and propagate, serviceWindow_K and created follow at +1, +2 and +3.
            /// </summary>
            private int startColIdx = 0;
            /// <summary>
            /// Old keys of every row read through GetNodeId, in read order. SearchChildNodes walks
            /// this list.
            /// </summary>
            private List<Guid> foundNodes = new List<Guid>();

            public NodeReader(string tableName) {
                Table = new Table(tableName);
                SQ.AddFrom(Table);
                // The parameter is declared with type Guid and no value; the value is passed when
                // the query runs.
                SQ.AddWhere(Table.CreateColumn("Parent_K"), MatchType.Equal, new ParameterValue(SqlType.Guid));
            }

            /// <summary>
            /// Columns added here come first in the result, in call order, so the callers' indexes
            /// 0, 1 and so on match their AddColumn calls.
            /// </summary>
            public void AddColumn(string name) {
                SQ.AddColumn(Table, name);
            }

            /// <summary>
            /// Stores the tree, parent id and parent key for GetNodeId and SearchChildNodes, then
            /// appends Key, propagate, serviceWindow_K and created after the caller's columns. For
            /// the folder table, with caption and propagateBest added first, startColIdx becomes 2,
            /// so Key is column 2, propagate is 3, serviceWindow_K is 4 and created is 5.
            /// </summary>
            public IDataReader Execute(MigrateDate4xTo50 migrateDate4xTo50, int treeId, int? parentId, Guid parentKey) {
                this.migrateDate4xTo50 = migrateDate4xTo50;
                this.treeId = treeId;
                this.startColIdx = SQ.Columns.Length;
                this.parentKey = parentKey;
                this.parentId = parentId;
                SQ.AddColumn(new ExtendedColumn(Table, "Key", SqlType.Guid));
                SQ.AddColumn(Table, "propagate");
                SQ.AddColumn(Table, "serviceWindow_K");
                SQ.AddColumn(Table, "created");
                // Runs on the old connection, with parentKey bound to the Parent_K parameter.
                return SQ.ExecuteReader(migrateDate4xTo50.oldConnection, parentKey);
            }

            /// <summary>
            /// Treats each node found by GetNodeId as a parent in turn. Each child's new id comes
            /// from info under the key GetNodeId created it with, so this must run after all rows
            /// have been read. Every child triggers all twenty node-table queries, and the
            /// recursion goes as deep as the folders in the old tree.
            /// </summary>
            public void SearchChildNodes ()
            {
                foreach(var nodeKey in foundNodes) {
                    migrateDate4xTo50.MigriteNodesForParent(treeId, migrateDate4xTo50.info.GetIdFor(nodeKey), nodeKey);
                }
            }
            
            /// <summary>
            /// Creates the shared ST_Nodes row from the common columns and returns its new id,
            /// which the caller gives to its type-specific row. For null columns, propagate
            /// defaults to true, no service window is linked, and created is set to the current
            /// time.
            /// </summary>
            public int GetNodeId(IDataReader reader) {
                var nodeKey = reader.GetGuid(startColIdx);
                // Every row read here is recorded, whatever its table, although only folders later
                // search for children.
                foundNodes.Add(nodeKey);
                bool propagate = true;
                if (!reader.IsDBNull(startColIdx+1)) {
                    propagate = reader.GetBoolean(startColIdx+1);
                }
                Guid serviceWindowKey = Guid.Empty;
                if (!reader.IsDBNull(startColIdx+2)) {
                    serviceWindowKey = reader.GetGuid(startColIdx + 2);
                }
                // DateTime.Now gives the local time of the migration run, so nodes with no stored
                // created value get the time of the upgrade.
                DateTime created = DateTime.Now;
                if (!reader.IsDBNull(startColIdx + 3)) {
                    created = reader.GetDateTime(startColIdx + 3);
                }

                // Created under the old node key, which lets SearchChildNodes later find this
                // node's new id as the parent id of its children.
                var node = migrateDate4xTo50.info.Create<ST_Nodes>(nodeKey);
                node.TreeId = treeId;
                // ParentId is null for the top-level nodes of a tree and is the parent folder's
                // new id at deeper levels.
                node.ParentId = parentId;
                node.Propagate = propagate;
                node.Created = created;
                // A service window is linked only when the key is set and AddServiceWindows
                // registered it. A key with no registered window leaves ServiceWindowId unset, and
                // the node is still migrated.
                if (serviceWindowKey != Guid.Empty && migrateDate4xTo50.info.HasIdFor(serviceWindowKey))
                {
                    node.ServiceWindowId = migrateDate4xTo50.info.GetIdFor(serviceWindowKey);
                }
                return node.Id;
            }
        }

        /// <summary>
        /// Migrates every direct child of one parent across twenty node tables, with one query per
        /// table. Folders come first and recurse into their own children before the other tables
        /// are read for this parent, so new ids are handed out depth-first through the folders.
        /// </summary>
        private void MigriteNodesForParent(int treeId, int? parentId, Guid parentKey) {
            Migrate_ST_FoldersFor(treeId, parentId, parentKey);
            Migrate_ST_LicenseFor(treeId, parentId, parentKey);
            Migrate_ST_CPUNodeFor(treeId, parentId, parentKey);
            Migrate_ST_DiskNodeFor(treeId, parentId, parentKey);
            Migrate_ST_PerformanceCounterFor(treeId, parentId, parentKey);
            Migrate_ST_NTLogNodeFor(treeId, parentId, parentKey);
            Migrate_ST_NTLogCountNodeFor(treeId, parentId, parentKey);
            Migrate_ST_MemoryNodeFor(treeId, parentId, parentKey);
            Migrate_ST_ServiceNodeFor(treeId, parentId, parentKey);
            Migrate_ST_ScheduledTaskNodeFor(treeId, parentId, parentKey);
            Migrate_ST_ProcessNodeFor(treeId, parentId, parentKey);
            Migrate_ST_WindowsSessionNodeFor(treeId, parentId, parentKey);
            Migrate_ST_ICMPPingToNodeFor(treeId, parentId, parentKey);
            Migrate_ST_SNMPBandwidthNodeFor(treeId, parentId, parentKey);
            Migrate_ST_SNMPGenericNumberNodeFor(treeId, parentId, parentKey);
            Migrate_ST_SNMPGenericMessageNodeFor(treeId, parentId, parentKey);
            Migrate_ST_SNMPSysInfoNodeFor(treeId, parentId, parentKey);
            Migrate_ST_WebProbeNodeFor(treeId, parentId, parentKey);
            Migrate_ST_WebcamNodeFor(treeId, parentId, parentKey);
            Migrate_ST_ExternalNodeFor(treeId, parentId, parentKey);
        }

        /// <summary>
        /// Folders are the only node type here whose children are searched. After the reader
        /// closes, SearchChildNodes runs MigriteNodesForParent for each folder found, so nodes
        /// under any other node type are not looked up.
        /// </summary>
        private void Migrate_ST_FoldersFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_FolderNode");
            reader.AddColumn("caption");
            reader.AddColumn("propagateBest");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    // Column 2 is Key: caption and propagateBest occupy columns 0 and 1, so
                    // NodeReader placed the common columns from index 2 onward.
                    var nodeKey = dataReader.GetGuid(2);
                    // The caption is recorded under the old key before the node is created, in the
                    // same way AddTree records tree names.
                    info.RegisterKeyName(nodeKey, dataReader.GetString(0));
                    var nodeId = reader.GetNodeId(dataReader);
					var folder = info.Create<ST_FolderNodes>();
					// The folder row takes the ST_Nodes id as its own Id, so the common row and
					// the type-specific row describe one node. Every other node type below follows
					// the same pattern.
					folder.Id = nodeId;
                    folder.Caption = dataReader.GetString(0);
                    // A null propagateBest becomes false.
                    if (dataReader.IsDBNull(1))
                    {
                        folder.PropagateBest = false;
                    }
                    else
                    {
                        folder.PropagateBest = dataReader.GetBoolean(1);
                    }
                }
            }
            // Runs after the using block, so the recursive queries on oldConnection start only
            // once this reader is closed.
            reader.SearchChildNodes();
        }

        /// <summary>
        /// Licence overview nodes: caption is read as a required string, and warning and critical
        /// are set only when present. Otherwise the new object keeps the values it was created
        /// with.
        /// </summary>
        private void Migrate_ST_LicenseFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_LicenseOverviewNode");
            reader.AddColumn("caption");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var license = info.Create<ST_LicenseOverviewNode>();
					license.Id = nodeId;
                    license.Caption = dataReader.GetString(0);
                    if (!dataReader.IsDBNull(1))
                    {
                        license.Warning = dataReader.GetFloat(1);
                    }
                    if (!dataReader.IsDBNull(2))
                    {
                        license.Critical = dataReader.GetFloat(2);
                    }
                }
            }
        }

        /// <summary>
        /// CPU nodes: display, device, warning and critical are columns 0 to 3. A null display
        /// gives the fixed caption 'CPU', device is required, and the two thresholds are optional.
        /// </summary>
        private void Migrate_ST_CPUNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_CPUNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_WindowsCPUNodes>();
					entry.Id = nodeId;
                    entry.Device = dataReader.GetString(1);
                    if (dataReader.IsDBNull(0))
                    {
                        entry.Caption = string.Format("CPU");
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(2))
                    {
                        entry.Warning = dataReader.GetFloat(2);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        entry.Critical = dataReader.GetFloat(3);
                    }
                }
            }
        }

        /// <summary>
        /// Disk nodes: display, device, disk, warning and critical are columns 0 to 4. A null
        /// display gives a caption equal to the disk name, so disk 'C:' gives the caption 'C:'.
        /// </summary>
        private void Migrate_ST_DiskNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_DiskNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("disk");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_WindowsDiskNodes>();
					entry.Id = nodeId;
                    entry.Device = dataReader.GetString(1);
                    entry.Disk = dataReader.GetString(2);
                    if (dataReader.IsDBNull(0))
                    {
                        // Disk is assigned above, before this fallback reads it.
                        entry.Caption = string.Format("{0}", entry.Disk);
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        entry.Warning = dataReader.GetFloat(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        entry.Critical = dataReader.GetFloat(4);
                    }
                }
            }
        }

        /// <summary>
        /// Performance counter nodes use a caption column, not display, so there is no caption
        /// fallback. Units and all four thresholds, upper and lower, are optional.
        /// </summary>
        private void Migrate_ST_PerformanceCounterFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_PerformanceCounter");
            reader.AddColumn("caption");
            reader.AddColumn("device");
            reader.AddColumn("counter");
            reader.AddColumn("units");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            reader.AddColumn("lowerwarning");
            reader.AddColumn("lowercritical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var node = info.Create<ST_WindowsPerfCNodes>();
					node.Id = nodeId;
                    node.Caption = dataReader.GetString(0);
                    node.Device = dataReader.GetString(1);
                    node.Counter = dataReader.GetString(2);
                    if (!dataReader.IsDBNull(3))
                    {
                        node.Units = dataReader.GetString(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        node.Warning = dataReader.GetFloat(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        node.Critical = dataReader.GetFloat(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        node.LowerWarning = dataReader.GetFloat(6);
                    }
                    if (!dataReader.IsDBNull(7))
                    {
                        node.LowerCritical = dataReader.GetFloat(7);
                    }
                }
            }
        }

        /// <summary>
        /// Event log nodes: a null display gives the caption 'EventLog', and dataKey is copied only
        /// when present.
        /// </summary>
        private void Migrate_ST_NTLogNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_NTLogNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("dataKey");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var node = info.Create<ST_WindowsNTLogNodes>();
					node.Id = nodeId;
                    node.Device = dataReader.GetString(1);
                    if (dataReader.IsDBNull(0))
                    {
                        node.Caption = string.Format("EventLog");
                    }
                    else
                    {
                        node.Caption = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(2))
                    {
                        node.DataKey = dataReader.GetString(2);
                    }
                }
            }
        }

        /// <summary>
        /// Event log count nodes: a missing dataKey becomes the text '(unknown datakey)', and that
        /// text can appear in the default caption.
        /// </summary>
        private void Migrate_ST_NTLogCountNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_NTLogCountNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("dataKey");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            reader.AddColumn("lowerwarning");
            reader.AddColumn("lowercritical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var node = info.Create<ST_WindowsNTLogCountNodes>();
					node.Id = nodeId;
                    node.Device = dataReader.GetString(1);
                    // DataKey is settled before the caption, because the caption fallback below
                    // reads it.
                    if (!dataReader.IsDBNull(2))
                    {
                        node.DataKey = dataReader.GetString(2);
                    }
                    else
                    {
                        node.DataKey = "(unknown datakey)";
                    }
                    if (dataReader.IsDBNull(0))
                    {
                        // For example, device 'srv1' with a null dataKey and a null display gives
                        // 'EventLog srv1 count (unknown datakey)'.
                        node.Caption = string.Format("EventLog {0} count {1}", node.Device, node.DataKey);
                    }
                    else
                    {
                        node.Caption = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        node.Warning = dataReader.GetFloat(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        node.Critical = dataReader.GetFloat(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        node.LowerWarning = dataReader.GetFloat(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        node.LowerCritical = dataReader.GetFloat(6);
                    }
                }
            }
        }

        /// <summary>
        /// Memory nodes: propagatePhysical defaults to false, the default caption is 'Memory '
        /// followed by the device, such as 'Memory srv1', and the total and physical thresholds are
        /// each optional.
        /// </summary>
        private void Migrate_ST_MemoryNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_MemoryNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("propagatePhysical");
            reader.AddColumn("totalwarning");
            reader.AddColumn("totalcritical");
            reader.AddColumn("physicalwarning");
            reader.AddColumn("physicalcritical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var node = info.Create<ST_WindowsMemoryNodes>();
					node.Id = nodeId;
                    node.Device = dataReader.GetString(1);
                    if (!dataReader.IsDBNull(2))
                    {
                        node.PropagatePhysical = dataReader.GetBoolean(2);
                    }
                    else
                    {
                        node.PropagatePhysical = false;
                    }
                    if (dataReader.IsDBNull(0))
                    {
                        node.Caption = string.Format("Memory {0}", node.Device);
                    }
                    else
                    {
                        node.Caption = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        node.TotalWarning = dataReader.GetFloat(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        node.TotalCritical = dataReader.GetFloat(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        node.PhysicalWarning = dataReader.GetFloat(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        node.PhysicalCritical = dataReader.GetFloat(6);
                    }
                }
            }
        }

        /// <summary>
        /// Service nodes: device and service are required, and a null display falls back to the
        /// service name.
        /// </summary>
        private void Migrate_ST_ServiceNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_ServiceNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("service");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_WindowsServiceNodes>();
					entry.Id = nodeId;
                    entry.Device = dataReader.GetString(1);
                    entry.Service = dataReader.GetString(2);
                    if (dataReader.IsDBNull(0))
                    {
                        entry.Caption = string.Format("{0}", entry.Service);
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                }
            }
        }

        /// <summary>
        /// Scheduled task nodes follow the service pattern: device and taskName are required, and
        /// the task name is the fallback caption.
        /// </summary>
        private void Migrate_ST_ScheduledTaskNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_ScheduledTaskNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("taskName");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_WindowsSchedTaskNodes>();
					entry.Id = nodeId;
                    entry.Device = dataReader.GetString(1);
                    entry.TaskName = dataReader.GetString(2);
                    if (dataReader.IsDBNull(0))
                    {
                        entry.Caption = string.Format("{0}", entry.TaskName);
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                }
            }
        }

        /// <summary>
        /// Process nodes: the process name is the fallback caption, and four optional thresholds
        /// sit at columns 3 to 6.
        /// </summary>
        private void Migrate_ST_ProcessNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_ProcessNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("process");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            reader.AddColumn("lowerwarning");
            reader.AddColumn("lowercritical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_CommonProcessNodes>();
					entry.Id = nodeId;
                    entry.Device = dataReader.GetString(1);
                    entry.Process = dataReader.GetString(2);
                    if (dataReader.IsDBNull(0))
                    {
                        entry.Caption = string.Format("{0}", entry.Process);
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        entry.Warning = dataReader.GetFloat(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        entry.Critical = dataReader.GetFloat(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        entry.LowerWarning = dataReader.GetFloat(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        entry.LowerCritical = dataReader.GetFloat(6);
                    }
                }
            }
        }

        /// <summary>
        /// Windows session nodes map two text columns to enums. The comparisons ignore case because
        /// both values pass through ToUpperInvariant.
        /// </summary>
        private void Migrate_ST_WindowsSessionNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_WindowsSessionNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("what");
            reader.AddColumn("SessionType");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            reader.AddColumn("lowerwarning");
            reader.AddColumn("lowercritical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_WindowsSessionNodes>();
					entry.Id = nodeId;
                    entry.Device = dataReader.GetString(1);
                    // 'active' and 'inactive' in any case map to their own values, and any other
                    // text, including an empty string, means All.
                    switch (dataReader.GetString(2).ToUpperInvariant())
                    {
                        case "ACTIVE":
                            entry.WhatWindowsSessions = WhatSessions.Active;
                            break;
                        case "INACTIVE":
                            entry.WhatWindowsSessions = WhatSessions.Inactive;
                            break;
                        default:
                            entry.WhatWindowsSessions = WhatSessions.All;
                            break;
                    }
                    // Only 'ICA' in any case selects ICA; every other SessionType value becomes
                    // RDP.
                    switch (dataReader.GetString(3).ToUpperInvariant())
                    {
                        case "ICA":
                            entry.WhatWindowsSessionsType = WhatType.ICA;
                            break;
                        default:
                            entry.WhatWindowsSessionsType = WhatType.RDP;
                            break;
                    }
                    if (dataReader.IsDBNull(0))
                    {
                        // The fallback caption is built after both switches, from Device and the
                        // entry's SessionType.
                        entry.Caption = string.Format("{0} - {1}", entry.Device, entry.SessionType);
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        entry.Warning = dataReader.GetFloat(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        entry.Critical = dataReader.GetFloat(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        entry.LowerWarning = dataReader.GetFloat(6);
                    }
                    if (!dataReader.IsDBNull(7))
                    {
                        entry.LowerCritical = dataReader.GetFloat(7);
                    }
                }
            }
        }

        /// <summary>
        /// Ping nodes: from and to are required, and a null display gives 'Ping &lt;from&gt; -
        /// &lt;to&gt;', such as 'Ping srv1 - gw1'.
        /// </summary>
        private void Migrate_ST_ICMPPingToNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_ICMPPingToNode");
            reader.AddColumn("display");
            reader.AddColumn("from");
            reader.AddColumn("to");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_CommonICMPPingNodes>();
					entry.Id = nodeId;
                    entry.From = dataReader.GetString(1);
                    entry.To = dataReader.GetString(2);
                    if (dataReader.IsDBNull(0))
                    {
                        entry.Caption = string.Format("Ping {0} - {1}", entry.From, entry.To);
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        entry.Warning = dataReader.GetFloat(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        entry.Critical = dataReader.GetFloat(4);
                    }
                }
            }
        }

        /// <summary>
        /// SNMP bandwidth nodes read fourteen columns of their own, so NodeReader's common columns
        /// start at index 14. The graph mode and show direction are text in the old table and are
        /// mapped to enums, with a fallback value for each.
        /// </summary>
        private void Migrate_ST_SNMPBandwidthNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_SNMPBandwidthNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("queriedFrom");
            reader.AddColumn("interface");
            reader.AddColumn("showMax");
            reader.AddColumn("graphmode");
            reader.AddColumn("show");
            reader.AddColumn("garantie");
            reader.AddColumn("schaling");
            reader.AddColumn("unit");
            reader.AddColumn("In_warning");
            reader.AddColumn("In_critical");
            reader.AddColumn("Out_warning");
            reader.AddColumn("Out_critical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_NetworkSNMPBandWNodes>();
					entry.Id = nodeId;
                    entry.Device = dataReader.GetString(1);
                    entry.QueriedFrom = dataReader.GetString(2);
                    entry.Interface = dataReader.GetString(3);
                    if (dataReader.IsDBNull(0))
                    {
                        // For example, device 'sw1' with interface 'eth0' and a null display gives
                        // 'Bandwidth sw1 - eth0'.
                        entry.Caption = string.Format("Bandwidth {0} - {1}", entry.Device, entry.Interface);
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                    if (dataReader.IsDBNull(4))
                    {
                        entry.ShowMax = false;
                    }
                    else
                    {
                        entry.ShowMax = dataReader.GetBoolean(4);
                    }
                    // FREE, PERCENTAGEFREE and PERCENTAGEUSED map directly, and any other text,
                    // including 'used', becomes Used.
                    switch (dataReader.GetString(5).ToUpperInvariant())
                    {
                        case "FREE":
                            entry.SnmpBandwidthGraphMode = eSnmpBandwidthGraphMode.Free;
                            break;
                        case "PERCENTAGEFREE":
                            entry.SnmpBandwidthGraphMode = eSnmpBandwidthGraphMode.PercentageFree;
                            break;
                        case "PERCENTAGEUSED":
                            entry.SnmpBandwidthGraphMode = eSnmpBandwidthGraphMode.PercentageUsed;
                            break;
                        default:
                            entry.SnmpBandwidthGraphMode = eSnmpBandwidthGraphMode.Used;
                            break;
                    }
                    // OUT and IN map directly; any other text becomes Both.
                    switch (dataReader.GetString(6).ToUpperInvariant())
                    {
                        case "OUT":
                            entry.SnmpBandwidthShow = eSnmpBandwidthShow.Out;
                            break;
                        case "IN":
                            entry.SnmpBandwidthShow = eSnmpBandwidthShow.In;
                            break;
                        default:
                            entry.SnmpBandwidthShow = eSnmpBandwidthShow.Both;
                            break;
                    }
                    if (!dataReader.IsDBNull(7))
                    {
                        // garantie is stored as text and converted with float.Parse, which uses
                        // the current culture's number format and throws FormatException for text
                        // it cannot read. Nothing in this class catches that exception.
                        entry.Garantie = float.Parse(dataReader.GetString(7));
                    }
                    if (!dataReader.IsDBNull(8))
                    {
                        entry.Schaling = dataReader.GetFloat(8);
                    }
                    if (!dataReader.IsDBNull(9))
                    {
                        entry.Unit = dataReader.GetString(9);
                    }
                    if (!dataReader.IsDBNull(10))
                    {
                        entry.In_warning = dataReader.GetFloat(10);
                    }
                    if (!dataReader.IsDBNull(11))
                    {
                        entry.In_critical = dataReader.GetFloat(11);
                    }
                    if (!dataReader.IsDBNull(12))
                    {
                        entry.Out_warning = dataReader.GetFloat(12);
                    }
                    if (!dataReader.IsDBNull(13))
                    {
                        entry.Out_critical = dataReader.GetFloat(13);
                    }
                }
            }
        }

        /// <summary>
        /// SNMP generic number nodes: caption, device, dataLabel and queriedFrom are required
        /// strings, and units and the four thresholds are optional.
        /// </summary>
        private void Migrate_ST_SNMPGenericNumberNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_SNMPGenericNumberNode");
            reader.AddColumn("caption");
            reader.AddColumn("device");
            reader.AddColumn("dataLabel");
            reader.AddColumn("queriedFrom");
            reader.AddColumn("units");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            reader.AddColumn("lowerwarning");
            reader.AddColumn("lowercritical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_NetworkSNMPGenNumNodes>();
					entry.Id = nodeId;
                    entry.Caption = dataReader.GetString(0);
                    entry.Device = dataReader.GetString(1);
                    entry.DataLabel = dataReader.GetString(2);
                    entry.QueriedFrom = dataReader.GetString(3);
                    if (!dataReader.IsDBNull(4))
                    {
                        entry.Units = dataReader.GetString(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        entry.Warning = dataReader.GetFloat(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        entry.Critical = dataReader.GetFloat(6);
                    }
                    if (!dataReader.IsDBNull(7))
                    {
                        entry.LowerWarning = dataReader.GetFloat(7);
                    }
                    if (!dataReader.IsDBNull(8))
                    {
                        entry.LowerCritical = dataReader.GetFloat(8);
                    }
                }
            }
        }

        /// <summary>
        /// SNMP generic message nodes carry only four required text columns and have no thresholds.
        /// </summary>
        private void Migrate_ST_SNMPGenericMessageNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_SNMPGenericMessageNode");
            reader.AddColumn("caption");
            reader.AddColumn("device");
            reader.AddColumn("dataLabel");
            reader.AddColumn("queriedFrom");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_NetworkSNMPGenMesNodes>();
					entry.Id = nodeId;
                    entry.Caption = dataReader.GetString(0);
                    entry.Device = dataReader.GetString(1);
                    entry.DataLabel = dataReader.GetString(2);
                    entry.QueriedFrom = dataReader.GetString(3);
                }
            }
        }

        /// <summary>
        /// SNMP system info nodes carry three required text columns: caption, device and
        /// queriedFrom.
        /// </summary>
        private void Migrate_ST_SNMPSysInfoNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_SNMPSysInfoNode");
            reader.AddColumn("caption");
            reader.AddColumn("device");
            reader.AddColumn("queriedFrom");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_NetworkSNMPSysINodes>();
					entry.Id = nodeId;
                    entry.Caption = dataReader.GetString(0);
                    entry.Device = dataReader.GetString(1);
                    entry.QueriedFrom = dataReader.GetString(2);
                }
            }
        }

        /// <summary>
        /// Web probe nodes: caption, device and dataKey are required, and warning and critical are
        /// optional.
        /// </summary>
        private void Migrate_ST_WebProbeNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_WebProbeNode");
            reader.AddColumn("caption");
            reader.AddColumn("device");
            reader.AddColumn("dataKey");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_NetworkWebNodes>();
					entry.Id = nodeId;
                    entry.Caption = dataReader.GetString(0);
                    entry.Device = dataReader.GetString(1);
                    entry.DataKey = dataReader.GetString(2);
                    if (!dataReader.IsDBNull(3))
                    {
                        entry.Warning = dataReader.GetFloat(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        entry.Critical = dataReader.GetFloat(4);
                    }
                }
            }
        }

        /// <summary>
        /// Webcam nodes: device and dataKey are required, and a null display falls back to the data
        /// key as the caption.
        /// </summary>
        private void Migrate_ST_WebcamNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_WebcamNode");
            reader.AddColumn("display");
            reader.AddColumn("device");
            reader.AddColumn("dataKey");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_SecurityWebCamNodes>();
					entry.Id = nodeId;
                    entry.Device = dataReader.GetString(1);
                    entry.DataKey = dataReader.GetString(2);
                    if (dataReader.IsDBNull(0))
                    {
						entry.Caption = string.Format("{0}", entry.DataKey);
                    }
                    else
                    {
                        entry.Caption = dataReader.GetString(0);
                    }
                }
            }
        }

        /// <summary>
        /// External nodes: showGraph and showText are set only when present, leaving the created
        /// object's values otherwise. Four optional thresholds follow at columns 5 to 8.
        /// </summary>
        private void Migrate_ST_ExternalNodeFor(int treeId, int? parentId, Guid parentKey)
        {
            var reader = new NodeReader("ST_ExternalNode");
            reader.AddColumn("caption");
            reader.AddColumn("device");
            reader.AddColumn("dataKey");
            reader.AddColumn("showGraph");
            reader.AddColumn("showText");
            reader.AddColumn("warning");
            reader.AddColumn("critical");
            reader.AddColumn("lowerwarning");
            reader.AddColumn("lowercritical");
            using (IDataReader dataReader = reader.Execute(this, treeId, parentId, parentKey))
            {
                while (dataReader.Read())
                {
                    var nodeId = reader.GetNodeId(dataReader);
					var entry = info.Create<ST_CommonExternalNodes>();
					entry.Id = nodeId;
                    entry.Caption = dataReader.GetString(0);
                    entry.Device = dataReader.GetString(1);
                    entry.DataKey = dataReader.GetString(2);
                    if (!dataReader.IsDBNull(3))
                    {
                        entry.ShowGraph = dataReader.GetBoolean(3);
                    }
                    if (!dataReader.IsDBNull(4))
                    {
                        entry.ShowText = dataReader.GetBoolean(4);
                    }
                    if (!dataReader.IsDBNull(5))
                    {
                        entry.Warning = dataReader.GetFloat(5);
                    }
                    if (!dataReader.IsDBNull(6))
                    {
                        entry.Critical = dataReader.GetFloat(6);
                    }
                    if (!dataReader.IsDBNull(7))
                    {
                        entry.LowerWarning = dataReader.GetFloat(7);
                    }
                    if (!dataReader.IsDBNull(8))
                    {
                        entry.LowerCritical = dataReader.GetFloat(8);
                    }
                }
            }
        }
    }
}
