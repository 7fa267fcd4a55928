using System;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema
{
	/// <summary>
	///  Database object for an email node that watches a data key,
	///  with optional warning and critical thresholds.
	/// </summary>
	[Serializable, DBTable("ST_CommonEmailNodes"), ShortTypeName("ST_CommonEmailNodes")]
	public abstract class ST_CommonEmailNodes : DBObject<ST_CommonEmailNodes> {
	
		/// <summary>
		/// Gets or sets the Id object property.
		///
		/// Found in column definition as:
		/// [Id] Int NOT NULL  FOREIGN KEY REFERENCES [ST_Nodes]([Id])
		/// </summary>
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName="ST_Nodes", Required=true)]
		[Field()]
		public abstract int Id { get; set;}
	
		/// <summary>
		/// Gets or sets the Caption object property.
		///
		/// Found in column definition as:
		/// [Caption] VarChar(150) NOT NULL
		/// </summary>
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field()]
		public abstract string Caption { get; set;}
	
		/// <summary>
		/// Gets or sets the DataKey object property.
		///
		/// Found in column definition as:
		/// [DataKey] VarChar(250) NOT NULL
		/// </summary>
		[DBColumn(Type="VarChar(250)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field()]
		public abstract string DataKey { get; set;}
	
		/// <summary>
		/// Gets or sets the Device object property.
		///
		/// Found in column definition as:
		/// [Device] VarChar(50) NOT NULL
		/// </summary>
		[DBColumn(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field()]
		public abstract string Device { get; set;}
	
		/// <summary>
		/// Gets or sets the Warning object property.
		///
		/// Found in column definition as:
		/// [Warning] Real NULL
		/// </summary>
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field()]
		public abstract float? Warning { get; set;}

		/// <summary>
		/// Gets or sets the Critical object property.
		///
		/// Found in column definition as:
		/// [Critical] Real NULL
		/// </summary>
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field()]
		public abstract float? Critical { get; set;}

		/// <summary>
		/// Gets or sets the StatusUpdateDelay object property.
		///
		/// Found in column definition as:
		/// [StatusUpdateDelay] Int NULL
		/// </summary>
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[Field()]
		public abstract int? StatusUpdateDelay { get; set;}

		/// <summary>
		/// Returns true or false based on the Warning having a value assigned.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasWarning { get { return WarningIsNull == false; } }

		/// <summary>
		/// WarningIsNull tests Warning's value to see if it is null.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool WarningIsNull { get { return Warning.HasValue == false; } }


		/// <summary>
		/// Returns true or false based on the Critical having a value assigned.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasCritical { get { return CriticalIsNull == false; } }

		/// <summary>
		/// CriticalIsNull tests Critical's value to see if it is null.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool CriticalIsNull { get { return Critical.HasValue == false; } }


		/// <summary>
		/// Returns true or false based on the StatusUpdateDelay having a value assigned.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasStatusUpdateDelay { get { return StatusUpdateDelayIsNull == false; } }

		/// <summary>
		/// StatusUpdateDelayIsNull tests StatusUpdateDelay's value to see if it is null.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool StatusUpdateDelayIsNull { get { return StatusUpdateDelay.HasValue == false; } }


		/// <summary>
		/// Two records are equal only when all seven mapped columns match. Warning and Critical
		/// compare as boxed float?, so two unset thresholds count as equal, but an unset threshold
		/// and 0 do not.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The 'as' cast gives null for any other type, so the method returns false instead of
			// throwing.
			ST_CommonEmailNodes input = obj as ST_CommonEmailNodes;
			
			// The cast to object forces a reference null check that skips any == overload.
			if ((object) input == null) 
				return false;

			// Column order here follows DBNames and does not affect the result, since every term
			// is required to be true.
			return (
				 object.Equals(input.Id, Id) &&
				 object.Equals(input.Caption, Caption) &&
				 object.Equals(input.DataKey, DataKey) &&
				 object.Equals(input.Device, Device) &&
				 object.Equals(input.Warning, Warning) &&
				 object.Equals(input.Critical, Critical) &&
				 object.Equals(input.StatusUpdateDelay, StatusUpdateDelay)
			);
		}

		
		/// <summary>
		/// The hash comes from Id, one of the columns compared in Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		/// <summary>
		/// Specialized constructor for use only by derived class.
		/// </summary>
		protected ST_CommonEmailNodes() : base() {}
		

		#region Database specific code

		/// <summary>
		/// Holds the table and column names of
		///  ST_CommonEmailNodes.
		/// </summary>
		public sealed class DBNames
		{
			/// <summary>
			/// These constants are compiled into callers, so renaming a column needs a rebuild of
			/// every dependent assembly.
			/// </summary>
			public const string TableName = "ST_CommonEmailNodes";
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string DataKey = "DataKey";
			public const string Device = "Device";
			/// <summary>
			/// Warning and Critical are nullable Real columns, exposed as float? on the entity.
			/// </summary>
			public const string Warning = "Warning";
			public const string Critical = "Critical";
			public const string StatusUpdateDelay = "StatusUpdateDelay";

			
			/// <summary>
			/// Private so the class only holds name constants.
			/// </summary>
			private DBNames() 
			{
			}
		}


		/// <summary>
		/// A class which provides the table and column objects of the schema.
		/// </summary>
		public sealed class DBSchema
		{
			#region Methods

			/// <summary>
			/// Private so the schema is reached only through its static members.
			/// </summary>
			private DBSchema() { }
			#endregion

			/// <summary>
			/// Gets a Table object defined in this schema.
			/// </summary>
			public static readonly Table Table = new ST_CommonEmailNodesTable();

			/// <summary>
			/// Gets a Column object "Id" which is part of the schema.
			/// </summary>
			public static readonly IdColumn Id = new IdColumn();

			/// <summary>
			/// Gets a Column object "Caption" which is part of the schema.
			/// </summary>
			public static readonly CaptionColumn Caption = new CaptionColumn();

			/// <summary>
			/// Gets a Column object "DataKey" which is part of the schema.
			/// </summary>
			public static readonly DataKeyColumn DataKey = new DataKeyColumn();

			/// <summary>
			/// Gets a Column object "Device" which is part of the schema.
			/// </summary>
			public static readonly DeviceColumn Device = new DeviceColumn();

			/// <summary>
			/// Gets a Column object "Warning" which is part of the schema.
			/// </summary>
			public static readonly WarningColumn Warning = new WarningColumn();

			/// <summary>
			/// Gets a Column object "Critical" which is part of the schema.
			/// </summary>
			public static readonly CriticalColumn Critical = new CriticalColumn();

			/// <summary>
			/// Gets a Column object "StatusUpdateDelay" which is part of the schema.
			/// </summary>
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

			#region Classes



			/// <summary>
			/// Represents the table information of this data model.
			/// </summary>
			[Serializable]
			public class ST_CommonEmailNodesTable : Table
			{

				/// <summary>
				/// The table name is taken from DBNames so it is spelled in a single place.
				/// </summary>
				public ST_CommonEmailNodesTable() : base(DBNames.TableName)
				{
				}
			}

			/// <summary>
			/// Static fields initialise in declaration order, so Table must stay above every column
			/// field. Each column constructor passes Table to its base and would otherwise receive
			/// null.
			/// </summary>
			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				/// <summary>
				/// Id alone compares the name with its own constant; the other columns compare with
				/// the literal "Id".
				/// </summary>
				private const string _ColumnName = DBNames.Id;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// The link to ST_Nodes makes IsThisPrimaryKey false for Id, so the key is treated
				/// as a foreign reference.
				/// </summary>
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{
					// A column is the primary key when flagged so, or when it is named Id
					// (case-insensitive) and has no foreign table. Neither holds here.
					return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					// Primary keys are forced to be required. Here _Required already makes the
					// result true.
					return _Required || IsThisPrimaryKey(name);
				}

				/// <summary>
				/// The flags are computed through static helpers because base constructor arguments
				/// cannot touch instance state.
				/// </summary>
				public IdColumn() : base(Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id))
				{
				}
			}

			[Serializable]
			public class CaptionColumn : ExtendedColumn
			{
				private const string _ColumnName = DBNames.Caption;
				/// <summary>
				/// The size must match VarChar(150) in the Caption DBColumn attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public CaptionColumn() : base(Table, DBNames.Caption, _SqlType, IsThisPrimaryKey(DBNames.Caption), GetThisForeignTableName(DBNames.Caption), IsThisRequired(DBNames.Caption))
				{
				}
			}

			[Serializable]
			public class DataKeyColumn : ExtendedColumn
			{
				private const string _ColumnName = DBNames.DataKey;
				/// <summary>
				/// This table allows 250 characters for DataKey, while the webcam table allows 150.
				/// A key longer than 150 fits here but not there.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(250);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public DataKeyColumn() : base(Table, DBNames.DataKey, _SqlType, IsThisPrimaryKey(DBNames.DataKey), GetThisForeignTableName(DBNames.DataKey), IsThisRequired(DBNames.DataKey))
				{
				}
			}

			[Serializable]
			public class DeviceColumn : ExtendedColumn
			{
				private const string _ColumnName = DBNames.Device;
				/// <summary>
				/// The 50-character limit matches the Device DBColumn attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public DeviceColumn() : base(Table, DBNames.Device, _SqlType, IsThisPrimaryKey(DBNames.Device), GetThisForeignTableName(DBNames.Device), IsThisRequired(DBNames.Device))
				{
				}
			}

			[Serializable]
			public class WarningColumn : ExtendedColumn
			{
				private const string _ColumnName = DBNames.Warning;
				/// <summary>
				/// SqlType.Real is single precision and lines up with the float? Warning property.
				/// Widening it would need both changed together.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// This column is optional, so a node may have no warning threshold. HasWarning and
				/// WarningIsNull report which case applies.
				/// </summary>
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{
					// The name passed is "Warning", never "Id", so the result depends only on
					// _PrimaryKey.
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public WarningColumn() : base(Table, DBNames.Warning, _SqlType, IsThisPrimaryKey(DBNames.Warning), GetThisForeignTableName(DBNames.Warning), IsThisRequired(DBNames.Warning))
				{
				}
			}

			[Serializable]
			public class CriticalColumn : ExtendedColumn
			{
				private const string _ColumnName = DBNames.Critical;
				/// <summary>
				/// Critical is single precision like Warning, so both thresholds compare at float
				/// precision.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// Critical may be set independently of Warning; nothing here requires one when the
				/// other is present.
				/// </summary>
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

				public CriticalColumn() : base(Table, DBNames.Critical, _SqlType, IsThisPrimaryKey(DBNames.Critical), GetThisForeignTableName(DBNames.Critical), IsThisRequired(DBNames.Critical))
				{
				}
			}

			[Serializable]
			public class StatusUpdateDelayColumn : ExtendedColumn
			{
				private const string _ColumnName = DBNames.StatusUpdateDelay;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// The delay is optional, and StatusUpdateDelayIsNull reports when it is unset.
				/// </summary>
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					// With _Required false and no primary key match, the column accepts NULL.
					return _Required || IsThisPrimaryKey(name);
				}

				public StatusUpdateDelayColumn() : base(Table, DBNames.StatusUpdateDelay, _SqlType, IsThisPrimaryKey(DBNames.StatusUpdateDelay), GetThisForeignTableName(DBNames.StatusUpdateDelay), IsThisRequired(DBNames.StatusUpdateDelay))
				{
				}
			}

			#endregion
		}
		#endregion
	}
}
