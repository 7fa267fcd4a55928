/*
 * Describes the ST_NetworkWebServiceNodes table with the same columns, types and foreign key to
 * ST_Nodes as the web-node table, and exposes it as an abstract DBObject entity. DBSchema creates
 * the Table descriptor first and then one column descriptor per column, each computing its key,
 * foreign-table and required flags from static settings at construction. DBNames repeats the names
 * as constants, and the DBColumn attributes on the abstract properties repeat the column settings,
 * so all three must change together. The optional Warning, Critical and StatusUpdateDelay columns
 * map to nullable properties with Has/IsNull helpers, and equality is by value over all seven
 * columns with Id as the hash.
 */
using System;
using System.Data.SqlClient;

using System.ComponentModel;   // Used for System.ComponentModel.Browsable attribute.

using EPO;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
namespace DatabaseSchema
{
	/// <summary>
	/// The table name appears here, in the Table descriptor and in DBNames.TableName; they are
	/// independent literals.
	/// </summary>
	[DBTable( "ST_NetworkWebServiceNodes" )]
	[ShortTypeName("ST_NetworkWebServiceNodes")]
	[Serializable]
	public abstract class ST_NetworkWebServiceNodes : DBObject<ST_NetworkWebServiceNodes>
	{
		#region Table Schema
		
		/// <summary>
		/// Static-only container; its private constructor means no instance is ever created.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema() {}

            /// <summary>
            /// The nested Table subclass exists only to fix the table name passed to the base
            /// constructor.
            /// </summary>
            [Serializable]
            public class ST_NetworkWebServiceNodesTable : Table
            {
                public ST_NetworkWebServiceNodesTable() : base("ST_NetworkWebServiceNodes")
                {
                }
            };

			/// <summary>
			/// Must stay above the column fields: static initializers run in declaration order, and
			/// each column constructor reads Table, which would still be null if declared later.
			/// </summary>
			public static readonly Table Table = new ST_NetworkWebServiceNodesTable();
			/// <summary>
			/// One descriptor per column, created once before DBSchema is first used.
			/// </summary>
			public static readonly IdColumn Id = new IdColumn();
			public static readonly CaptionColumn Caption = new CaptionColumn();
			public static readonly DataKeyColumn DataKey = new DataKeyColumn();
			public static readonly DeviceColumn Device = new DeviceColumn();
			public static readonly WarningColumn Warning = new WarningColumn();
			public static readonly CriticalColumn Critical = new CriticalColumn();
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

			#region Attribute Table Schema

            /// <summary>
            /// Foreign key to ST_Nodes, required, and not the primary key of this table.
            /// </summary>
            [Serializable]
            public class IdColumn : ExtendedColumn
            {
                const string _ColumnName = "Id";
                static readonly SqlType _SqlType = SqlType.Int;
				static readonly bool _PrimaryKey = false;
				static readonly string _ForeignTableName = "ST_Nodes";
				static readonly bool _Required = true;
                
                /// <summary>
                /// "Id" matches _ColumnName ignoring case, but the foreign table is "ST_Nodes"
                /// rather than null, so this returns false; only a foreign-key-free Id would be a
                /// key.
                /// </summary>
                static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
                }

                static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

				/// <summary>
				/// Required when _Required is set or the column is a key; for Id, true || false
				/// gives true.
				/// </summary>
				static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

                /// <summary>
                /// Flags are evaluated before the base constructor runs, from static fields already
                /// set.
                /// </summary>
                public IdColumn() : base(Table, "Id", _SqlType, IsThisPrimaryKey("Id"), GetThisForeignTableName("Id"),IsThisRequired("Id"))
                {
                }

            }

            /// <summary>
            /// The key test here compares against the literal "Id"; called with "Caption" it is
            /// false, so only _Required decides the required flag.
            /// </summary>
            [Serializable]
            public class CaptionColumn : ExtendedColumn
            {
                const string _ColumnName = "Caption";
                /// <summary>
                /// VarChar resized to 150, matching the Caption property's attribute.
                /// </summary>
                static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				static readonly bool _PrimaryKey = false;
				static readonly string _ForeignTableName = null;
				static readonly bool _Required = true;
                
                static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

				static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

