/*
 * Maps rows of the ST_WindowsCPUNodes table to an abstract object with seven column properties,
 * each tagged with its SQL type, whether it is required and any foreign table. The four nullable
 * columns get paired Has/IsNull flags derived from HasValue, and Equals compares all seven values
 * while the hash uses only Id. DBNames repeats the table and column names as string constants.
 * DBSchema builds one shared Table object plus one column object per property, and each column
 * works out its key and required flags from its own static settings. Nothing in this code links
 * those settings to the DBColumn attributes, so a change to a column has to be repeated in each
 * place.
 */
using System;
using System.ComponentModel;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;

namespace DatabaseSchema
{
	/// <summary>
	/// The ShortTypeName and DBTable names are the same string as DBNames.TableName and the name
	/// passed to ST_WindowsCPUNodesTable.
	/// </summary>
	[ShortTypeName("ST_WindowsCPUNodes")]
	[DBTable("ST_WindowsCPUNodes")]
	[Serializable]
	public abstract class ST_WindowsCPUNodes : DBObject<ST_WindowsCPUNodes>
	{
		/// <summary>
		/// Id is not marked as a primary key but refers to ST_Nodes and is required; IdColumn's
		/// helper methods reach the same result, not a key and required.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
		[Field]
		public abstract int Id { get; set; }

		/// <summary>
		/// Caption and Device are required strings limited to 150 and 50 characters, the same sizes
		/// given to ChangeSize in CaptionColumn and DeviceColumn.
		/// </summary>
		[DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Caption { get; set; }

		[DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Device { get; set; }

		/// <summary>
		/// The last four columns are not required, so they use nullable types; a missing value is
		/// null, which is what the IsNull flags below test.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract int? CPUNumber { get; set; }

		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract float? Warning { get; set; }

		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract float? Critical { get; set; }

		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract int? StatusUpdateDelay { get; set; }

		/// <summary>
		/// Each Has flag negates its IsNull partner, which is !HasValue, so a null CPUNumber gives
		/// HasCPUNumber false and CPUNumberIsNull true. Browsable(false) keeps these derived flags
		/// out of property grids that read System.ComponentModel attributes.
		/// </summary>
		[Browsable(false)]
		public bool HasCPUNumber { get { return !CPUNumberIsNull; } }

		[Browsable(false)]
		public bool CPUNumberIsNull { get { return !CPUNumber.HasValue; } }

		[Browsable(false)]
		public bool HasWarning { get { return !WarningIsNull; } }

		[Browsable(false)]
		public bool WarningIsNull { get { return !Warning.HasValue; } }

		[Browsable(false)]
		public bool HasCritical { get { return !CriticalIsNull; } }

		[Browsable(false)]
		public bool CriticalIsNull { get { return !Critical.HasValue; } }

		[Browsable(false)]
		public bool HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }

		[Browsable(false)]
		public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }

		/// <summary>
		/// Because the cast uses as, an instance of any type derived from this class is compared by
		/// these seven fields alone, and null or an unrelated type gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			ST_WindowsCPUNodes other = obj as ST_WindowsCPUNodes;
			// Casting to object forces a reference comparison, so no == operator defined on the
			// type takes part in the null check.
			if ((object)other == null)
				return false;

			// object.Equals treats two nulls as equal, so CPUNumber null on both sides matches,
			// while null against 0 does not.
			return object.Equals(other.Id, Id)
				&& object.Equals(other.Caption, Caption)
				&& object.Equals(other.Device, Device)
				&& object.Equals(other.CPUNumber, CPUNumber)
				&& object.Equals(other.Warning, Warning)
				&& object.Equals(other.Critical, Critical)
				&& object.Equals(other.StatusUpdateDelay, StatusUpdateDelay);
		}

		/// <summary>
		/// The hash comes from Id, one of the fields compared in Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		/// <summary>
		/// Protected, so only derived types can run it; the class itself is abstract.
		/// </summary>
		protected ST_WindowsCPUNodes() { }

		/// <summary>
		/// Holds the table and column names as text; the private constructor blocks instances. The
		/// column classes in DBSchema compare against DBNames.Id.
		/// </summary>
		public sealed class DBNames
		{
			public const string TableName				= "ST_WindowsCPUNodes";
			public const string Id						= "Id";
			public const string Caption					= "Caption";
			public const string Device					= "Device";
			public const string CPUNumber				= "CPUNumber";
			public const string Warning					= "Warning";
			public const string Critical				= "Critical";
			public const string StatusUpdateDelay		= "StatusUpdateDelay";

			DBNames() { }
		}

		/// <summary>
		/// Its static fields are shared by every user of DBSchema, and the private constructor
		/// means it is used only through them.
		/// </summary>
		public sealed class DBSchema
		{
			DBSchema() { }

			/// <summary>
			/// Static initializers run in the order written, so this Table exists before the column
			/// fields below are built, and those column constructors pass Table to their base.
			/// </summary>
			public static readonly Table Table						= new ST_WindowsCPUNodesTable();
			public static readonly IdColumn Id						= new IdColumn();
			public static readonly CaptionColumn Caption			= new CaptionColumn();
			public static readonly DeviceColumn Device				= new DeviceColumn();
			public static readonly CPUNumberColumn CPUNumber		= new CPUNumberColumn();
			public static readonly WarningColumn Warning			= new WarningColumn();
			public static readonly CriticalColumn Critical			= new CriticalColumn();
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

