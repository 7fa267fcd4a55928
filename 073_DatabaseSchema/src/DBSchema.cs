/*
 * Maps two tables onto abstract row types and schema descriptors for the EPO database layer. Each
 * row type describes its columns twice, and the two descriptions must agree on name, SQL type,
 * foreign table and requiredness. The first description is a set of abstract properties carrying
 * DBColumn attributes. The second is a set of column classes inside the nested DBSchema. Helper
 * properties report whether optional columns are blank, Equals compares every mapped column, and
 * GetHashCode uses only Id. DBNames exposes table and column names as compile-time constants,
 * while DBSchema holds one shared Table instance and one instance per column in static fields,
 * each column pointing back to that Table.
 */
using System;
using System.Collections.Generic;

using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema
{
	#region Tables
	#region ST_CommonEmailToEPONodes
	/// <summary>
	/// This class represents a set of ST_CommonEmailToEPONodes, 
	/// also it contains the table DB schema.
	/// </summary>
	[Serializable]
#pragma warning disable SP003
	[DBTable("ST_CommonEmailToEPONodes")]
	[ShortTypeName("ST_CommonEmailToEPONodes")]
	public abstract class ST_CommonEmailToEPONodes : DBObject<ST_CommonEmailToEPONodes>
	{
		#region Properties
		/// <summary>
		/// Id is an Int referencing ST_Nodes and is not the primary key here; IdColumn in DBSchema
		/// repeats these settings, so a change to this attribute must be mirrored there.
		/// </summary>
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName="ST_Nodes", Required=true)]
		[Field]
		public abstract Int32 Id{ get; set; }
		/// <summary>
		/// Caption and Device are required strings of at most 150 and 50 characters; the lengths
		/// match the ChangeSize values in CaptionColumn and DeviceColumn.
		/// </summary>
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract String Caption{ get; set; }
		[DBColumn(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract String Device{ get; set; }
		/// <summary>
		/// Optional columns hold null when the database value is absent; for the string ones,
		/// HasUnits and HasEmailProperties below also treat an empty string as absent.
		/// </summary>
		[DBColumn(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract String Units{ get; set; }
		[DBColumn(Type="VarChar(200)", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract String EmailProperties{ get; set; }
		/// <summary>
		/// The four thresholds are nullable Single values stored as SQL Real; each has its own
		/// Has/IsNull pair checking HasValue, so 0 counts as a set value.
		/// </summary>
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract Single? Warning{ get; set; }
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract Single? Critical{ get; set; }
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract Single? LowerWarning{ get; set; }
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract Single? LowerCritical{ get; set; }
		/// <summary>
		/// StatusUpdateDelay is a nullable Int, so a row may leave it unset;
		/// StatusUpdateDelayIsNull reports that case.
		/// </summary>
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract Int32? StatusUpdateDelay{ get; set; }

		#endregion

		#region Computed Logic

		/// <summary>
		/// Browsable(false) keeps these computed flags out of property grids so only mapped columns
		/// appear there; each HasX is the negation of its XIsNull.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasUnits
		{
			get
			{
				return !(UnitsIsNull);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool UnitsIsNull
		{
			get
			{
				// IsNullOrEmpty makes both null and "" count as missing, so HasUnits is false for
				// an empty string even though Equals still tells "" and null apart.
				return String.IsNullOrEmpty(Units);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool HasEmailProperties
		{
			get
			{
				return !(EmailPropertiesIsNull);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool EmailPropertiesIsNull
		{
			get
			{
				// EmailProperties follows the same empty-counts-as-null rule; a single space is
				// not empty and makes HasEmailProperties true.
				return String.IsNullOrEmpty(EmailProperties);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool HasWarning
		{
			get
			{
				return !(WarningIsNull);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool WarningIsNull
		{
			get
			{
				// Nullable check only: Warning = 0f gives WarningIsNull false, unlike the string
				// columns where empty text counts as null.
				return !Warning.HasValue;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool HasCritical
		{
			get
			{
				return !(CriticalIsNull);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool CriticalIsNull
		{
			get
			{
				return !Critical.HasValue;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool HasLowerWarning
		{
			get
			{
				return !(LowerWarningIsNull);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool LowerWarningIsNull
		{
			get
			{
				return !LowerWarning.HasValue;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool HasLowerCritical
		{
			get
			{
				return !(LowerCriticalIsNull);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool LowerCriticalIsNull
		{
			get
			{
				return !LowerCritical.HasValue;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool HasStatusUpdateDelay
		{
			get
			{
				return !(StatusUpdateDelayIsNull);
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

		#region Comparer

		/// <summary>
		/// Compares all ten mapped columns with Object.Equals, which treats two nulls as equal and
		/// never calls a method on a null value.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The as-cast yields null for null input and for objects of any other type, both of
			// which end in false; any subclass of this abstract type can match.
			ST_CommonEmailToEPONodes other = obj as ST_CommonEmailToEPONodes;
			if (other == null)
				return false;
			
			// The && chain stops at the first differing column; Single values are compared exactly
			// with no tolerance, and rows differing only by "" versus null in Units are not equal.
			return	Object.Equals(other.Id, this.Id) &&
					Object.Equals(other.Caption, this.Caption) &&
					Object.Equals(other.Device, this.Device) &&
					Object.Equals(other.Units, this.Units) &&
					Object.Equals(other.EmailProperties, this.EmailProperties) &&
					Object.Equals(other.Warning, this.Warning) &&
					Object.Equals(other.Critical, this.Critical) &&
					Object.Equals(other.LowerWarning, this.LowerWarning) &&
					Object.Equals(other.LowerCritical, this.LowerCritical) &&
					Object.Equals(other.StatusUpdateDelay, this.StatusUpdateDelay);
					
		}
		/// <summary>
		/// Hashed on Id, which Equals also compares, so equal rows hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// Int32 hashes to its own value, so a row with Id 42 hashes to 42; rows with the same
			// Id but a different Caption share a bucket and are then told apart by Equals.
			return Id.GetHashCode();
		}

		#endregion

		/// <summary>
		/// This class contains valuable information about the table when DB naming convetions are needed.
		/// <para>This class cannot be inhirided and its constructor is private.</para>
		/// </summary>
		public sealed class DBNames
		{
			/// <summary>
			/// These are const, so their values are compiled into any code that uses them; renaming
			/// a column here without rebuilding those callers leaves them using the old name.
			/// </summary>
			public const String TableName = "ST_CommonEmailToEPONodes";
			public const String Id = "Id";
			public const String Caption = "Caption";
			public const String Device = "Device";
			public const String Units = "Units";
			public const String EmailProperties = "EmailProperties";
			public const String Warning = "Warning";
			public const String Critical = "Critical";
			public const String LowerWarning = "LowerWarning";
			public const String LowerCritical = "LowerCritical";
			public const String StatusUpdateDelay = "StatusUpdateDelay";

			/// <summary>
			/// The private constructor stops instances from being made; the class only carries
			/// constants.
			/// </summary>
			private DBNames()
			{}
		}
		/// <summary>
		/// This class contains valuable information about the table when DB schema definition is needed.
		/// <para>This class cannot be inhirided and its constructor is private.</para>
		/// </summary>
		public sealed class DBSchema
		{
			[Serializable]
			public class ST_CommonEmailToEPONodesTable : Table
			{
				/// <summary>
				/// Binds the descriptor to the table name; DBSchema keeps one shared instance of it
				/// in the static Table field.
				/// </summary>
				public ST_CommonEmailToEPONodesTable() : base("ST_CommonEmailToEPONodes")
				{
				}
			}
			/// <summary>
			/// Each column class follows one pattern: static settings are fed through the three
			/// IsThis/GetThis helpers, and the results go to the ExtendedColumn base constructor
			/// together with DBSchema.Table.
			/// </summary>
			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				private const String _ColumnName = "Id";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly Boolean _PrimaryKey = false;
				/// <summary>
				/// With a foreign table set, IsThisPrimaryKey below cannot take its name-based
				/// branch, so this column is not a primary key and is required only because
				/// _Required is true.
				/// </summary>
				private static readonly String _ForeignTableName = "ST_Nodes";
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(String name)
				{
					// A column counts as primary key when flagged, or when it is named Id
					// (case-insensitively) and has no foreign table; here _ForeignTableName is
					// ST_Nodes, so for "Id" the result is false || (true && false) = false.
					return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					// Required is widened to include any primary key, so a primary-key column can
					// never be optional; for Id this gives true || false = true.
					return _Required || IsThisPrimaryKey(name);
				}

				/// <summary>
				/// Arguments are computed by the static helpers before the base constructor runs;
				/// DBSchema.Table must already be set, which its declaration ahead of the column
				/// fields ensures.
				/// </summary>
				public IdColumn() : base(DBSchema.Table, 
					"Id", 
					_SqlType,
					IsThisPrimaryKey("Id"), 
					GetThisForeignTableName("Id"), 
					IsThisRequired("Id"))
				{
				}
			}
			[Serializable]
			public class CaptionColumn : ExtendedColumn
			{
				private const String _ColumnName = "Caption";

				/// <summary>
				/// The VarChar length 150 here must match the VarChar(150) in the Caption
				/// attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(String name)
				{
					// The non-Id column classes compare against the literal "Id" rather than
					// _ColumnName; since each is built with its own name, the comparison is false
					// for "Caption" and the result equals _PrimaryKey, which is false.
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					// Requiredness comes from _Required alone, true here, because IsThisPrimaryKey
					// is false for this column.
					return _Required || IsThisPrimaryKey(name);
				}

				public CaptionColumn() : base(DBSchema.Table, 
					"Caption", 
					_SqlType,
					IsThisPrimaryKey("Caption"), 
					GetThisForeignTableName("Caption"), 
					IsThisRequired("Caption"))
				{
				}
			}
			[Serializable]
			public class DeviceColumn : ExtendedColumn
			{
				private const String _ColumnName = "Device";

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public DeviceColumn() : base(DBSchema.Table, 
					"Device", 
					_SqlType,
					IsThisPrimaryKey("Device"), 
					GetThisForeignTableName("Device"), 
					IsThisRequired("Device"))
				{
				}
			}
			[Serializable]
			public class UnitsColumn : ExtendedColumn
			{
				private const String _ColumnName = "Units";

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				/// <summary>
				/// Units is optional: _Required false and IsThisPrimaryKey("Units") false pass
				/// false to the base constructor, matching Required=false in the attribute.
				/// </summary>
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public UnitsColumn() : base(DBSchema.Table, 
					"Units", 
					_SqlType,
					IsThisPrimaryKey("Units"), 
					GetThisForeignTableName("Units"), 
					IsThisRequired("Units"))
				{
				}
			}
			[Serializable]
			public class EmailPropertiesColumn : ExtendedColumn
			{
				private const String _ColumnName = "EmailProperties";

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(200);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public EmailPropertiesColumn() : base(DBSchema.Table, 
					"EmailProperties", 
					_SqlType,
					IsThisPrimaryKey("EmailProperties"), 
					GetThisForeignTableName("EmailProperties"), 
					IsThisRequired("EmailProperties"))
				{
				}
			}
			[Serializable]
			public class WarningColumn : ExtendedColumn
			{
				private const String _ColumnName = "Warning";

				/// <summary>
				/// SqlType.Real matches the Single? property type and the Real in its attribute;
				/// the Critical, LowerWarning and LowerCritical columns use the same settings.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public WarningColumn() : base(DBSchema.Table, 
					"Warning", 
					_SqlType,
					IsThisPrimaryKey("Warning"), 
					GetThisForeignTableName("Warning"), 
					IsThisRequired("Warning"))
				{
				}
			}
			[Serializable]
			public class CriticalColumn : ExtendedColumn
			{
				private const String _ColumnName = "Critical";

				/// <summary>
				/// Critical repeats the settings of WarningColumn: optional Real with no foreign
				/// table.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public CriticalColumn() : base(DBSchema.Table, 
					"Critical", 
					_SqlType,
					IsThisPrimaryKey("Critical"), 
					GetThisForeignTableName("Critical"), 
					IsThisRequired("Critical"))
				{
				}
			}
			[Serializable]
			public class LowerWarningColumn : ExtendedColumn
			{
				private const String _ColumnName = "LowerWarning";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public LowerWarningColumn() : base(DBSchema.Table, 
					"LowerWarning", 
					_SqlType,
					IsThisPrimaryKey("LowerWarning"), 
					GetThisForeignTableName("LowerWarning"), 
					IsThisRequired("LowerWarning"))
				{
				}
			}
			[Serializable]
			public class LowerCriticalColumn : ExtendedColumn
			{
				private const String _ColumnName = "LowerCritical";

				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public LowerCriticalColumn() : base(DBSchema.Table, 
					"LowerCritical", 
					_SqlType,
					IsThisPrimaryKey("LowerCritical"), 
					GetThisForeignTableName("LowerCritical"), 
					IsThisRequired("LowerCritical"))
				{
				}
			}
			[Serializable]
			public class StatusUpdateDelayColumn : ExtendedColumn
			{
				private const String _ColumnName = "StatusUpdateDelay";

				/// <summary>
				/// StatusUpdateDelay is an optional Int column, matching the Int? property and
				/// Required=false in its attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public StatusUpdateDelayColumn() : base(DBSchema.Table, 
					"StatusUpdateDelay", 
					_SqlType,
					IsThisPrimaryKey("StatusUpdateDelay"), 
					GetThisForeignTableName("StatusUpdateDelay"), 
					IsThisRequired("StatusUpdateDelay"))
				{
				}
			}
			/// <summary>
			/// Static fields initialize in textual order, so Table is created first; if it moved
			/// below a column field, that column's constructor would read DBSchema.Table as null.
			/// </summary>
			public readonly static Table Table = new ST_CommonEmailToEPONodesTable();
			/// <summary>
			/// Each static field holds the single instance of its column class for this table,
			/// reachable as ST_CommonEmailToEPONodes.DBSchema.Id and so on.
			/// </summary>
			public readonly static IdColumn Id = new IdColumn();
			public readonly static CaptionColumn Caption = new CaptionColumn();
			public readonly static DeviceColumn Device = new DeviceColumn();
			public readonly static UnitsColumn Units = new UnitsColumn();
			public readonly static EmailPropertiesColumn EmailProperties = new EmailPropertiesColumn();
			public readonly static WarningColumn Warning = new WarningColumn();
			public readonly static CriticalColumn Critical = new CriticalColumn();
			public readonly static LowerWarningColumn LowerWarning = new LowerWarningColumn();
			public readonly static LowerCriticalColumn LowerCritical = new LowerCriticalColumn();
			public readonly static StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

			/// <summary>
			/// Private, so DBSchema is used only through its static members.
			/// </summary>
			private DBSchema()
			{}
		}
	}
	#endregion
	#region ST_BackupVeeamNodes
	/// <summary>
	/// This class represents a set of ST_BackupVeeamNodes, 
	/// also it contains the table DB schema.
	/// </summary>
	[Serializable]
#pragma warning disable SP003
	[DBTable("ST_BackupVeeamNodes")]
	[ShortTypeName("ST_BackupVeeamNodes")]
	public abstract class ST_BackupVeeamNodes : DBObject<ST_BackupVeeamNodes>
	{
		#region Properties
		/// <summary>
		/// The second table uses the same layout: Id references ST_Nodes and is required but not a
		/// primary key, matching IdColumn below.
		/// </summary>
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName="ST_Nodes", Required=true)]
		[Field]
		public abstract Int32 Id{ get; set; }
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract String Caption{ get; set; }
		[DBColumn(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract String Device{ get; set; }
		/// <summary>
		/// BackupServer and Job are required strings of up to 150 characters; no Has/IsNull helpers
		/// exist for them, only for the optional StatusUpdateDelay.
		/// </summary>
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract String BackupServer{ get; set; }
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field]
		public abstract String Job{ get; set; }
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field]
		public abstract Int32? StatusUpdateDelay{ get; set; }

		#endregion

		#region Computed Logic

		/// <summary>
		/// HasStatusUpdateDelay and StatusUpdateDelayIsNull are the only computed flags here, both
		/// resting on the nullable Int's HasValue, so a delay of 0 counts as set.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasStatusUpdateDelay
		{
			get
			{
				return !(StatusUpdateDelayIsNull);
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

		#region Comparer

		/// <summary>
		/// Compares the six mapped columns; a ST_CommonEmailToEPONodes instance never equals one of
		/// this type, since the as-cast to ST_BackupVeeamNodes fails and returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			ST_BackupVeeamNodes other = obj as ST_BackupVeeamNodes;
			if (other == null)
				return false;
			
			// Strings compare by value and case-sensitively through Object.Equals, so Job values
			// "Nightly" and "nightly" make two rows unequal.
			return	Object.Equals(other.Id, this.Id) &&
					Object.Equals(other.Caption, this.Caption) &&
					Object.Equals(other.Device, this.Device) &&
					Object.Equals(other.BackupServer, this.BackupServer) &&
					Object.Equals(other.Job, this.Job) &&
					Object.Equals(other.StatusUpdateDelay, this.StatusUpdateDelay);
					
		}
		/// <summary>
		/// Hashed on Id, which Equals also compares, so equal rows hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// Only Id is hashed, so rows for the same node with different Job values collide in
			// hash sets and fall back to Equals.
			return Id.GetHashCode();
		}

		#endregion

		/// <summary>
		/// This class contains valuable information about the table when DB naming convetions are needed.
		/// <para>This class cannot be inhirided and its constructor is private.</para>
		/// </summary>
		public sealed class DBNames
		{
			/// <summary>
			/// The nested names DBNames and DBSchema repeat in each table type, so callers qualify
			/// them with the outer type to reach this table's constants.
			/// </summary>
			public const String TableName = "ST_BackupVeeamNodes";
			public const String Id = "Id";
			public const String Caption = "Caption";
			public const String Device = "Device";
			public const String BackupServer = "BackupServer";
			public const String Job = "Job";
			public const String StatusUpdateDelay = "StatusUpdateDelay";

			private DBNames()
			{}
		}
		/// <summary>
		/// This class contains valuable information about the table when DB schema definition is needed.
		/// <para>This class cannot be inhirided and its constructor is private.</para>
		/// </summary>
		public sealed class DBSchema
		{
			/// <summary>
			/// A separate Table subclass per table; its instance is DBSchema.Table for this type
			/// only, distinct from the first table's.
			/// </summary>
			[Serializable]
			public class ST_BackupVeeamNodesTable : Table
			{
				public ST_BackupVeeamNodesTable() : base("ST_BackupVeeamNodes")
				{
				}
			}
			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				private const String _ColumnName = "Id";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = "ST_Nodes";
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(String name)
				{
					// Same rule as the first table's IdColumn: the ST_Nodes foreign table makes
					// the name check fail, so the result is false.
					return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				/// <summary>
				/// DBSchema here resolves to ST_BackupVeeamNodes.DBSchema, so the column binds to
				/// this table's Table field, not the other table's field of the same name.
				/// </summary>
				public IdColumn() : base(DBSchema.Table, 
					"Id", 
					_SqlType,
					IsThisPrimaryKey("Id"), 
					GetThisForeignTableName("Id"), 
					IsThisRequired("Id"))
				{
				}
			}
			[Serializable]
			public class CaptionColumn : ExtendedColumn
			{
				private const String _ColumnName = "Caption";

				/// <summary>
				/// Same VarChar(150) as the Caption attribute of this table.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public CaptionColumn() : base(DBSchema.Table, 
					"Caption", 
					_SqlType,
					IsThisPrimaryKey("Caption"), 
					GetThisForeignTableName("Caption"), 
					IsThisRequired("Caption"))
				{
				}
			}
			[Serializable]
			public class DeviceColumn : ExtendedColumn
			{
				private const String _ColumnName = "Device";

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public DeviceColumn() : base(DBSchema.Table, 
					"Device", 
					_SqlType,
					IsThisPrimaryKey("Device"), 
					GetThisForeignTableName("Device"), 
					IsThisRequired("Device"))
				{
				}
			}
			/// <summary>
			/// BackupServer is a required VarChar(150) with no foreign table;
			/// IsThisPrimaryKey("BackupServer") is false, so requiredness comes from _Required.
			/// </summary>
			[Serializable]
			public class BackupServerColumn : ExtendedColumn
			{
				private const String _ColumnName = "BackupServer";

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public BackupServerColumn() : base(DBSchema.Table, 
					"BackupServer", 
					_SqlType,
					IsThisPrimaryKey("BackupServer"), 
					GetThisForeignTableName("BackupServer"), 
					IsThisRequired("BackupServer"))
				{
				}
			}
			/// <summary>
			/// Job mirrors BackupServer: a required VarChar(150) with no foreign key, matching its
			/// attribute.
			/// </summary>
			[Serializable]
			public class JobColumn : ExtendedColumn
			{
				private const String _ColumnName = "Job";

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = true;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public JobColumn() : base(DBSchema.Table, 
					"Job", 
					_SqlType,
					IsThisPrimaryKey("Job"), 
					GetThisForeignTableName("Job"), 
					IsThisRequired("Job"))
				{
				}
			}
			/// <summary>
			/// The one optional column in this table: _Required false and no primary-key match give
			/// Required false.
			/// </summary>
			[Serializable]
			public class StatusUpdateDelayColumn : ExtendedColumn
			{
				private const String _ColumnName = "StatusUpdateDelay";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly String _ForeignTableName = null;
				private static readonly Boolean _Required = false;

				private static bool IsThisPrimaryKey(String name)
				{
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				private static Boolean IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public StatusUpdateDelayColumn() : base(DBSchema.Table, 
					"StatusUpdateDelay", 
					_SqlType,
					IsThisPrimaryKey("StatusUpdateDelay"), 
					GetThisForeignTableName("StatusUpdateDelay"), 
					IsThisRequired("StatusUpdateDelay"))
				{
				}
			}
			/// <summary>
			/// Declared before the column fields for the same reason as in the first table: column
			/// constructors read DBSchema.Table during static initialization.
			/// </summary>
			public readonly static Table Table = new ST_BackupVeeamNodesTable();
			public readonly static IdColumn Id = new IdColumn();
			public readonly static CaptionColumn Caption = new CaptionColumn();
			public readonly static DeviceColumn Device = new DeviceColumn();
			public readonly static BackupServerColumn BackupServer = new BackupServerColumn();
			public readonly static JobColumn Job = new JobColumn();
			/// <summary>
			/// Six column fields, one for each abstract property of ST_BackupVeeamNodes and each
			/// column constant in its DBNames.
			/// </summary>
			public readonly static StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

			private DBSchema()
			{}
		}
	}
	#endregion
	#endregion
}