                /// <summary>
                /// Yields VarChar(150), not primary key, no foreign table, required.
                /// </summary>
                public CaptionColumn() : base(Table, "Caption", _SqlType, IsThisPrimaryKey("Caption"), GetThisForeignTableName("Caption"),IsThisRequired("Caption"))
                {
                }

            }

            [Serializable]
            public class DataKeyColumn : ExtendedColumn
            {
                const string _ColumnName = "DataKey";
                /// <summary>
                /// 250 characters, matching VarChar(250) on the DataKey property.
                /// </summary>
                static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(250);
				static readonly bool _PrimaryKey = false;
				static readonly string _ForeignTableName = null;
				static readonly bool _Required = true;
                
                static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

				static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

                public DataKeyColumn() : base(Table, "DataKey", _SqlType, IsThisPrimaryKey("DataKey"), GetThisForeignTableName("DataKey"),IsThisRequired("DataKey"))
                {
                }

            }

            [Serializable]
            public class DeviceColumn : ExtendedColumn
            {
                const string _ColumnName = "Device";
                /// <summary>
                /// 50 characters, matching VarChar(50) on the Device property.
                /// </summary>
                static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				static readonly bool _PrimaryKey = false;
				static readonly string _ForeignTableName = null;
				static readonly bool _Required = true;
                
                static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

				static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

                public DeviceColumn() : base(Table, "Device", _SqlType, IsThisPrimaryKey("Device"), GetThisForeignTableName("Device"),IsThisRequired("Device"))
                {
                }

            }

            /// <summary>
            /// Optional Real column; both the key test and _Required are false.
            /// </summary>
            [Serializable]
            public class WarningColumn : ExtendedColumn
            {
                const string _ColumnName = "Warning";
                /// <summary>
                /// Real maps to the property's float? type.
                /// </summary>
                static readonly SqlType _SqlType = SqlType.Real;
				static readonly bool _PrimaryKey = false;
				static readonly string _ForeignTableName = null;
				/// <summary>
				/// False here is what makes Warning nullable on the entity side.
				/// </summary>
				static readonly bool _Required = false;
                
                static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

				static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

                public WarningColumn() : base(Table, "Warning", _SqlType, IsThisPrimaryKey("Warning"), GetThisForeignTableName("Warning"),IsThisRequired("Warning"))
                {
                }
            }

            [Serializable]
            public class CriticalColumn : ExtendedColumn
            {
                const string _ColumnName = "Critical";
                static readonly SqlType _SqlType = SqlType.Real;
				static readonly bool _PrimaryKey = false;
				static readonly string _ForeignTableName = null;
				static readonly bool _Required = false;
                
                static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

				static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

                public CriticalColumn() : base(Table, "Critical", _SqlType, IsThisPrimaryKey("Critical"), GetThisForeignTableName("Critical"),IsThisRequired("Critical"))
                {
                }

            }

            /// <summary>
            /// Optional Int column; IsThisRequired returns false || false, so it is not required.
            /// </summary>
            [Serializable]
            public class StatusUpdateDelayColumn : ExtendedColumn
            {
                const string _ColumnName = "StatusUpdateDelay";
                /// <summary>
                /// Int pairs with the int? StatusUpdateDelay property, nullable because the column
                /// is optional.
                /// </summary>
                static readonly SqlType _SqlType = SqlType.Int;
				static readonly bool _PrimaryKey = false;
				static readonly string _ForeignTableName = null;
				static readonly bool _Required = false;
                
                static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

				static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

                public StatusUpdateDelayColumn() : base(Table, "StatusUpdateDelay", _SqlType, IsThisPrimaryKey("StatusUpdateDelay"), GetThisForeignTableName("StatusUpdateDelay"),IsThisRequired("StatusUpdateDelay"))
                {
                }

            }

