/*
 * Maps the Sec_RolesInGroup table, which links a group to a role name, to an abstract record
 * class. It has a required integer GroupId referring to Sec_Groups and a required RoleName of up
 * to 100 characters. DBNames holds the names as constants, and DBSchema creates the shared Table
 * and one column object per field, passing flags computed by static helpers. Neither column is
 * marked as a primary key, and equality depends on GroupId and RoleName together. Sec_Users reads
 * RoleName from this table, joined on GroupId, to collect a user's roles.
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
	/// This class can be used to handle records of the table Sec_RolesInGroup.
	/// </summary>
	[ShortTypeName("Sec_RolesInGroup")]
	[DBTable("Sec_RolesInGroup")]
	[Serializable]
	public abstract class Sec_RolesInGroup : DBObject<Sec_RolesInGroup>
	{
		/// <summary>
		/// Identifies the fields of the table.
		/// </summary>
		public sealed class DBNames
		{
			private DBNames() { }

			public const string TableName  = "Sec_RolesInGroup";

			public const string GroupId  = "GroupId";
			public const string RoleName  = "RoleName";
		}

		/// <summary>
		/// Identifies the table and its columns.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema() { }

			/// <summary>
			/// Must stay above the column fields, since static initializers run in order and each
			/// column constructor reads DBSchema.Table.
			/// </summary>
			public static readonly Table Table = new Sec_RolesInGroupTable();

			public static readonly DBSchema.GroupIdColumn GroupId = new DBSchema.GroupIdColumn();
			public static readonly DBSchema.RoleNameColumn RoleName = new DBSchema.RoleNameColumn();

			[Serializable]
			public class Sec_RolesInGroupTable : Table
			{
				public Sec_RolesInGroupTable() : base("Sec_RolesInGroup") { }
			}

			[Serializable]
			public class GroupIdColumn : ExtendedColumn
			{
				public GroupIdColumn() : base(Sec_RolesInGroup.DBSchema.Table, "GroupId", _SqlType, IsThisPrimaryKey("GroupId"), GetThisForeignTableName("GroupId"), IsThisRequired("GroupId")) { }

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// Names the table this column refers to. Because this value is not null, the
				/// name-based key rule in IsThisPrimaryKey cannot make GroupId a key.
				/// </summary>
				private static readonly string _ForeignTableName = "Sec_Groups";
				private static readonly bool _Required = true;
				private const string _ColumnName = "GroupId";

				private static bool IsThisPrimaryKey(string name)
				{
					// Evaluates to false for "GroupId", because _PrimaryKey is false and the name
					// is not Id.
					return _PrimaryKey || (String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					// True here through _Required alone, since IsThisPrimaryKey returns false.
					return _Required || IsThisPrimaryKey(name);
				}			
			}

			[Serializable]
			public class RoleNameColumn : ExtendedColumn
			{
				public RoleNameColumn() : base(Sec_RolesInGroup.DBSchema.Table, "RoleName", _SqlType, IsThisPrimaryKey("RoleName"), GetThisForeignTableName("RoleName"), IsThisRequired("RoleName")) { }

				/// <summary>
				/// Allows up to 100 characters, the same length the DBColumn attribute on RoleName
				/// states.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(100);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = "RoleName";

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
		/// ForeignTableName repeats the value in GroupIdColumn and must match it.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "Sec_Groups", Required = true)]
		[Field]
		public abstract int GroupId { get; set; }

		[DBColumn(Type = "VarChar(100)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string RoleName { get; set; }

		#endregion

		/// <summary>
		/// Indicates whether two Sec_RolesInGroup objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			Sec_RolesInGroup other = obj as Sec_RolesInGroup;
			if (other == null) return false;
			// A row is identified by both fields together, so the same role name under two
			// different groups gives two unequal objects.
			return Object.Equals(other.GroupId, this.GroupId) && Object.Equals(other.RoleName, this.RoleName);
		}

		/// <summary>
		/// The hash function.
		/// </summary>
		public override int GetHashCode()
		{
			// Built from GroupId, one of the compared fields, so equal objects hash alike.
			return GroupId.GetHashCode();
		}
	}
}
