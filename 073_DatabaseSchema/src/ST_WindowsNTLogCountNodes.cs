/*
 * Maps rows of the ST_WindowsNTLogCountNodes table onto an abstract object. DBNames holds the
 * column names as constants. DBSchema builds one Table instance and one ExtendedColumn instance
 * per column, and the abstract properties carry DBColumn attributes that repeat the same type,
 * key, foreign-table and required settings. Each column class works out its primary-key and
 * required flags from its own constants before handing them to the ExtendedColumn base
 * constructor. The optional threshold and delay columns get Has/IsNull helper properties. Equals
 * compares all nine mapped values, while the hash uses Id alone.
 */
using System;

using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema {
  /// <summary>
  /// The class is abstract, so real instances are derived types that implement the properties
  /// declared here; this class supplies the mapping attributes, the shared schema objects and value
  /// equality.
  /// </summary>
  [Serializable()]
  [DBTable("ST_WindowsNTLogCountNodes")]
  [ShortTypeName("ST_WindowsNTLogCountNodes")]
  public abstract class ST_WindowsNTLogCountNodes
    : DBObject<ST_WindowsNTLogCountNodes> {

    #region internal database schema

    /// <summary>
    /// Column names as compile-time constants. The private constructor stops anyone creating an
    /// instance, so the class is only a holder. TableName is the string the schema's table class
    /// passes to its base.
    /// </summary>
    public sealed class DBNames {
      public const string TableName = "ST_WindowsNTLogCountNodes";
      public const string Id = "Id";
      public const string Caption = "Caption";
      public const string Device = "Device";
      public const string DataKey = "DataKey";
      public const string Warning = "Warning";
      public const string Critical = "Critical";
      public const string LowerWarning = "LowerWarning";
      public const string LowerCritical = "LowerCritical";
      public const string StatusUpdateDelay = "StatusUpdateDelay";
      private DBNames() { }
    }

    /// <summary>
    /// Holds the static schema objects shared by every user of this type. Static field initializers
    /// run in the order written, so Table is assigned before the column fields below it are
    /// created. Each column constructor passes Table to its base, so moving Table below them would
    /// hand null to those constructors.
    /// </summary>
    public sealed class DBSchema {
      private DBSchema() { }
      [Serializable()]
      public class ST_WindowsNTLogCountNodesTable : Table {
        /// <summary>
        /// Takes its name from DBNames.TableName, so the schema table and the name constants always
        /// give the same string.
        /// </summary>
        public ST_WindowsNTLogCountNodesTable() : base(DBNames.TableName) { }
      }
      public static readonly Table Table = new ST_WindowsNTLogCountNodesTable();

      /// <summary>
      /// Id is not this table's primary key. _PrimaryKey is false, and because _ForeignTableName is
      /// "ST_Nodes" rather than null, the name test fails on its second half. Trace:
      /// IsThisPrimaryKey("Id") = false || (true &amp;&amp; false) = false, and
      /// IsThisRequired("Id") = true || false = true. The base therefore receives a required Int
      /// column that references ST_Nodes.
      /// </summary>
      [Serializable()]
      public class IdColumn : ExtendedColumn {
        private const string _ColumnName = "Id";
        private static readonly SqlType _SqlType = SqlType.Int;
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = "ST_Nodes";
        private static readonly bool _Required = true;
        /// <summary>
        /// A column counts as a primary key when it is flagged as one, or when its name equals the
        /// column name ignoring case (the third argument, true) and it references no foreign table.
        /// </summary>
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        /// <summary>
        /// Forces any primary key to be required, whatever _Required says.
        /// </summary>
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public IdColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      /// <summary>
      /// Created once during DBSchema's static initialization; callers read this one shared
      /// instance.
      /// </summary>
      public static readonly IdColumn Id = new IdColumn();

      /// <summary>
      /// A required VarChar(150) column. The key test compares against the literal "Id", which
      /// "Caption" never matches, so IsThisPrimaryKey yields false and the required flag comes from
      /// _Required alone.
      /// </summary>
      [Serializable()]
      public class CaptionColumn : ExtendedColumn {
        private const string _ColumnName = "Caption";
        private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = null;
        private static readonly bool _Required = true;
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public CaptionColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      public static readonly CaptionColumn Caption = new CaptionColumn();

      /// <summary>
      /// Same pattern as Caption, but with a VarChar size of 50. It is required, not a key, and has
      /// no foreign table.
      /// </summary>
      [Serializable()]
      public class DeviceColumn : ExtendedColumn {
        private const string _ColumnName = "Device";
        private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = null;
        private static readonly bool _Required = true;
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public DeviceColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      public static readonly DeviceColumn Device = new DeviceColumn();

      /// <summary>
      /// A required VarChar(150) column. The same column in ST_WindowsNTLogNodes is optional
      /// instead.
      /// </summary>
      [Serializable()]
      public class DataKeyColumn : ExtendedColumn {
        private const string _ColumnName = "DataKey";
        private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = null;
        private static readonly bool _Required = true;
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public DataKeyColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      public static readonly DataKeyColumn DataKey = new DataKeyColumn();

      /// <summary>
      /// An optional Real column, so a row may hold no value, and the matching property is
      /// Nullable&lt;float&gt;. With _Required false and no key match, IsThisRequired("Warning") =
      /// false || false = false.
      /// </summary>
      [Serializable()]
      public class WarningColumn : ExtendedColumn {
        private const string _ColumnName = "Warning";
        private static readonly SqlType _SqlType = SqlType.Real;
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = null;
        private static readonly bool _Required = false;
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public WarningColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      public static readonly WarningColumn Warning = new WarningColumn();

      /// <summary>
      /// Same settings as Warning: an optional Real column with no foreign table.
      /// </summary>
      [Serializable()]
      public class CriticalColumn : ExtendedColumn {
        private const string _ColumnName = "Critical";
        private static readonly SqlType _SqlType = SqlType.Real;
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = null;
        private static readonly bool _Required = false;
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public CriticalColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      public static readonly CriticalColumn Critical = new CriticalColumn();

      /// <summary>
      /// Another optional Real column, built the same way as Warning and Critical.
      /// </summary>
      [Serializable()]
      public class LowerWarningColumn : ExtendedColumn {
        private const string _ColumnName = "LowerWarning";
        private static readonly SqlType _SqlType = SqlType.Real;
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = null;
        private static readonly bool _Required = false;
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public LowerWarningColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();

      /// <summary>
      /// Optional Real, matching the other three threshold columns.
      /// </summary>
      [Serializable()]
      public class LowerCriticalColumn : ExtendedColumn {
        private const string _ColumnName = "LowerCritical";
        private static readonly SqlType _SqlType = SqlType.Real;
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = null;
        private static readonly bool _Required = false;
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public LowerCriticalColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();

      /// <summary>
      /// An optional Int column. Its property is Nullable&lt;int&gt;, so a missing value reads as
      /// no value rather than 0.
      /// </summary>
      [Serializable()]
      public class StatusUpdateDelayColumn : ExtendedColumn {
        private const string _ColumnName = "StatusUpdateDelay";
        private static readonly SqlType _SqlType = SqlType.Int;
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = null;
        private static readonly bool _Required = false;
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        private static bool IsThisRequired(string name) {
          return _Required || IsThisPrimaryKey(name);
        }
        public StatusUpdateDelayColumn() : base(
          Table,
          _ColumnName,
          _SqlType,
          IsThisPrimaryKey(_ColumnName),
          GetThisForeignTableName(_ColumnName),
          IsThisRequired(_ColumnName)
        ) { }
      }
      public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
    }

    #endregion

    #region extended properties

    /// <summary>
    /// The DBColumn settings on each property repeat those of the matching DBSchema column class,
    /// for example "VarChar(150)" against VarChar.ChangeSize(150). A change to one has to be
    /// carried to the other, or the two descriptions will disagree.
    /// </summary>
    [FieldAttribute()]
    [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
    public abstract int Id { get; set; }

    [FieldAttribute()]
    [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
    public abstract string Caption { get; set; }

    [FieldAttribute()]
    [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
    public abstract string Device { get; set; }

    [FieldAttribute()]
    [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
    public abstract string DataKey { get; set; }

    /// <summary>
    /// Optional Real columns map to Nullable&lt;float&gt;, which keeps a row with no threshold
    /// distinct from a row whose threshold is 0.
    /// </summary>
    [FieldAttribute()]
    [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
    public abstract Nullable<float> Warning { get; set; }

    [FieldAttribute()]
    [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
    public abstract Nullable<float> Critical { get; set; }

    [FieldAttribute()]
    [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
    public abstract Nullable<float> LowerWarning { get; set; }

    [FieldAttribute()]
    [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
    public abstract Nullable<float> LowerCritical { get; set; }

    [FieldAttribute()]
    [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
    public abstract Nullable<int> StatusUpdateDelay { get; set; }

    /// <summary>
    /// Each HasX is the negation of XIsNull, which reads the Nullable's HasValue. For example,
    /// Warning = 0f gives HasWarning true, and Warning = null gives false. Browsable(false) keeps
    /// these derived flags out of property grids.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public bool HasWarning { get { return !WarningIsNull; } }
    [System.ComponentModel.Browsable(false)]
    public bool WarningIsNull { get { return !Warning.HasValue; } }

    [System.ComponentModel.Browsable(false)]
    public bool HasCritical { get { return !CriticalIsNull; } }
    [System.ComponentModel.Browsable(false)]
    public bool CriticalIsNull { get { return !Critical.HasValue; } }

    [System.ComponentModel.Browsable(false)]
    public bool HasLowerWarning { get { return !LowerWarningIsNull; } }
    [System.ComponentModel.Browsable(false)]
    public bool LowerWarningIsNull { get { return !LowerWarning.HasValue; } }

    [System.ComponentModel.Browsable(false)]
    public bool HasLowerCritical { get { return !LowerCriticalIsNull; } }
    [System.ComponentModel.Browsable(false)]
    public bool LowerCriticalIsNull { get { return !LowerCritical.HasValue; } }

    [System.ComponentModel.Browsable(false)]
    public bool HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }
    [System.ComponentModel.Browsable(false)]
    public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }

    #endregion

    /// <summary>
    /// The "as" cast yields null for a null argument or an unrelated type, and the method returns
    /// false. Any type derived from this class passes the cast. object.Equals handles null on
    /// either side, and an empty Nullable boxes to null. So two objects that both lack Warning
    /// match on that field, while Warning 1.5 against null does not.
    /// </summary>
    public override bool Equals(object obj) {
      var compareTo = obj as ST_WindowsNTLogCountNodes;
      if (compareTo == null) {
        return false;
      } else
        return (object.Equals(compareTo.Id, Id)
            && object.Equals(compareTo.Caption, Caption)
            && object.Equals(compareTo.Device, Device)
            && object.Equals(compareTo.DataKey, DataKey)
            && object.Equals(compareTo.Warning, Warning)
            && object.Equals(compareTo.Critical, Critical)
            && object.Equals(compareTo.LowerWarning, LowerWarning)
            && object.Equals(compareTo.LowerCritical, LowerCritical)
            && object.Equals(compareTo.StatusUpdateDelay, StatusUpdateDelay)
          );
    }

    /// <summary>
    /// This hash is derived from Id, one of the nine fields that Equals compares.
    /// </summary>
    public override int GetHashCode() {
      // Objects that are equal under Equals share Id, so they share this hash. Unequal objects
      // with the same Id simply collide. Changing Id on an object already held in a hash-based
      // collection changes its hash, so the collection will no longer find it.
      return Id.GetHashCode();
    }

  }
}