			[Serializable]
			public class ST_WindowsCPUNodesTable : Table
			{
				/// <summary>
				/// The name given to the Table base matches DBNames.TableName.
				/// </summary>
				public ST_WindowsCPUNodesTable() : base("ST_WindowsCPUNodes")
				{
				}
			}

			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				const string _ColumnName = "Id";
				static SqlType _SqlType					= SqlType.Int;
				static bool _PrimaryKey					= false;
				static string _ForeignTableName			= "ST_Nodes";
 				static bool _Required					= true;

				#region metaschema helper methods
				/// <summary>
				/// A column is a key if flagged, or if it is named Id (case-insensitive) with no
				/// foreign table. Here the foreign table is ST_Nodes, so the second test fails and
				/// the result is false; with _ForeignTableName null, this Id column would become a
				/// primary key. GetThisForeignTableName ignores its name argument.
				/// </summary>
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || ((string.Compare(name, _ColumnName, true) == 0) && (GetThisForeignTableName(name) == null)); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				/// <summary>
				/// Required is true when flagged or when the column is a key; for Id, _Required is
				/// already true.
				/// </summary>
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				#endregion

				/// <summary>
				/// Reads the static settings above, which the type has set before this constructor
				/// first runs.
				/// </summary>
				public IdColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			[Serializable]
			public class CaptionColumn : ExtendedColumn
			{
				const string _ColumnName = "Caption";
				/// <summary>
				/// The 150 passed to ChangeSize matches VarChar(150) in Caption's DBColumn
				/// attribute.
				/// </summary>
				static SqlType _SqlType					= SqlType.VarChar.ChangeSize(150);
				static bool _PrimaryKey					= false;
				static string _ForeignTableName			= null;
 				static bool _Required					= true;

				#region metaschema helper methods
				/// <summary>
				/// This compares the name with DBNames.Id rather than _ColumnName; "Caption" never
				/// equals "Id", so only _PrimaryKey could make this column a key.
				/// </summary>
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || ((string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null)); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				#endregion

				public CaptionColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			[Serializable]
			public class DeviceColumn : ExtendedColumn
			{
				const string _ColumnName = "Device";
				/// <summary>
				/// The 50 passed to ChangeSize matches VarChar(50) in Device's DBColumn attribute.
				/// </summary>
				static SqlType _SqlType					= SqlType.VarChar.ChangeSize(50);
				static bool _PrimaryKey					= false;
				static string _ForeignTableName			= null;
 				static bool _Required					= true;

				#region metaschema helper methods
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || ((string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null)); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				#endregion

				public DeviceColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			[Serializable]
			public class CPUNumberColumn : ExtendedColumn
			{
				const string _ColumnName = "CPUNumber";
				static SqlType _SqlType					= SqlType.Int;
				static bool _PrimaryKey					= false;
				static string _ForeignTableName			= null;
 				/// <summary>
 				/// With _Required false and no key, IsThisRequired yields false, so CPUNumber may
 				/// be empty, in line with the int? property.
 				/// </summary>
 				static bool _Required					= false;

				#region metaschema helper methods
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || ((string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null)); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				#endregion

				public CPUNumberColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			[Serializable]
			public class WarningColumn : ExtendedColumn
			{
				const string _ColumnName = "Warning";
				/// <summary>
				/// Real pairs with the float? Warning property; Critical uses the same type.
				/// </summary>
				static SqlType _SqlType					= SqlType.Real;
				static bool _PrimaryKey					= false;
				static string _ForeignTableName			= null;
 				static bool _Required					= false;

				#region metaschema helper methods
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || ((string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null)); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				#endregion

				public WarningColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			[Serializable]
			public class CriticalColumn : ExtendedColumn
			{
				const string _ColumnName = "Critical";
				static SqlType _SqlType					= SqlType.Real;
				static bool _PrimaryKey					= false;
				static string _ForeignTableName			= null;
 				static bool _Required					= false;

				#region metaschema helper methods
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || ((string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null)); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				#endregion

				public CriticalColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			[Serializable]
			public class StatusUpdateDelayColumn : ExtendedColumn
			{
				const string _ColumnName = "StatusUpdateDelay";
				/// <summary>
				/// StatusUpdateDelay has the same Int type as Id but is optional, like CPUNumber.
				/// </summary>
				static SqlType _SqlType					= SqlType.Int;
				static bool _PrimaryKey					= false;
				static string _ForeignTableName			= null;
 				static bool _Required					= false;

				#region metaschema helper methods
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || ((string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null)); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				#endregion

				/// <summary>
				/// Like the other columns, it passes Table and its computed flags to
				/// ExtendedColumn, and DBSchema creates it once, in its StatusUpdateDelay field.
				/// </summary>
				public StatusUpdateDelayColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}
		}
	}
}
