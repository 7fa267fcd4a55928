/*
 * Maps ST_TreesGroupAccess, a link table whose rows pair a tree id, referring to ST_Trees, with a
 * group id, referring to Sec_Groups. It declares no Id column and no primary key. The entity
 * compares and hashes rows by the pair. DBSchema builds a shared Table and one column object per
 * id, and each column reports its foreign table and that it is required.
 */
namespace DatabaseSchema
{
	using System;
	using EPO.Framework.Calendar;
	using EPO.Framework.Objects;
	using EPO.Database.Sql;
	using EPO.Database.Sql.Objects;
	using EPO.Database.Sql.Queries;
	using T = global::DatabaseSchema.ST_TreesGroupAccess;
	
	[Serializable]
	[DBTable("ST_TreesGroupAccess"), ShortTypeName("ST_TreesGroupAccess")]
	public abstract class ST_TreesGroupAccess: DBObject<T>
	{
		#region Constants

		
		public sealed class DBNames
		{
			public const string TableName = "ST_TreesGroupAccess";
			public const string TreeId = "TreeId";
			public const string GroupId = "GroupId";
			
			DBNames()
			{
			}
		};
		
		#endregion

	#region Table

	#endregion
		#region Fields

		/// <summary>
		/// Foreign key to ST_Trees; together with GroupId it is the whole identity of a row, since
		/// no key column is declared.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Trees", Required = true), Field]
		public abstract int TreeId {get;set;}

		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "Sec_Groups", Required = true), Field]
		public abstract int GroupId {get;set;}

		#endregion

		#region Methods

		/// <summary>
		/// Two links are equal when both ids match; null or an object of another type gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			T instance = obj as T;
			
			if (instance == null)
			{
				return false;
			}
			
			return
				Object.Equals(instance.TreeId, TreeId) &&
				Object.Equals(instance.GroupId, GroupId);
		}
		
		/// <summary>
		/// Built from the tree and group, so equal links hash alike in sets or dictionary keys.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply wrap instead of throwing in a checked build, and scaling
			// one id by 397 before the XOR makes the order of the ids matter: TreeId 2 with
			// GroupId 5 gives 794 ^ 5 = 799, while TreeId 5 with GroupId 2 gives 1985 ^ 2 = 1987.
			return unchecked(TreeId.GetHashCode() * 397) ^ GroupId.GetHashCode();
		}
		
		#endregion
		#region Code
		#endregion
		#region Initialization

		protected ST_TreesGroupAccess()
		{
		}
		
		#endregion
		#region DBSchema

		public sealed class DBSchema
		{
			DBSchema()
			{
			}
			
			#region Table
			[Serializable]
			public class ST_TreesGroupAccessTable: EPO.Database.Sql.Queries.Table
			{
				public ST_TreesGroupAccessTable()
					: base(DBNames.TableName)
				{
				}
			}
			/// <summary>
			/// Created before the column fields below, which pass it to their base constructors
			/// during the same static initialization.
			/// </summary>
			public static readonly EPO.Database.Sql.Queries.Table Table = new ST_TreesGroupAccessTable();
			#endregion

				#region TreeId
				[Serializable]
				public class TreeIdColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "TreeId";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = "ST_Trees";
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						// _PrimaryKey is false, the name TreeId is not Id, and a foreign table is
						// set, so both clauses fail and the column is not a key.
						return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						// True through _Required, since the key test is false.
						return _Required || IsThisPrimaryKey(name);
					}
					
					public TreeIdColumn()
						:	base(DBSchema.Table, DBNames.TreeId, _SqlType, IsThisPrimaryKey(DBNames.TreeId), GetThisForeignTableName(DBNames.TreeId), IsThisRequired(DBNames.TreeId))
					{

					}
				}
				
				public static readonly TreeIdColumn TreeId = new TreeIdColumn();
				#endregion
	
				#region GroupId
				[Serializable]
				public class GroupIdColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "GroupId";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = "Sec_Groups";
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						// Same outcome as TreeIdColumn: GroupId is not Id and Sec_Groups is set as
						// the foreign table, so the column is not a key.
						return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public GroupIdColumn()
						:	base(DBSchema.Table, DBNames.GroupId, _SqlType, IsThisPrimaryKey(DBNames.GroupId), GetThisForeignTableName(DBNames.GroupId), IsThisRequired(DBNames.GroupId))
					{

					}
				}
				
				public static readonly GroupIdColumn GroupId = new GroupIdColumn();
				#endregion
	
		}

		#endregion
		#region Queries



	#endregion
	}
}
