/*
 * Maps the ST_AutoFolderNodes table: an Id that refers to ST_Nodes, a 150-character Caption, the
 * PropagateBest and AutoAdd flags, a 50-character ProbeType and an optional 50-character Device.
 * DBNames supplies the name strings, and DBSchema turns each into a column object bound to the
 * shared Table. The abstract properties repeat the same type, key, foreign-table and required
 * settings in DBColumn attributes, so a change to a column has to be made in both places.
 * HasDevice and DeviceIsNull give a null-or-empty test for the one optional column, and Equals
 * compares every column while GetHashCode uses Id alone.
 */
namespace DatabaseSchema {
    using System;
    using System.ComponentModel;
    using EPO.Framework.Objects;
    using EPO.Database.Sql;
    using EPO.Database.Sql.Objects;
    using EPO.Database.Sql.Queries;

    [
    Serializable,
    DBTable(ST_AutoFolderNodes.DBNames.TableName),
    ShortTypeName(ST_AutoFolderNodes.DBNames.TableName),
    ]
    public abstract class ST_AutoFolderNodes : DBObject<ST_AutoFolderNodes> {
        #region DBNames
        public sealed class DBNames {
            public const String TableName = "ST_AutoFolderNodes";
            public const String Id = "Id";
            public const String Caption = "Caption";
            public const String PropagateBest = "PropagateBest";
            public const String AutoAdd = "AutoAdd";
            public const String ProbeType = "ProbeType";
            public const String Device = "Device";

