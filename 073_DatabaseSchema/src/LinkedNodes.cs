/*
 * Maps the LinkedNodes table, which has two required integer columns, Id and LinkedNode, with Id
 * as the primary key. DBNames holds the table and column name strings. DBSchema builds one Table
 * object and one column object per column from those names. The abstract Id and LinkedNode
 * properties carry the same column settings in DBColumn attributes. Equals compares both values,
 * while GetHashCode hashes only Id.
 */
namespace DatabaseSchema {
    using System;
    using EPO.Framework.Objects;
    using EPO.Database.Sql;
    using EPO.Database.Sql.Objects;
    using EPO.Database.Sql.Queries;

    [
    Serializable,
    DBTable(LinkedNodes.DBNames.TableName),
    ShortTypeName(LinkedNodes.DBNames.TableName),
    ]
    public abstract class LinkedNodes : DBObject<LinkedNodes> {
        #region DBNames
        /// <summary>
        /// Holds the names as compile-time constants so attributes and column classes can share
        /// them; the private constructor keeps it from being instantiated.
        /// </summary>
        public sealed class DBNames {
            public const String TableName = "LinkedNodes";
            public const String Id = "Id";
            public const String LinkedNode = "LinkedNode";

            DBNames() { }
        }
        #endregion
        #region DBSchema
        public sealed class DBSchema {
            DBSchema() { }
            /// <summary>
            /// Table must be declared before the column fields, because static initializers run in
            /// textual order and each column constructor reads DBSchema.Table; placed below them,
            /// it would still be null when they read it.
            /// </summary>
            public static readonly Table Table = new LinkedNodesTable();
            public static readonly IdColumn Id = new IdColumn();
            public static readonly LinkedNodeColumn LinkedNode = new LinkedNodeColumn();
            [Serializable]
            public class LinkedNodesTable : Table {
                public LinkedNodesTable() : base(DBNames.TableName) { }
            }
            [Serializable]
            public class IdColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Id;
                static private bool IsThisPrimaryKey(String name) {
                    // With _PrimaryKey true this returns true without reaching the name check;
                    // were it false, a name equal to Id ignoring case with no foreign table would
                    // still make the column a key.
                    return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    // A primary key is always required, so this is true here on either count.
                    return _Required || IsThisPrimaryKey(name);
                }
                public IdColumn()
                    : base(LinkedNodes.DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id)) {
                }
                static private readonly SqlType _SqlType = SqlType.Int;
                static private readonly bool _PrimaryKey = true;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class LinkedNodeColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.LinkedNode;
                static private bool IsThisPrimaryKey(String name) {
                    // The name is compared against Id rather than LinkedNode, so for this column
                    // the result reduces to _PrimaryKey, which is false.
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public LinkedNodeColumn()
                    : base(LinkedNodes.DBSchema.Table, DBNames.LinkedNode, _SqlType, IsThisPrimaryKey(DBNames.LinkedNode), GetThisForeignTableName(DBNames.LinkedNode), IsThisRequired(DBNames.LinkedNode)) {
                }
                static private readonly SqlType _SqlType = SqlType.Int;
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
        }
        #endregion DBSchema
        #region Data
        [
        DBColumn(
            Type = "Int",
            PrimaryKey = true,
            ForeignTableName = null,
            Required = true
        ),
        Field,
        ]
        public abstract int Id { get; set; }
        [
        DBColumn(
            Type = "Int",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = true
        ),
        Field,
        ]
        public abstract int LinkedNode { get; set; }
        #endregion
        #region Equality overrides
        public override bool Equals(Object obj) {
            // A null argument or any object that is not a LinkedNodes fails the as cast and
            // compares unequal.
            LinkedNodes item = obj as LinkedNodes;
            if (item == null) return false;
            return
                Object.Equals(item.Id, Id) &&
                Object.Equals(item.LinkedNode, LinkedNode);
        }
        /// <summary>
        /// Hashes only Id; objects that are Equal share an Id, so the hash stays consistent with
        /// Equals, but changing Id while the object sits in a hashed collection would lose it
        /// there.
        /// </summary>
        public override int GetHashCode() {
            return Id.GetHashCode();
        }
        #endregion
    }
}
