/*
 * Maps the ST_LabelNodes table, which holds a Name of up to 150 characters and a Text value for a
 * node whose Id refers to ST_Nodes. DBNames keeps the name strings, DBSchema builds the Table and
 * one column object per column from them, and the abstract properties restate each column's
 * settings in DBColumn attributes. All three columns are required. Equals compares Id, Name and
 * Text, while GetHashCode relies on Id alone.
 */
namespace DatabaseSchema {
    using System;
    using EPO.Framework.Objects;
    using EPO.Database.Sql;
    using EPO.Database.Sql.Objects;
    using EPO.Database.Sql.Queries;

    [
    Serializable,
    DBTable(ST_LabelNodes.DBNames.TableName),
    ShortTypeName(ST_LabelNodes.DBNames.TableName),
    ]
    public abstract class ST_LabelNodes : DBObject<ST_LabelNodes> {
        #region DBNames
        public sealed class DBNames {
            public const String TableName = "ST_LabelNodes";
            public const String Id = "Id";
            public const String Name = "Name";
            public const String Text = "Text";

            DBNames() { }
        }
        #endregion
        #region DBSchema
        public sealed class DBSchema {
            DBSchema() { }
            /// <summary>
            /// Must stay above the column fields, since each column constructor passes
            /// DBSchema.Table to its base and static initializers run top to bottom.
            /// </summary>
            public static readonly Table Table = new ST_LabelNodesTable();
            public static readonly IdColumn Id = new IdColumn();
            public static readonly NameColumn Name = new NameColumn();
            public static readonly TextColumn Text = new TextColumn();
            [Serializable]
            public class ST_LabelNodesTable : Table {
                public ST_LabelNodesTable() : base(DBNames.TableName) { }
            }
            [Serializable]
            public class IdColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Id;
                static private bool IsThisPrimaryKey(String name) {
                    // False for this Id: _PrimaryKey is false and, although the name matches Id
                    // ignoring case, the foreign table ST_Nodes is not null, so none of the three
                    // columns is marked as primary key.
                    return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    // True through _Required even though the column is not a key.
                    return _Required || IsThisPrimaryKey(name);
                }
                public IdColumn()
                    : base(ST_LabelNodes.DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id)) {
                }
                static private readonly SqlType _SqlType = SqlType.Int;
                static private readonly bool _PrimaryKey = false;
                /// <summary>
                /// Keeping this non-null is what keeps Id from being marked primary key by
                /// IsThisPrimaryKey.
                /// </summary>
                static private readonly string _ForeignTableName = @"ST_Nodes";
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class NameColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Name;
                static private bool IsThisPrimaryKey(String name) {
                    // The Id comparison never matches the Name column's own name, so this returns
                    // _PrimaryKey, which is false.
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public NameColumn()
                    : base(ST_LabelNodes.DBSchema.Table, DBNames.Name, _SqlType, IsThisPrimaryKey(DBNames.Name), GetThisForeignTableName(DBNames.Name), IsThisRequired(DBNames.Name)) {
                }
                static private readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class TextColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Text;
                static private bool IsThisPrimaryKey(String name) {
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public TextColumn()
                    : base(ST_LabelNodes.DBSchema.Table, DBNames.Text, _SqlType, IsThisPrimaryKey(DBNames.Text), GetThisForeignTableName(DBNames.Text), IsThisRequired(DBNames.Text)) {
                }
                /// <summary>
                /// Text type with no size, unlike the sized VarChar used for Name; the Text
                /// property's attribute repeats it as "Text".
                /// </summary>
                static private readonly SqlType _SqlType = SqlType.Text;
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
        }
        #endregion DBSchema
        #region Data
        /// <summary>
        /// Same settings as DBSchema.Id: integer, not a key, foreign to ST_Nodes, required.
        /// </summary>
        [
        DBColumn(
            Type = "Int",
            PrimaryKey = false,
            ForeignTableName = "ST_Nodes",
            Required = true
        ),
        Field,
        ]
        public abstract int Id { get; set; }
        [
        DBColumn(
            Type = "VarChar(150)",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = true
        ),
        Field,
        ]
        public abstract string Name { get; set; }
        [
        DBColumn(
            Type = "Text",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = true
        ),
        Field,
        ]
        public abstract string Text { get; set; }
        #endregion
        #region Equality overrides
        public override bool Equals(Object obj) {
            ST_LabelNodes item = obj as ST_LabelNodes;
            // Null or a non-ST_LabelNodes argument fails the as cast and returns false.
            if (item == null) return false;
            // Name and Text compare as string values through Object.Equals, where two nulls count
            // as equal.
            return
                Object.Equals(item.Id, Id) &&
                Object.Equals(item.Name, Name) &&
                Object.Equals(item.Text, Text);
        }
        /// <summary>
        /// Hashes Id only, which agrees with Equals since equal objects share Id; Id should not
        /// change while the object is in a hashed collection.
        /// </summary>
        public override int GetHashCode() {
            return Id.GetHashCode();
        }
        #endregion
    }
}
