/*
 * Maps the ST_CommonExternalNodes table onto an abstract record class for the database layer.
 * DBNames holds the column names as constants. DBSchema builds one Table object and one
 * ExtendedColumn object per column, and each column passes its SQL type, key flag, foreign table
 * and required flag to the base constructor. The abstract properties carry DBColumn attributes
 * that repeat the same metadata, so a change to a column must be made in both places. Helper
 * properties report which optional columns hold no value. Equals compares all twelve columns,
 * while GetHashCode uses only Id.
 */
using System;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema
{
    /// <summary>
    /// The class is abstract and has only a protected constructor, so every instance comes from a
    /// subclass that supplies storage for the abstract properties. The DBTable and ShortTypeName
    /// attributes both carry the table name, which matches DBNames.TableName.
    /// </summary>
    [Serializable]
    [DBTable("ST_CommonExternalNodes")]
    [ShortTypeName("ST_CommonExternalNodes")]
    public abstract class ST_CommonExternalNodes : DBObject<ST_CommonExternalNodes>
    {
        #region Column Information
        /// <summary>
        /// Column names as compile-time constants, for code that refers to a column by name; the
        /// private constructor keeps the class from being instantiated.
        /// </summary>
        public sealed class DBNames
        {
            /// <summary>
            /// Must stay equal to the string passed to the ST_CommonExternalNodesTable base
            /// constructor and to the DBTable attribute, or name lookups and schema objects point
            /// at different tables.
            /// </summary>
            public const string TableName = "ST_CommonExternalNodes";
            /// <summary>
            /// Each constant below equals the _ColumnName of the matching column class in DBSchema;
            /// renaming one without the other splits lookups by name from the schema objects.
            /// </summary>
            public const string Id = "Id";
            public const string Caption = "Caption";
            public const string Units = "Units";
            public const string DataKey = "DataKey";
            public const string Device = "Device";
            public const string ShowGraph = "ShowGraph";
            public const string ShowText = "ShowText";
            public const string Warning = "Warning";
            public const string Critical = "Critical";
            public const string LowerWarning = "LowerWarning";
            public const string LowerCritical = "LowerCritical";
            public const string StatusUpdateDelay = "StatusUpdateDelay";
            private DBNames() {}
        }
        /// <summary>
        /// Describes the table to the query layer: each nested column class keeps its metadata in
        /// static fields, and the static readonly fields at the end create one shared instance of
        /// each class.
        /// </summary>
        public sealed class DBSchema
        {
            private DBSchema() {}
            [Serializable]
            public class ST_CommonExternalNodesTable : Table
            {
                /// <summary>
                /// The table class only fixes the name handed to the Table base constructor.
                /// </summary>
                public ST_CommonExternalNodesTable() : base("ST_CommonExternalNodes") { }
            }
            /// <summary>
            /// In this table Id is a required Int that refers to ST_Nodes and is not the primary
            /// key.
            /// </summary>
            [Serializable]
            public class IdColumn : ExtendedColumn
            {
                private const string _ColumnName = "Id";
                private static readonly SqlType _SqlType = SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                /// <summary>
                /// Decides the key flag from the column's own settings; the name argument is the
                /// column's own _ColumnName when called from the constructor.
                /// </summary>
                private static bool IsThisPrimaryKey(string name)
                {
                    // && binds tighter than ||, so the result is _PrimaryKey, or else (name equals
                    // Id, ignoring case, and there is no foreign table). Trace for this column:
                    // false || (true && (null == "ST_Nodes") is false) gives false, so the foreign
                    // reference keeps a column named Id from becoming the key.
                    return _PrimaryKey || 0 == string.Compare(name, _ColumnName, true) && null == GetThisForeignTableName(name);
                }
                /// <summary>
                /// This non-null foreign table is what makes IsThisPrimaryKey return false here; if
                /// it were set to null, the Id name test alone would turn this column into the key.
                /// </summary>
                private static readonly string _ForeignTableName = "ST_Nodes";
                /// <summary>
                /// The name argument is ignored; the result is always the static field.
                /// </summary>
                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static readonly bool _Required = true;
                private static bool IsThisRequired(string name)
                {
                    // A column is required if flagged or if it is the key; here true || ... gives
                    // true without evaluating the key test.
                    return _Required || IsThisPrimaryKey(name);
                }
                /// <summary>
                /// The base constructor receives the shared DBSchema.Table, so this constructor
                /// relies on Table being assigned before any column instance is made; all three
                /// computed flags come from the helpers above, evaluated with this column's own
                /// name.
                /// </summary>
                public IdColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// Caption: a required VarChar of 150 characters, neither key nor foreign reference.
            /// </summary>
            [Serializable]
            public class CaptionColumn : ExtendedColumn
            {
                private const string _ColumnName = "Caption";
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
                private static readonly bool _PrimaryKey = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    // Compares with the literal Id rather than _ColumnName; for "Caption" the
                    // comparison is non-zero, so the second clause is false and the key flag
                    // equals _PrimaryKey, which is false.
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
                public CaptionColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// Units: an optional VarChar of 100 characters.
            /// </summary>
            [Serializable]
            public class UnitsColumn : ExtendedColumn
            {
                private const string _ColumnName = "Units";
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
                /// <summary>
                /// With _Required false and the key test false, IsThisRequired("Units") returns
                /// false, so this column accepts null.
                /// </summary>
                private static readonly bool _Required = false;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public UnitsColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// DataKey: a required VarChar of 150 characters, the same size as Caption.
            /// </summary>
            [Serializable]
            public class DataKeyColumn : ExtendedColumn
            {
                private const string _ColumnName = "DataKey";
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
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
                public DataKeyColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// Device: a required VarChar of 50 characters, the shortest text column in this table.
            /// </summary>
            [Serializable]
            public class DeviceColumn : ExtendedColumn
            {
                private const string _ColumnName = "Device";
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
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
                public DeviceColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// ShowGraph: a required Boolean; its property is a plain bool, so it always carries a
            /// value.
            /// </summary>
            [Serializable]
            public class ShowGraphColumn : ExtendedColumn
            {
                private const string _ColumnName = "ShowGraph";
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
                public ShowGraphColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// ShowText: a required Boolean built the same way as ShowGraph.
            /// </summary>
            [Serializable]
            public class ShowTextColumn : ExtendedColumn
            {
                private const string _ColumnName = "ShowText";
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
                public ShowTextColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// Warning: an optional Real; null is allowed because both _Required and the key test
            /// are false.
            /// </summary>
            [Serializable]
            public class WarningColumn : ExtendedColumn
            {
                private const string _ColumnName = "Warning";
                private static readonly SqlType _SqlType = SqlType.Real;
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
                private static readonly bool _Required = false;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public WarningColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// Critical: an optional Real, with the same flags as Warning.
            /// </summary>
            [Serializable]
            public class CriticalColumn : ExtendedColumn
            {
                private const string _ColumnName = "Critical";
                private static readonly SqlType _SqlType = SqlType.Real;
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
                private static readonly bool _Required = false;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public CriticalColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// LowerWarning: an optional Real, with the same flags as Warning.
            /// </summary>
            [Serializable]
            public class LowerWarningColumn : ExtendedColumn
            {
                private const string _ColumnName = "LowerWarning";
                private static readonly SqlType _SqlType = SqlType.Real;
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
                private static readonly bool _Required = false;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public LowerWarningColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// LowerCritical: an optional Real, with the same flags as Warning.
            /// </summary>
            [Serializable]
            public class LowerCriticalColumn : ExtendedColumn
            {
                private const string _ColumnName = "LowerCritical";
                private static readonly SqlType _SqlType = SqlType.Real;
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
                private static readonly bool _Required = false;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public LowerCriticalColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// StatusUpdateDelay: an optional Int, unlike the required Int in IdColumn.
            /// </summary>
            [Serializable]
            public class StatusUpdateDelayColumn : ExtendedColumn
            {
                private const string _ColumnName = "StatusUpdateDelay";
                private static readonly SqlType _SqlType = SqlType.Int;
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
                private static readonly bool _Required = false;
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }
                public StatusUpdateDelayColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
            }
            /// <summary>
            /// Static fields initialize in textual order, so Table exists before the column
            /// instances below hand it to their base constructors; moving any column field above
            /// this line would pass null as the table.
            /// </summary>
            public static readonly Table Table = new ST_CommonExternalNodesTable();
            /// <summary>
            /// One shared instance per column, used where a query needs a column object, as
            /// ST_Trees does with another table's DBSchema column in AddWhere.
            /// </summary>
            public static readonly IdColumn Id = new IdColumn();
            public static readonly CaptionColumn Caption = new CaptionColumn();
            public static readonly UnitsColumn Units = new UnitsColumn();
            public static readonly DataKeyColumn DataKey = new DataKeyColumn();
            public static readonly DeviceColumn Device = new DeviceColumn();
            public static readonly ShowGraphColumn ShowGraph = new ShowGraphColumn();
            public static readonly ShowTextColumn ShowText = new ShowTextColumn();
            public static readonly WarningColumn Warning = new WarningColumn();
            public static readonly CriticalColumn Critical = new CriticalColumn();
            public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();
            public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
        }
        #endregion
        #region Columns
        #region Hide base property calculated property getters
        /// <summary>
        /// Browsable(false) keeps these computed flags out of System.ComponentModel property grids.
        /// Each Has property is the negation of the matching IsNull property. UnitsIsNull uses
        /// string.IsNullOrEmpty, so an empty Units string also counts as null and makes HasUnits
        /// false.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasUnits { get { return !UnitsIsNull; } }
        /// <summary>
	/// The Units in the database is null
	/// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool UnitsIsNull { get { return string.IsNullOrEmpty(Units); } }
        /// <summary>
        /// Warning and the numeric columns below test HasValue on their nullable properties, so
        /// only a missing value counts as null; a stored 0 gives HasWarning true.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasWarning { get { return !WarningIsNull; } }
        /// <summary>
	/// The Warning in the database is null
	/// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool WarningIsNull { get { return !Warning.HasValue; } }
        /// <summary>
        /// Same HasValue rule for Critical: null gives CriticalIsNull true, while any number, 0
        /// included, gives HasCritical true.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasCritical { get { return !CriticalIsNull; } }
        /// <summary>
	/// The Critical in the database is null
	/// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool CriticalIsNull { get { return !Critical.HasValue; } }
        /// <summary>
        /// Same HasValue rule for LowerWarning.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasLowerWarning { get { return !LowerWarningIsNull; } }
        /// <summary>
	/// The LowerWarning in the database is null
	/// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool LowerWarningIsNull { get { return !LowerWarning.HasValue; } }
        /// <summary>
        /// Same HasValue rule for LowerCritical.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasLowerCritical { get { return !LowerCriticalIsNull; } }
        /// <summary>
	/// The LowerCritical in the database is null
	/// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool LowerCriticalIsNull { get { return !LowerCritical.HasValue; } }
        /// <summary>
        /// StatusUpdateDelay is an int?, so the same HasValue rule applies; a delay of 0 still
        /// counts as present.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }
        /// <summary>
	/// The StatusUpdateDelay in the database is null
	/// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }
        #endregion

        #region Id
        /// <summary>
        /// Repeats IdColumn's metadata: not the key, foreign table ST_Nodes, and required, which
        /// matches the non-nullable int.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
        [Field]
        public abstract int Id { get; set; }
        #endregion
        #region Caption
        /// <summary>
        /// The type string VarChar(150) must agree with SqlType.VarChar.ChangeSize(150) in
        /// CaptionColumn.
        /// </summary>
        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract string Caption { get; set; }
        #endregion
        #region Units
        /// <summary>
        /// Optional, so null is a valid value; UnitsIsNull also treats an empty string as null.
        /// </summary>
        [DBColumn(Type = "VarChar(100)", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract string Units { get; set; }
        #endregion
        #region DataKey
        /// <summary>
        /// Required VarChar(150), matching DataKeyColumn.
        /// </summary>
        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract string DataKey { get; set; }
        #endregion
        #region Device
        /// <summary>
        /// Required VarChar(50), matching DeviceColumn.
        /// </summary>
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract string Device { get; set; }
        #endregion
        #region ShowGraph
        /// <summary>
        /// A required Boolean maps to a non-nullable bool, so the property cannot express a missing
        /// value.
        /// </summary>
        [DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract bool ShowGraph { get; set; }
        #endregion
        #region ShowText
        [DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract bool ShowText { get; set; }
        #endregion
        #region Warning
        /// <summary>
        /// An optional Real maps to float?; a null here reads back as WarningIsNull true.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract float? Warning { get; set; }
        #endregion
        #region Critical
        /// <summary>
        /// Optional Real as float?, read through CriticalIsNull and HasCritical.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract float? Critical { get; set; }
        #endregion
        #region LowerWarning
        /// <summary>
        /// Optional Real as float?, read through LowerWarningIsNull and HasLowerWarning.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract float? LowerWarning { get; set; }
        #endregion
        #region LowerCritical
        /// <summary>
        /// Optional Real as float?, read through LowerCriticalIsNull and HasLowerCritical.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract float? LowerCritical { get; set; }
        #endregion
        #region StatusUpdateDelay
        /// <summary>
        /// An optional Int maps to int?, unlike the required Id, which is a plain int.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract int? StatusUpdateDelay { get; set; }
        #endregion
        #endregion
        #region DB Schema Information
        #region Equals
        /// <summary>
        /// Returns false when obj is null or is not an ST_CommonExternalNodes, because the as cast
        /// yields null. Otherwise it compares every column through object.Equals, which boxes value
        /// types and treats two nulls as equal, so records with Warning null on both sides still
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            ST_CommonExternalNodes item = obj as ST_CommonExternalNodes;
            if (item == null) return false;
            // Stops at the first differing column; the columns are compared in DBNames order.
            return object.Equals(item.Id, this.Id) && 
                    object.Equals(item.Caption, this.Caption) && 
                    object.Equals(item.Units, this.Units) && 
                    object.Equals(item.DataKey, this.DataKey) && 
                    object.Equals(item.Device, this.Device) && 
                    object.Equals(item.ShowGraph, this.ShowGraph) && 
                    object.Equals(item.ShowText, this.ShowText) && 
                    object.Equals(item.Warning, this.Warning) && 
                    object.Equals(item.Critical, this.Critical) && 
                    object.Equals(item.LowerWarning, this.LowerWarning) && 
                    object.Equals(item.LowerCritical, this.LowerCritical) && 
                    object.Equals(item.StatusUpdateDelay, this.StatusUpdateDelay);
        }
        /// <summary>
        /// The hash comes from Id, one of the columns compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal records share Id, so they hash alike. Example: two records with Id 7 and
            // different Captions get the same hash, but Equals returns false. Changing Id on an
            // object held in a hash-based collection changes its hash.
            return Id.GetHashCode();
        }
        #endregion
        /// <summary>
        /// Protected, so only subclasses can create instances; it calls the parameterless DBObject
        /// constructor.
        /// </summary>
        protected ST_CommonExternalNodes() : base() { }
        #endregion
    }
}
