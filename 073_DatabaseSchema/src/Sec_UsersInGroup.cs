/*
 * Maps the Sec_UsersInGroup link table to an abstract record class with two required integer
 * columns. Each row ties a Sec_Users Id to a Sec_Groups Id. Sec_Users uses the DBNames and
 * DBSchema members here for its role query and to delete a user's memberships before the user is
 * removed. Neither column is a primary key, and two objects are equal only when both ids match.
 */
using System;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Plugin;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
namespace DatabaseSchema
{
	/// <summary>
	/// This class can be used to handle records of the table Sec_UsersInGroup.
	/// </summary>
	[ShortTypeName("Sec_UsersInGroup")]
	[DBTable("Sec_UsersInGroup")]
	[Serializable]
	public abstract class Sec_UsersInGroup : DBObject<Sec_UsersInGroup>
	{
		/// <summary>
		/// Identifies the fields of the table.
		/// </summary>
		public sealed class DBNames
		{
			private DBNames() { }

			public const string TableName  = "Sec_UsersInGroup";

			public const string UserId  = "UserId";
			public const string GroupId  = "GroupId";
		}

		/// <summary>
		/// Identifies the table and its columns.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema() { }

			/// <summary>
			/// Must precede UserId and GroupId, whose constructors pass DBSchema.Table to the base
			/// class, because static initializers run in declaration order.
			/// </summary>
			public static readonly Table Table = new Sec_UsersInGroupTable();

			public static readonly DBSchema.UserIdColumn UserId = new DBSchema.UserIdColumn();
			public static readonly DBSchema.GroupIdColumn GroupId = new DBSchema.GroupIdColumn();

			[Serializable]
			public class Sec_UsersInGroupTable : Table
			{
				public Sec_UsersInGroupTable() : base("Sec_UsersInGroup") { }
			}

			[Serializable]
			public class UserIdColumn : ExtendedColumn
			{
				public UserIdColumn() : base(Sec_UsersInGroup.DBSchema.Table, "UserId", _SqlType, IsThisPrimaryKey("UserId"), GetThisForeignTableName("UserId"), IsThisRequired("UserId")) { }

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// Refers to Sec_Users. Because a foreign table is set, IsThisPrimaryKey cannot
				/// become true through the name test.
				/// </summary>
				private static readonly string _ForeignTableName = "Sec_Users";
				private static readonly bool _Required = true;
				private const string _ColumnName = "UserId";

				private static bool IsThisPrimaryKey(string name)
				{
					// For "UserId" this is false or-ed with a failed name test, so the result is
					// false and the required flag depends on _Required alone.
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
			}

			[Serializable]
			public class GroupIdColumn : ExtendedColumn
			{
				public GroupIdColumn() : base(Sec_UsersInGroup.DBSchema.Table, "GroupId", _SqlType, IsThisPrimaryKey("GroupId"), GetThisForeignTableName("GroupId"), IsThisRequired("GroupId")) { }

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// Refers to Sec_Groups, the same foreign table as the GroupId column of
				/// Sec_RolesInGroup. The role query in Sec_Users joins the two tables on these
				/// columns.
				/// </summary>
				private static readonly string _ForeignTableName = "Sec_Groups";
				private static readonly bool _Required = true;
				private const string _ColumnName = "GroupId";

				private static bool IsThisPrimaryKey(string name)
				{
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
			}
		}

		#region Field Access

		/// <summary>
		/// Repeats the flags that UserIdColumn computes and must be kept in step with it.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "Sec_Users", Required = true)]
		[Field]
		public abstract int UserId { get; set; }

		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "Sec_Groups", Required = true)]
		[Field]
		public abstract int GroupId { get; set; }

		#endregion

		/// <summary>
		/// Indicates whether two Sec_UsersInGroup objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			Sec_UsersInGroup other = obj as Sec_UsersInGroup;
			if (other == null) return false;
			// Values are compared by position, so UserId 2 with GroupId 5 and UserId 5 with
			// GroupId 2 are different pairs and not equal. Their hashes also differ: 2*397 ^ 5 =
			// 799, while 5*397 ^ 2 = 1987.
			return Object.Equals(other.UserId, this.UserId) && Object.Equals(other.GroupId, this.GroupId);
		}

		/// <summary>
		/// The hash function.
		/// </summary>
		public override int GetHashCode()
		{
			// Built from UserId and GroupId, so equal pairs hash the same.
			return unchecked((this.UserId * 397) ^ this.GroupId);
		}
	}
}