            DBNames() { }
        }
        #endregion
        #region DBSchema
        public sealed class DBSchema {
            DBSchema() { }
            /// <summary>
            /// Declared first because every column constructor below reads this field while
            /// DBSchema is still initializing; placed after them, it would still be null.
            /// </summary>
            public static readonly Table Table = new ST_AutoFolderNodesTable();
            public static readonly IdColumn Id = new IdColumn();
            public static readonly CaptionColumn Caption = new CaptionColumn();
            public static readonly PropagateBestColumn PropagateBest = new PropagateBestColumn();
            public static readonly AutoAddColumn AutoAdd = new AutoAddColumn();
            public static readonly ProbeTypeColumn ProbeType = new ProbeTypeColumn();
            public static readonly DeviceColumn Device = new DeviceColumn();
            [Serializable]
            public class ST_AutoFolderNodesTable : Table {
                public ST_AutoFolderNodesTable() : base(DBNames.TableName) { }
            }
            [Serializable]
            public class IdColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Id;
                static private bool IsThisPrimaryKey(String name) {
                    // Here _PrimaryKey is false and the name matches Id, but the foreign table is
                    // ST_Nodes rather than null, so the result is false: Id is a foreign key, not
                    // this table's primary key.
                    return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    // A primary key forces required; Id is required through _Required alone, since
                    // it is not a key.
                    return _Required || IsThisPrimaryKey(name);
                }
                public IdColumn()
                    : base(ST_AutoFolderNodes.DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id)) {
                }
                static private readonly SqlType _SqlType = SqlType.Int;
                static private readonly bool _PrimaryKey = false;
                /// <summary>
                /// A non-null foreign table is what stops IsThisPrimaryKey from treating Id as the
                /// key; setting it to null would make Id the primary key.
                /// </summary>
                static private readonly string _ForeignTableName = @"ST_Nodes";
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class CaptionColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Caption;
                static private bool IsThisPrimaryKey(String name) {
                    // Tests the name against Id rather than Caption; since "Caption" never
                    // matches, the result is just _PrimaryKey.
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public CaptionColumn()
                    : base(ST_AutoFolderNodes.DBSchema.Table, DBNames.Caption, _SqlType, IsThisPrimaryKey(DBNames.Caption), GetThisForeignTableName(DBNames.Caption), IsThisRequired(DBNames.Caption)) {
                }
                /// <summary>
                /// VarChar sized to 150, matching the VarChar(150) in the Caption attribute.
                /// </summary>
                static private readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class PropagateBestColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.PropagateBest;
                static private bool IsThisPrimaryKey(String name) {
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public PropagateBestColumn()
                    : base(ST_AutoFolderNodes.DBSchema.Table, DBNames.PropagateBest, _SqlType, IsThisPrimaryKey(DBNames.PropagateBest), GetThisForeignTableName(DBNames.PropagateBest), IsThisRequired(DBNames.PropagateBest)) {
                }
                /// <summary>
                /// PropagateBest and AutoAdd are both required Boolean columns, matching the
                /// non-nullable bool properties below.
                /// </summary>
                static private readonly SqlType _SqlType = SqlType.Boolean;
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class AutoAddColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.AutoAdd;
                static private bool IsThisPrimaryKey(String name) {
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public AutoAddColumn()
                    : base(ST_AutoFolderNodes.DBSchema.Table, DBNames.AutoAdd, _SqlType, IsThisPrimaryKey(DBNames.AutoAdd), GetThisForeignTableName(DBNames.AutoAdd), IsThisRequired(DBNames.AutoAdd)) {
                }
                static private readonly SqlType _SqlType = SqlType.Boolean;
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class ProbeTypeColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.ProbeType;
                static private bool IsThisPrimaryKey(String name) {
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public ProbeTypeColumn()
                    : base(ST_AutoFolderNodes.DBSchema.Table, DBNames.ProbeType, _SqlType, IsThisPrimaryKey(DBNames.ProbeType), GetThisForeignTableName(DBNames.ProbeType), IsThisRequired(DBNames.ProbeType)) {
                }
                /// <summary>
                /// ProbeType is required text of up to 50 characters; only Device among this
                /// table's columns is optional.
                /// </summary>
                static private readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class DeviceColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Device;
                static private bool IsThisPrimaryKey(String name) {
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public DeviceColumn()
                    : base(ST_AutoFolderNodes.DBSchema.Table, DBNames.Device, _SqlType, IsThisPrimaryKey(DBNames.Device), GetThisForeignTableName(DBNames.Device), IsThisRequired(DBNames.Device)) {
                }
                static private readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                /// <summary>
                /// The only column with _Required false; since it is not a key either,
                /// IsThisRequired returns false and the column may hold no value, matching Required
                /// = false on the Device property.
                /// </summary>
                static private readonly bool _Required = false;
            }
        }
        #endregion DBSchema
        #region Data
        /// <summary>
        /// Mirrors DBSchema.Id: integer, not a key, referring to ST_Nodes, required.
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
        public abstract string Caption { get; set; }
        /// <summary>
        /// Non-nullable bool, so an object always carries true or false here, in line with Required
        /// = true.
        /// </summary>
        [
        DBColumn(
            Type = "Boolean",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = true
        ),
        Field,
        ]
        public abstract bool PropagateBest { get; set; }
        [
        DBColumn(
            Type = "Boolean",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = true
        ),
        Field,
        ]
        public abstract bool AutoAdd { get; set; }
        [
        DBColumn(
            Type = "VarChar(50)",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = true
        ),
        Field,
        ]
        public abstract string ProbeType { get; set; }
        /// <summary>
        /// Device is the one optional property, and it is a string, so absence shows up as null or
        /// empty rather than through a nullable type.
        /// </summary>
        [
        DBColumn(
            Type = "VarChar(50)",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = false
        ),
        Field,
        ]
        public abstract string Device { get; set; }
        #region Data - Extra members
        /// <summary>
        /// Negation of DeviceIsNull; Browsable(false) keeps it out of property browsers so it does
        /// not appear as an editable field.
        /// </summary>
        [Browsable(false)]
        public bool HasDevice { get { return !DeviceIsNull; } }
        /// <summary>
        /// Treats both null and an empty string as no device; for example, Device = "" gives
        /// DeviceIsNull true and HasDevice false.
        /// </summary>
        [Browsable(false)]
        public bool DeviceIsNull { get { return string.IsNullOrEmpty(Device); } }
        #endregion
        #endregion
        #region Equality overrides
        public override bool Equals(Object obj) {
            // The as cast yields null for a null argument or another type, so both compare unequal
            // instead of throwing.
            ST_AutoFolderNodes item = obj as ST_AutoFolderNodes;
            if (item == null) return false;
            // Strings compare by value through Object.Equals, with two nulls equal; a null Device
            // and an empty one count as different here, even though DeviceIsNull is true for both.
            return
                Object.Equals(item.Id, Id) &&
                Object.Equals(item.Caption, Caption) &&
                Object.Equals(item.PropagateBest, PropagateBest) &&
                Object.Equals(item.AutoAdd, AutoAdd) &&
                Object.Equals(item.ProbeType, ProbeType) &&
                Object.Equals(item.Device, Device);
        }
        /// <summary>
        /// Only Id is hashed; Equal objects always share Id, so this agrees with Equals, and Id
        /// must not change while the object is held in a hashed collection.
        /// </summary>
        public override int GetHashCode() {
            return Id.GetHashCode();
        }
        #endregion
    }
}
