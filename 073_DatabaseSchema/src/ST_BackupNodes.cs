namespace DatabaseSchema
{
	using System;
	using System.ComponentModel;
	using EPO = EPO.Database.Sql;
	using Objects = EPO.Database.Sql.Objects;
	using Sql = EPO.Database.Sql;
	using EPO.Database.Sql.Objects;
	using EPO.Framework.Objects;

	/// <summary>
	/// Node for Backupable Job
	/// </summary>
	[Serializable]
	[DBTable("ST_BackupNodes")]
	[ShortTypeName("ST_BackupNodes")]
	public abstract class ST_BackupNodes : DBObject<ST_BackupNodes>
	{
		#region Fields
		/// <summary>
		/// Gets or sets the value of column Id.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
		[Field]
		public abstract int Id { get; set; }

		/// <summary>
		/// Gets or sets the value of column Caption.
		/// </summary>
		[DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Caption { get; set; }

		/// <summary>
		/// Gets or sets the value of column Job.
		/// </summary>
		[DBColumn(Type = "VarChar(250)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Job { get; set; }

		/// <summary>
		/// Gets or sets the value of column Device.
		/// </summary>
		[DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Device { get; set; }

		/// <summary>
		/// Gets or sets the value of column Warning.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract float? Warning { get; set; }

		/// <summary>
		/// Gets or sets the value of column Critical.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract float? Critical { get; set; }

		/// <summary>
		/// Gets or sets the value of column StatusUpdateDelay.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract int? StatusUpdateDelay { get; set; }
		#endregion

		/// <summary>
		/// Underlying structure for ST_BackupNodes.
		/// </summary>
		public sealed class DBNames
		{
			/// <summary>
			/// Holds only constants and cannot be instantiated.
			/// </summary>
			private DBNames() { }
			
			/// <summary>
			/// Name for table ST_BackupNodes
			/// </summary>
			public const string TableName = "ST_BackupNodes";

			/// <summary>
			/// Name for column Id
			/// </summary>
			public const string Id = "Id";

			/// <summary>
			/// Name for column Caption
			/// </summary>
			public const string Caption = "Caption";

			/// <summary>
			/// Name for column Job
			/// </summary>
			public const string Job = "Job";

			/// <summary>
			/// Name for column Device
			/// </summary>
			public const string Device = "Device";

			/// <summary>
			/// Name for column Warning
			/// </summary>
			public const string Warning = "Warning";

			/// <summary>
			/// Name for column Critical
			/// </summary>
			public const string Critical = "Critical";

			/// <summary>
			/// Name for column StatusUpdateDelay
			/// </summary>
			public const string StatusUpdateDelay = "StatusUpdateDelay";

		}
		/// <summary>
		/// Underlying structure for ST_BackupNodes.
		/// </summary>
		public sealed class DBSchema
		{
			/// <summary>
			/// Holds only static definitions and cannot be instantiated.
			/// </summary>
			private DBSchema() { }

			/// <summary>
			/// Table Definition for ST_BackupNodes
			/// </summary>
			public static readonly EPO.Queries.Table Table = new ST_BackupNodesTable();
			
			/// <summary>
			/// Column Definition for ST_BackupNodes.Id
			/// </summary>
			public static readonly IdColumn Id = new IdColumn();

			/// <summary>
			/// Column Definition for ST_BackupNodes.Caption
			/// </summary>
			public static readonly CaptionColumn Caption = new CaptionColumn();

			/// <summary>
			/// Column Definition for ST_BackupNodes.Job
			/// </summary>
			public static readonly JobColumn Job = new JobColumn();

			/// <summary>
			/// Column Definition for ST_BackupNodes.Device
			/// </summary>
			public static readonly DeviceColumn Device = new DeviceColumn();

			/// <summary>
			/// Column Definition for ST_BackupNodes.Warning
			/// </summary>
			public static readonly WarningColumn Warning = new WarningColumn();

			/// <summary>
			/// Column Definition for ST_BackupNodes.Critical
			/// </summary>
			public static readonly CriticalColumn Critical = new CriticalColumn();

			/// <summary>
			/// Column Definition for ST_BackupNodes.StatusUpdateDelay
			/// </summary>
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

			[Serializable]
			public class ST_BackupNodesTable : EPO.Queries.Table
			{
				/// <summary>
				/// The name passed here must equal DBNames.TableName and the DBTable attribute on
				/// ST_BackupNodes.
				/// </summary>
				public ST_BackupNodesTable() : base("ST_BackupNodes") { }
				}
			
			[Serializable]
			public class IdColumn : Objects.ExtendedColumn
			{
				/// <summary>
				/// Always the same text as DBNames.Id. It is used only in the primary key name
				/// test.
				/// </summary>
				private const string _ColumnName = ST_BackupNodes.DBNames.Id;
			
				private static readonly Sql::SqlType _SqlType = Sql::SqlType.Int;
				
				private static readonly bool _PrimaryKey = false;
						
				private static bool IsThisPrimaryKey(string name)
				{
					// The name test counts only when no foreign table is set, so a column named Id
					// that links to another table is never reported as a primary key.
					return (
						_PrimaryKey ||
							 string.Compare(name,
							 	_ColumnName, StringComparison.OrdinalIgnoreCase)==0 && GetThisForeignTableName(name)==null);
				}
			
				/// <summary>
				/// Id links each row to a row in ST_Nodes. This value makes IsThisPrimaryKey return
				/// false for Id.
				/// </summary>
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static readonly bool _Required = true;
				private static bool IsThisRequired(string name)
				{
					// Any column reported as primary key is also reported as required, even if
					// _Required is false.
					return (_Required || IsThisPrimaryKey(name));
				}
				
				/// <summary>
				/// IsThisPrimaryKey yields false here: _PrimaryKey is false, and the name match is
				/// cancelled because the column carries the foreign table ST_Nodes. Id is therefore
				/// passed on as a required foreign key, not as a key.
				/// </summary>
				public IdColumn() : base(ST_BackupNodes.DBSchema.Table, ST_BackupNodes.DBNames.Id, _SqlType, IsThisPrimaryKey(ST_BackupNodes.DBNames.Id), GetThisForeignTableName(ST_BackupNodes.DBNames.Id), IsThisRequired(ST_BackupNodes.DBNames.Id))
                {
				}				
			}
			
			[Serializable]
			public class CaptionColumn : Objects.ExtendedColumn
			{
				private const string _ColumnName = ST_BackupNodes.DBNames.Caption;
			
				/// <summary>
				/// The size must stay at 150 to match the VarChar(150) given in the DBColumn
				/// attribute on Caption.
				/// </summary>
				private static readonly Sql::SqlType _SqlType = Sql::SqlType.VarChar.ChangeSize(150);
				
				private static readonly bool _PrimaryKey = false;
						
				private static bool IsThisPrimaryKey(string name)
				{
					// Callers pass this column's own name, which differs from Id, so only
					// _PrimaryKey decides the result, and that is false.
					return (
						_PrimaryKey ||
							 string.Compare(name,
							 	ST_BackupNodes.DBNames.Id, StringComparison.OrdinalIgnoreCase)==0 && GetThisForeignTableName(name)==null);
				}
			
				private static readonly string _ForeignTableName = null;
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static readonly bool _Required = true;
				private static bool IsThisRequired(string name)
				{
					return (_Required || IsThisPrimaryKey(name));
				}
				
				public CaptionColumn() : base(ST_BackupNodes.DBSchema.Table, ST_BackupNodes.DBNames.Caption, _SqlType, IsThisPrimaryKey(ST_BackupNodes.DBNames.Caption), GetThisForeignTableName(ST_BackupNodes.DBNames.Caption), IsThisRequired(ST_BackupNodes.DBNames.Caption))
                {
				}				
			}
			
			[Serializable]
			public class JobColumn : Objects.ExtendedColumn
			{
				private const string _ColumnName = ST_BackupNodes.DBNames.Job;
			
				/// <summary>
				/// The size must stay at 250 to match the VarChar(250) given in the DBColumn
				/// attribute on Job.
				/// </summary>
				private static readonly Sql::SqlType _SqlType = Sql::SqlType.VarChar.ChangeSize(250);
				
				private static readonly bool _PrimaryKey = false;
						
				private static bool IsThisPrimaryKey(string name)
				{
					return (
						_PrimaryKey ||
							 string.Compare(name,
							 	ST_BackupNodes.DBNames.Id, StringComparison.OrdinalIgnoreCase)==0 && GetThisForeignTableName(name)==null);
				}
			
				private static readonly string _ForeignTableName = null;
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static readonly bool _Required = true;
				private static bool IsThisRequired(string name)
				{
					return (_Required || IsThisPrimaryKey(name));
				}
				
				public JobColumn() : base(ST_BackupNodes.DBSchema.Table, ST_BackupNodes.DBNames.Job, _SqlType, IsThisPrimaryKey(ST_BackupNodes.DBNames.Job), GetThisForeignTableName(ST_BackupNodes.DBNames.Job), IsThisRequired(ST_BackupNodes.DBNames.Job))
                {
				}				
			}
			
			[Serializable]
			public class DeviceColumn : Objects.ExtendedColumn
			{
				private const string _ColumnName = ST_BackupNodes.DBNames.Device;
			
				/// <summary>
				/// The size must stay at 50 to match the VarChar(50) given in the DBColumn
				/// attribute on Device.
				/// </summary>
				private static readonly Sql::SqlType _SqlType = Sql::SqlType.VarChar.ChangeSize(50);
				
				private static readonly bool _PrimaryKey = false;
						
				private static bool IsThisPrimaryKey(string name)
				{
					return (
						_PrimaryKey ||
							 string.Compare(name,
							 	ST_BackupNodes.DBNames.Id, StringComparison.OrdinalIgnoreCase)==0 && GetThisForeignTableName(name)==null);
				}
			
				private static readonly string _ForeignTableName = null;
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static readonly bool _Required = true;
				private static bool IsThisRequired(string name)
				{
					return (_Required || IsThisPrimaryKey(name));
				}
				
				public DeviceColumn() : base(ST_BackupNodes.DBSchema.Table, ST_BackupNodes.DBNames.Device, _SqlType, IsThisPrimaryKey(ST_BackupNodes.DBNames.Device), GetThisForeignTableName(ST_BackupNodes.DBNames.Device), IsThisRequired(ST_BackupNodes.DBNames.Device))
                {
				}				
			}
			
			[Serializable]
			public class WarningColumn : Objects.ExtendedColumn
			{
				private const string _ColumnName = ST_BackupNodes.DBNames.Warning;
			
				private static readonly Sql::SqlType _SqlType = Sql::SqlType.Real;
				
				private static readonly bool _PrimaryKey = false;
						
				private static bool IsThisPrimaryKey(string name)
				{
					return (
						_PrimaryKey ||
							 string.Compare(name,
							 	ST_BackupNodes.DBNames.Id, StringComparison.OrdinalIgnoreCase)==0 && GetThisForeignTableName(name)==null);
				}
			
				private static readonly string _ForeignTableName = null;
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static readonly bool _Required = false;
				private static bool IsThisRequired(string name)
				{
					return (_Required || IsThisPrimaryKey(name));
				}
				
				/// <summary>
				/// Warning is reported as not required, matching the nullable float property and
				/// the HasWarning and WarningIsNull checks.
				/// </summary>
				public WarningColumn() : base(ST_BackupNodes.DBSchema.Table, ST_BackupNodes.DBNames.Warning, _SqlType, IsThisPrimaryKey(ST_BackupNodes.DBNames.Warning), GetThisForeignTableName(ST_BackupNodes.DBNames.Warning), IsThisRequired(ST_BackupNodes.DBNames.Warning))
                {
				}				
			}
			
			[Serializable]
			public class CriticalColumn : Objects.ExtendedColumn
			{
				private const string _ColumnName = ST_BackupNodes.DBNames.Critical;
			
				private static readonly Sql::SqlType _SqlType = Sql::SqlType.Real;
				
				private static readonly bool _PrimaryKey = false;
						
				private static bool IsThisPrimaryKey(string name)
				{
					return (
						_PrimaryKey ||
							 string.Compare(name,
							 	ST_BackupNodes.DBNames.Id, StringComparison.OrdinalIgnoreCase)==0 && GetThisForeignTableName(name)==null);
				}
			
				private static readonly string _ForeignTableName = null;
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static readonly bool _Required = false;
				private static bool IsThisRequired(string name)
				{
					return (_Required || IsThisPrimaryKey(name));
				}
				
				/// <summary>
				/// Critical is reported as not required, matching the nullable float property and
				/// the HasCritical and CriticalIsNull checks.
				/// </summary>
				public CriticalColumn() : base(ST_BackupNodes.DBSchema.Table, ST_BackupNodes.DBNames.Critical, _SqlType, IsThisPrimaryKey(ST_BackupNodes.DBNames.Critical), GetThisForeignTableName(ST_BackupNodes.DBNames.Critical), IsThisRequired(ST_BackupNodes.DBNames.Critical))
                {
				}				
			}
			
			[Serializable]
			public class StatusUpdateDelayColumn : Objects.ExtendedColumn
			{
				private const string _ColumnName = ST_BackupNodes.DBNames.StatusUpdateDelay;
			
				private static readonly Sql::SqlType _SqlType = Sql::SqlType.Int;
				
				private static readonly bool _PrimaryKey = false;
						
				private static bool IsThisPrimaryKey(string name)
				{
					return (
						_PrimaryKey ||
							 string.Compare(name,
							 	ST_BackupNodes.DBNames.Id, StringComparison.OrdinalIgnoreCase)==0 && GetThisForeignTableName(name)==null);
				}
			
				private static readonly string _ForeignTableName = null;
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
				
				private static readonly bool _Required = false;
				private static bool IsThisRequired(string name)
				{
					return (_Required || IsThisPrimaryKey(name));
				}
				
				/// <summary>
				/// StatusUpdateDelay is reported as not required, matching the nullable int
				/// property and its null checks.
				/// </summary>
				public StatusUpdateDelayColumn() : base(ST_BackupNodes.DBSchema.Table, ST_BackupNodes.DBNames.StatusUpdateDelay, _SqlType, IsThisPrimaryKey(ST_BackupNodes.DBNames.StatusUpdateDelay), GetThisForeignTableName(ST_BackupNodes.DBNames.StatusUpdateDelay), IsThisRequired(ST_BackupNodes.DBNames.StatusUpdateDelay))
                {
				}				
			}
			
		}

		/// <summary>
		/// The class is abstract with abstract column properties, so a concrete subtype supplies
		/// the storage.
		/// </summary>
		protected ST_BackupNodes() {  }
		#region Extended properties section

		#region Extended Properties for ST_BackupNodes.Warning
		/// <summary>
		/// Returns true if Warning holds a value different than NULL.
		/// </summary>
		[Browsable(false)]
		public bool HasWarning
		{
			// Defined as the negation of WarningIsNull, so the two can never disagree.
			get { return !WarningIsNull; }
		}

		/// <summary>
		/// Gets whether the value of Warning is NULL or not.
		/// </summary>
		[Browsable(false)]
		public bool WarningIsNull
		{
			// A stored 0 counts as a value. Only a missing value counts as NULL.
			get { return !Warning.HasValue; }
		}
		#endregion
		#region Extended Properties for ST_BackupNodes.Critical
		/// <summary>
		/// Returns true if Critical holds a value different than NULL.
		/// </summary>
		[Browsable(false)]
		public bool HasCritical
		{
			// Defined as the negation of CriticalIsNull, so the two can never disagree.
			get { return !CriticalIsNull; }
		}

		/// <summary>
		/// Gets whether the value of Critical is NULL or not.
		/// </summary>
		[Browsable(false)]
		public bool CriticalIsNull
		{
			// A stored 0 counts as a value. Only a missing value counts as NULL.
			get { return !Critical.HasValue; }
		}
		#endregion
		#region Extended Properties for ST_BackupNodes.StatusUpdateDelay
		/// <summary>
		/// Returns true if StatusUpdateDelay holds a value different than NULL.
		/// </summary>
		[Browsable(false)]
		public bool HasStatusUpdateDelay
		{
			// Defined as the negation of StatusUpdateDelayIsNull, so the two can never disagree.
			get { return !StatusUpdateDelayIsNull; }
		}

		/// <summary>
		/// Gets whether the value of StatusUpdateDelay is NULL or not.
		/// </summary>
		[Browsable(false)]
		public bool StatusUpdateDelayIsNull
		{
			// A delay of 0 counts as a value. Only a missing value counts as NULL.
			get { return !StatusUpdateDelay.HasValue; }
		}
		#endregion
		#endregion
		#region Default Equals and GetHashCode methods
		/// <summary>
		/// Compares the object to another to check if they are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Any object that is not an ST_BackupNodes, null included, gives null here and so
			// compares unequal.
			ST_BackupNodes other = obj as ST_BackupNodes;

			// The cast to object forces a reference comparison, so any == operator defined for the
			// type is never used here.
			if ((object)other == null)
				return false;

			// Compares every column by value. Object.Equals treats two NULLs as equal, so two rows
			// that both lack Warning still match on that column. Nullable values are boxed, and
			// two missing values both box to null.
			return Object.Equals(other.Id, this.Id) &&
				Object.Equals(other.Caption, this.Caption) &&
				Object.Equals(other.Job, this.Job) &&
				Object.Equals(other.Device, this.Device) &&
				Object.Equals(other.Warning, this.Warning) &&
				Object.Equals(other.Critical, this.Critical) &&
				Object.Equals(other.StatusUpdateDelay, this.StatusUpdateDelay);
		}

		/// <summary>
		/// Gets the hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
		#endregion		
	}
}
