/*
 * Maps one row of the ST_WindowsPerfCNodes table to an abstract persisted object and also
 * publishes a static description of the same table for building queries. The abstract properties
 * carry DBColumn attributes with each column's SQL type, nullability and, for Id, the ST_Nodes
 * reference. The nested DBSchema class builds one ExtendedColumn per property from the shared
 * DBSchema.Table and the same type and flags. The Has/IsNull helpers turn the optional columns
 * into booleans, Equals compares all ten values, and DBNames holds the plain column name strings;
 * each column is described twice, so edits must touch both places.
 */
using EPO.Database.Sql.Objects;

namespace DatabaseSchema
{
    #region ST_WindowsPerfCNodes

    /// <summary>
    /// The class is abstract and its constructor is protected, so concrete instances come from a
    /// derived type. The table name appears in the DBTable and ShortTypeName attributes, in
    /// DBNames.TableName and in the schema table constructor, so a rename must change all four.
    /// </summary>
    [System.Serializable]
    [DBTable("ST_WindowsPerfCNodes")]
    [EPO.Framework.Objects.ShortTypeName("ST_WindowsPerfCNodes")]
    public abstract class ST_WindowsPerfCNodes : DBObject<ST_WindowsPerfCNodes> 
    {
        #region Fields

        /// <summary>
        /// Id is a required Int column whose foreign table is ST_Nodes, and PrimaryKey is false.
        /// IdColumn in DBSchema computes the same three flags, so the attribute and that class must
        /// stay in agreement.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
        [EPO.Framework.Objects.Field]
        public abstract int Id
        {
            // The accessors are abstract, so storing the value is left to the concrete derived
            // type.
            get;
            set;
        }

        /// <summary>
        /// Caption is a required VarChar(150). CaptionColumn repeats the same size through
        /// ChangeSize(150).
        /// </summary>
        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [EPO.Framework.Objects.Field]
        public abstract string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// Device is a required VarChar(50), the same size that DeviceColumn declares.
        /// </summary>
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [EPO.Framework.Objects.Field]
        public abstract string Device
        {
            get;
            set;
        }

