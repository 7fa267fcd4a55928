/*
 * Maps rows of ST_WindowsNTLogNodes onto an abstract object, with the same layout as the
 * count-node mapping minus its four threshold columns. DBNames gives the constant names, DBSchema
 * builds the Table and one ExtendedColumn per column, and the abstract properties carry matching
 * DBColumn attributes. Id is a required Int referencing ST_Nodes rather than a primary key, and
 * DataKey is optional here. Equals compares all five values, while the hash uses Id.
 */
using System;

using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema {
  /// <summary>
  /// Abstract: concrete derived types implement the properties declared here.
  /// </summary>
  [Serializable()]
  [DBTable("ST_WindowsNTLogNodes")]
  [ShortTypeName("ST_WindowsNTLogNodes")]
  public abstract class ST_WindowsNTLogNodes
    : DBObject<ST_WindowsNTLogNodes> {

    #region internal database schema

    /// <summary>
    /// Name constants only; the private constructor prevents instances.
    /// </summary>
    public sealed class DBNames {
      public const string TableName = "ST_WindowsNTLogNodes";
      public const string Id = "Id";
      public const string Caption = "Caption";
      public const string Device = "Device";
      public const string DataKey = "DataKey";
      public const string StatusUpdateDelay = "StatusUpdateDelay";
      private DBNames() { }
    }

    /// <summary>
    /// Static initializers run in the order written, so Table is set before the column fields that
    /// pass it to their base constructors. Declaring Table after them would give those constructors
    /// null.
    /// </summary>
    public sealed class DBSchema {
      private DBSchema() { }
      [Serializable()]
      public class ST_WindowsNTLogNodesTable : Table {
        public ST_WindowsNTLogNodesTable() : base(DBNames.TableName) { }
      }
      public static readonly Table Table = new ST_WindowsNTLogNodesTable();

      /// <summary>
      /// Not a primary key, because it names the foreign table "ST_Nodes". Trace:
      /// IsThisPrimaryKey("Id") = false || (true &amp;&amp; false) = false, and IsThisRequired =
      /// true || false = true.
      /// </summary>
      [Serializable()]
      public class IdColumn : ExtendedColumn {
        private const string _ColumnName = "Id";
        private static readonly SqlType _SqlType = SqlType.Int;
        private static readonly bool _PrimaryKey = false;
        private static readonly string _ForeignTableName = "ST_Nodes";
        private static readonly bool _Required = true;
        /// <summary>
        /// Name match ignores case, and only counts when no foreign table is set.
        /// </summary>
        private static bool IsThisPrimaryKey(string name) {
          return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
        }
        private static string GetThisForeignTableName(string name) {
          return _ForeignTableName;
        }
        /// <summary>
        /// Any primary key is required regardless of _Required.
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
      public static readonly IdColumn Id = new IdColumn();

      /// <summary>
      /// "Caption" never matches the literal "Id", so this column is required only through
      /// _Required.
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
      /// A required VarChar(50) column with no key or foreign table.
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
      /// Optional here, unlike the count-node table. Trace: IsThisRequired("DataKey") = false ||
      /// (false || (false &amp;&amp; true)) = false.
      /// </summary>
      [Serializable()]
      public class DataKeyColumn : ExtendedColumn {
        private const string _ColumnName = "DataKey";
        private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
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
      /// An optional Int column, exposed as Nullable&lt;int&gt;.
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
    /// These attribute settings repeat the DBSchema column classes and must be changed together
    /// with them.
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

    /// <summary>
    /// Because DataKey is optional, the string property may hold null. No Nullable wrapper is
    /// needed for a reference type.
    /// </summary>
    [FieldAttribute()]
    [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = false)]
    public abstract string DataKey { get; set; }

    [FieldAttribute()]
    [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
    public abstract Nullable<int> StatusUpdateDelay { get; set; }

    /// <summary>
    /// DataKeyIsNull uses string.IsNullOrEmpty, so an empty string also counts as missing: DataKey
    /// "" gives DataKeyIsNull true and HasDataKey false. Equals still tells "" and null apart,
    /// since object.Equals("", null) is false.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public bool HasDataKey { get { return !DataKeyIsNull; } }
    [System.ComponentModel.Browsable(false)]
    public bool DataKeyIsNull { get { return string.IsNullOrEmpty(DataKey); } }

    /// <summary>
    /// True exactly when StatusUpdateDelay's Nullable has a value, including 0.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public bool HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }
    [System.ComponentModel.Browsable(false)]
    public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }

    #endregion

    /// <summary>
    /// Returns false for null or unrelated types. Derived types pass the cast, and object.Equals
    /// treats two nulls as equal for DataKey and StatusUpdateDelay.
    /// </summary>
    public override bool Equals(object obj) {
      var compareTo = obj as ST_WindowsNTLogNodes;
      if (compareTo == null) {
        return false;
      } else
        return (object.Equals(compareTo.Id, Id)
            && object.Equals(compareTo.Caption, Caption)
            && object.Equals(compareTo.Device, Device)
            && object.Equals(compareTo.DataKey, DataKey)
            && object.Equals(compareTo.StatusUpdateDelay, StatusUpdateDelay)
          );
    }

    /// <summary>
    /// The hash comes from Id, one of the fields compared in Equals.
    /// </summary>
    public override int GetHashCode() {
      // Consistent with Equals, because equal objects share Id. Changing Id while the object sits
      // in a hash-based collection leaves it unreachable there.
      return Id.GetHashCode();
    }

  }
}
