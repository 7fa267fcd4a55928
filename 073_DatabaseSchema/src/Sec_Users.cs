/*
 * Maps the Sec_Users table to an abstract record class and adds user lookup, role collection and
 * cleanup on delete. The DBSchema column objects are used both for the mapping and to build the
 * two static queries at the end of the class. FindByUserName runs a case-insensitive query and
 * returns the first match. GetRoles follows the user's group memberships in Sec_UsersInGroup to
 * the role names in Sec_RolesInGroup. BeforeDelete removes the user's Sec_UsersInGroup and
 * Esc_Rule rows inside the caller's transaction and announces those changes before the base class
 * decides about the deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Plugin;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
namespace DatabaseSchema
{
	/// <summary>
	/// This class can be used to handle records of the table Sec_Users.
	/// </summary>
	[ShortTypeName("Sec_Users")]
	[DBTable("Sec_Users")]
	[Serializable]
	public abstract class Sec_Users : DBObject<Sec_Users>
	{
		/// <summary>
		/// Identifies the fields of the table.
		/// </summary>
		public sealed class DBNames
		{
			private DBNames() { }

			public const string TableName  = "Sec_Users";

			public const string Id  = "Id";
			public const string Enabled  = "Enabled";
			public const string UserName  = "UserName";
			public const string PasswordHash  = "PasswordHash";
			public const string Comment  = "Comment";
		}

		/// <summary>
		/// Identifies the table and its columns.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema() { }

			/// <summary>
			/// Declared before the column fields because their constructors read it and static
			/// initializers run top to bottom.
			/// </summary>
			public static readonly Table Table = new Sec_UsersTable();

			public static readonly DBSchema.IdColumn Id = new DBSchema.IdColumn();
			public static readonly DBSchema.EnabledColumn Enabled = new DBSchema.EnabledColumn();
			public static readonly DBSchema.UserNameColumn UserName = new DBSchema.UserNameColumn();
			public static readonly DBSchema.PasswordHashColumn PasswordHash = new DBSchema.PasswordHashColumn();
			public static readonly DBSchema.CommentColumn Comment = new DBSchema.CommentColumn();

			[Serializable]
			public class Sec_UsersTable : Table
			{
				public Sec_UsersTable() : base("Sec_Users") { }
			}

			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				public IdColumn() : base(Sec_Users.DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey("Id"), GetThisForeignTableName("Id"), IsThisRequired("Id")) { }

				private static readonly SqlType _SqlType = SqlType.Int;
				/// <summary>
				/// Id is the only column of this table whose _PrimaryKey is true.
				/// </summary>
				private static readonly bool _PrimaryKey = true;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = "Id";

				private static bool IsThisPrimaryKey(string name)
				{
					// For Id, _PrimaryKey is already true. The name test would also match, since
					// the name is Id and there is no foreign table.
					return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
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
			public class EnabledColumn : ExtendedColumn
			{
				public EnabledColumn() : base(Sec_Users.DBSchema.Table, "Enabled", _SqlType, IsThisPrimaryKey("Enabled"), GetThisForeignTableName("Enabled"), IsThisRequired("Enabled")) { }

				/// <summary>
				/// A required Boolean column, mirrored by a non-nullable bool property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = "Enabled";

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

			[Serializable]
			public class UserNameColumn : ExtendedColumn
			{
				public UserNameColumn() : base(Sec_Users.DBSchema.Table, "UserName", _SqlType, IsThisPrimaryKey("UserName"), GetThisForeignTableName("UserName"), IsThisRequired("UserName")) { }

				/// <summary>
				/// Allows 100 characters, the same limit as PasswordHash below.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(100);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = "UserName";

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

			[Serializable]
			public class PasswordHashColumn : ExtendedColumn
			{
				public PasswordHashColumn() : base(Sec_Users.DBSchema.Table, "PasswordHash", _SqlType, IsThisPrimaryKey("PasswordHash"), GetThisForeignTableName("PasswordHash"), IsThisRequired("PasswordHash")) { }

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(100);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// PasswordHash is optional, so a user row can exist without one, and
				/// HasPasswordHash reports which case applies.
				/// </summary>
				private static readonly bool _Required = false;
				private const string _ColumnName = "PasswordHash";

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

			[Serializable]
			public class CommentColumn : ExtendedColumn
			{
				public CommentColumn() : base(Sec_Users.DBSchema.Table, "Comment", _SqlType, IsThisPrimaryKey("Comment"), GetThisForeignTableName("Comment"), IsThisRequired("Comment")) { }

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(200);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				private const string _ColumnName = "Comment";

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
		/// Repeats the flags that IdColumn computes and must be kept in step with it.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true)]
		[Field]
		public abstract int Id { get; set; }

		[DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract bool Enabled { get; set; }

		[DBColumn(Type = "VarChar(100)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string UserName { get; set; }

		[DBColumn(Type = "VarChar(100)", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract string PasswordHash { get; set; }

		[DBColumn(Type = "VarChar(200)", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract string Comment { get; set; }

		[Browsable(false)]
		public bool HasPasswordHash
		{
			get
			{
				// False for both null and empty strings, because PasswordHashIsNull uses
				// String.IsNullOrEmpty.
				return !(this.PasswordHashIsNull);				
			}
		}

		[Browsable(false)]
		public bool PasswordHashIsNull
		{
			get
			{
				return String.IsNullOrEmpty(this.PasswordHash);
			}
		}

		[Browsable(false)]
		public bool HasComment
		{
			get
			{
				return !(this.CommentIsNull);				
			}
		}

		[Browsable(false)]
		public bool CommentIsNull
		{
			get
			{
				// An empty Comment counts as absent, the same as null.
				return String.IsNullOrEmpty(this.Comment);
			}
		}

		#endregion

		/// <summary>
		/// Indicates whether two Sec_Users objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Null or a non-Sec_Users object gives null here and the method returns false.
			Sec_Users other = obj as Sec_Users;
			if (other == null) return false;
			// All five fields must match, including Enabled and PasswordHash. A reloaded copy that
			// differs only in Enabled is therefore not equal to the original, although both hash
			// alike.
			return Object.Equals(other.Id, this.Id) && Object.Equals(other.Enabled, this.Enabled) && Object.Equals(other.UserName, this.UserName) && Object.Equals(other.PasswordHash, this.PasswordHash) && Object.Equals(other.Comment, this.Comment);
		}

		/// <summary>
		/// The hash function.
		/// </summary>
		public override int GetHashCode()
		{
			// Built from Id, which Equals compares, so equal objects hash alike when they are used
			// as dictionary or set keys.
			return Id.GetHashCode();
		}

		/// <summary>
		/// Returns the Sec_Users object identified by the given parameters.
		/// </summary>
		/// <param name="connection">The database connection.</param>
		/// <param name="userName">Key field of the table Sec_Users.</param>
		/// <returns>A Sec_Users object.</returns>
		public static Sec_Users FindByUserName(SqlConnection connection, string userName)
		{
			// Read binds userName to parameter 0 of findByUserNameQuery. The loop returns the
			// first record yielded and does not read any further ones.
			foreach (Sec_Users rec in Sec_Users.Read(connection, findByUserNameQuery, userName))
			{
				return rec;
			}

			// Reached when the query yields no record, so a missing user gives null rather than an
			// exception.
			return null;
		}

		/// <summary>
		/// Returns the user's roles.
		/// </summary>
		/// <param name="connection">The database connection.</param>
		/// <returns>A list of strings representing the user's roles.</returns>
		public System.Collections.Generic.List<string> GetRoles(SqlConnection connection)
		{
			// Starts empty, so a user with no group memberships, or whose groups have no roles,
			// gets an empty list.
			System.Collections.Generic.List<string> roles = new System.Collections.Generic.List<string>();

			// Parameter 0 of allUserRightsQuery is the user's Id. The using block disposes the
			// reader once all rows are read, or if reading throws.
			using (IDataReader reader = allUserRightsQuery.ExecuteReader(connection, this.Id))
			{
				while (reader.Read())
				{
					// Column 0 is RoleName, the only column the query selects. DISTINCT makes a
					// role granted through two groups appear once.
					string roleName = reader.GetString(0);
					roles.Add(roleName);
				}
			}
			return roles;
		}

		#region Delete Record

		/// <summary>
		/// Called before a record is deleted.
		/// </summary>
		/// <param name="connection">The database connection.</param>
		/// <param name="transaction">A transaction object.</param>
		/// <param name="idTracer">An ID tracer object.</param>
		/// <returns>False, to reject the deletion.</returns>
		protected override bool BeforeDelete(IDbConnection connection, IDbTransaction transaction, IDTracer idTracer)
		{
			// Collects the tables changed by the deletes below so their listeners can be notified
			// together afterwards.
			DatabaseChanges dbChanges = new DatabaseChanges();

			// delete attached records usersInGroup
			var deleteQuery = Sec_UsersInGroup.CreateDeleteQuery();
			// Matches every membership row whose UserId equals this user's Id.
			deleteQuery.AddWhere(Sec_UsersInGroup.DBSchema.UserId, MatchType.Exact, this.Id);
			// Runs inside the caller's transaction, so the membership rows are removed or kept
			// together with the user row.
			deleteQuery.ExecuteNonQueryWithTransaction(connection, transaction );
			// The membership table is marked changed even when the delete removed no rows.
			dbChanges[Sec_UsersInGroup.DBSchema.Table].MarkAllRecordsAsChanged();

			// delete attached escalation rules
			deleteQuery = Esc_Rule.CreateDeleteQuery().AddWhere(Esc_Rule.DBSchema.UserId, MatchType.Exact, this.Id);
			// The call returns the number of affected rows, and Esc_Rule is marked changed only
			// when at least one rule was removed.
			if (deleteQuery.ExecuteNonQueryWithTransaction(connection, transaction) > 0)
			{
				dbChanges[Esc_Rule.DBSchema.Table].MarkAllRecordsAsChanged();
			}

			// Notifications are sent here, before the base implementation's result is known.
			dbChanges.SendNotifications();

			// The base class result decides whether the deletion proceeds; false rejects it.
			return base.BeforeDelete(connection, transaction, idTracer);
		}

		#endregion

		#region Select Queries

		/// <summary>
		/// Upper-cases both the column and the parameter so the match ignores case. For example,
		/// "alice" finds a row stored as "Alice".
		/// </summary>
		private static readonly SelectQuery findByUserNameQuery = CreateSelectQuery().AddWhere(AnsiFunction.UpperCase(DBSchema.UserName), MatchType.Exact, AnsiFunction.UpperCase(new ParameterValue(0)));

		/// <summary>
		/// Selects distinct RoleName values from Sec_RolesInGroup, joined to Sec_UsersInGroup on
		/// GroupId and filtered by UserId as parameter 0. If a user is in groups 1 and 2 and both
		/// grant "Admin", the result holds "Admin" once.
		/// </summary>
		private static readonly SelectQuery allUserRightsQuery =
			new SelectQuery().
				SetDistinct(true).
				AddColumn(Sec_RolesInGroup.DBSchema.RoleName).
				AddFrom(Sec_RolesInGroup.DBSchema.Table).
				AddJoin(JoinType.InnerJoin, Sec_RolesInGroup.DBSchema.GroupId, Sec_UsersInGroup.DBSchema.GroupId).
				AddWhere(Sec_UsersInGroup.DBSchema.UserId, MatchType.Exact, new ParameterValue(0));

		#endregion
	}
}
