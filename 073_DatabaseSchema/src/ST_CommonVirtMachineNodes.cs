using System;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using System.ComponentModel;

namespace DatabaseSchema
{
	/// <summary>
	/// Node attributes common for virtual machine nodes
	/// </summary>
	[DBTable( "ST_CommonVirtMachineNodes" ), ShortTypeName( "ST_CommonVirtMachineNodes" )]
	[Serializable]
	abstract public class ST_CommonVirtMachineNodes : DBObject<ST_CommonVirtMachineNodes>
	{
		/// <summary>
		/// Returnes object `Id`
		/// </summary>
		[DBColumn( Type = "Int", PrimaryKey = false, ForeignTableName = @"ST_Nodes", Required = true )]
		[Field]
		abstract public System.Int32 Id { get; set; }

		/// <summary>
		/// Returnes object `Caption`
		/// </summary>
		[DBColumn( Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true )]
		[Field]
		abstract public System.String Caption { get; set; }

		/// <summary>
		/// Returnes object `Device`
		/// </summary>
		[DBColumn( Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true )]
		[Field]
		abstract public System.String Device { get; set; }

		/// <summary>
		/// Returnes object `Counter`
		/// </summary>
		[DBColumn( Type = "VarChar(200)", PrimaryKey = false, ForeignTableName = null, Required = true )]
		[Field]
		abstract public System.String Counter { get; set; }

