/*
 * Describes the ST_CommonProcessNodes table in two forms. The first is abstract mapped properties
 * whose DBColumn attributes give each column's SQL type, key, foreign table and required flag. The
 * second is the nested DBSchema class, whose static column objects repeat those same facts. The
 * row holds Caption, Device and Process text, nullable Real columns for Warning, Critical,
 * LowerWarning, LowerCritical, MemoryWarning, MemoryCritical, CPUWarning and CPUCritical, three
 * required Boolean Propagate flags and an optional Int StatusUpdateDelay, with Id pointing at
 * ST_Nodes. Paired HasX and XIsNull properties report whether each nullable column holds a value;
 * Equals compares all sixteen columns while GetHashCode uses Id alone. DBNames supplies the name
 * strings the schema columns pass to their base constructors, and DBSchema builds its Table before
 * its columns because each column constructor reads it.
 */
using System;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema
{
	/// <summary>
	/// Abstract row type for ST_CommonProcessNodes: every column property is abstract, so a
	/// concrete subclass must supply storage for all sixteen before an instance can exist. The
	/// generic base is closed over this same type.
	/// </summary>
	[global::System.Serializable]
	[DBTable("ST_CommonProcessNodes")]
	[ShortTypeName("ST_CommonProcessNodes")]
	public abstract class ST_CommonProcessNodes:DBObject<ST_CommonProcessNodes>
	{//{ 17
		#region Members
	
		#region Properties
		/// <summary>
		/// Id is required and references ST_Nodes, yet is not marked as a primary key. No property
		/// in this class sets PrimaryKey to true, so the table declares no key of its own here.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
		[Field]
		public abstract System.Int32 Id
		{
			get;
			set;
		}
		

		/// <summary>
		/// Required is only recorded in the attribute. The string type still accepts null, and
		/// nothing in this class rejects it.
		/// </summary>
		[DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract System.String Caption
		{
			get;
			set;
		}
		

		/// <summary>
		/// Device allows 50 characters, a third of the 150 allowed for Caption and Process.
		/// </summary>
		[DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract System.String Device
		{
			get;
			set;
		}
		

		/// <summary>
		/// Same VarChar(150) size as Caption; both sizes are repeated in the matching DBSchema
		/// column types and must stay in step with them.
		/// </summary>
		[DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract System.String Process
		{
			get;
			set;
		}
		

		/// <summary>
		/// Not required, so the property is a nullable float. Null means the column holds no value,
		/// and HasWarning and WarningIsNull report that state.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Single? Warning
		{
			get;
			set;
		}
		

		/// <summary>
		/// Paired with Warning; the two are independent nullable columns, so either may be set
		/// without the other.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Single? Critical
		{
			get;
			set;
		}
		

		/// <summary>
		/// First of the Lower pair, mapped like Warning and Critical as an optional Real.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Single? LowerWarning
		{
			get;
			set;
		}
		

		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Single? LowerCritical
		{
			get;
			set;
		}
		

		/// <summary>
		/// The Memory pair mirrors the Warning and Critical pair in type and nullability, and has
		/// its own presence checks further down.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Single? MemoryWarning
		{
			get;
			set;
		}
		

		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Single? MemoryCritical
		{
			get;
			set;
		}
		

		/// <summary>
		/// The CPU pair follows the same optional Real mapping as the Memory pair.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Single? CPUWarning
		{
			get;
			set;
		}
		

		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Single? CPUCritical
		{
			get;
			set;
		}
		

		/// <summary>
		/// Required Boolean columns map to non-nullable bool, so unlike the Real columns they have
		/// no IsNull or Has companion.
		/// </summary>
		[DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract System.Boolean PropagateMemory
		{
			get;
			set;
		}
		

		[DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract System.Boolean PropagateCPU
		{
			get;
			set;
		}
		

		[DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract System.Boolean PropagateInstances
		{
			get;
			set;
		}
		

		/// <summary>
		/// The only optional Int column. A null value means no delay is stored, which
		/// StatusUpdateDelayIsNull reports.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract System.Int32? StatusUpdateDelay
		{
			get;
			set;
		}
		#endregion		
	
		#region Extended Properties
		#endregion // Extended Properties

		#region Navigation Properties
		#endregion // Navigation Properties
		#endregion // Members

		#region Methods

		#region Propertie state methodes.
		/// <summary>
		/// HasWarning is defined as the negation of WarningIsNull, so the two always return
		/// opposite values. Browsable(false) keeps both out of designer property grids.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasWarning
		{
			get { return !WarningIsNull; }
		}
		/// <summary>
		/// Reads HasValue on the nullable property, so it is true exactly when Warning holds null.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool WarningIsNull
		{
			get { return !Warning.HasValue; }
		}
		
		/// <summary>
		/// Same pattern as Warning: Has is the inverse of IsNull, which tests HasValue.
		/// </summary>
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
		
		/// <summary>
		/// Presence checks for LowerWarning, built the same way as the pair above.
		/// </summary>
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
		
		/// <summary>
		/// Presence checks for LowerCritical.
		/// </summary>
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
		
		/// <summary>
		/// Presence checks for MemoryWarning; each call reads the abstract property afresh.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasMemoryWarning
		{
			get { return !MemoryWarningIsNull; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool MemoryWarningIsNull
		{
			get { return !MemoryWarning.HasValue; }
		}
		
		/// <summary>
		/// Presence checks for MemoryCritical.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasMemoryCritical
		{
			get { return !MemoryCriticalIsNull; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool MemoryCriticalIsNull
		{
			get { return !MemoryCritical.HasValue; }
		}
		
		/// <summary>
		/// Presence checks for CPUWarning.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasCPUWarning
		{
			get { return !CPUWarningIsNull; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool CPUWarningIsNull
		{
			get { return !CPUWarning.HasValue; }
		}
		
		/// <summary>
		/// Presence checks for CPUCritical.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasCPUCritical
		{
			get { return !CPUCriticalIsNull; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool CPUCriticalIsNull
		{
			get { return !CPUCritical.HasValue; }
		}
		
		/// <summary>
		/// Presence checks for the nullable Int StatusUpdateDelay, following the same inverse
		/// pairing as the Real columns.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasStatusUpdateDelay
		{
			get { return !StatusUpdateDelayIsNull; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool StatusUpdateDelayIsNull
		{
			get { return !StatusUpdateDelay.HasValue; }
		}
		#endregion		
		
		#region Equals & GetHashCode
		/// <summary>
		/// Value equality over every mapped column, so two separate instances loaded from the same
		/// row compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The as cast accepts any subclass instance, so objects of two different concrete
			// subclasses can still compare equal.
			ST_CommonProcessNodes item = obj as ST_CommonProcessNodes;
			// A null argument, or one of an unrelated type, is never equal.
			if (item == null)
			{
				return false;
			}
			// Each value is boxed and passed to object.Equals, which treats two nulls as equal and
			// compares strings ordinally and case-sensitively. The chain stops at the first
			// mismatch, checking Id first. For example, with equal Id and text but Warning 0.5 on
			// one side and null on the other, the Warning check returns false and the remaining
			// columns are not read.
			return
				object.Equals(item.Id, this.Id)
				&& object.Equals(item.Caption, this.Caption)
				&& object.Equals(item.Device, this.Device)
				&& object.Equals(item.Process, this.Process)
				&& object.Equals(item.Warning, this.Warning)
				&& object.Equals(item.Critical, this.Critical)
				&& object.Equals(item.LowerWarning, this.LowerWarning)
				&& object.Equals(item.LowerCritical, this.LowerCritical)
				&& object.Equals(item.MemoryWarning, this.MemoryWarning)
				&& object.Equals(item.MemoryCritical, this.MemoryCritical)
				&& object.Equals(item.CPUWarning, this.CPUWarning)
				&& object.Equals(item.CPUCritical, this.CPUCritical)
				&& object.Equals(item.PropagateMemory, this.PropagateMemory)
				&& object.Equals(item.PropagateCPU, this.PropagateCPU)
				&& object.Equals(item.PropagateInstances, this.PropagateInstances)
				&& object.Equals(item.StatusUpdateDelay, this.StatusUpdateDelay)
			;
		}
		/// <summary>
		/// The hash is taken from Id, one of the column values compared in Equals.
		/// </summary>
		public override int GetHashCode()
		{
			// Equal objects share Id and so share a hash. Rows that differ only in other columns
			// collide, and Equals then separates them. Because Id is settable, the hash changes
			// whenever Id changes.
			return Id.GetHashCode();
		}
		#endregion // Equals & GetHashCode
		#endregion // Methods

		/// <summary>
		/// Column name strings kept as constants, so the schema classes below and any callers use
		/// the same spelling.
		/// </summary>
		public sealed class DBNames
		{//{ 3
			/// <summary>
			/// Passed to the Table base constructor in ST_CommonProcessNodesTable.
			/// </summary>
			public const string TableName = "ST_CommonProcessNodes";
			/// <summary>
			/// Besides naming the column, this value is what each column's IsThisPrimaryKey
			/// compares against.
			/// </summary>
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string Device = "Device";
			public const string Process = "Process";
			public const string Warning = "Warning";
			public const string Critical = "Critical";
			public const string LowerWarning = "LowerWarning";
			public const string LowerCritical = "LowerCritical";
			public const string MemoryWarning = "MemoryWarning";
			public const string MemoryCritical = "MemoryCritical";
			public const string CPUWarning = "CPUWarning";
			public const string CPUCritical = "CPUCritical";
			public const string PropagateMemory = "PropagateMemory";
			public const string PropagateCPU = "PropagateCPU";
			public const string PropagateInstances = "PropagateInstances";
			public const string StatusUpdateDelay = "StatusUpdateDelay";
			/// <summary>
			/// A private constructor with no factory keeps this class from being instantiated; only
			/// its constants are used.
			/// </summary>
			private DBNames() { }
		}//} 3 
		/// <summary>
		/// Holds one shared static Table and one static column object per mapped property, in the
		/// same order as the properties.
		/// </summary>
		public sealed class DBSchema
		{//{ 4
			/// <summary>
			/// Private so that only the static members are used.
			/// </summary>
			private DBSchema() { }
			/// <summary>
			/// This table was generated with this constructor: <see cref="ST_CommonProcessNodesTable"/>.
			/// </summary>
			public static readonly Table Table = new ST_CommonProcessNodesTable();
			/// <summary>
			/// The column fields come after Table because static initializers run in textual order
			/// and every column constructor reads DBSchema.Table. With Table moved below them, the
			/// columns built earlier would receive null.
			/// </summary>
			public static readonly IdColumn Id = new IdColumn();
			public static readonly CaptionColumn Caption = new CaptionColumn();
			public static readonly DeviceColumn Device = new DeviceColumn();
			public static readonly ProcessColumn Process = new ProcessColumn();
			public static readonly WarningColumn Warning = new WarningColumn();
			public static readonly CriticalColumn Critical = new CriticalColumn();
			public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();
			public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();
			public static readonly MemoryWarningColumn MemoryWarning = new MemoryWarningColumn();
			public static readonly MemoryCriticalColumn MemoryCritical = new MemoryCriticalColumn();
			public static readonly CPUWarningColumn CPUWarning = new CPUWarningColumn();
			public static readonly CPUCriticalColumn CPUCritical = new CPUCriticalColumn();
			public static readonly PropagateMemoryColumn PropagateMemory = new PropagateMemoryColumn();
			public static readonly PropagateCPUColumn PropagateCPU = new PropagateCPUColumn();
			public static readonly PropagateInstancesColumn PropagateInstances = new PropagateInstancesColumn();
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
			/// <summary>
			/// The Table subclass only fixes the name to DBNames.TableName.
			/// </summary>
			[Serializable()]
			public class ST_CommonProcessNodesTable : Table
			{//{ 5
				public ST_CommonProcessNodesTable()
					:base(DBNames.TableName)
				{
				}
			}//} 5
			/// <summary>
			/// Describes the Id column with the same type, key, foreign-table and required values
			/// as the DBColumn attribute on Id. A change to one has to be made in both.
			/// </summary>
			[Serializable()]
			public class IdColumn : ExtendedColumn 
			{ // 6
				/// <summary>
				/// In this class the name is also used in the primary-key test, unlike the other
				/// columns, which compare with DBNames.Id.
				/// </summary>
				private const string _ColumnName="Id";

				/// <summary>
				/// Int matches the System.Int32 property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// This non-null value is what keeps Id from being treated as a primary key below.
				/// </summary>
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = true;

				/// <summary>
				/// Trace for "Id": _PrimaryKey is false; the case-insensitive compare with "Id"
				/// gives 0, but the foreign table is ST_Nodes rather than null, so the result is
				/// false. A column named Id becomes a key only when it references no other table.
				/// </summary>
				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}
				/// <summary>
				/// Ignores its argument and returns the fixed foreign table.
				/// </summary>
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				/// <summary>
				/// Primary keys are always treated as required. Here _Required alone already makes
				/// the result true.
				/// </summary>
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				/// <summary>
				/// The helpers are static because they run in the base-constructor call, before any
				/// instance field could be read.
				/// </summary>
				public IdColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id))
				{
				}
			}// 6
			/// <summary>
			/// Describes Caption with the values of its DBColumn attribute.
			/// </summary>
			[Serializable()]
			public class CaptionColumn : ExtendedColumn 
			{ // 7
				private const string _ColumnName="Caption";

				/// <summary>
				/// ChangeSize(150) gives the VarChar(150) type declared on the Caption property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				/// <summary>
				/// "Caption" never matches "Id" in the case-insensitive compare, and _PrimaryKey is
				/// false, so this always returns false.
				/// </summary>
				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				/// <summary>
				/// Required comes from _Required alone (true), because the key test is false.
				/// </summary>
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				/// <summary>
				/// Name, type and flags all come from the static helpers, so the base constructor
				/// receives false, null and true for key, foreign table and required.
				/// </summary>
				public CaptionColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.Caption, _SqlType, IsThisPrimaryKey(DBNames.Caption), GetThisForeignTableName(DBNames.Caption), IsThisRequired(DBNames.Caption))
				{
				}
			}// 7
			/// <summary>
			/// Describes Device; it follows the Caption pattern with a shorter size.
			/// </summary>
			[Serializable()]
			public class DeviceColumn : ExtendedColumn 
			{ // 8
				private const string _ColumnName="Device";

				/// <summary>
				/// Size 50 matches VarChar(50) on the Device property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public DeviceColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.Device, _SqlType, IsThisPrimaryKey(DBNames.Device), GetThisForeignTableName(DBNames.Device), IsThisRequired(DBNames.Device))
				{
				}
			}// 8
			/// <summary>
			/// Describes Process; it is identical to Caption apart from the name.
			/// </summary>
			[Serializable()]
			public class ProcessColumn : ExtendedColumn 
			{ // 9
				private const string _ColumnName="Process";

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public ProcessColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.Process, _SqlType, IsThisPrimaryKey(DBNames.Process), GetThisForeignTableName(DBNames.Process), IsThisRequired(DBNames.Process))
				{
				}
			}// 9
			/// <summary>
			/// First of the optional Real columns. Trace: _PrimaryKey false, "Warning" is not "Id",
			/// so the key is false; required is false or false, which is false, matching the
			/// nullable Warning property.
			/// </summary>
			[Serializable()]
			public class WarningColumn : ExtendedColumn 
			{ // 10
				private const string _ColumnName="Warning";

				/// <summary>
				/// Real matches the System.Single? property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public WarningColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.Warning, _SqlType, IsThisPrimaryKey(DBNames.Warning), GetThisForeignTableName(DBNames.Warning), IsThisRequired(DBNames.Warning))
				{
				}
			}// 10
			/// <summary>
			/// Describes Critical; the same optional Real derivation as Warning gives non-key, no
			/// foreign table, not required.
			/// </summary>
			[Serializable()]
			public class CriticalColumn : ExtendedColumn 
			{ // 11
				private const string _ColumnName="Critical";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public CriticalColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.Critical, _SqlType, IsThisPrimaryKey(DBNames.Critical), GetThisForeignTableName(DBNames.Critical), IsThisRequired(DBNames.Critical))
				{
				}
			}// 11
			/// <summary>
			/// Describes LowerWarning; an optional Real, not a key.
			/// </summary>
			[Serializable()]
			public class LowerWarningColumn : ExtendedColumn 
			{ // 12
				private const string _ColumnName="LowerWarning";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public LowerWarningColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.LowerWarning, _SqlType, IsThisPrimaryKey(DBNames.LowerWarning), GetThisForeignTableName(DBNames.LowerWarning), IsThisRequired(DBNames.LowerWarning))
				{
				}
			}// 12
			/// <summary>
			/// Describes LowerCritical; an optional Real, not a key.
			/// </summary>
			[Serializable()]
			public class LowerCriticalColumn : ExtendedColumn 
			{ // 13
				private const string _ColumnName="LowerCritical";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public LowerCriticalColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.LowerCritical, _SqlType, IsThisPrimaryKey(DBNames.LowerCritical), GetThisForeignTableName(DBNames.LowerCritical), IsThisRequired(DBNames.LowerCritical))
				{
				}
			}// 13
			/// <summary>
			/// Describes MemoryWarning; an optional Real, not a key.
			/// </summary>
			[Serializable()]
			public class MemoryWarningColumn : ExtendedColumn 
			{ // 14
				private const string _ColumnName="MemoryWarning";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public MemoryWarningColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.MemoryWarning, _SqlType, IsThisPrimaryKey(DBNames.MemoryWarning), GetThisForeignTableName(DBNames.MemoryWarning), IsThisRequired(DBNames.MemoryWarning))
				{
				}
			}// 14
			/// <summary>
			/// Describes MemoryCritical; an optional Real, not a key.
			/// </summary>
			[Serializable()]
			public class MemoryCriticalColumn : ExtendedColumn 
			{ // 15
				private const string _ColumnName="MemoryCritical";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public MemoryCriticalColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.MemoryCritical, _SqlType, IsThisPrimaryKey(DBNames.MemoryCritical), GetThisForeignTableName(DBNames.MemoryCritical), IsThisRequired(DBNames.MemoryCritical))
				{
				}
			}// 15
			/// <summary>
			/// Describes CPUWarning; an optional Real, not a key.
			/// </summary>
			[Serializable()]
			public class CPUWarningColumn : ExtendedColumn 
			{ // 16
				private const string _ColumnName="CPUWarning";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public CPUWarningColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.CPUWarning, _SqlType, IsThisPrimaryKey(DBNames.CPUWarning), GetThisForeignTableName(DBNames.CPUWarning), IsThisRequired(DBNames.CPUWarning))
				{
				}
			}// 16
			/// <summary>
			/// Describes CPUCritical; the last of the eight optional Real columns.
			/// </summary>
			[Serializable()]
			public class CPUCriticalColumn : ExtendedColumn 
			{ // 17
				private const string _ColumnName="CPUCritical";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public CPUCriticalColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.CPUCritical, _SqlType, IsThisPrimaryKey(DBNames.CPUCritical), GetThisForeignTableName(DBNames.CPUCritical), IsThisRequired(DBNames.CPUCritical))
				{
				}
			}// 17
			/// <summary>
			/// Describes PropagateMemory: a required Boolean with no foreign table, so the
			/// constructor passes false, null and true.
			/// </summary>
			[Serializable()]
			public class PropagateMemoryColumn : ExtendedColumn 
			{ // 18
				private const string _ColumnName="PropagateMemory";

				/// <summary>
				/// Boolean matches the non-nullable bool property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public PropagateMemoryColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.PropagateMemory, _SqlType, IsThisPrimaryKey(DBNames.PropagateMemory), GetThisForeignTableName(DBNames.PropagateMemory), IsThisRequired(DBNames.PropagateMemory))
				{
				}
			}// 18
			/// <summary>
			/// Describes PropagateCPU; a required Boolean like PropagateMemory.
			/// </summary>
			[Serializable()]
			public class PropagateCPUColumn : ExtendedColumn 
			{ // 19
				private const string _ColumnName="PropagateCPU";

				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public PropagateCPUColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.PropagateCPU, _SqlType, IsThisPrimaryKey(DBNames.PropagateCPU), GetThisForeignTableName(DBNames.PropagateCPU), IsThisRequired(DBNames.PropagateCPU))
				{
				}
			}// 19
			/// <summary>
			/// Describes PropagateInstances, the third required Boolean.
			/// </summary>
			[Serializable()]
			public class PropagateInstancesColumn : ExtendedColumn 
			{ // 20
				private const string _ColumnName="PropagateInstances";

				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{		
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				public PropagateInstancesColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.PropagateInstances, _SqlType, IsThisPrimaryKey(DBNames.PropagateInstances), GetThisForeignTableName(DBNames.PropagateInstances), IsThisRequired(DBNames.PropagateInstances))
				{
				}
			}// 20
			/// <summary>
			/// Describes StatusUpdateDelay: an Int like Id, but with no foreign table and not
			/// required, matching the nullable Int32 property.
			/// </summary>
			[Serializable()]
			public class StatusUpdateDelayColumn : ExtendedColumn 
			{ // 21
				private const string _ColumnName="StatusUpdateDelay";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{		
					// The name differs from "Id", so the result is false whatever the foreign
					// table holds.
					return _PrimaryKey
						|| (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				/// <summary>
				/// The last static column built during DBSchema initialization, after Table and the
				/// fifteen columns declared before it.
				/// </summary>
				public StatusUpdateDelayColumn():base(ST_CommonProcessNodes.DBSchema.Table, DBNames.StatusUpdateDelay, _SqlType, IsThisPrimaryKey(DBNames.StatusUpdateDelay), GetThisForeignTableName(DBNames.StatusUpdateDelay), IsThisRequired(DBNames.StatusUpdateDelay))
				{
				}
			}// 21
		}//} 4 
	}//} 17 
}
