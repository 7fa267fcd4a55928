/*
 * Maps the ST_Trees table onto an abstract record class with the same DBNames/DBSchema layout;
 * here Id is the primary key. Before a row is deleted, BeforeDelete opens the status tree with
 * that Id, waits for it to finish loading or updating, and deletes each top-level node through an
 * editor before saving. It then deletes the tree's ST_TreesGroupAccess rows inside the caller's
 * transaction and sends change notifications for that table. Equals compares all three columns,
 * and GetHashCode uses Id.
 */
using System;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema
{
    /// <summary>
    /// contains information about a the tree of interface nodes
    /// </summary>
    [Serializable]
    [DBTable("ST_Trees")]
    [ShortTypeName("ST_Trees")]
    public abstract class ST_Trees : DBObject<ST_Trees>
    {
        #region Column Information
        /// <summary>
        /// Column names as constants; each must equal the _ColumnName of the matching DBSchema
        /// class.
        /// </summary>
        public sealed class DBNames
        {
            public const string TableName = "ST_Trees";
            public const string Id = "Id";
            public const string TreeName = "TreeName";
            public const string NoGroupsMeansAll = "NoGroupsMeansAll";
            private DBNames() {}
        }
        /// <summary>
        /// Column classes and their shared instances; the nested classes follow the same flag rules
        /// as in ST_CommonExternalNodes.
        /// </summary>
        public sealed class DBSchema
        {
            private DBSchema() {}
            [Serializable]
            public class ST_TreesTable : Table
            {
                public ST_TreesTable() : base("ST_Trees") { }
            }
            [Serializable]
            public class IdColumn : ExtendedColumn
            {
                private const string _ColumnName = "Id";
                private static readonly SqlType _SqlType = SqlType.Int;
                /// <summary>
                /// Unlike ST_CommonExternalNodes.Id, this Id is the key: IsThisPrimaryKey returns
                /// true through _PrimaryKey alone, and IsThisRequired is then true either way.
                /// </summary>
                private static readonly bool _PrimaryKey = true;
                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || 0 == string.Compare(name, _ColumnName, true) && null == GetThisForeignTableName(name);
                }
                private static readonly string _ForeignTableName = null;
                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static readonly bool _Required = true;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public IdColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            [Serializable]
            public class TreeNameColumn : ExtendedColumn
            {
                private const string _ColumnName = "TreeName";
                /// <summary>
                /// TreeName: a required VarChar of 100 characters; the key test fails because
                /// "TreeName" does not equal Id.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(100);
                private static readonly bool _PrimaryKey = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || 0 == string.Compare(name, "Id", true) && null == GetThisForeignTableName(name);
                }
                private static readonly string _ForeignTableName = null;
                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static readonly bool _Required = true;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public TreeNameColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            [Serializable]
            public class NoGroupsMeansAllColumn : ExtendedColumn
            {
                private const string _ColumnName = "NoGroupsMeansAll";
                /// <summary>
                /// NoGroupsMeansAll: a required Boolean that is neither key nor foreign reference.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.Boolean;
                private static readonly bool _PrimaryKey = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || 0 == string.Compare(name, "Id", true) && null == GetThisForeignTableName(name);
                }
                private static readonly string _ForeignTableName = null;
                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static readonly bool _Required = true;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public NoGroupsMeansAllColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// Textual-order rule again: Table must be assigned before the column instances that
            /// pass it to their base constructors.
            /// </summary>
            public static readonly Table Table = new ST_TreesTable();
            public static readonly IdColumn Id = new IdColumn();
            public static readonly TreeNameColumn TreeName = new TreeNameColumn();
            public static readonly NoGroupsMeansAllColumn NoGroupsMeansAll = new NoGroupsMeansAllColumn();
        }
        #endregion
        #region Columns
        #region Id
        /// <summary>
        /// Matches IdColumn: key, no foreign table, required.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true)]
        [Field]
        public abstract int Id { get; set; }
        #endregion
        #region TreeName
        [DBColumn(Type = "VarChar(100)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract string TreeName { get; set; }
        #endregion
        #region NoGroupsMeansAll
        [DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract bool NoGroupsMeansAll { get; set; }
        #endregion
        #endregion
        /// <summary>
        /// Returns TreeName unchanged, so a record with no name set yields null.
        /// </summary>
        public override string ToString()
        {
            return TreeName;
        }
        #region DB Schema Information
        #region BeforeDelete
        /// <summary>
        /// The tree is cleared first, then the group-access rows are removed, and only then does
        /// base.BeforeDelete run; the method returns whatever the base returns.
        /// </summary>
        protected override bool BeforeDelete(System.Data.IDbConnection connection, System.Data.IDbTransaction transaction, EPO.Interfaces.Database.IDTracer idTracer)
        {
            using (EPO.Interfaces.StatusTree.StatusTreeClient tree = new EPO.Interfaces.StatusTree.StatusTreeClient(Id))
            {
                // The loop sleeps at most 200 times at 100 ms each, about 20 s. On the 201st pass
                // tryCount drops to -1 and the loop exits, and deletion goes on even if the tree
                // is still loading or updating.
                int tryCount = 200;
                while (tree.AmLoading || tree.AmUpdating)
                {
                    if (--tryCount < 0) break;
                    System.Threading.Thread.Sleep(100);
                }
                // The editor is built with a null first argument and the open client.
                using (EPO.Interfaces.StatusTree.Editor.StatusTreeEditor editor = new EPO.Interfaces.StatusTree.Editor.StatusTreeEditor(null, tree))
                {
                    // Only direct children of the root are passed to Delete; a node whose
                    // GetEditor returns null is skipped.
                    foreach (EPO.Interfaces.StatusTree.IStatusTreeNode rootNode in editor.RootNode.Children)
                    {
                        EPO.Interfaces.StatusTree.Editor.TreeNodeEditor nodeEditor = rootNode.GetEditor();
                        if (nodeEditor != null)
                            nodeEditor.Delete(editor.ActiveEditContext, false);
                    }
                    // Editing contexts are finished before Save, so the deletions above are part
                    // of what gets saved.
                    editor.FinishEditingContexts(true);
                    editor.Save();
                }
            }
            // Removes the ST_TreesGroupAccess rows whose TreeId equals this tree's Id, on the
            // caller's connection and transaction.
            DeleteQuery deleteQuery = ST_TreesGroupAccess.CreateDeleteQuery();
            deleteQuery.AddWhere(ST_TreesGroupAccess.DBSchema.TreeId, MatchType.Equals, this.Id);
            deleteQuery.ExecuteNonQueryWithTransaction(connection, transaction);
            // Marks every record of ST_TreesGroupAccess as changed, not only the deleted ones,
            // then sends the notifications.
            EPO.Database.Sql.Plugin.DatabaseChanges changes = new EPO.Database.Sql.Plugin.DatabaseChanges();
            changes[ST_TreesGroupAccess.DBSchema.Table].MarkAllRecordsAsChanged();
            changes.SendNotifications();
            return base.BeforeDelete(connection, transaction, idTracer);
        }
        #endregion
        #region Equals
        /// <summary>
        /// Same pattern as the other tables: null or another type gives false; otherwise Id,
        /// TreeName and NoGroupsMeansAll must all match through object.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            ST_Trees item = obj as ST_Trees;
            if (item == null) return false;
            return object.Equals(item.Id, this.Id) && 
                    object.Equals(item.TreeName, this.TreeName) && 
                    object.Equals(item.NoGroupsMeansAll, this.NoGroupsMeansAll);
        }
        /// <summary>
        /// The hash comes from Id, one of the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal trees share Id, so the hash stays consistent with Equals.
            return Id.GetHashCode();
        }
        #endregion
        /// <summary>
        /// Protected, so only subclasses can create instances.
        /// </summary>
        protected ST_Trees() : base() { }
        #endregion
    }
}
