/*
 * Maps one row of the ST_WindowsMemoryNodes table onto a persistent object of the EPO database
 * framework. The DBColumn and Field attributes on the abstract properties give each column's SQL
 * type, nullability and foreign table, so a concrete subclass must supply the storage. Each
 * nullable column gets a pair of HasX and XIsNull helpers, and Equals uses them so that null
 * counts as a value of its own. DBNames holds the table and column names as constants, which the
 * attributes and DBSchema share. DBSchema builds one static ExtendedColumn object per column, all
 * bound to one shared Table instance.
 */
using System;
using EPO.Framework;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema
{
	/// <summary>
	/// The table name comes from the nested DBNames constant because attribute arguments must be
	/// compile-time constants; the same constant also names the DBSchema Table, so the two cannot
	/// drift apart.
	/// </summary>
	[System.Serializable]
	[EPO.Database.Sql.Objects.DBTable(DBNames.TableName)]
	[EPO.Framework.Objects.ShortTypeName(DBNames.TableName)]
	public abstract class ST_WindowsMemoryNodes :
		EPO.Database.Sql.Objects.DBObject<ST_WindowsMemoryNodes>
	{
		#region Persistent Properties

		/// <summary>
		/// Id links to ST_Nodes and is marked PrimaryKey=false here; DBSchema.IdColumn reaches the
		/// same answer by its own rule, shown further down.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(
		Type = "Int",
		PrimaryKey=false, 
		ForeignTableName = "ST_Nodes",
		Required=true)]
		[EPO.Framework.Objects.Field]
		public abstract int Id {get; set;}

		/// <summary>
		/// The 150 here must match ChangeSize(150) in DBSchema.CaptionColumn; they are declared
		/// separately, so change both together.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(
		Type = "VarChar(150)",
		PrimaryKey=false, 
		ForeignTableName = null,
		Required=true)]
		[EPO.Framework.Objects.Field]
		public abstract string Caption {get; set;}

		/// <summary>
		/// The 50 here must match ChangeSize(50) in DBSchema.DeviceColumn.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(
		Type = "VarChar(50)",
		PrimaryKey=false, 
		ForeignTableName = null,
		Required=true)]
		[EPO.Framework.Objects.Field]
		public abstract string Device {get; set;}

		/// <summary>
		/// The four Real threshold columns are optional, which is why they use
		/// Nullable&lt;float&gt;; null means no threshold is set, and it is kept apart from 0.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(
		Type = "Real",
		PrimaryKey=false, 
		ForeignTableName = null,
		Required=false)]
		[EPO.Framework.Objects.Field]
		public abstract Nullable<float> TotalWarning {get; set;}

		[EPO.Database.Sql.Objects.DBColumn(
		Type = "Real",
		PrimaryKey=false, 
		ForeignTableName = null,
		Required=false)]
		[EPO.Framework.Objects.Field]
		public abstract Nullable<float> TotalCritical {get; set;}

		[EPO.Database.Sql.Objects.DBColumn(
		Type = "Real",
		PrimaryKey=false, 
		ForeignTableName = null,
		Required=false)]
		[EPO.Framework.Objects.Field]
		public abstract Nullable<float> PhysicalWarning {get; set;}

		[EPO.Database.Sql.Objects.DBColumn(
		Type = "Real",
		PrimaryKey=false, 
		ForeignTableName = null,
		Required=false)]
		[EPO.Framework.Objects.Field]
		public abstract Nullable<float> PhysicalCritical {get; set;}

		/// <summary>
		/// This is a required Boolean, so it is a plain bool with no null state and no Has/IsNull
		/// helper pair.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(
		Type = "Boolean",
		PrimaryKey=false, 
		ForeignTableName = null,
		Required=true)]
		[EPO.Framework.Objects.Field]
		public abstract bool PropagatePhysical {get; set;}

		/// <summary>
		/// StatusUpdateDelay is an optional Int, so it is Nullable&lt;int&gt; and gets its own
		/// Has/IsNull pair below.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(
		Type = "Int",
		PrimaryKey=false, 
		ForeignTableName = null,
		Required=false)]
		[EPO.Framework.Objects.Field]
		public abstract Nullable<int> StatusUpdateDelay {get; set;}

		#endregion

		#region Non-Persistent Properties

		/// <summary>
		/// Browsable(false) hides these derived flags from System.ComponentModel property grids, so
		/// only the real columns show there. Each HasX is the negation of XIsNull, which in turn
		/// reads HasValue on the nullable property.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasTotalWarning
		{
			get
			{
				return !TotalWarningIsNull;
			}
		}

		/// <summary>
		/// True when TotalWarning holds no value; for example, a row loaded with a SQL NULL in this
		/// column gives true.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool TotalWarningIsNull
		{
			get
			{
				return !TotalWarning.HasValue;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool HasTotalCritical
		{
			get
			{
				return !TotalCriticalIsNull;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool TotalCriticalIsNull
		{
			get
			{
				return !TotalCritical.HasValue;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool HasPhysicalWarning
		{
			get
			{
				return !PhysicalWarningIsNull;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool PhysicalWarningIsNull
		{
			get
			{
				return !PhysicalWarning.HasValue;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool HasPhysicalCritical
		{
			get
			{
				return !PhysicalCriticalIsNull;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool PhysicalCriticalIsNull
		{
			get
			{
				return !PhysicalCritical.HasValue;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool HasStatusUpdateDelay
		{
			get
			{
				return !StatusUpdateDelayIsNull;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool StatusUpdateDelayIsNull
		{
			get
			{
				return !StatusUpdateDelay.HasValue;
			}
		}

		#endregion
		
		#region DBNames

		/// <summary>
		/// The sealed class with a private constructor only holds constants; keep each value equal
		/// to its column name, because the attributes and DBSchema both depend on it.
		/// </summary>
		public sealed class DBNames
		{
			public const string TableName = "ST_WindowsMemoryNodes";
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string Device = "Device";
			public const string TotalWarning = "TotalWarning";
			public const string TotalCritical = "TotalCritical";
			public const string PhysicalWarning = "PhysicalWarning";
			public const string PhysicalCritical = "PhysicalCritical";
			public const string PropagatePhysical = "PropagatePhysical";
			public const string StatusUpdateDelay = "StatusUpdateDelay";

			/// <summary>
			/// The private constructor means no instance of DBNames can be made.
			/// </summary>
			private DBNames()
			{
			}
		}
		
		#endregion

		/// <summary>
		/// Compares every column in declaration order. The &amp;&amp; chain stops at the first
		/// mismatch, so later columns are not read once one differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			ST_WindowsMemoryNodes other = obj as ST_WindowsMemoryNodes;

			// Any object that is not an ST_WindowsMemoryNodes, including null, is never equal.
			if (other == null) return false;

			bool columnsAreEqual = true;

			// object.Equals treats two null Caption or Device strings as equal and a null against
			// a non-null string as unequal.
			columnsAreEqual = columnsAreEqual && object.Equals(other.Id, Id);
			columnsAreEqual = columnsAreEqual && object.Equals(other.Caption, Caption);
			columnsAreEqual = columnsAreEqual && object.Equals(other.Device, Device);
			// The nullable columns first require that both sides are null, or both have a value,
			// and compare the values only when both have one. For example, a null TotalWarning
			// against 0.0 fails the Has check, while two nulls pass without comparing. The values
			// are boxed floats, so two NaN values count as equal under float.Equals.
			columnsAreEqual = columnsAreEqual && (this.HasTotalWarning == other.HasTotalWarning && (!this.HasTotalWarning || object.Equals(other.TotalWarning, TotalWarning)));
			columnsAreEqual = columnsAreEqual && (this.HasTotalCritical == other.HasTotalCritical && (!this.HasTotalCritical || object.Equals(other.TotalCritical, TotalCritical)));
			columnsAreEqual = columnsAreEqual && (this.HasPhysicalWarning == other.HasPhysicalWarning && (!this.HasPhysicalWarning || object.Equals(other.PhysicalWarning, PhysicalWarning)));
			columnsAreEqual = columnsAreEqual && (this.HasPhysicalCritical == other.HasPhysicalCritical && (!this.HasPhysicalCritical || object.Equals(other.PhysicalCritical, PhysicalCritical)));
			// PropagatePhysical is a plain bool, so no null check is needed before the compare.
			columnsAreEqual = columnsAreEqual && object.Equals(other.PropagatePhysical, PropagatePhysical);
			// StatusUpdateDelay follows the same null-aware rule as the float thresholds, using
			// boxed ints.
			columnsAreEqual = columnsAreEqual && (this.HasStatusUpdateDelay == other.HasStatusUpdateDelay && (!this.HasStatusUpdateDelay || object.Equals(other.StatusUpdateDelay, StatusUpdateDelay)));

			return columnsAreEqual;
		}

		/// <summary>
		/// This returns the hash of Id, one of the columns that Equals compares, so rows that
		/// compare equal get the same hash.
		/// </summary>
		public override int GetHashCode() 
		{
			return Id.GetHashCode ();
		}

		/// <summary>
		/// The constructor is protected, so only subclasses can create instances.
		/// </summary>
		protected ST_WindowsMemoryNodes() : base()
		{
		}

        #region Schema

        /// <summary>
        /// Static readonly fields start up in textual order, so Table must stay declared before
        /// every column field. Each column constructor reads ST_WindowsMemoryNodes.DBSchema.Table,
        /// which would still be null if a column field came first.
        /// </summary>
        public sealed class DBSchema
        {
        	/// <summary>
        	/// This one Table instance is shared by all nine column objects below.
        	/// </summary>
        	public static readonly EPO.Database.Sql.Queries.Table Table = new ST_WindowsMemoryNodesTable();
        	[System.SerializableAttribute()]
        	public class ST_WindowsMemoryNodesTable : EPO.Database.Sql.Queries.Table
        	{
    			public ST_WindowsMemoryNodesTable() : base(DBNames.TableName)
    			{
    			}
        	}
        	/// <summary>
        	/// IdColumn keeps its own copy of the column facts instead of reading the DBColumn
        	/// attribute, so the two must be kept in step by hand.
        	/// </summary>
        	public static readonly IdColumn Id = new IdColumn();
        	[System.SerializableAttribute()]
        	public class IdColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "Id";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = true;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				// The compare ignores case and matches "Id" against "Id". The rule then
    				// requires that no foreign table is set, and GetThisForeignTableName returns
    				// "ST_Nodes", so the result is false. Id is therefore not a primary key here.
    				// It is still required, because _Required is true.
    				return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			/// <summary>
    			/// The name argument is ignored, and the static foreign table name is always
    			/// returned.
    			/// </summary>
    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			/// <summary>
    			/// A column counts as required if it is marked required or if the key rule makes it
    			/// a primary key.
    			/// </summary>
    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			/// <summary>
    			/// The key and required flags are worked out from the static fields before the base
    			/// constructor runs. The nested class's static fields are set up before its first
    			/// instance is built.
    			/// </summary>
    			public IdColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}
        	/// <summary>
        	/// For Caption and the later columns, the key test compares the column name with
        	/// DBNames.Id. "Caption" differs from "Id", so the test is false, and the required flag
        	/// is just _Required.
        	/// </summary>
        	public static readonly CaptionColumn Caption = new CaptionColumn();
        	[System.SerializableAttribute()]
        	public class CaptionColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "Caption";
				/// <summary>
				/// The VarChar size is set through ChangeSize to match the VarChar(150) declared on
				/// the Caption property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				// This uses DBNames.Id, where IdColumn uses its own _ColumnName; both hold
    				// "Id", so the rule is the same.
    				return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			public CaptionColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}
        	/// <summary>
        	/// Device is required, and like Caption it is never a key, because "Device" does not
        	/// match "Id".
        	/// </summary>
        	public static readonly DeviceColumn Device = new DeviceColumn();
        	[System.SerializableAttribute()]
        	public class DeviceColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "Device";
				/// <summary>
				/// The size 50 must match the VarChar(50) on the Device property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			public DeviceColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}
        	/// <summary>
        	/// TotalWarning is optional, so IsThisRequired returns false: _Required is false and
        	/// the key test also fails.
        	/// </summary>
        	public static readonly TotalWarningColumn TotalWarning = new TotalWarningColumn();
        	[System.SerializableAttribute()]
        	public class TotalWarningColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "TotalWarning";
				/// <summary>
				/// Real here pairs with the Nullable&lt;float&gt; property type.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			public TotalWarningColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}
        	/// <summary>
        	/// TotalCritical follows the same pattern as TotalWarning: Real, optional and not a
        	/// key.
        	/// </summary>
        	public static readonly TotalCriticalColumn TotalCritical = new TotalCriticalColumn();
        	[System.SerializableAttribute()]
        	public class TotalCriticalColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "TotalCritical";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			public TotalCriticalColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}
        	/// <summary>
        	/// PhysicalWarning is Real, optional, with no foreign table.
        	/// </summary>
        	public static readonly PhysicalWarningColumn PhysicalWarning = new PhysicalWarningColumn();
        	[System.SerializableAttribute()]
        	public class PhysicalWarningColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "PhysicalWarning";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			public PhysicalWarningColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}
        	/// <summary>
        	/// PhysicalCritical is Real, optional, with no foreign table.
        	/// </summary>
        	public static readonly PhysicalCriticalColumn PhysicalCritical = new PhysicalCriticalColumn();
        	[System.SerializableAttribute()]
        	public class PhysicalCriticalColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "PhysicalCritical";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			public PhysicalCriticalColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}
        	/// <summary>
        	/// PropagatePhysical is required by _Required alone, since the key test fails for any
        	/// name other than "Id".
        	/// </summary>
        	public static readonly PropagatePhysicalColumn PropagatePhysical = new PropagatePhysicalColumn();
        	[System.SerializableAttribute()]
        	public class PropagatePhysicalColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "PropagatePhysical";
				/// <summary>
				/// The Boolean SQL type matches the plain bool property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			public PropagatePhysicalColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}
        	/// <summary>
        	/// StatusUpdateDelay is the last column, an optional Int paired with the
        	/// Nullable&lt;int&gt; property.
        	/// </summary>
        	public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
        	[System.SerializableAttribute()]
        	public class StatusUpdateDelayColumn : EPO.Database.Sql.Objects.ExtendedColumn
        	{
    			private const string _ColumnName = "StatusUpdateDelay";
				/// <summary>
				/// SqlType.Int is used with no size change, as it is for IdColumn.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

    			private static bool IsThisPrimaryKey(string name)
    			{
    				return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
    			}

    			private static string GetThisForeignTableName(string name)
    			{
    				return _ForeignTableName;
    			}

    			private static bool IsThisRequired(string name)
    			{
    				return _Required || IsThisPrimaryKey(name);
    			}
    			
    			public StatusUpdateDelayColumn() : base(ST_WindowsMemoryNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
    			{
    			}
        	}

        	/// <summary>
        	/// The private constructor means DBSchema is never instantiated; it only holds the
        	/// static Table and column objects.
        	/// </summary>
        	private DBSchema()
        	{
        	}
        }
		#endregion
	}
}
