using System;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema
{
	/// <summary>
	///  Database object for a security webcam node.
	/// </summary>
	[Serializable, DBTable("ST_SecurityWebCamNodes"), ShortTypeName("ST_SecurityWebCamNodes")]
	public abstract class ST_SecurityWebCamNodes : DBObject<ST_SecurityWebCamNodes> {
	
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
		/// Gets or sets the Device object property.
		///
		/// Found in column definition as:
		/// [Device] VarChar(50) NOT NULL
		/// </summary>
		[DBColumn(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field()]
		public abstract string Device { get; set;}
	
		/// <summary>
		/// Gets or sets the DataKey object property.
		///
		/// Found in column definition as:
		/// [DataKey] VarChar(150) NOT NULL
		/// </summary>
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[Field()]
		public abstract string DataKey { get; set;}
	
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
		/// Two records are equal only when every mapped column matches; the base state is not
		/// compared. Strings compare by ordinal value, and a null nullable equals only another
		/// null.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The 'as' cast yields null for any other type, so comparing with an unrelated object
			// returns false instead of throwing.
			ST_SecurityWebCamNodes input = obj as ST_SecurityWebCamNodes;
			
			// The cast to object forces a reference null test, so any == operator overload on the
			// type cannot run here.
			if ((object) input == null) 
				return false;

			// object.Equals boxes each value, so two unset StatusUpdateDelay values compare equal,
			// while null and 0 do not.
			return (
				 object.Equals(input.Id, Id) &&
				 object.Equals(input.Caption, Caption) &&
				 object.Equals(input.Device, Device) &&
				 object.Equals(input.DataKey, DataKey) &&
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
		protected ST_SecurityWebCamNodes() : base() {}
		

		#region Database specific code

		/// <summary>
		/// Holds the table and column names of
		///  ST_SecurityWebCamNodes.
		/// </summary>
		public sealed class DBNames
		{
			/// <summary>
			/// These constants are copied into calling assemblies at compile time. After renaming a
			/// column, rebuild every caller as well as this file.
			/// </summary>
			public const string TableName = "ST_SecurityWebCamNodes";
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string Device = "Device";
			public const string DataKey = "DataKey";
			/// <summary>
			/// Must match the DBColumn attribute on StatusUpdateDelay and the
			/// StatusUpdateDelayColumn name, or lookups by name will miss the column.
			/// </summary>
			public const string StatusUpdateDelay = "StatusUpdateDelay";

			
			/// <summary>
			/// Private so the class only serves as a holder for name constants.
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
			/// Private so the schema can only be reached through its static members.
			/// </summary>
			private DBSchema() { }
			#endregion

			/// <summary>
			/// Gets a Table object defined in this schema.
			/// </summary>
			public static readonly Table Table = new ST_SecurityWebCamNodesTable();

			/// <summary>
			/// Gets a Column object "Id" which is part of the schema.
			/// </summary>
			public static readonly IdColumn Id = new IdColumn();

			/// <summary>
			/// Gets a Column object "Caption" which is part of the schema.
			/// </summary>
			public static readonly CaptionColumn Caption = new CaptionColumn();

			/// <summary>
			/// Gets a Column object "Device" which is part of the schema.
			/// </summary>
			public static readonly DeviceColumn Device = new DeviceColumn();

			/// <summary>
			/// Gets a Column object "DataKey" which is part of the schema.
			/// </summary>
			public static readonly DataKeyColumn DataKey = new DataKeyColumn();

			/// <summary>
			/// Gets a Column object "StatusUpdateDelay" which is part of the schema.
			/// </summary>
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

			#region Classes



			/// <summary>
			/// Represents the table information of this data model.
			/// </summary>
			[Serializable]
			public class ST_SecurityWebCamNodesTable : Table
			{

				/// <summary>
				/// The table name comes from DBNames, so renaming the table happens in one place.
				/// </summary>
				public ST_SecurityWebCamNodesTable() : base(DBNames.TableName)
				{
				}
			}

			/// <summary>
			/// Static fields initialise in textual order, so Table must stay above the column
			/// fields. Each column constructor reads Table, and moving it lower would hand the
			/// columns a null table.
			/// </summary>
			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				/// <summary>
				/// Id is the only column that compares the name against its own constant; the other
				/// columns compare against the literal "Id".
				/// </summary>
				private const string _ColumnName = DBNames.Id;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// Because this foreign table is set, IsThisPrimaryKey returns false for Id, and
				/// the column maps as a key linked to ST_Nodes.
				/// </summary>
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = true;

				/// <summary>
				/// A column counts as primary key when it is flagged so, or when it is named Id
				/// (case-insensitive) and links to no other table. With ST_Nodes set here, the
				/// result is false.
				/// </summary>
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					// A primary key is always required. Here _Required already makes the result
					// true.
					return _Required || IsThisPrimaryKey(name);
				}

				/// <summary>
				/// The flags are computed from static helpers because base constructor arguments
				/// cannot use instance members.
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
				/// The size must stay in step with VarChar(150) in the Caption DBColumn attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name)
				{
					// Passing DBNames.Caption never equals "Id", so this is false unless
					// _PrimaryKey is set.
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
			public class DeviceColumn : ExtendedColumn
			{
				private const string _ColumnName = DBNames.Device;
				/// <summary>
				/// Device holds at most 50 characters, matching the DBColumn attribute.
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
			public class DataKeyColumn : ExtendedColumn
			{
				private const string _ColumnName = DBNames.DataKey;
				/// <summary>
				/// The size must stay in step with VarChar(150) on DataKey. The email node table
				/// uses 250 for the same column name.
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

				public DataKeyColumn() : base(Table, DBNames.DataKey, _SqlType, IsThisPrimaryKey(DBNames.DataKey), GetThisForeignTableName(DBNames.DataKey), IsThisRequired(DBNames.DataKey))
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
				/// This is the only optional column in this table, and it is backed by int? on the
				/// entity.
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
					// With _Required false and no primary key match, this yields false, so the
					// column accepts NULL.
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
