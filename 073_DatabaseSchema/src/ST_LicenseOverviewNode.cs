/*
 * Maps the ST_LicenseOverviewNode table: a required Id referring to ST_Nodes, a required Caption
 * of up to 150 characters, and optional Warning and Critical values stored as Real and exposed as
 * float?. DBNames provides the name strings, and DBSchema builds the Table and one column object
 * per column from them. The abstract properties restate the same settings in DBColumn attributes,
 * so both must change together. The Has and IsNull members report whether each optional value is
 * present, and Equals compares all four columns while GetHashCode uses Id alone.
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
    DBTable(ST_LicenseOverviewNode.DBNames.TableName),
    ShortTypeName(ST_LicenseOverviewNode.DBNames.TableName),
    ]
    public abstract class ST_LicenseOverviewNode : DBObject<ST_LicenseOverviewNode> {
        #region DBNames
        public sealed class DBNames {
            public const String TableName = "ST_LicenseOverviewNode";
            public const String Id = "Id";
            public const String Caption = "Caption";
            public const String Warning = "Warning";
            public const String Critical = "Critical";

            DBNames() { }
        }
        #endregion
        #region DBSchema
        public sealed class DBSchema {
            DBSchema() { }
            /// <summary>
            /// Declared before the columns because each column constructor reads DBSchema.Table
            /// during the same static initialization; placed after them, it would be null.
            /// </summary>
            public static readonly Table Table = new ST_LicenseOverviewNodeTable();
            public static readonly IdColumn Id = new IdColumn();
            public static readonly CaptionColumn Caption = new CaptionColumn();
            public static readonly WarningColumn Warning = new WarningColumn();
            public static readonly CriticalColumn Critical = new CriticalColumn();
            [Serializable]
            public class ST_LicenseOverviewNodeTable : Table {
                public ST_LicenseOverviewNodeTable() : base(DBNames.TableName) { }
            }
            [Serializable]
            public class IdColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Id;
                static private bool IsThisPrimaryKey(String name) {
                    // Returns false: _PrimaryKey is false and the matching Id name is offset by
                    // the non-null ST_Nodes foreign table, so Id is a reference to ST_Nodes, not a
                    // key.
                    return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    // Required because _Required is true; a primary key would be required
                    // regardless.
                    return _Required || IsThisPrimaryKey(name);
                }
                public IdColumn()
                    : base(ST_LicenseOverviewNode.DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id)) {
                }
                static private readonly SqlType _SqlType = SqlType.Int;
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = @"ST_Nodes";
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class CaptionColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Caption;
                static private bool IsThisPrimaryKey(String name) {
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public CaptionColumn()
                    : base(ST_LicenseOverviewNode.DBSchema.Table, DBNames.Caption, _SqlType, IsThisPrimaryKey(DBNames.Caption), GetThisForeignTableName(DBNames.Caption), IsThisRequired(DBNames.Caption)) {
                }
                static private readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = true;
            }
            [Serializable]
            public class WarningColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Warning;
                static private bool IsThisPrimaryKey(String name) {
                    // Compares the name with Id, which "Warning" never matches, so the result is
                    // _PrimaryKey, which is false.
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    // _Required is false and the column is not a key, so Warning is optional.
                    return _Required || IsThisPrimaryKey(name);
                }
                public WarningColumn()
                    : base(ST_LicenseOverviewNode.DBSchema.Table, DBNames.Warning, _SqlType, IsThisPrimaryKey(DBNames.Warning), GetThisForeignTableName(DBNames.Warning), IsThisRequired(DBNames.Warning)) {
                }
                /// <summary>
                /// Real, paired with the nullable float Warning property; optional because
                /// _Required below is false.
                /// </summary>
                static private readonly SqlType _SqlType = SqlType.Real;
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                static private readonly bool _Required = false;
            }
            [Serializable]
            public class CriticalColumn : ExtendedColumn {
                private const String _ColumnName = DBNames.Critical;
                static private bool IsThisPrimaryKey(String name) {
                    return _PrimaryKey || String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null;
                }
                static private String GetThisForeignTableName(String name) {
                    return _ForeignTableName;
                }
                static private bool IsThisRequired(String name) {
                    return _Required || IsThisPrimaryKey(name);
                }
                public CriticalColumn()
                    : base(ST_LicenseOverviewNode.DBSchema.Table, DBNames.Critical, _SqlType, IsThisPrimaryKey(DBNames.Critical), GetThisForeignTableName(DBNames.Critical), IsThisRequired(DBNames.Critical)) {
                }
                static private readonly SqlType _SqlType = SqlType.Real;
                static private readonly bool _PrimaryKey = false;
                static private readonly string _ForeignTableName = null;
                /// <summary>
                /// Optional like Warning: neither _Required nor a key flag is set, so
                /// IsThisRequired returns false.
                /// </summary>
                static private readonly bool _Required = false;
            }
        }
        #endregion DBSchema
        #region Data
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
        /// <summary>
        /// Mirrors DBSchema.Caption: VarChar(150), required, no foreign table.
        /// </summary>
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
        /// Nullable because the column is not required; null is what WarningIsNull and HasWarning
        /// test for.
        /// </summary>
        [
        DBColumn(
            Type = "Real",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = false
        ),
        Field,
        ]
        public abstract float? Warning { get; set; }
        [
        DBColumn(
            Type = "Real",
            PrimaryKey = false,
            ForeignTableName = null,
            Required = false
        ),
        Field,
        ]
        public abstract float? Critical { get; set; }
        #region Data - Extra members
        /// <summary>
        /// True when Warning holds a value; for example, 0.8f gives HasWarning true and
        /// WarningIsNull false, and null gives the reverse.
        /// </summary>
        [Browsable(false)]
        public bool HasWarning { get { return !WarningIsNull; } }
        [Browsable(false)]
        public bool WarningIsNull { get { return !Warning.HasValue; } }
        /// <summary>
        /// Same pair for Critical: CriticalIsNull is true only when Critical has no value, and
        /// HasCritical is its negation.
        /// </summary>
        [Browsable(false)]
        public bool HasCritical { get { return !CriticalIsNull; } }
        [Browsable(false)]
        public bool CriticalIsNull { get { return !Critical.HasValue; } }
        #endregion
        #endregion
        #region Equality overrides
        public override bool Equals(Object obj) {
            // Null or a different type fails the as cast and yields false.
            ST_LicenseOverviewNode item = obj as ST_LicenseOverviewNode;
            if (item == null) return false;
            // The nullable floats box to null when empty, so two missing values compare equal and
            // a missing value never equals a present one; present values compare with
            // float.Equals, which counts NaN as equal to NaN.
            return
                Object.Equals(item.Id, Id) &&
                Object.Equals(item.Caption, Caption) &&
                Object.Equals(item.Warning, Warning) &&
                Object.Equals(item.Critical, Critical);
        }
        /// <summary>
        /// Hashes only Id, consistent with Equals because equal objects share Id; Id should stay
        /// fixed while the object is in a hashed collection.
        /// </summary>
        public override int GetHashCode() {
            return Id.GetHashCode();
        }
        #endregion
    }
}
