/*
 * Maps one row of the ST_CommonXenServerNodes table onto an abstract record type with twelve typed
 * properties, each tagged with its SQL type, whether it is required and, for Id, a link to
 * ST_Nodes. Two nested holders serve the query layer: DBNames keeps the table and column names as
 * constants, and DBSchema builds one static column object per field against a single shared Table
 * object. Two enum views convert the Units and AggregateFunction text to and from enum values by
 * name. The Has/IsNull pairs report whether the four thresholds and the delay hold a value. Equals
 * compares every mapped field, while GetHashCode uses only Id.
 */
using System;
using System.ComponentModel;
using EPO.Database.Sql.Objects;
using EPO.Framework;
using EPO.Framework.Objects;
namespace DatabaseSchema
{
    using System;
    using EPO.Database.Sql.Objects;
    using EPO.Framework.Objects;

	/// <summary>
	/// The table name in these attributes comes from DBNames.TableName, so renaming the table there
	/// updates them too. The column classes in DBSchema spell their column names out as separate
	/// literals.
	/// </summary>
	[Serializable]
	[DBTable(DBNames.TableName)]
	[ShortTypeName(DBNames.TableName)]
	public abstract class ST_CommonXenServerNodes : DBObject<ST_CommonXenServerNodes>
	{
		/// <summary>
		/// Required and linked to ST_Nodes, but flagged PrimaryKey=false. The matching IdColumn
		/// below also ends up non-primary: its name matches Id, but its foreign table is set.
		/// </summary>
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName="ST_Nodes", Required=true)]
		[Field]
		public abstract int Id
		{
			get;
			set;
		}
		
		/// <summary>
		/// The size inside each VarChar Type string is repeated in the matching DBSchema column's
		/// ChangeSize call (150 here), so a width change has to be made in both places.
		/// </summary>
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract string Caption
		{
			get;
			set;
		}
		
		[DBColumn(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract string Device
		{
			get;
			set;
		}
		
		[DBColumn(Type="VarChar(200)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract string Server
		{
			get;
			set;
		}
		
		[DBColumn(Type="VarChar(200)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract string DataSourceName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Stored as text but read through XenServerAggregate, which parses it as an eXenServerAgg
		/// member. Text that is not such a member makes that getter throw.
		/// </summary>
		[DBColumn(Type="VarChar(200)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract string AggregateFunction
		{
			get;
			set;
		}
		
		/// <summary>
		/// Stored as text but read through XenServerUnits, which parses it as an eXenServerUnits
		/// member. The 50-character limit bounds the names that setter can write.
		/// </summary>
		[DBColumn(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract string Units
		{
			get;
			set;
		}
		
		/// <summary>
		/// The four Real thresholds and StatusUpdateDelay are the only optional columns. They map
		/// to nullable types, so a database null stays distinct from 0, and the Has/IsNull
		/// properties below test exactly that.
		/// </summary>
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract float? Warning
		{
			get;
			set;
		}
		
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract float? Critical
		{
			get;
			set;
		}
		
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract float? LowerWarning
		{
			get;
			set;
		}
		
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract float? LowerCritical
		{
			get;
			set;
		}
		
		/// <summary>
		/// Optional Int column. Unlike the float thresholds it maps to int?, and
		/// HasStatusUpdateDelay reports whether it holds a value.
		/// </summary>
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract int? StatusUpdateDelay
		{
			get;
			set;
		}
		
		/// <summary>
		/// Protected because the class is abstract, so only a concrete subclass can create records.
		/// </summary>
		protected ST_CommonXenServerNodes()
		{
		}
		
		#pragma warning disable 108
		/// <summary>
		/// Compile-time name constants, which makes them usable in attribute arguments such as
		/// DBTable above. The private constructor keeps the holder from being instantiated. Warning
		/// 108 (a member hiding an inherited one without new) is switched off around this class and
		/// DBSchema.
		/// </summary>
		public sealed class DBNames
		{
			public const string TableName = "ST_CommonXenServerNodes";
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string Device = "Device";
			public const string Server = "Server";
			public const string DataSourceName = "DataSourceName";
			public const string AggregateFunction = "AggregateFunction";
			public const string Units = "Units";
			public const string Warning = "Warning";
			public const string Critical = "Critical";
			public const string LowerWarning = "LowerWarning";
			public const string LowerCritical = "LowerCritical";
			public const string StatusUpdateDelay = "StatusUpdateDelay";
			
			private DBNames()
			{
			}
		}
		
		/// <summary>
		/// Static query metadata: one shared Table plus one column object per mapped field, each
		/// built once when DBSchema is first used. C# runs static initialisers in text order, and
		/// every column constructor passes Table to its base. Table must therefore stay declared
		/// above the first column, or the columns would receive null.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema()
			{
			}
			
			[Serializable]
			public class ST_CommonXenServerNodesTable :
			 EPO.Database.Sql.Queries.Table
			{
				/// <summary>
				/// Gives the query-layer table its name by passing DBNames.TableName to the base
				/// Table constructor.
				/// </summary>
				public ST_CommonXenServerNodesTable() : base(DBNames.TableName)
				{
				}
			}
			
			/// <summary>
			/// Typed as the base Table, so callers see only the query-layer API. The same instance
			/// is passed to every column constructor below.
			/// </summary>
			public static readonly EPO.Database.Sql.Queries.Table Table = new ST_CommonXenServerNodesTable();
			#region COLUMNS
			public static readonly IdColumn Id = new IdColumn();
			/// <summary>
			/// Every column class repeats this pattern: private constants describe the column, and
			/// three static helpers derive the key and required flags handed to ExtendedColumn.
			/// Traced for Id: the name matches "Id", but GetThisForeignTableName returns
			/// "ST_Nodes", so IsThisPrimaryKey is false. IsThisRequired is still true because
			/// _Required is true.
			/// </summary>
			[Serializable]
			public class IdColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Id";
				
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = true;
				
				/// <summary>
				/// A column counts as primary key if it is flagged so, or if it is named Id
				/// (compared case-insensitively) and has no foreign table. Both conditions must
				/// hold in the second case.
				/// </summary>
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, _ColumnName, true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				/// <summary>
				/// Ignores its argument and returns the fixed foreign table name.
				/// </summary>
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				/// <summary>
				/// Any primary key is forced to required, whatever _Required says.
				/// </summary>
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				/// <summary>
				/// The helpers are static and read only this class's constants and static fields.
				/// That lets them run inside the base-constructor call, before the instance body
				/// exists.
				/// </summary>
				public IdColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly CaptionColumn Caption = new CaptionColumn();
			[Serializable]
			public class CaptionColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Caption";
				
				
				/// <summary>
				/// ChangeSize(150) sets the VarChar width, matching VarChar(150) on the Caption
				/// property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				private static bool IsThisPrimaryKey(string name)
				{
					// Compares against the literal "Id", not _ColumnName. For "Caption" the test
					// fails, and with _PrimaryKey false the result is false.
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					// Here _Required is true, so the column is required whatever the key test
					// returns.
					return _Required || IsThisPrimaryKey(name);
				}
				
				public CaptionColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly DeviceColumn Device = new DeviceColumn();
			[Serializable]
			public class DeviceColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Device";
				
				
				/// <summary>
				/// Width 50 matches VarChar(50) on the Device property.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public DeviceColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly ServerColumn Server = new ServerColumn();
			[Serializable]
			public class ServerColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Server";
				
				
				/// <summary>
				/// Server, DataSourceName and AggregateFunction all use the 200-character width
				/// declared on their properties.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(200);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public ServerColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly DataSourceNameColumn DataSourceName = new DataSourceNameColumn();
			[Serializable]
			public class DataSourceNameColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "DataSourceName";
				
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(200);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public DataSourceNameColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly AggregateFunctionColumn AggregateFunction = new AggregateFunctionColumn();
			[Serializable]
			public class AggregateFunctionColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "AggregateFunction";
				
				
				/// <summary>
				/// The 200-character limit bounds the eXenServerAgg names that XenServerAggregate
				/// can write into this column.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(200);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public AggregateFunctionColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly UnitsColumn Units = new UnitsColumn();
			[Serializable]
			public class UnitsColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Units";
				
				
				/// <summary>
				/// 50 characters bounds the eXenServerUnits names written by the XenServerUnits
				/// setter.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public UnitsColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly WarningColumn Warning = new WarningColumn();
			[Serializable]
			public class WarningColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Warning";
				
				
				/// <summary>
				/// Real columns map to float? on the record. _Required is false here and the name
				/// is not Id, so IsThisRequired yields false and the column accepts null.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public WarningColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly CriticalColumn Critical = new CriticalColumn();
			[Serializable]
			public class CriticalColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Critical";
				
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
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
				/// Built like WarningColumn: Real, optional, no foreign table and not a key.
				/// </summary>
				public CriticalColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();
			[Serializable]
			public class LowerWarningColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "LowerWarning";
				
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public LowerWarningColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();
			[Serializable]
			public class LowerCriticalColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "LowerCritical";
				
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public LowerCriticalColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
			[Serializable]
			public class StatusUpdateDelayColumn :
			 EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "StatusUpdateDelay";
				
				
				/// <summary>
				/// Int like Id, but optional. _Required is false and the name is not Id, so
				/// IsThisRequired returns false.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || ((string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null));
				}
				
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				
				public StatusUpdateDelayColumn() : base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
			
			#endregion
	}
		
		#pragma warning restore 108
		#region Enums
		/// <summary>
		/// Enum view over the Units text. Enum.Parse is case-sensitive in this overload. It throws
		/// ArgumentNullException when Units is null and ArgumentException when the text matches no
		/// member name or number. The setter writes value.ToString(), which is the member name for
		/// a defined value, so a round trip restores the same value.
		/// </summary>
		public eXenServerUnits XenServerUnits
		{
			get
			{
				return (eXenServerUnits) Enum.Parse(typeof(eXenServerUnits), Units);
			}
			set
			{
				Units = value.ToString();
			}
		}
		/// <summary>
		/// Same conversion for AggregateFunction and eXenServerAgg. An undefined value passed to
		/// the setter is written as its number: for example, (eXenServerAgg)99 is stored as "99",
		/// and Enum.Parse later reads that back as 99.
		/// </summary>
		public eXenServerAgg XenServerAggregate
		{
			get
			{
				return (eXenServerAgg)Enum.Parse(typeof(eXenServerAgg), AggregateFunction);
			}
			set
			{
				AggregateFunction = value.ToString();
			}
		}

		/// <summary>
		/// Raises a change notification under the name XenServerUnits, a computed property with no
		/// column of its own.
		/// </summary>
		protected void ChangedXenServerUnits()
		{
			NotifyPropertyChanged("XenServerUnits");
		}
		#endregion

    	#region Nullable properties logic
    	#pragma warning disable 1591
    	
		/// <summary>
		/// Each Has property negates its IsNull partner, which tests HasValue, so HasWarning equals
		/// Warning.HasValue. A threshold of 0 counts as set. Browsable(false) keeps these flags out
		/// of property grids and designers.
		/// </summary>
		[Browsable(false)]
		public bool HasWarning => !WarningIsNull;

		[Browsable(false)]
		public bool WarningIsNull => !Warning.HasValue;

		[Browsable(false)]
		public bool HasCritical => !CriticalIsNull;

		[Browsable(false)]
		public bool CriticalIsNull => !Critical.HasValue;

		[Browsable(false)]
		public bool HasLowerWarning => !LowerWarningIsNull;

		[Browsable(false)]
		public bool LowerWarningIsNull => !LowerWarning.HasValue;

		[Browsable(false)]
		public bool HasLowerCritical => !LowerCriticalIsNull;

		[Browsable(false)]
		public bool LowerCriticalIsNull => !LowerCritical.HasValue;

		/// <summary>
		/// A stored delay of 0 also gives HasStatusUpdateDelay true; only null gives false.
		/// </summary>
		[Browsable(false)]
		public bool HasStatusUpdateDelay => !StatusUpdateDelayIsNull;

		[Browsable(false)]
		public bool StatusUpdateDelayIsNull => !StatusUpdateDelay.HasValue;

    	
    	#pragma warning restore 1591
    	#endregion

		public override bool Equals(object obj)
		{
			// The as cast yields null for null or for an object of an unrelated type. It succeeds
			// for any subclass instance, so two different concrete subclasses can compare equal.
			ST_CommonXenServerNodes other = obj as ST_CommonXenServerNodes;
			
			
			
			// Past this check, object.Equals on the boxed nullable floats uses float.Equals. That
			// treats NaN as equal to NaN, and two null thresholds also compare equal.
			if (other == null) {
				return false;
			}

			// Equality compares all twelve mapped fields by value; GetHashCode below hashes Id, one
			// of them, so two records that are Equal hash alike.
			return object.Equals(other.Id, Id) && object.Equals(other.Caption, Caption) && object.Equals(other.Device, Device) && object.Equals(other.Server, Server) && object.Equals(other.DataSourceName, DataSourceName) && object.Equals(other.AggregateFunction, AggregateFunction) && object.Equals(other.Units, Units) && object.Equals(other.Warning, Warning) && object.Equals(other.Critical, Critical) && object.Equals(other.LowerWarning, LowerWarning) && object.Equals(other.LowerCritical, LowerCritical) && object.Equals(other.StatusUpdateDelay, StatusUpdateDelay);
		}

		/// <summary>
		/// Records that share an Id but differ in another field land in the same hash bucket, and
		/// Equals then tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes Id, which the field-based Equals above also compares. Changing either one
			// without the other alters how records behave in dictionaries and sets.
			return Id.GetHashCode();
		}
	}
}