		/// <summary>
		/// Returnes object `ESXServer`
		/// </summary>
		[DBColumn( Type = "VarChar(200)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		abstract public System.String ESXServer { get; set; }

		/// <summary>
		/// Returnes object `Units`
		/// </summary>
		[DBColumn( Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true )]
		[Field]
		abstract public System.String Units { get; set; }

		/// <summary>
		/// Returnes object `Warning`
		/// </summary>
		[DBColumn( Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false )]
		[Field]
		abstract public System.Single? Warning { get; set; }

		/// <summary>
		/// Returnes object `Critical`
		/// </summary>
		[DBColumn( Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false )]
		[Field]
		abstract public System.Single? Critical { get; set; }

		/// <summary>
		/// Returnes object `LowerWarning`
		/// </summary>
		[DBColumn( Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false )]
		[Field]
		abstract public System.Single? LowerWarning { get; set; }

		/// <summary>
		/// Returnes object `LowerCritical`
		/// </summary>
		[DBColumn( Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false )]
		[Field]
		abstract public System.Single? LowerCritical { get; set; }

		/// <summary>
		/// Returnes object `StatusUpdateDelay`
		/// </summary>
		[DBColumn( Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false )]
		[Field]
		abstract public System.Int32? StatusUpdateDelay { get; set; }


		/// <summary>
		/// Represents knows values for column `Units`
		/// </summary>		
		public enum eVirtMachineUnits {
			/// <summary>
			/// The getter parses and the setter writes these names as text in Units. Members must
			/// stay unique by name, and each name must fit the VarChar(50) column.
			/// </summary>
			Percentage,
			PercentageFree,
			Number,
			Status,
			Old
		};

		/// <summary>
		/// Sets or returns object `VirtMachineUnits`
		/// </summary>
		public eVirtMachineUnits VirtMachineUnits {
			set {
				// Stores the enum member's name, for example "PercentageFree". Renaming a member
				// changes what is written, and rows saved under the old name will no longer parse.
				Units = value.ToString();
			}
			get {
				// Enum.Parse here is case-sensitive and throws when Units is null or holds text
				// that is not one of the enum names. Rows written through other paths can
				// therefore make this getter throw.
				return ( eVirtMachineUnits ) Enum.Parse (typeof(eVirtMachineUnits), Units );
			}
		}

		/// <summary>
		/// Changes `VirtMachineUnits`
		/// </summary>
		protected void ChangedVirtMachineUnits() {
			// Raises the notification under the name "VirtMachineUnits" rather than "Units".
			// Bindings to the enum view update only when this is called.
			NotifyPropertyChanged( "VirtMachineUnits" );
		}

		/// <summary>
		/// Returnes when Warning contains some value
		/// </summary>
		[Browsable( false )]
		public bool HasWarning {
			// This is the negation of WarningIsNull, so the two always disagree. The same pattern
			// holds for each threshold pair below.
			get { return !WarningIsNull; }
		}

		/// <summary>
		/// Returnes whether Warning is null
		/// </summary>
		[Browsable( false )]
		public bool WarningIsNull { get { return !Warning.HasValue; } }

		/// <summary>
		/// Returnes when Critical contains some value
		/// </summary>
		[Browsable( false )]
		public bool HasCritical {
			// This is true when Critical has a value, including zero.
			get { return !CriticalIsNull; }
		}

		/// <summary>
		/// Returnes whether Critical is null
		/// </summary>
		[Browsable( false )]
		public bool CriticalIsNull { get { return !Critical.HasValue; } }

		/// <summary>
		/// Returnes when LowerWarning contains some value
		/// </summary>
		[Browsable( false )]
		public bool HasLowerWarning {
			// A lower threshold of 0 still counts as present. Only null means it is absent.
			get { return !LowerWarningIsNull; }
		}

		/// <summary>
		/// Returnes whether LowerWarning is null
		/// </summary>
		[Browsable( false )]
		public bool LowerWarningIsNull { get { return !LowerWarning.HasValue; } }

		/// <summary>
		/// Returnes when LowerCritical contains some value
		/// </summary>
		[Browsable( false )]
		public bool HasLowerCritical {
			// This is true when LowerCritical has a value, including zero.
			get { return !LowerCriticalIsNull; }
		}

		/// <summary>
		/// Returnes whether LowerCritical is null
		/// </summary>
		[Browsable( false )]
		public bool LowerCriticalIsNull { get { return !LowerCritical.HasValue; } }

		/// <summary>
		/// Returnes when StatusUpdateDelay contains some value
		/// </summary>
		[Browsable( false )]
		public bool HasStatusUpdateDelay {
			// A delay of 0 counts as set. Only null means no delay is stored.
			get { return !StatusUpdateDelayIsNull; }
		}

		/// <summary>
		/// Returnes whether StatusUpdateDelay is null
		/// </summary>
		[Browsable( false )]
		public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }


		/// <summary>
		/// Returns whether Object is equal to ST_CommonVirtMachineNodes
		/// </summary>
		public override bool Equals ( object obj ) {
			// This returns false for null and for objects that are not ST_CommonVirtMachineNodes.
			// Any derived instance with matching column values compares equal.
			ST_CommonVirtMachineNodes impl = obj as ST_CommonVirtMachineNodes;
			if ( impl == null ) return false;
			// All eleven columns are compared, including Id. Nullable thresholds compare equal
			// when both are null. Boxed Single.Equals treats NaN as equal to NaN.
			return object.Equals( impl.Id, this.Id ) &&
				object.Equals( impl.Caption, this.Caption ) &&
				object.Equals( impl.Device, this.Device ) &&
				object.Equals( impl.Counter, this.Counter ) &&
				object.Equals( impl.ESXServer, this.ESXServer ) &&
				object.Equals( impl.Units, this.Units ) &&
				object.Equals( impl.Warning, this.Warning ) &&
				object.Equals( impl.Critical, this.Critical ) &&
				object.Equals( impl.LowerWarning, this.LowerWarning ) &&
				object.Equals( impl.LowerCritical, this.LowerCritical ) &&
				object.Equals( impl.StatusUpdateDelay, this.StatusUpdateDelay );
		}

		public override int GetHashCode ()
		{
			// The hash comes from Id, which Equals also compares.
			return Id.GetHashCode ();
		}

		/// <summary>Initializes a new instance</summary>
		protected ST_CommonVirtMachineNodes() { }

		/// <summary>Database names defined for class ST_CommonVirtMachineNodes</summary>
		public sealed class DBNames
		{
			/// <summary>Name for table `ST_CommonVirtMachineNodes`</summary>
			public const string TableName = "ST_CommonVirtMachineNodes";
			/// <summary>Name for field `Id`</summary>
			public const string Id = "Id";
			/// <summary>Name for field `Caption`</summary>
			public const string Caption = "Caption";
			/// <summary>Name for field `Device`</summary>
			public const string Device = "Device";
			/// <summary>Name for field `Counter`</summary>
			public const string Counter = "Counter";
			/// <summary>Name for field `ESXServer`</summary>
			public const string ESXServer = "ESXServer";
			/// <summary>Name for field `Units`</summary>
			public const string Units = "Units";
			/// <summary>Name for field `Warning`</summary>
			public const string Warning = "Warning";
			/// <summary>Name for field `Critical`</summary>
			public const string Critical = "Critical";
			/// <summary>Name for field `LowerWarning`</summary>
			public const string LowerWarning = "LowerWarning";
			/// <summary>Name for field `LowerCritical`</summary>
			public const string LowerCritical = "LowerCritical";
			/// <summary>Name for field `StatusUpdateDelay`</summary>
			public const string StatusUpdateDelay = "StatusUpdateDelay";

			/// <summary>
			/// The private constructor leaves DBNames as a holder of constants only.
			/// </summary>
			private DBNames() { }
		}

		/// <summary>Defines relative schema for class ST_CommonVirtMachineNodes</summary>
		public sealed class DBSchema
		{
			/// <summary>
			/// The private constructor means DBSchema is reached only through its static members.
			/// </summary>
			private DBSchema() { }
			/// <summary>Schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class ST_CommonVirtMachineNodesTable : EPO.Database.Sql.Queries.Table
            {
            	/// <summary>
            	/// The name passed to the base class must match DBNames.TableName and the DBTable
            	/// attribute.
            	/// </summary>
            	public ST_CommonVirtMachineNodesTable()
                : base( "ST_CommonVirtMachineNodes" )
                { }
			}

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class IdColumn : ExtendedColumn
            {
				/// <summary>
				/// _ColumnName is read only by the Id check in IsThisPrimaryKey.
				/// </summary>
				private const string _ColumnName = "Id";
				/// <summary>
				/// This must agree with the Int type in the DBColumn attribute on Id.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly Boolean _PrimaryKey = false;
				/// <summary>
				/// This matches ForeignTableName on the Id property's DBColumn attribute.
				/// </summary>
				private static readonly String _ForeignTableName = @"ST_Nodes";
				private static readonly Boolean _Required = true;

				/// <summary>
				/// Id counts as a primary key only when its name matches "Id" and it has no foreign
				/// table. Here the foreign table is ST_Nodes, so the result is false and Id stays a
				/// plain required foreign-key column.
				/// </summary>
				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				/// <summary>
				/// A column that resolves as a primary key is always required, whatever _Required
				/// says.
				/// </summary>
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			/// <summary>
			/// Each column constructor reads DBSchema.Table. Static field initializers run in
			/// textual order, so the Table field must stay declared above the column fields; if it
			/// moved below them, every column would be built with a null table.
			/// </summary>
			public IdColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey( "Id" ), GetThisForeignTableName( "Id" ), IsThisRequired( "Id" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class CaptionColumn : ExtendedColumn
            {
				private const string _ColumnName = "Caption";
				/// <summary>
				/// The size 150 must match VarChar(150) on the Caption property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				/// <summary>
				/// This only yields true when the name is "Id" and there is no foreign table. Every
				/// constructor below passes its own column name, so for non-Id columns the result
				/// is simply _PrimaryKey.
				/// </summary>
				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public CaptionColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "Caption", _SqlType, IsThisPrimaryKey( "Caption" ), GetThisForeignTableName( "Caption" ), IsThisRequired( "Caption" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class DeviceColumn : ExtendedColumn
            {
				private const string _ColumnName = "Device";
				/// <summary>
				/// The size 50 must match VarChar(50) on the Device property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public DeviceColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "Device", _SqlType, IsThisPrimaryKey( "Device" ), GetThisForeignTableName( "Device" ), IsThisRequired( "Device" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class CounterColumn : ExtendedColumn
            {
				private const string _ColumnName = "Counter";
				/// <summary>
				/// The size 200 must match VarChar(200) on the Counter property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(200);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public CounterColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "Counter", _SqlType, IsThisPrimaryKey( "Counter" ), GetThisForeignTableName( "Counter" ), IsThisRequired( "Counter" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class ESXServerColumn : ExtendedColumn
            {
				private const string _ColumnName = "ESXServer";
				/// <summary>
				/// The size 200 must match VarChar(200) on the ESXServer property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(200);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public ESXServerColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "ESXServer", _SqlType, IsThisPrimaryKey( "ESXServer" ), GetThisForeignTableName( "ESXServer" ), IsThisRequired( "ESXServer" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class UnitsColumn : ExtendedColumn
            {
				private const string _ColumnName = "Units";
				/// <summary>
				/// The size 50 must match Units and limits the enum names that can be stored.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public UnitsColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "Units", _SqlType, IsThisPrimaryKey( "Units" ), GetThisForeignTableName( "Units" ), IsThisRequired( "Units" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class WarningColumn : ExtendedColumn
            {
				private const string _ColumnName = "Warning";
				/// <summary>
				/// Real maps to the nullable Single Warning property. Null is allowed because
				/// _Required is false.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public WarningColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "Warning", _SqlType, IsThisPrimaryKey( "Warning" ), GetThisForeignTableName( "Warning" ), IsThisRequired( "Warning" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class CriticalColumn : ExtendedColumn
            {
				private const string _ColumnName = "Critical";
				/// <summary>
				/// This is nullable Real, matching Critical as Single.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public CriticalColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "Critical", _SqlType, IsThisPrimaryKey( "Critical" ), GetThisForeignTableName( "Critical" ), IsThisRequired( "Critical" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class LowerWarningColumn : ExtendedColumn
            {
				private const string _ColumnName = "LowerWarning";
				/// <summary>
				/// This is nullable Real, matching LowerWarning as Single.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public LowerWarningColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "LowerWarning", _SqlType, IsThisPrimaryKey( "LowerWarning" ), GetThisForeignTableName( "LowerWarning" ), IsThisRequired( "LowerWarning" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class LowerCriticalColumn : ExtendedColumn
            {
				private const string _ColumnName = "LowerCritical";
				/// <summary>
				/// This is nullable Real, matching LowerCritical as Single.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public LowerCriticalColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "LowerCritical", _SqlType, IsThisPrimaryKey( "LowerCritical" ), GetThisForeignTableName( "LowerCritical" ), IsThisRequired( "LowerCritical" ) )
                { }
            }

			/// <summary>Returns extended column for schema for table `ST_CommonVirtMachineNodes`</summary>
			[Serializable]
	    public class StatusUpdateDelayColumn : ExtendedColumn
            {
				private const string _ColumnName = "StatusUpdateDelay";
				/// <summary>
				/// This is a nullable Int, matching the StatusUpdateDelay property typed as
				/// nullable Int32.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null); }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

			public StatusUpdateDelayColumn()
                : base( ST_CommonVirtMachineNodes.DBSchema.Table, "StatusUpdateDelay", _SqlType, IsThisPrimaryKey( "StatusUpdateDelay" ), GetThisForeignTableName( "StatusUpdateDelay" ), IsThisRequired( "StatusUpdateDelay" ) )
                { }
            }

			/// <summary>Returns schema for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static Table Table = new ST_CommonVirtMachineNodesTable();

			/// <summary>Returns reference to schema column for property Id for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static IdColumn Id = new IdColumn();
			/// <summary>Returns reference to schema column for property Caption for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static CaptionColumn Caption = new CaptionColumn();
			/// <summary>Returns reference to schema column for property Device for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static DeviceColumn Device = new DeviceColumn();
			/// <summary>Returns reference to schema column for property Counter for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static CounterColumn Counter = new CounterColumn();
			/// <summary>Returns reference to schema column for property ESXServer for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static ESXServerColumn ESXServer = new ESXServerColumn();
			/// <summary>Returns reference to schema column for property Units for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static UnitsColumn Units = new UnitsColumn();
			/// <summary>Returns reference to schema column for property Warning for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static WarningColumn Warning = new WarningColumn();
			/// <summary>Returns reference to schema column for property Critical for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static CriticalColumn Critical = new CriticalColumn();
			/// <summary>Returns reference to schema column for property LowerWarning for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static LowerWarningColumn LowerWarning = new LowerWarningColumn();
			/// <summary>Returns reference to schema column for property LowerCritical for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static LowerCriticalColumn LowerCritical = new LowerCriticalColumn();
			/// <summary>Returns reference to schema column for property StatusUpdateDelay for table `ST_CommonVirtMachineNodes`</summary>
			public readonly static StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
		}
	}
}
