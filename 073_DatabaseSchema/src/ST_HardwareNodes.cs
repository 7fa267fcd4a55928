namespace DatabaseSchema {
    /// <summary>
    /// Server Tree Hardware Nodes abstract (associative) object that has object level accessors.  To obtain an instance to this class, use the static Factory.Instance.ST_HardwareNodes.Create() method.  To obtain a collection of this object, use the GetObjects(PropertyName, PropertyValue) method.  If an object is not found using this method, a null object or empty collection is returned.  This class is abstract because it has contructors - to instantiate the object, use the Factory as indicated.
    /// </summary>
    [global::System.Serializable,
    global::EPO.Database.Sql.Objects.DBTable("ST_HardwareNodes"),
    global::EPO.Framework.Objects.ShortTypeName("ST_HardwareNodes")]
    public abstract class ST_HardwareNodes : global::EPO.Database.Sql.Objects.DBObject<ST_HardwareNodes> {
        /// <summary>
        /// Class that defines the database names for the columns, table and schema associated with this object.
        /// </summary>
        public sealed class DBNames {
            /// <summary>
            /// Name of the containing table.
            /// </summary>
            public const string TableName = "ST_HardwareNodes";

            /// <summary>
            /// Name of the Id column.
            /// </summary>
            public const string Id = "Id";

            /// <summary>
            /// Name of the Caption column.
            /// </summary>
            public const string Caption = "Caption";

            /// <summary>
            /// Name of the Display column.
            /// </summary>
            public const string Display = "Display";

            /// <summary>
            /// Name of the Server column.
            /// </summary>
            public const string Server = "Server";

            /// <summary>
            /// Name of the HardwareHost column.
            /// </summary>
            public const string HardwareHost = "HardwareHost";

            /// <summary>
            /// Name of the Counter column.
            /// </summary>
            public const string Counter = "Counter";

            /// <summary>
            /// Name of the Units column.
            /// </summary>
            public const string Units = "Units";

            /// <summary>
            /// Name of the MessageType column.
            /// </summary>
            public const string MessageType = "MessageType";

            /// <summary>
            /// Name of the Warning column.
            /// </summary>
            public const string Warning = "Warning";

            /// <summary>
            /// Name of the Critical column.
            /// </summary>
            public const string Critical = "Critical";

            /// <summary>
            /// Name of the LowerWarning column.
            /// </summary>
            public const string LowerWarning = "LowerWarning";

            /// <summary>
            /// Name of the LowerCritical column.
            /// </summary>
            public const string LowerCritical = "LowerCritical";

            /// <summary>
            /// Name of the StatusUpdateDelay column.
            /// </summary>
            public const string StatusUpdateDelay = "StatusUpdateDelay";

            /// <summary>
            /// The private constructor leaves only the constants, which must match the live column
            /// names.
            /// </summary>
            private DBNames() { }
        }


        /// <summary>
        /// Sealed class that defines column information about this object as well as a singleton class of it's containig table.
        /// </summary>
        public sealed class DBSchema {
            /// <summary>
            /// The private constructor stops instances, so only the static members are used. Table
            /// is declared ahead of the column fields. Static initializers run in textual order, so
            /// each column constructor receives a constructed Table. Moving Table below the columns
            /// would hand them null.
            /// </summary>
            private DBSchema() { }

            /// <summary>
            /// Singleton implementation for this object's table.
            /// </summary>
            public static readonly global::EPO.Database.Sql.Queries.Table Table = new ST_HardwareNodesTable();

            /// <summary>
            /// Singleton implementation for this object's Id column.
            /// </summary>
            public static readonly IdColumn Id = new IdColumn();

            /// <summary>
            /// Singleton implementation for this object's Caption column.
            /// </summary>
            public static readonly CaptionColumn Caption = new CaptionColumn();

            /// <summary>
            /// Singleton implementation for this object's Display column.
            /// </summary>
            public static readonly DisplayColumn Display = new DisplayColumn();

            /// <summary>
            /// Singleton implementation for this object's Server column.
            /// </summary>
            public static readonly ServerColumn Server = new ServerColumn();

            /// <summary>
            /// Singleton implementation for this object's HardwareHost column.
            /// </summary>
            public static readonly HardwareHostColumn HardwareHost = new HardwareHostColumn();

            /// <summary>
            /// Singleton implementation for this object's Counter column.
            /// </summary>
            public static readonly CounterColumn Counter = new CounterColumn();

            /// <summary>
            /// Singleton implementation for this object's Units column.
            /// </summary>
            public static readonly UnitsColumn Units = new UnitsColumn();

            /// <summary>
            /// Singleton implementation for this object's MessageType column.
            /// </summary>
            public static readonly MessageTypeColumn MessageType = new MessageTypeColumn();

            /// <summary>
            /// Singleton implementation for this object's Warning column.
            /// </summary>
            public static readonly WarningColumn Warning = new WarningColumn();

            /// <summary>
            /// Singleton implementation for this object's Critical column.
            /// </summary>
            public static readonly CriticalColumn Critical = new CriticalColumn();

            /// <summary>
            /// Singleton implementation for this object's LowerWarning column.
            /// </summary>
            public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();

            /// <summary>
            /// Singleton implementation for this object's LowerCritical column.
            /// </summary>
            public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();

            /// <summary>
            /// Singleton implementation for this object's StatusUpdateDelay column.
            /// </summary>
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();


            /// <summary>
            /// Extended Table class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class ST_HardwareNodesTable : global::EPO.Database.Sql.Queries.Table {
                /// <summary>
                /// Base constructor that calls the base passing the TableName.
                /// </summary>
                public ST_HardwareNodesTable() : base("ST_HardwareNodes") { }
            }

            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class IdColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                /// <summary>
                /// This constant names the column in the constructor and in the key test. It has to
                /// match DBNames.Id and the database column.
                /// </summary>
                private const string _ColumnName = "Id";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public IdColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                /// <summary>
                /// Static readonly initializers run before the first instance is built, so the
                /// constructor above already sees this value. It must describe the same type as the
                /// DBColumn attribute on the Id property, "Int", because both describe one column.
                /// </summary>
                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = "ST_Nodes";
                private static readonly bool _Required = true;

                /// <summary>
                /// The Id column ends up neither a primary key nor optional. _PrimaryKey is false,
                /// and although the name matches "Id", the foreign table is "ST_Nodes" rather than
                /// null, so the second test fails. IsThisRequired then returns true from _Required
                /// alone. The foreign-table test is what keeps a column that references another
                /// table from being flagged as this table's own key.
                /// </summary>
                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                /// <summary>
                /// A column counts as required if it is marked required or if it resolves to a
                /// primary key. Clearing _Required would still leave a key column required.
                /// </summary>
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class CaptionColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "Caption";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public CaptionColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                /// <summary>
                /// The size 150 must stay equal to the "VarChar(150)" in the Caption property's
                /// DBColumn attribute, since the two describe the same column.
                /// </summary>
                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                /// <summary>
                /// The name is compared with the literal "Id", ignoring case, so for "Caption" the
                /// second test never matches. The result is simply _PrimaryKey, which is false. The
                /// same pattern repeats in every non-Id column below.
                /// </summary>
                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class DisplayColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "Display";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public DisplayColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                /// <summary>
                /// The size 50 must hold every eHardwareDisplay name written by the HardwareDisplay
                /// setter. The longest, "OverallHealth", is 13 characters.
                /// </summary>
                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class ServerColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "Server";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public ServerColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class HardwareHostColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "HardwareHost";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public HardwareHostColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class CounterColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "Counter";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public CounterColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                /// <summary>
                /// Counter is the widest text column, at 200 characters, and it is required.
                /// </summary>
                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.VarChar.ChangeSize(200);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class UnitsColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "Units";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public UnitsColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                /// <summary>
                /// Units is the only optional text column. HasUnits treats an empty string the same
                /// as null, so storing "" reads back as having no units.
                /// </summary>
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class MessageTypeColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "MessageType";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public MessageTypeColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                /// <summary>
                /// MessageType holds the names of eHardwareMessageType, "Status" or "Number", and
                /// is required. An empty value would make the HardwareMessageType getter throw.
                /// </summary>
                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class WarningColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "Warning";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public WarningColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                /// <summary>
                /// Real maps to the float? Warning property, and with _Required false a database
                /// null becomes a float? with no value. The same holds for Critical, LowerWarning
                /// and LowerCritical.
                /// </summary>
                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class CriticalColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "Critical";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public CriticalColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class LowerWarningColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "LowerWarning";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public LowerWarningColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class LowerCriticalColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "LowerCritical";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public LowerCriticalColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
            /// <summary>
            /// Extended Column class that adds constants to the base class that define the database naming.
            /// </summary>
            [global::System.Serializable]
            public class StatusUpdateDelayColumn : global::EPO.Database.Sql.Objects.ExtendedColumn {
                private const string _ColumnName = "StatusUpdateDelay";
                /// <summary>
                /// Main constructor that calls the base passing the Table, Name, SqlType, PrimaryKey, ForeignTableName and Required.
                /// </summary>
                public StatusUpdateDelayColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }

                /// <summary>
                /// StatusUpdateDelay is an optional Int, read as int?. A missing value leaves
                /// HasStatusUpdateDelay false rather than 0.
                /// </summary>
                private static readonly global::EPO.Database.Sql.SqlType _SqlType = global::EPO.Database.Sql.SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
                private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
                private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
            }
        }
        /// <summary>
        /// Abstract Accessor Id for the Id aka Id field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true),
        global::EPO.Framework.Objects.Field]
        public abstract int Id { get; set; }

        /// <summary>
        /// Abstract Accessor Caption for the Caption field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true),
        global::EPO.Framework.Objects.Field]
        public abstract string Caption { get; set; }

        /// <summary>
        /// Abstract Accessor Display for the Display field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true),
        global::EPO.Framework.Objects.Field]
        public abstract string Display { get; set; }

        /// <summary>
        /// Abstract Accessor Server for the Server field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true),
        global::EPO.Framework.Objects.Field]
        public abstract string Server { get; set; }

        /// <summary>
        /// Abstract Accessor HardwareHost for the HardwareHost field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true),
        global::EPO.Framework.Objects.Field]
        public abstract string HardwareHost { get; set; }

        /// <summary>
        /// Abstract Accessor Counter for the Counter field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(200)", PrimaryKey = false, ForeignTableName = null, Required = true),
        global::EPO.Framework.Objects.Field]
        public abstract string Counter { get; set; }

        /// <summary>
        /// Abstract Accessor Units for the Units field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = false),
        global::EPO.Framework.Objects.Field]
        public abstract string Units { get; set; }

        /// <summary>
        /// Abstract Accessor MessageType for the MessageType field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true),
        global::EPO.Framework.Objects.Field]
        public abstract string MessageType { get; set; }

        /// <summary>
        /// Abstract Accessor Warning for the Warning field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false),
        global::EPO.Framework.Objects.Field]
        public abstract float? Warning { get; set; }

        /// <summary>
        /// Abstract Accessor Critical for the Critical field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false),
        global::EPO.Framework.Objects.Field]
        public abstract float? Critical { get; set; }

        /// <summary>
        /// Abstract Accessor LowerWarning for the LowerWarning field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false),
        global::EPO.Framework.Objects.Field]
        public abstract float? LowerWarning { get; set; }

        /// <summary>
        /// Abstract Accessor LowerCritical for the LowerCritical field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false),
        global::EPO.Framework.Objects.Field]
        public abstract float? LowerCritical { get; set; }

        /// <summary>
        /// Abstract Accessor StatusUpdateDelay for the StatusUpdateDelay field that allows the Get() and Set().  Use the static Factory.Create() to instantiate.
        /// </summary>
        [global::EPO.Database.Sql.Objects.DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false),
        global::EPO.Framework.Objects.Field]
        public abstract int? StatusUpdateDelay { get; set; }


        /// <summary>
        /// Enumerated Accessor HardwareDisplay for the Display field that enumerates the collection of (defined in the ST_HardwareNodesDisplayValues(view)) values.
        /// </summary>
        public eHardwareDisplay HardwareDisplay {
            // Enum.Parse here is case-sensitive. A null Display throws ArgumentNullException, and
            // empty or unknown text throws ArgumentException. A numeric string such as "2" also
            // parses, giving OverallHealth.
            get { return (eHardwareDisplay)global::System.Enum.Parse(typeof(eHardwareDisplay), Display); }
            // ToString writes the member name, for example "Combined", so the column stores names
            // rather than numbers.
            set { Display = value.ToString(); }
        }
        /// <summary>
        /// Enumerated Accessor HardwareMessageType for the MessageType field that enumerates the collection of (defined in the ST_HardwareNodesMessageTypeValues(view)) values.
        /// </summary>
        public eHardwareMessageType HardwareMessageType {
            // The parse is case-sensitive, with the same rules as Display. "status" in lower case
            // throws, while "Status" parses.
            get { return (eHardwareMessageType)global::System.Enum.Parse(typeof(eHardwareMessageType), MessageType); }
            // The member name is stored, so the text always parses back to the same value.
            set { MessageType = value.ToString(); }
        }

        /// <summary>
        /// Enumerated value for HardwareDisplay.
        /// </summary>
        public enum eHardwareDisplay {
            /// <summary>
            /// Rows store these names as text, so renaming a member makes existing rows fail to
            /// parse. Reordering members changes the numbers that numeric strings parse to.
            /// </summary>
            State,
            Health,
            OverallHealth,
            Combined,
        }
        /// <summary>
        /// Enumerated value for HardwareMessageType.
        /// </summary>
        public enum eHardwareMessageType {
            /// <summary>
            /// The names are stored as text in MessageType. A rename would leave older rows
            /// unreadable through HardwareMessageType.
            /// </summary>
            Status,
            Number,
        }

        /// <summary>
        /// Changed method for the HardwareDisplay property.
        /// </summary>
        protected void ChangedHardwareDisplay() { NotifyPropertyChanged("HardwareDisplay"); }
        /// <summary>
        /// Changed method for the HardwareMessageType property.
        /// </summary>
        protected void ChangedHardwareMessageType() { NotifyPropertyChanged("HardwareMessageType"); }

        /// <summary>
        /// Boolean that determines if Units has a value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool HasUnits { get { return !UnitsIsNull; } }
        /// <summary>
        /// Boolean that determines if Units is null.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool UnitsIsNull { get { return global::System.String.IsNullOrEmpty(Units); } }

        /// <summary>
        /// Boolean that determines if Warning has a value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool HasWarning { get { return !WarningIsNull; } }
        /// <summary>
        /// Boolean that determines if Warning is null.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool WarningIsNull { get { return !Warning.HasValue; } }

        /// <summary>
        /// Boolean that determines if Critical has a value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool HasCritical { get { return !CriticalIsNull; } }
        /// <summary>
        /// Boolean that determines if Critical is null.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool CriticalIsNull { get { return !Critical.HasValue; } }

        /// <summary>
        /// Boolean that determines if LowerWarning has a value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool HasLowerWarning { get { return !LowerWarningIsNull; } }
        /// <summary>
        /// Boolean that determines if LowerWarning is null.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool LowerWarningIsNull { get { return !LowerWarning.HasValue; } }

        /// <summary>
        /// Boolean that determines if LowerCritical has a value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool HasLowerCritical { get { return !LowerCriticalIsNull; } }
        /// <summary>
        /// Boolean that determines if LowerCritical is null.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool LowerCriticalIsNull { get { return !LowerCritical.HasValue; } }

        /// <summary>
        /// Boolean that determines if StatusUpdateDelay has a value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }
        /// <summary>
        /// Boolean that determines if StatusUpdateDelay is null.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }


        /// <summary>
        /// Overridden Equals method.
        /// </summary>
        public override bool Equals(object obj) {
            // as gives null for null or any type outside this hierarchy, so Equals returns false
            // rather than throwing. Any subclass instance with the same field values compares
            // equal.
            ST_HardwareNodes cObj = obj as ST_HardwareNodes;
            // Every field takes part, not just Id, so two objects with the same Id but a different
            // Caption are unequal. object.Equals treats two nulls as equal and compares strings
            // ordinally with case. Boxed floats use Single.Equals, so a NaN threshold equals NaN.
            return !object.ReferenceEquals(cObj, null) &&
                   object.Equals(cObj.Id, this.Id) &&
                   object.Equals(cObj.Caption, this.Caption) &&
                   object.Equals(cObj.Display, this.Display) &&
                   object.Equals(cObj.Server, this.Server) &&
                   object.Equals(cObj.HardwareHost, this.HardwareHost) &&
                   object.Equals(cObj.Counter, this.Counter) &&
                   object.Equals(cObj.Units, this.Units) &&
                   object.Equals(cObj.MessageType, this.MessageType) &&
                   object.Equals(cObj.Warning, this.Warning) &&
                   object.Equals(cObj.Critical, this.Critical) &&
                   object.Equals(cObj.LowerWarning, this.LowerWarning) &&
                   object.Equals(cObj.LowerCritical, this.LowerCritical) &&
                   object.Equals(cObj.StatusUpdateDelay, this.StatusUpdateDelay);
        }

        /// <summary>
        /// Overridden GetHashCode method.
        /// </summary>
        public override int GetHashCode() { return Id.GetHashCode(); }
    }
}
