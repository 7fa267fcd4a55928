/*
 * Maps rows of the MS_KnownDataKeys table to objects. Each row is keyed by an integer Id and holds
 * a text key of up to 4096 characters, an integer hash, an Alive flag and the time it was added.
 * The abstract entity class carries the mapped properties and value equality, and DBNames holds
 * the literal table and column names. DBSchema builds one shared Table object and one column
 * object per column, and each column object hands its name, SQL type and key, foreign-table and
 * required flags to the ExtendedColumn base. The column objects are created once, during
 * DBSchema's static initialization, after the Table they refer to.
 */
namespace DatabaseSchema
{
	using System;
	using EPO.Framework.Calendar;
	using EPO.Framework.Objects;
	using EPO.Database.Sql;
	using EPO.Database.Sql.Objects;
	using EPO.Database.Sql.Queries;
	using T = global::DatabaseSchema.MS_KnownDataKeys;
	
	/// <summary>
	/// Abstract entity for one row; the alias T lets the members below name this type briefly, and
	/// the DBObject base is closed over this same type.
	/// </summary>
	[Serializable]
	[DBTable("MS_KnownDataKeys"), ShortTypeName("MS_KnownDataKeys")]
	public abstract class MS_KnownDataKeys: DBObject<T>
	{
		#region Constants

		
		/// <summary>
		/// Constant names for the table and its columns, used by the column objects in DBSchema;
		/// the private constructor means it is never instantiated.
		/// </summary>
		public sealed class DBNames
		{
			public const string TableName = "MS_KnownDataKeys";
			public const string Id = "Id";
			public const string DataKeyHash = "DataKeyHash";
			public const string DataKey = "DataKey";
			public const string Alive = "Alive";
			public const string Added = "Added";
			
			DBNames()
			{
			}
		};
		
		#endregion

	#region Table

	#endregion
		#region Fields

		/// <summary>
		/// Primary key of the table; in DBSchema the IdColumn reports it as both primary key and
		/// required.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true), Field]
		public abstract int Id {get;set;}

		/// <summary>
		/// Required integer stored beside DataKey; this class neither computes it from DataKey nor
		/// checks that the two match.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = true), Field]
		public abstract int DataKeyHash {get;set;}

		/// <summary>
		/// Text of up to 4096 characters, the same size that DataKeyColumn gives its VarChar type
		/// below, so the attribute and the column object must be changed together.
		/// </summary>
		[DBColumn(Type = "VarChar(4096)", PrimaryKey = false, ForeignTableName = null, Required = true), Field]
		public abstract string DataKey {get;set;}

		[DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true), Field]
		public abstract bool Alive {get;set;}

		/// <summary>
		/// Required DateTime; no value is assigned to it anywhere in this class.
		/// </summary>
		[DBColumn(Type = "DateTime", PrimaryKey = false, ForeignTableName = null, Required = true), Field]
		public abstract DateTime Added {get;set;}

		#endregion

		#region Methods

		/// <summary>
		/// Value equality over all five columns; obj as T yields null both for null and for any
		/// object of another type, and either case returns false. Two rows that differ only in
		/// Added are therefore unequal even though their Id matches.
		/// </summary>
		public override bool Equals(object obj)
		{
			T instance = obj as T;
			
			if (instance == null)
			{
				return false;
			}
			
			return
				Object.Equals(instance.Id, Id) &&
				Object.Equals(instance.DataKeyHash, DataKeyHash) &&
				Object.Equals(instance.DataKey, DataKey) &&
				Object.Equals(instance.Alive, Alive) &&
				Object.Equals(instance.Added, Added);
		}
		
		/// <summary>
		/// Built from Id, which Equals also compares, so equal instances hash alike in sets or
		/// dictionary keys.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
		
		#endregion
		#region Code
		#endregion
		#region Initialization

		/// <summary>
		/// Protected because the class is abstract; instances come from concrete subclasses.
		/// </summary>
		protected MS_KnownDataKeys()
		{
		}
		