        /// <summary>
        /// Counter is the widest text column, a required VarChar(200), and CounterColumn matches
        /// it.
        /// </summary>
        [DBColumn(Type = "VarChar(200)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [EPO.Framework.Objects.Field]
        public abstract string Counter
        {
            get;
            set;
        }

        /// <summary>
        /// Units is optional, so the property may be null. UnitsIsNull also treats an empty string
        /// as missing.
        /// </summary>
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [EPO.Framework.Objects.Field]
        public abstract string Units
        {
            get;
            set;
        }

        /// <summary>
        /// Warning maps the SQL Real column to float?. A null here is what WarningIsNull and
        /// HasWarning test for.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [EPO.Framework.Objects.Field]
        public abstract float? Warning
        {
            get;
            set;
        }

        /// <summary>
        /// Critical, like the other three thresholds, is an optional Real with no foreign table,
        /// and each has its own IsNull/Has pair below.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [EPO.Framework.Objects.Field]
        public abstract float? Critical
        {
            get;
            set;
        }

        /// <summary>
        /// LowerWarning is optional. Nothing in this class checks its value against Warning or the
        /// other thresholds.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [EPO.Framework.Objects.Field]
        public abstract float? LowerWarning
        {
            get;
            set;
        }

        /// <summary>
        /// LowerCritical is an optional Real. A null value makes LowerCriticalIsNull true and
        /// HasLowerCritical false.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [EPO.Framework.Objects.Field]
        public abstract float? LowerCritical
        {
            get;
            set;
        }

        /// <summary>
        /// StatusUpdateDelay is the only optional Int column. It is exposed as int? so that an
        /// absent value stays distinct from 0.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [EPO.Framework.Objects.Field]
        public abstract int? StatusUpdateDelay
        {
            get;
            set;
        }
        #endregion

        #region HasFields
        /// <summary>
        /// Browsable(false) keeps these computed flags out of property grids. Each Has property is
        /// simply the negation of its IsNull partner.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasUnits
        {
            get { return !UnitsIsNull; }
        }

        /// <summary>
        /// This uses string.IsNullOrEmpty, so Units = "" reports null even though an empty string
        /// is a real value. The float and int helpers below test only HasValue, where 0 counts as
        /// present.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool UnitsIsNull
        {
            get { return string.IsNullOrEmpty(Units); }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasWarning
        {
            get { return !WarningIsNull; }
        }

        /// <summary>
        /// Example: Warning = 0f gives WarningIsNull false and HasWarning true. Only a null Warning
        /// makes this true.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool WarningIsNull
        {
            get { return !Warning.HasValue; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasCritical
        {
            get { return !CriticalIsNull; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool CriticalIsNull
        {
            get { return !Critical.HasValue; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasLowerWarning
        {
            get { return !LowerWarningIsNull; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool LowerWarningIsNull
        {
            get { return !LowerWarning.HasValue; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasLowerCritical
        {
            get { return !LowerCriticalIsNull; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool LowerCriticalIsNull
        {
            get { return !LowerCritical.HasValue; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasStatusUpdateDelay
        {
            get { return !StatusUpdateDelayIsNull; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool StatusUpdateDelayIsNull
        {
            // A StatusUpdateDelay of 0 still counts as set; only null makes this true.
            get { return !StatusUpdateDelay.HasValue; }
        }
        #endregion

        #region Object Overrides
        /// <summary>
        /// Two objects are equal when the other one is an ST_WindowsPerfCNodes and all ten mapped
        /// values match. Any derived type passes the as cast, while null or any other type gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ST_WindowsPerfCNodes item = obj as ST_WindowsPerfCNodes;
            if (item == null)
                return false;

            // The static object.Equals handles null on either side. Two null Units or two null
            // thresholds therefore match, but null against a value does not. Nullable values are
            // boxed and compared by their own Equals, and strings compare ordinally and
            // case-sensitively.
            return object.Equals(item.Id, Id) 
                    && object.Equals(item.Caption, Caption) 
                    && object.Equals(item.Device, Device)
                    && object.Equals(item.Counter, Counter)
                    && object.Equals(item.Units, Units)
                    && object.Equals(item.Warning, Warning)
                    && object.Equals(item.Critical, Critical)
                    && object.Equals(item.LowerWarning, LowerWarning)
                    && object.Equals(item.LowerCritical, LowerCritical)
                    && object.Equals(item.StatusUpdateDelay, StatusUpdateDelay);
        }

        /// <exclude/>
        public override int GetHashCode()
        {
            // Hashing on Id alone stays consistent with Equals, because equal objects always share
            // an Id. Rows with the same Id but different other values just collide. Id has a
            // public setter, so keep it unchanged while the object sits in a hashed collection.
            return Id.GetHashCode();
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor is protected and takes no parameters, so only derived types can create
        /// instances, and the DBObject base constructor runs first.
        /// </summary>
        protected ST_WindowsPerfCNodes() : base() { }
        #endregion

        #region DB Names
        /// <summary>
        /// Column names are held as constants, so they work in attributes, switch labels and
        /// queries without an instance. Each value equals the matching _ColumnName in DBSchema.
        /// </summary>
        public sealed class DBNames
        {
            public const string TableName = "ST_WindowsPerfCNodes";

            public const string Id = "Id";
            public const string Caption = "Caption";
            public const string Device = "Device";
            public const string Counter = "Counter";
            public const string Units = "Units";
            public const string Warning = "Warning";
            public const string Critical = "Critical";
            public const string LowerWarning = "LowerWarning";
            public const string LowerCritical = "LowerCritical";
            public const string StatusUpdateDelay = "StatusUpdateDelay";

            /// <summary>
            /// The private constructor keeps DBNames a pure holder of constants that cannot be
            /// instantiated.
            /// </summary>
            private DBNames() { }
        }
        #endregion

        #region DBSchema

        /// <exclude/>
        public sealed class DBSchema
        {
            #region Constructors
            /// <summary>
            /// DBSchema only holds static members. Its Table field is declared before every column
            /// field, and static initializers run in textual order, so each column constructor
            /// below sees a non-null DBSchema.Table. Moving Table after a column field would hand
            /// that column a null table.
            /// </summary>
            private DBSchema()
            {

            }
            #endregion

            /// <exclude/>
            public static readonly EPO.Database.Sql.Queries.Table Table = new ST_WindowsPerfCNodesTable();

            /// <exclude/>
            [System.Serializable]
            public class ST_WindowsPerfCNodesTable: EPO.Database.Sql.Queries.Table
            {
                /// <summary>
                /// This passes the table name to the Table base. The literal must match the DBTable
                /// attribute and DBNames.TableName.
                /// </summary>
                public ST_WindowsPerfCNodesTable() : base("ST_WindowsPerfCNodes")
                {

                }
            }

            /// <exclude/>
            public static readonly IdColumn Id = new IdColumn();
            /// <exclude/>
            [System.Serializable]
            public class IdColumn: ExtendedColumn
            {
                /// <summary>
                /// These five values feed the ExtendedColumn constructor. A class's constants and
                /// static readonly fields are ready before its first instance constructor runs.
                /// </summary>
                private const string _ColumnName = "Id";
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                /// <summary>
                /// Having ST_Nodes as the foreign table is what stops IsThisPrimaryKey from
                /// treating Id as the key.
                /// </summary>
                private static readonly string _ForeignTableName = "ST_Nodes";
                private static readonly bool _Required = true;

                /// <summary>
                /// &amp;&amp; binds tighter than ||, so this reads as _PrimaryKey || (name equals
                /// Id ignoring case &amp;&amp; no foreign table). For Id, false || (true &amp;&amp;
                /// "ST_Nodes" == null) gives false, so Id is not passed as a primary key.
                /// </summary>
                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
                }

                /// <summary>
                /// The name argument is ignored, and every call returns the constant.
                /// </summary>
                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                /// <summary>
                /// A primary key is always required. Here _Required is already true, so the result
                /// is true whatever IsThisPrimaryKey returns.
                /// </summary>
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                /// <summary>
                /// The arguments go in the order table, name, SQL type, primary key flag, foreign
                /// table, required flag.
                /// </summary>
                public IdColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly CaptionColumn Caption = new CaptionColumn();
            /// <exclude/>
            [System.Serializable]
            public class CaptionColumn: ExtendedColumn
            {
                private const string _ColumnName = "Caption";
                /// <summary>
                /// The type is sized with ChangeSize(150) to match the VarChar(150) on the Caption
                /// property.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name)
                {
                    // This compares against the literal "Id", not the column's own name. With name
                    // "Caption" the comparison fails, so the result is just _PrimaryKey, which is
                    // false.
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    // _Required is true, so Caption is passed as required.
                    return _Required || IsThisPrimaryKey(name);
                }

                public CaptionColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly DeviceColumn Device = new DeviceColumn();
            /// <exclude/>
            [System.Serializable]
            public class DeviceColumn: ExtendedColumn
            {
                private const string _ColumnName = "Device";
                /// <summary>
                /// The type is sized 50, matching the VarChar(50) attribute on Device.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name)
                {
                    // "Device" never matches "Id", so only _PrimaryKey decides, and the result is
                    // false.
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public DeviceColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly CounterColumn Counter = new CounterColumn();
            /// <exclude/>
            [System.Serializable]
            public class CounterColumn: ExtendedColumn
            {
                private const string _ColumnName = "Counter";
                /// <summary>
                /// The type is sized 200 to match the attribute on Counter.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(200);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public CounterColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly UnitsColumn Units = new UnitsColumn();
            /// <exclude/>
            [System.Serializable]
            public class UnitsColumn: ExtendedColumn
            {
                private const string _ColumnName = "Units";
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                /// <summary>
                /// Units is the only optional text column, so _Required is false.
                /// </summary>
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    // This evaluates false || IsThisPrimaryKey("Units"), which is false, so Units
                    // is passed as not required.
                    return _Required || IsThisPrimaryKey(name);
                }

                public UnitsColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly WarningColumn Warning = new WarningColumn();
            /// <exclude/>
            [System.Serializable]
            public class WarningColumn: ExtendedColumn
            {
                private const string _ColumnName = "Warning";
                /// <summary>
                /// Real matches the float? type of the Warning property.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    // _Required is false and "Warning" does not match "Id", so Warning is passed
                    // as optional.
                    return _Required || IsThisPrimaryKey(name);
                }

                public WarningColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly CriticalColumn Critical = new CriticalColumn();
            /// <exclude/>
            [System.Serializable]
            public class CriticalColumn: ExtendedColumn
            {
                private const string _ColumnName = "Critical";
                /// <summary>
                /// Critical uses the same Real type and optional flags as the other threshold
                /// columns.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public CriticalColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();
            /// <exclude/>
            [System.Serializable]
            public class LowerWarningColumn: ExtendedColumn
            {
                private const string _ColumnName = "LowerWarning";
                /// <summary>
                /// LowerWarning is another optional Real with no foreign table.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public LowerWarningColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();
            /// <exclude/>
            [System.Serializable]
            public class LowerCriticalColumn: ExtendedColumn
            {
                private const string _ColumnName = "LowerCritical";
                /// <summary>
                /// LowerCritical is an optional Real, set up the same way as LowerWarning.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public LowerCriticalColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
            /// <exclude/>
            [System.Serializable]
            public class StatusUpdateDelayColumn: ExtendedColumn
            {
                private const string _ColumnName = "StatusUpdateDelay";
                /// <summary>
                /// Int matches the int? StatusUpdateDelay property. Because the column is optional,
                /// it is passed as not required.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public StatusUpdateDelayColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
        }
        #endregion
    }

    #endregion
}
