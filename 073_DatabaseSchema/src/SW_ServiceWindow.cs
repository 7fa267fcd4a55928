/*
 * Maps the SW_ServiceWindow table to an abstract record class with an integer Id key, a required
 * Name of up to 150 characters and an optional Description of up to 1000. DBNames holds the table
 * and column names as constants. DBSchema builds one shared Table object and one column object per
 * field, and each column works out its key, foreign-table and required flags through its own
 * static helpers. The abstract properties carry DBColumn attributes that repeat the same type and
 * flag values, so a change to a column has to be made in both places. Equality compares all three
 * fields, hashing uses Id alone, and ToString shows Name.
 */
using System;
using System.ComponentModel;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Plugin;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
namespace DatabaseSchema
{
	/// <summary>
	/// This class can be used to handle records of the table SW_ServiceWindow.
	/// </summary>
	[ShortTypeName("SW_ServiceWindow")]
	[DBTable("SW_ServiceWindow")]
	[Serializable]
	public abstract class SW_ServiceWindow : DBObject<SW_ServiceWindow>
	{
		/// <summary>
		/// Identifies the fields of the table.
		/// </summary>
		public sealed class DBNames
		{
			/// <summary>
			/// Private so the class only holds constant names and is never instantiated.
			/// </summary>
			private DBNames() { }

			public const string TableName  = "SW_ServiceWindow";

			public const string Id  = "Id";
			public const string Name  = "Name";
			public const string Description  = "Description";
		}

		/// <summary>
		/// Identifies the table and its columns.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema() { }

			/// <summary>
			/// Static field initializers run in textual order, so Table must stay above the column
			/// fields. Each column constructor passes DBSchema.Table to its base, and declaring
			/// Table below them would hand the columns a null table.
			/// </summary>
			public static readonly Table Table = new SW_ServiceWindowTable();

			public static readonly DBSchema.IdColumn Id = new DBSchema.IdColumn();
			public static readonly DBSchema.NameColumn Name = new DBSchema.NameColumn();
			public static readonly DBSchema.DescriptionColumn Description = new DBSchema.DescriptionColumn();

			[Serializable]
			public class SW_ServiceWindowTable : Table
			{
				public SW_ServiceWindowTable() : base("SW_ServiceWindow") { }
			}

			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				/// <summary>
				/// The flag arguments come from static helpers that run before the base
				/// constructor. For Id they give primary key true, no foreign table and required
				/// true.
				/// </summary>
				public IdColumn() : base(SW_ServiceWindow.DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey("Id"), GetThisForeignTableName("Id"), IsThisRequired("Id")) { }

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = true;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = "Id";

				private static bool IsThisPrimaryKey(string name)
				{
					// True whenever _PrimaryKey is set. Otherwise a column counts as a key only if
					// its name is Id, compared case-insensitively, and it has no foreign table.
					// Here the first operand already makes the result true.
					return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name)
				{
					// A primary key is always required, so this is true if either flag holds.
					return _Required || IsThisPrimaryKey(name);
				}			
			}

			[Serializable]
			public class NameColumn : ExtendedColumn
			{
				public NameColumn() : base(SW_ServiceWindow.DBSchema.Table, "Name", _SqlType, IsThisPrimaryKey("Name"), GetThisForeignTableName("Name"), IsThisRequired("Name")) { }

				/// <summary>
				/// ChangeSize(150) sets the VarChar length, matching the VarChar(150) in the
				/// DBColumn attribute on Name.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = "Name";

				private static bool IsThisPrimaryKey(string name)
				{
					// For "Name" the name test fails and _PrimaryKey is false, so the result is
					// false. IsThisRequired then depends on _Required alone, which is true.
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
			public class DescriptionColumn : ExtendedColumn
			{
				public DescriptionColumn() : base(SW_ServiceWindow.DBSchema.Table, "Description", _SqlType, IsThisPrimaryKey("Description"), GetThisForeignTableName("Description"), IsThisRequired("Description")) { }

				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(1000);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// Description is the only optional column of this table. With _PrimaryKey false
				/// and a name other than Id, IsThisRequired returns false.
				/// </summary>
				private static readonly bool _Required = false;
				private const string _ColumnName = "Description";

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
		/// These attribute values repeat what DBSchema.IdColumn computes and must be kept in step
		/// with it.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true)]
		[Field]
		public abstract int Id { get; set; }

		[DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field]
		public abstract string Name { get; set; }

		[DBColumn(Type = "VarChar(1000)", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field]
		public abstract string Description { get; set; }

		/// <summary>
		/// Browsable(false) hides this from designers and property grids. It is true only when
		/// Description holds at least one character.
		/// </summary>
		[Browsable(false)]
		public bool HasDescription
		{
			get
			{
				return !(this.DescriptionIsNull);				
			}
		}

		[Browsable(false)]
		public bool DescriptionIsNull
		{
			get
			{
				// An empty string counts the same as null here, so a Description of "" makes
				// DescriptionIsNull true and HasDescription false.
				return String.IsNullOrEmpty(this.Description);
			}
		}

		#endregion

		/// <summary>
		/// Indicates whether two SW_ServiceWindow objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The as cast yields null for null input and for objects of other types, and both
			// cases return false. Types derived from SW_ServiceWindow pass the cast.
			SW_ServiceWindow other = obj as SW_ServiceWindow;
			if (other == null) return false;
			// Object.Equals compares the boxed Id values and the strings by value. Two records
			// with the same Id but a different Name are therefore not equal.
			return Object.Equals(other.Id, this.Id) && Object.Equals(other.Name, this.Name) && Object.Equals(other.Description, this.Description);
		}

		/// <summary>
		/// The hash function.
		/// </summary>
		public override int GetHashCode()
		{
			// Based on Id, which Equals compares, so equal objects hash alike.
			return this.Id.GetHashCode();
		}

		/// <summary>
		/// Returns a string that represents the object.
		/// </summary>
		/// <returns>A string.</returns>
		public override string ToString()
		{
			// Returns null when Name is unset.
			return this.Name;
		}
	}
}
