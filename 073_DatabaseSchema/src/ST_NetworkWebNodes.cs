/*
 * Maps the ST_NetworkWebNodes table onto an abstract entity class whose persistence comes from the
 * DBObject base and the EPO framework. The nested DBSchema class builds one shared Table
 * descriptor and one ExtendedColumn descriptor per column, all held in static fields. DBNames
 * offers the same names as compile-time constants for query text. The abstract properties carry
 * DBColumn attributes that repeat each column's type, key, foreign table and required flag, so a
 * column change has to be made in the schema class, the names class and the attribute together.
 * Nullable columns get paired Has/IsNull helpers, and Equals compares all seven columns while
 * GetHashCode uses Id alone.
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
	/// The table name is written here, in DBNames.TableName and in the Table descriptor's
	/// constructor as three separate literals that have to stay equal.
	/// </summary>
	[DBTable( "ST_NetworkWebNodes" )]
	[ShortTypeName("ST_NetworkWebNodes")]
	[Serializable]
	public abstract class ST_NetworkWebNodes : DBObject<ST_NetworkWebNodes>
	{
		#region Table Schema
		
		/// <summary>
		/// Holds only static descriptors, and the private constructor blocks instances, so every
		/// caller shares the same Table and column objects.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema() {}

            [Serializable]
            public class ST_NetworkWebNodesTable : Table
            {
                public ST_NetworkWebNodesTable() : base("ST_NetworkWebNodes")
                {
                }
            };

			/// <summary>
			/// Static initializers run in textual order, so Table is created before the column
			/// descriptors below, which read Table in their constructor calls; moving this line
			/// after them would hand those constructors a null reference.
			/// </summary>
			public static readonly Table Table = new ST_NetworkWebNodesTable();
			/// <summary>
			/// Each descriptor is built once, before DBSchema is first used, from the static
			/// settings inside its own nested class.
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
            /// Id is not this table's primary key: it references ST_Nodes, and the key test below
            /// counts a column named Id as primary only when it has no foreign table.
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
                /// Returns true if _PrimaryKey is set, or if the name equals _ColumnName ignoring
                /// case and there is no foreign table. Here "Id" matches, but
                /// GetThisForeignTableName yields "ST_Nodes", so the result is false.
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
				/// A primary key is always treated as required; Id is required anyway because
				/// _Required is true.
				/// </summary>
				static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}

                /// <summary>
                /// All three flags are computed from the static fields during the base constructor
                /// call, giving type Int, not primary key, foreign table ST_Nodes, required.
                /// </summary>
                public IdColumn() : base(Table, "Id", _SqlType, IsThisPrimaryKey("Id"), GetThisForeignTableName("Id"),IsThisRequired("Id"))
                {
                }

            }

            /// <summary>
            /// The key test in this class compares the passed name with the literal "Id"; "Caption"
            /// does not match and _PrimaryKey is false, so the column is not a key.
            /// </summary>
            [Serializable]
            public class CaptionColumn : ExtendedColumn
            {
                const string _ColumnName = "Caption";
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
                /// IsThisRequired gives true || false, so Caption is flagged required purely
                /// through _Required.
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
                /// ChangeSize(250) gives the VarChar(250) that the DataKey property's DBColumn
                /// attribute states; the two sizes are set separately.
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

            /// <summary>
            /// Same pattern as Caption with a VarChar(50) type; the Device property's attribute
            /// repeats that size.
            /// </summary>
            [Serializable]
            public class DeviceColumn : ExtendedColumn
            {
                const string _ColumnName = "Device";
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
            /// SqlType.Real pairs with the float? type of the Warning property.
            /// </summary>
            [Serializable]
            public class WarningColumn : ExtendedColumn
            {
                const string _ColumnName = "Warning";
                static readonly SqlType _SqlType = SqlType.Real;
				static readonly bool _PrimaryKey = false;
				static readonly string _ForeignTableName = null;
				/// <summary>
				/// With _Required false and no key match, IsThisRequired returns false, which is
				/// why Warning is nullable on the entity.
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

                /// <summary>
                /// Yields Real, not primary key, no foreign table, not required.
                /// </summary>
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
            /// StatusUpdateDelay uses SqlType.Int but is not required, so the property is int?
            /// rather than int.
            /// </summary>
            [Serializable]
            public class StatusUpdateDelayColumn : ExtendedColumn
            {
                const string _ColumnName = "StatusUpdateDelay";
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
			/// Private constructor: DBNames is only a holder for const strings.
			/// </summary>
			private DBNames() {}

			/// <summary>
			/// These constants equal the names passed to the DBSchema descriptors; renaming a
			/// column means editing both.
			/// </summary>
			public const string TableName = "ST_NetworkWebNodes";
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
		/// Declared abstract, so a derived type supplies the get and set; the attribute values
		/// restate IdColumn's settings.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
		[Field]
		public abstract int Id
		{
			get;
			set;
		}

		
		
		/// <summary>
		/// Caption is a reference type, so the required flag is not enforced by the property type
		/// itself.
		/// </summary>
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

		
		
		[DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Device
		{
			get;
			set;
		}

		
		
		/// <summary>
		/// Nullable because the column is not required; null means no Warning value is held.
		/// </summary>
		[DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract float? Warning
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Equivalent to Warning.HasValue, reached through WarningIsNull; Browsable(false) hides it
		/// from property grids.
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
		/// True exactly when Warning is null; HasWarning is its negation, so the two never agree.
		/// </summary>
		[Browsable ( false )]
		public bool WarningIsNull
		{
			get
			{
				return !this.Warning.HasValue;
			}
		}

		
		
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
		
		[Browsable ( false )]
		public bool CriticalIsNull
		{
			get
			{
				return !this.Critical.HasValue;
			}
		}

		
		
		/// <summary>
		/// Nullable int for the same reason as Warning: the column is flagged not required.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract int? StatusUpdateDelay
		{
			get;
			set;
		}
		
		
		[Browsable ( false )]
		public bool HasStatusUpdateDelay
		{
			get
			{
				return !this.StatusUpdateDelayIsNull;
			}
		}
		
		/// <summary>
		/// Reads StatusUpdateDelay.HasValue and inverts it; HasStatusUpdateDelay inverts it again.
		/// </summary>
		[Browsable ( false )]
		public bool StatusUpdateDelayIsNull
		{
			get
			{
				return !this.StatusUpdateDelay.HasValue;
			}
		}


		/// <summary>
		/// Value equality over every mapped column rather than reference identity.
		/// </summary>
		public override bool Equals(object obj)
		{
			ST_NetworkWebNodes objIsST_NetworkWebNodes = obj as ST_NetworkWebNodes;
			// A null argument or an object that is not an ST_NetworkWebNodes gives false.
			if(objIsST_NetworkWebNodes == null)
				return false;

			// object.Equals treats two nulls as equal, so Warning, Critical or StatusUpdateDelay
			// null on both sides still match. Example: both with Id 7, the same strings and
			// Critical 2.5 gives true; change Device on one and it gives false.
			return object.Equals(objIsST_NetworkWebNodes.Id, this.Id) &&
				object.Equals(objIsST_NetworkWebNodes.Caption, this.Caption) &&
				object.Equals(objIsST_NetworkWebNodes.DataKey, this.DataKey) &&
				object.Equals(objIsST_NetworkWebNodes.Device, this.Device) &&
				object.Equals(objIsST_NetworkWebNodes.Warning, this.Warning) &&
				object.Equals(objIsST_NetworkWebNodes.Critical, this.Critical) &&
				object.Equals(objIsST_NetworkWebNodes.StatusUpdateDelay, this.StatusUpdateDelay);
		}

		/// <summary>
		/// Hashes Id, one of the fields compared in Equals.
		/// </summary>
		public override int GetHashCode()
		{
			// Consistent with Equals because equal objects share Id: two objects with Id 42 but
			// different Captions hash alike yet are unequal. Since Id is settable, changing it
			// after the object is placed in a hash-based collection changes its hash.
			return Id.GetHashCode();
		}
		#endregion    // Attributes
	}
}