		#endregion
		#region DBSchema

		/// <summary>
		/// Static description of the table for building queries; the private constructor prevents
		/// instances, and every member is static.
		/// </summary>
		public sealed class DBSchema
		{
			DBSchema()
			{
			}
			
			#region Table
			[Serializable]
			public class MS_KnownDataKeysTable: EPO.Database.Sql.Queries.Table
			{
				public MS_KnownDataKeysTable()
					: base(DBNames.TableName)
				{
				}
			}
			/// <summary>
			/// Declared before the column fields because static initializers run in textual order
			/// and every column constructor passes DBSchema.Table; a column field placed above this
			/// line would receive a null table.
			/// </summary>
			public static readonly EPO.Database.Sql.Queries.Table Table = new MS_KnownDataKeysTable();
			#endregion

				#region Id
				[Serializable]
				public class IdColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "Id";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = true;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					/// <summary>
					/// _PrimaryKey is true, so this returns true before the name test is reached;
					/// the second clause alone would also give true for the name Id when there is
					/// no foreign table.
					/// </summary>
					private static bool IsThisPrimaryKey(string name)
					{
						return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						// A column counts as required when it is marked so or when it is the key;
						// here both hold.
						return _Required || IsThisPrimaryKey(name);
					}
					
					/// <summary>
					/// The helpers are static because they are evaluated in the base-constructor
					/// call, before the instance exists.
					/// </summary>
					public IdColumn()
						:	base(DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id))
					{

					}
				}
				
				public static readonly IdColumn Id = new IdColumn();
				#endregion
	
				#region DataKeyHash
				[Serializable]
				public class DataKeyHashColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "DataKeyHash";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						// _PrimaryKey is false and the name passed is DataKeyHash, which does not
						// match Id even ignoring case, so this column is not a key and
						// IsThisRequired relies on _Required alone.
						return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public DataKeyHashColumn()
						:	base(DBSchema.Table, DBNames.DataKeyHash, _SqlType, IsThisPrimaryKey(DBNames.DataKeyHash), GetThisForeignTableName(DBNames.DataKeyHash), IsThisRequired(DBNames.DataKeyHash))
					{

					}
				}
				
				public static readonly DataKeyHashColumn DataKeyHash = new DataKeyHashColumn();
				#endregion
	
				#region DataKey
				[Serializable]
				public class DataKeyColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "DataKey";
					/// <summary>
					/// VarChar resized to 4096 to agree with the DBColumn attribute on DataKey.
					/// </summary>
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.VarChar.ChangeSize(4096);
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public DataKeyColumn()
						:	base(DBSchema.Table, DBNames.DataKey, _SqlType, IsThisPrimaryKey(DBNames.DataKey), GetThisForeignTableName(DBNames.DataKey), IsThisRequired(DBNames.DataKey))
					{

					}
				}
				
				public static readonly DataKeyColumn DataKey = new DataKeyColumn();
				#endregion
	
				#region Alive
				[Serializable]
				public class AliveColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "Alive";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Boolean;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						// With the name Alive the Id comparison fails, so the result is false; the
						// same holds for Added below.
						return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public AliveColumn()
						:	base(DBSchema.Table, DBNames.Alive, _SqlType, IsThisPrimaryKey(DBNames.Alive), GetThisForeignTableName(DBNames.Alive), IsThisRequired(DBNames.Alive))
					{

					}
				}
				
				public static readonly AliveColumn Alive = new AliveColumn();
				#endregion
	
				#region Added
				[Serializable]
				public class AddedColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "Added";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.DateTime;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public AddedColumn()
						:	base(DBSchema.Table, DBNames.Added, _SqlType, IsThisPrimaryKey(DBNames.Added), GetThisForeignTableName(DBNames.Added), IsThisRequired(DBNames.Added))
					{

					}
				}
				
				public static readonly AddedColumn Added = new AddedColumn();
				#endregion
	
		}

		#endregion
		#region Queries



	#endregion
	}
}
