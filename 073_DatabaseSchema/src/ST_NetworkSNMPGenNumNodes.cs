/*
 * Maps the ST_NetworkSNMPGenNumNodes table to a row object and describes that table's schema
 * twice: once as attributes on the abstract properties, and once as static column objects under
 * DBSchema that carry the same names, types, required flags and foreign-table link. The property
 * getters/setters are abstract, so only a derived type supplies the storage. Equality compares
 * every column, while hashing uses Id alone. The DBSchema fields are built during static
 * initialization in declaration order, so the shared Table instance exists before any column
 * object asks for it.
 */
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;
using System;
using System.ComponentModel;

namespace DatabaseSchema
{
   /// <summary>
   /// Abstract row type for the table. It is serializable, and it uses itself as the DBObject type
   /// argument, so base-class members can refer to this concrete row type.
   /// </summary>
   [Serializable]
   [DBTable("ST_NetworkSNMPGenNumNodes")]
   [ShortTypeName("ST_NetworkSNMPGenNumNodes")]
   public abstract class ST_NetworkSNMPGenNumNodes : DBObject<ST_NetworkSNMPGenNumNodes>
   {
      #region Field properties: Id

      /// <summary>
      /// Not marked as primary key, but marked as referencing ST_Nodes. The DBSchema.IdColumn
      /// checks below reach the same result: because this foreign table is set, the name "Id" alone
      /// does not make it a key.
      /// </summary>
      [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
      [Field]
      public abstract int Id { get; set; }

      #endregion

      #region Field properties: Caption

      /// <summary>
      /// Required text column. The 150 in VarChar(150) matches the size given to CaptionColumn's
      /// SqlType further down.
      /// </summary>
      [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
      [Field]
      public abstract string Caption { get; set; }

      #endregion

      #region Field properties: Device

      [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
      [Field]
      public abstract string Device { get; set; }

      #endregion

      #region Field properties: Units

      /// <summary>
      /// Optional column, so null is allowed. UnitsIsNull below also treats an empty string as
      /// missing.
      /// </summary>
      [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = false)]
      [Field]
      public abstract string Units { get; set; }

      /// <summary>
      /// Plain negation of UnitsIsNull, so "" and null both give false. Hidden from property grids
      /// by the Browsable(false) attribute.
      /// </summary>
      [Browsable(false)]
      public bool HasUnits { get { return !UnitsIsNull; } }

      /// <summary>
      /// Uses IsNullOrEmpty rather than a null check. Units = "" gives true here, exactly as Units
      /// = null does.
      /// </summary>
      [Browsable(false)]
      public bool UnitsIsNull { get { return String.IsNullOrEmpty(Units); } }

      #endregion

      #region Field properties: DataLabel

      /// <summary>
      /// Required column; its VarChar(50) size matches DataLabelColumn's SqlType below.
      /// </summary>
      [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
      [Field]
      public abstract string DataLabel { get; set; }

      #endregion

      #region Field properties: QueriedFrom

      /// <summary>
      /// Required column; its VarChar(50) size matches QueriedFromColumn's SqlType below.
      /// </summary>
      [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
      [Field]
      public abstract string QueriedFrom { get; set; }

      #endregion

      #region Field properties: Warning

      /// <summary>
      /// Nullable float for a nullable Real column. A null here means no value is stored, not zero,
      /// so Warning = 0f still makes HasWarning true.
      /// </summary>
      [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
      [Field]
      public abstract float? Warning { get; set; }

      [Browsable(false)]
      public bool HasWarning { get { return !WarningIsNull; } }

      /// <summary>
      /// Unlike UnitsIsNull, this tests only HasValue, since a float? has no empty form.
      /// </summary>
      [Browsable(false)]
      public bool WarningIsNull { get { return !Warning.HasValue; } }

      #endregion

      #region Field properties: Critical

      /// <summary>
      /// Same nullable Real pattern as Warning; the Has/IsNull pair below tests HasValue.
      /// </summary>
      [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
      [Field]
      public abstract float? Critical { get; set; }

      [Browsable(false)]
      public bool HasCritical { get { return !CriticalIsNull; } }

      [Browsable(false)]
      public bool CriticalIsNull { get { return !Critical.HasValue; } }

      #endregion

      #region Field properties: LowerWarning

      /// <summary>
      /// Same nullable Real pattern as Warning and Critical.
      /// </summary>
      [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
      [Field]
      public abstract float? LowerWarning { get; set; }

      [Browsable(false)]
      public bool HasLowerWarning { get { return !LowerWarningIsNull; } }

      [Browsable(false)]
      public bool LowerWarningIsNull { get { return !LowerWarning.HasValue; } }

      #endregion

      #region Field properties: LowerCritical

      /// <summary>
      /// Same nullable Real pattern as the other threshold columns.
      /// </summary>
      [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
      [Field]
      public abstract float? LowerCritical { get; set; }

      [Browsable(false)]
      public bool HasLowerCritical { get { return !LowerCriticalIsNull; } }

      [Browsable(false)]
      public bool LowerCriticalIsNull { get { return !LowerCritical.HasValue; } }

      #endregion

      #region Field properties: StatusUpdateDelay

      /// <summary>
      /// Nullable Int column; the matching StatusUpdateDelayColumn uses SqlType.Int and is not
      /// required.
      /// </summary>
      [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
      [Field]
      public abstract int? StatusUpdateDelay { get; set; }

      [Browsable(false)]
      public bool HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }

      [Browsable(false)]
      public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }

      #endregion

      /// <summary>
      /// Value equality over all eleven columns, with no reference-identity shortcut.
      /// </summary>
      public override bool Equals(object obj)
      {
         var casted = obj as ST_NetworkSNMPGenNumNodes;
         // A null argument, or any object that is not this row type, makes the as-cast yield null,
         // so the result is false.
         if (casted == null)
         {
            return false;
         }
         else
         {
            // Object.Equals treats two nulls as equal and compares strings ordinally,
            // case-sensitive. For example, Units null on both sides matches, but "ms" against "MS"
            // does not. The nullable floats are boxed, so NaN on both sides compares equal.
            return Object.Equals(casted.Id, this.Id) &&
               Object.Equals(casted.Caption, this.Caption) &&
               Object.Equals(casted.Device, this.Device) &&
               Object.Equals(casted.Units, this.Units) &&
               Object.Equals(casted.DataLabel, this.DataLabel) &&
               Object.Equals(casted.QueriedFrom, this.QueriedFrom) &&
               Object.Equals(casted.Warning, this.Warning) &&
               Object.Equals(casted.Critical, this.Critical) &&
               Object.Equals(casted.LowerWarning, this.LowerWarning) &&
               Object.Equals(casted.LowerCritical, this.LowerCritical) &&
               Object.Equals(casted.StatusUpdateDelay, this.StatusUpdateDelay);
         }
      }

      /// <summary>
      /// Rows that are equal share the same Id, so the hash stays consistent with Equals. Rows that
      /// differ only in other columns land in the same bucket.
      /// </summary>
      public override int GetHashCode()
      {
         // The hash comes from Id, one of the fields compared in Equals.
         return Id.GetHashCode();
      }

      /// <summary>
      /// Protected and the class is abstract, so an instance comes only from a derived type that
      /// implements every abstract property.
      /// </summary>
      protected ST_NetworkSNMPGenNumNodes() { }

      /// <summary>
      /// Column and table names as compile-time constants; each value matches the name used in the
      /// DBColumn/DBTable attributes and in DBSchema.
      /// </summary>
      public sealed class DBNames
      {
         public const string TableName = "ST_NetworkSNMPGenNumNodes";
         public const string Id = "Id";
         public const string Caption = "Caption";
         public const string Device = "Device";
         public const string Units = "Units";
         public const string DataLabel = "DataLabel";
         public const string QueriedFrom = "QueriedFrom";
         public const string Warning = "Warning";
         public const string Critical = "Critical";
         public const string LowerWarning = "LowerWarning";
         public const string LowerCritical = "LowerCritical";
         public const string StatusUpdateDelay = "StatusUpdateDelay";

         /// <summary>
         /// The private constructor means the class is only a holder for the constants and is never
         /// instantiated from outside.
         /// </summary>
         private DBNames() { }

      }

      /// <summary>
      /// Static query-building metadata: one Table and one column object per property, each built
      /// once when DBSchema is first initialized.
      /// </summary>
      public sealed class DBSchema
      {
         private DBSchema() { }

         [Serializable]
         public class ST_NetworkSNMPGenNumNodesTable : EPO.Database.Sql.Queries.Table
         {
            public ST_NetworkSNMPGenNumNodesTable()
               : base(DBNames.TableName)
            {
            }
         }

         /// <summary>
         /// Must be declared before every column field. Static initializers run in textual order,
         /// and each column constructor passes DBSchema.Table to its base, so moving this below
         /// them would hand those columns a null table.
         /// </summary>
         public static readonly EPO.Database.Sql.Queries.Table Table = new ST_NetworkSNMPGenNumNodesTable();

         /// <summary>
         /// Column description for Id. The three private helpers compute the primary-key and
         /// required flags that are passed to the ExtendedColumn base constructor.
         /// </summary>
         [Serializable]
         public class IdColumn : ExtendedColumn
         {
            private const string _ColumnName = "Id";
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = "ST_Nodes";
            private static readonly bool _Required = true;

            /// <summary>
            /// Trace for "Id": _PrimaryKey is false, and the case-insensitive name test matches.
            /// However, GetThisForeignTableName returns "ST_Nodes", not null, so the result is
            /// false. A name matching _ColumnName only counts as a key when no foreign table is
            /// set.
            /// </summary>
            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
            }
            /// <summary>
            /// Ignores its argument and returns the fixed foreign table name.
            /// </summary>
            private static string GetThisForeignTableName(string name)
            {
               return _ForeignTableName;
            }

            /// <summary>
            /// True when the column is marked required or when it works out as primary key. For Id,
            /// _Required is already true, so the result is true.
            /// </summary>
            private static bool IsThisRequired(string name)
            {
               return _Required || IsThisPrimaryKey(name);
            }

            /// <summary>
            /// The helpers are static because they run inside the base-constructor call, before
            /// this instance exists.
            /// </summary>
            public IdColumn()
               : base(DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey("Id"), GetThisForeignTableName("Id"), IsThisRequired("Id"))
            {
            }
         }

         /// <summary>
         /// Single shared instance, created while DBSchema's static fields initialize.
         /// </summary>
         public static readonly IdColumn Id = new IdColumn();

         [Serializable]
         public class CaptionColumn : ExtendedColumn
         {
            private const string _ColumnName = "Caption";
            /// <summary>
            /// Sized to 150 to match the VarChar(150) declared on the Caption property.
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            private static readonly bool _Required = true;

            private static bool IsThisPrimaryKey(string name)
            {
               // Compares the argument with the literal "Id", not with _ColumnName. With "Caption"
               // the test fails and _PrimaryKey is false, so the column is not a key.
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
            }
            private static string GetThisForeignTableName(string name)
            {
               return _ForeignTableName;
            }

            private static bool IsThisRequired(string name)
            {
               // _Required is true, so Caption is required whatever the key check returns.
               return _Required || IsThisPrimaryKey(name);
            }

            public CaptionColumn()
               : base(DBSchema.Table, "Caption", _SqlType, IsThisPrimaryKey("Caption"), GetThisForeignTableName("Caption"), IsThisRequired("Caption"))
            {
            }
         }

         public static readonly CaptionColumn Caption = new CaptionColumn();

         [Serializable]
         public class DeviceColumn : ExtendedColumn
         {
            private const string _ColumnName = "Device";
            /// <summary>
            /// Sized to 50 to match the Device property's VarChar(50).
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            private static readonly bool _Required = true;

            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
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
               : base(DBSchema.Table, "Device", _SqlType, IsThisPrimaryKey("Device"), GetThisForeignTableName("Device"), IsThisRequired("Device"))
            {
            }
         }

         public static readonly DeviceColumn Device = new DeviceColumn();

         [Serializable]
         public class UnitsColumn : ExtendedColumn
         {
            private const string _ColumnName = "Units";
            /// <summary>
            /// Sized to 50 to match the Units property's VarChar(50).
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            /// <summary>
            /// The only text column here that is not required, matching Required = false on the
            /// Units property.
            /// </summary>
            private static readonly bool _Required = false;

            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
            }
            private static string GetThisForeignTableName(string name)
            {
               return _ForeignTableName;
            }

            private static bool IsThisRequired(string name)
            {
               // Trace for "Units": _Required is false, and IsThisPrimaryKey("Units") is false
               // because the name is not "Id". The result is false, so the column allows nulls.
               return _Required || IsThisPrimaryKey(name);
            }

            public UnitsColumn()
               : base(DBSchema.Table, "Units", _SqlType, IsThisPrimaryKey("Units"), GetThisForeignTableName("Units"), IsThisRequired("Units"))
            {
            }
         }

         public static readonly UnitsColumn Units = new UnitsColumn();

         [Serializable]
         public class DataLabelColumn : ExtendedColumn
         {
            private const string _ColumnName = "DataLabel";
            /// <summary>
            /// Sized to 50 to match the DataLabel property's VarChar(50).
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            private static readonly bool _Required = true;

            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
            }
            private static string GetThisForeignTableName(string name)
            {
               return _ForeignTableName;
            }

            private static bool IsThisRequired(string name)
            {
               return _Required || IsThisPrimaryKey(name);
            }

            public DataLabelColumn()
               : base(DBSchema.Table, "DataLabel", _SqlType, IsThisPrimaryKey("DataLabel"), GetThisForeignTableName("DataLabel"), IsThisRequired("DataLabel"))
            {
            }
         }

         public static readonly DataLabelColumn DataLabel = new DataLabelColumn();

         [Serializable]
         public class QueriedFromColumn : ExtendedColumn
         {
            private const string _ColumnName = "QueriedFrom";
            /// <summary>
            /// Sized to 50 to match the QueriedFrom property's VarChar(50).
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            private static readonly bool _Required = true;

            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
            }
            private static string GetThisForeignTableName(string name)
            {
               return _ForeignTableName;
            }

            private static bool IsThisRequired(string name)
            {
               return _Required || IsThisPrimaryKey(name);
            }

            public QueriedFromColumn()
               : base(DBSchema.Table, "QueriedFrom", _SqlType, IsThisPrimaryKey("QueriedFrom"), GetThisForeignTableName("QueriedFrom"), IsThisRequired("QueriedFrom"))
            {
            }
         }

         public static readonly QueriedFromColumn QueriedFrom = new QueriedFromColumn();

         [Serializable]
         public class WarningColumn : ExtendedColumn
         {
            private const string _ColumnName = "Warning";
            /// <summary>
            /// Real with no size change, matching the float? property and its Real column
            /// attribute.
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            /// <summary>
            /// Not required, which agrees with the nullable Warning property.
            /// </summary>
            private static readonly bool _Required = false;

            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
            }
            private static string GetThisForeignTableName(string name)
            {
               return _ForeignTableName;
            }

            private static bool IsThisRequired(string name)
            {
               return _Required || IsThisPrimaryKey(name);
            }

            public WarningColumn()
               : base(DBSchema.Table, "Warning", _SqlType, IsThisPrimaryKey("Warning"), GetThisForeignTableName("Warning"), IsThisRequired("Warning"))
            {
            }
         }

         /// <summary>
         /// Single shared instance, built after Table because it is declared later.
         /// </summary>
         public static readonly WarningColumn Warning = new WarningColumn();

         [Serializable]
         public class CriticalColumn : ExtendedColumn
         {
            private const string _ColumnName = "Critical";
            /// <summary>
            /// Real type for the nullable float Critical property.
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            private static readonly bool _Required = false;

            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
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
               : base(DBSchema.Table, "Critical", _SqlType, IsThisPrimaryKey("Critical"), GetThisForeignTableName("Critical"), IsThisRequired("Critical"))
            {
            }
         }

         public static readonly CriticalColumn Critical = new CriticalColumn();

         [Serializable]
         public class LowerWarningColumn : ExtendedColumn
         {
            private const string _ColumnName = "LowerWarning";
            /// <summary>
            /// Real type for the nullable float LowerWarning property.
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            private static readonly bool _Required = false;

            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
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
               : base(DBSchema.Table, "LowerWarning", _SqlType, IsThisPrimaryKey("LowerWarning"), GetThisForeignTableName("LowerWarning"), IsThisRequired("LowerWarning"))
            {
            }
         }

         public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();

         [Serializable]
         public class LowerCriticalColumn : ExtendedColumn
         {
            private const string _ColumnName = "LowerCritical";
            /// <summary>
            /// Real type for the nullable float LowerCritical property.
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            private static readonly bool _Required = false;

            private static bool IsThisPrimaryKey(string name)
            {
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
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
               : base(DBSchema.Table, "LowerCritical", _SqlType, IsThisPrimaryKey("LowerCritical"), GetThisForeignTableName("LowerCritical"), IsThisRequired("LowerCritical"))
            {
            }
         }

         public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();

         [Serializable]
         public class StatusUpdateDelayColumn : ExtendedColumn
         {
            private const string _ColumnName = "StatusUpdateDelay";
            /// <summary>
            /// Int type, matching the int? StatusUpdateDelay property.
            /// </summary>
            private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
            private static readonly bool _PrimaryKey = false;
            private static readonly string _ForeignTableName = null;
            private static readonly bool _Required = false;

            private static bool IsThisPrimaryKey(string name)
            {
               // With "StatusUpdateDelay" the case-insensitive test against "Id" fails, so this
               // gives false and the column is neither key nor required.
               return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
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
               : base(DBSchema.Table, "StatusUpdateDelay", _SqlType, IsThisPrimaryKey("StatusUpdateDelay"), GetThisForeignTableName("StatusUpdateDelay"), IsThisRequired("StatusUpdateDelay"))
            {
            }
         }

         /// <summary>
         /// The last static field, so it is built after every other column and after Table.
         /// </summary>
         public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

      }
   }
}