			#endregion // Attribute Table Schema
			
		}
		#endregion // Table Schema
		#region Table Names
		
		/// <summary>
		/// Contains names of all tables and columns. 
		/// </summary>
		public sealed class DBNames
		{
			/// <summary>
			/// Private constructor: DBNames only holds const strings.
			/// </summary>
			private DBNames() {}

			/// <summary>
			/// Each constant equals the name passed to the matching DBSchema descriptor.
			/// </summary>
			public const string TableName = "ST_NetworkWebServiceNodes";
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string DataKey = "DataKey";
			public const string Device = "Device";
			public const string Warning = "Warning";
			public const string Critical = "Critical";
			public const string StatusUpdateDelay = "StatusUpdateDelay";
		}
		#endregion // Table Names
		
		#region Attributes

		
		/// <summary>
		/// Abstract, so a derived type provides storage; the attribute restates IdColumn's type,
		/// foreign table and required flag.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
		[Field]
		public abstract int Id
		{
			get;
			set;
		}

		
		
		[DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Caption
		{
			get;
			set;
		}

		
		
		[DBColumn(Type = "VarChar(250)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string DataKey
		{
			get;
			set;
		}

		
		
		/// <summary>
		/// Not nullable at the type level; the required flag comes from the attribute and
		/// DeviceColumn.
		/// </summary>
		[DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Device
		{
			get;
			set;
		}

		
		
		/// <summary>
		/// Null means no Warning value; HasWarning and WarningIsNull read the same HasValue.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract float? Warning
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Same as Warning.HasValue, via WarningIsNull; hidden from property grids by
		/// Browsable(false).
		/// </summary>
		[Browsable ( false )]
		public bool HasWarning
		{
			get
			{
				return !this.WarningIsNull;
			}
		}
		
		/// <summary>
		/// True only when Warning has no value.
		/// </summary>
		[Browsable ( false )]
		public bool WarningIsNull
		{
			get
			{
				return !this.Warning.HasValue;
			}
		}

		
		
		/// <summary>
		/// Optional Real column mapped to float?, like Warning.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract float? Critical
		{
			get;
			set;
		}
		
		
		[Browsable ( false )]
		public bool HasCritical
		{
			get
			{
				return !this.CriticalIsNull;
			}
		}
		
		/// <summary>
		/// Negated HasValue of Critical; HasCritical negates this again.
		/// </summary>
		[Browsable ( false )]
		public bool CriticalIsNull
		{
			get
			{
				return !this.Critical.HasValue;
			}
		}

		
		
		/// <summary>
		/// Optional Int column, so null stands for no StatusUpdateDelay value.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract int? StatusUpdateDelay
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Equivalent to StatusUpdateDelay.HasValue.
		/// </summary>
		[Browsable ( false )]
		public bool HasStatusUpdateDelay
		{
			get
			{
				return !this.StatusUpdateDelayIsNull;
			}
		}
		
		[Browsable ( false )]
		public bool StatusUpdateDelayIsNull
		{
			get
			{
				return !this.StatusUpdateDelay.HasValue;
			}
		}


		/// <summary>
		/// Compares by column values rather than by reference.
		/// </summary>
		public override bool Equals(object obj)
		{
			ST_NetworkWebServiceNodes objIsST_NetworkWebServiceNodes = obj as ST_NetworkWebServiceNodes;
			// A null argument or an object of another type returns false before any field is read.
			if(objIsST_NetworkWebServiceNodes == null)
				return false;

			// object.Equals counts two nulls as equal, so two objects with Id 3, equal strings and
			// all three optional values null are equal; setting Warning to 1.5 on only one makes
			// them unequal.
			return object.Equals(objIsST_NetworkWebServiceNodes.Id, this.Id) &&
				object.Equals(objIsST_NetworkWebServiceNodes.Caption, this.Caption) &&
				object.Equals(objIsST_NetworkWebServiceNodes.DataKey, this.DataKey) &&
				object.Equals(objIsST_NetworkWebServiceNodes.Device, this.Device) &&
				object.Equals(objIsST_NetworkWebServiceNodes.Warning, this.Warning) &&
				object.Equals(objIsST_NetworkWebServiceNodes.Critical, this.Critical) &&
				object.Equals(objIsST_NetworkWebServiceNodes.StatusUpdateDelay, this.StatusUpdateDelay);
		}

		/// <summary>
		/// Builds the hash from Id, one of the fields that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			// Equal objects always share Id, so the hash agrees with Equals; objects with the same
			// Id but other differences collide without being equal.
			return this.Id.GetHashCode();
		}
		#endregion    // Attributes
	}
}
