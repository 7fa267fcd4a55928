using System;
using System.ComponentModel;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql;
using EPO.Framework.Objects;

namespace DatabaseSchema {
    ///<summary>
    /// The base class that is derived from to create the DBObject <see cref="ST_Note"/>.
    /// </summary>
    /// <remarks>
    /// This is an abstract class. Do NOT change this class. Change the <see cref="ST_Note"/> class instead.
    ///</remarks>
    [DBTable("ST_Note")]
    [ShortTypeName("ST_Note")]
    [Serializable]
	public abstract class ST_Note : DBObject<ST_Note>, IComparable<ST_Note> {
		#region Fields
		/// <summary>
		/// Get or set the Id (sp_tablename_ColumnName).
		/// <para />Primary Key: True. Required: True. Type: Int.
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true)]
		[Field()]
		public abstract int Id { get; set; }

		/// <summary>
		/// Get or set the NodeId (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: False. Type: Int.
		/// <para />Foreign Key: ST_Nodes.Id.
		///</summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = false)]
		[Field()]
		public abstract int? NodeId { get; set; }

		/// <summary>
		/// Get or set the NoteDataKey (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: False. Type: VarChar(250).
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "VarChar(250)", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[Field()]
		public abstract string NoteDataKey { get; set; }

		/// <summary>
		/// Get or set the When (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: True. Type: DateTime.
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "DateTime", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field()]
		public abstract DateTime When { get; set; }

		/// <summary>
		/// Get or set the UserName (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: True. Type: VarChar(50).
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field()]
		public abstract string UserName { get; set; }

		/// <summary>
		/// Get or set the Note (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: True. Type: Text.
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "Text", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field()]
		public abstract string Note { get; set; }

		#endregion Fields
		
		#region Constructors
		#endregion // Constructors

		#region CompareTo
		/// <summary>
		///Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, 
		///follows, or occurs in the same position in the sort order as the other object.
		///Less-than zero: This instance precedes obj in the sort order.
		///Zero: This instance occurs in the same position in the sort order as obj.
		///Greater than zero: This instance follows obj in the sort order.
		///</summary>
		public int CompareTo(ST_Note other) {
            // Notes sort by When alone, so two notes with the same timestamp compare as 0 even
            // when Equals is false. A null other throws NullReferenceException rather than sorting
            // first.
            return this.When.CompareTo(other.When);
		}
		#endregion
		
		#region Validation Properties 
		/// <summary>
		/// Validation function to check if value of property: <see cref="NodeId"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool HasNodeId {
			// This is the inverse of NoteDataKeyIsNull for NodeId. A note with no NodeId is not
			// attached to any node.
			get { return this.NodeIdIsNull == false; }
		}

		/// <summary>
		/// Validation function to check if value of property: <see cref="NodeId"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool NodeIdIsNull {
			// This is true only when NodeId has no value. Notes with a null NodeId are not matched
			// by the node's delete filter, so they are kept when a node is deleted.
			get { return this.NodeId.HasValue == false; }
		}

		/// <summary>
		/// Validation function to check if value of property: <see cref="NoteDataKey"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool HasNoteDataKey {
			// Because of the check below, an empty string also counts as missing here.
			get { return this.NoteDataKeyIsNull == false; }
		}

		/// <summary>
		/// Validation function to check if value of property: <see cref="NoteDataKey"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool NoteDataKeyIsNull {
			// Unlike the integer checks, this treats "" the same as null. Both an empty key and a
			// missing key report as null.
			get { return string.IsNullOrEmpty(this.NoteDataKey); }
		}
		#endregion //Validation Properties 
		
		#region Comparison
		/// <summary>
		/// Equality covers every column, including the Note text. This is stricter than CompareTo,
		/// which only looks at When.
		/// </summary>
		public override bool Equals(object obj) {
			ST_Note c = obj as ST_Note;
			if(c == null) return false;
			return
				object.Equals(c.Id, this.Id) &&
				object.Equals(c.NodeId, this.NodeId) &&
				object.Equals(c.NoteDataKey, this.NoteDataKey) &&
				object.Equals(c.When, this.When) &&
				object.Equals(c.UserName, this.UserName) &&
				object.Equals(c.Note, this.Note);
		}
		/// <summary>
		/// The hash code is taken from Id, which Equals also compares, so two notes that are equal
		/// by value hash alike.
		/// </summary>
		public override int GetHashCode() {
			return Id.GetHashCode();
		}
		#endregion
		
		#region DBNames
		/// <summary>
		/// Provides a strong-type list of database table, view and column names for the <see cref="DatabaseSchema.ST_Note"/> object.
		/// </summary>
		public sealed class DBNames {
			public const string TableName = "ST_Note";

			private DBNames() { }
			
			public const string Id = "Id";
			public const string NodeId = "NodeId";
			public const string NoteDataKey = "NoteDataKey";
			public const string When = "When";
			public const string UserName = "UserName";
			public const string Note = "Note";
		}
		#endregion
		
		#region DBSchema
		/// <summary>
		/// Provides a strong-type list of columns in the database. 
		/// Use the static members of this class inside queries rather than using hardcode strings.
		/// </summary>
		public sealed class DBSchema {
			private DBSchema() { }

			/// <summary>
			/// The table must be created before the columns, because each column constructor reads
			/// DBSchema.Table and static fields initialise in the order they are written.
			/// </summary>
			public static readonly Table Table = new ST_NoteTable();
			public static readonly IdColumn Id = new IdColumn();
			public static readonly NodeIdColumn NodeId = new NodeIdColumn();
			public static readonly NoteDataKeyColumn NoteDataKey = new NoteDataKeyColumn();
			public static readonly WhenColumn When = new WhenColumn();
			public static readonly UserNameColumn UserName = new UserNameColumn();
			public static readonly NoteColumn Note = new NoteColumn();

			[Serializable] 
			public class ST_NoteTable : Table {
				public ST_NoteTable() : base("ST_Note") { }
			}
		
			[Serializable]
			public class IdColumn : ExtendedColumn {
				private const string _ColumnName = "Id";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = true;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public IdColumn() :	base(DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey("Id"), GetThisForeignTableName("Id"), IsThisRequired("Id")) { }
			}
		
			[Serializable]
			public class NodeIdColumn : ExtendedColumn {
				private const string _ColumnName = "NodeId";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// This column links a note to its owning node. The node's BeforeDelete removes
				/// notes by this column before the node row is deleted.
				/// </summary>
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public NodeIdColumn() :	base(DBSchema.Table, "NodeId", _SqlType, IsThisPrimaryKey("NodeId"), GetThisForeignTableName("NodeId"), IsThisRequired("NodeId")) { }
			}
		
			[Serializable]
			public class NoteDataKeyColumn : ExtendedColumn {
				private const string _ColumnName = "NoteDataKey";

				/// <summary>
				/// The 250 limit here must match the VarChar(250) declared on the NoteDataKey
				/// property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(250);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public NoteDataKeyColumn() : base(DBSchema.Table, "NoteDataKey", _SqlType, IsThisPrimaryKey("NoteDataKey"), GetThisForeignTableName("NoteDataKey"), IsThisRequired("NoteDataKey")) { }
			}
		
			[Serializable]
			public class WhenColumn : ExtendedColumn {
				/// <summary>
				/// "When" is a reserved word in SQL, so whatever builds the statement must quote
				/// this column name for queries to run.
				/// </summary>
				private const string _ColumnName = "When";

				private static readonly SqlType _SqlType = SqlType.DateTime;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public WhenColumn() : base(DBSchema.Table, "When", _SqlType, IsThisPrimaryKey("When"), GetThisForeignTableName("When"), IsThisRequired("When")) { }
			}
		
			[Serializable]
			public class UserNameColumn : ExtendedColumn {
				private const string _ColumnName = "UserName";

				/// <summary>
				/// The 50 limit here must match the VarChar(50) declared on the UserName property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public UserNameColumn() : base(DBSchema.Table, "UserName", _SqlType, IsThisPrimaryKey("UserName"), GetThisForeignTableName("UserName"), IsThisRequired("UserName")) { }
			}
		
			[Serializable]
			public class NoteColumn : ExtendedColumn {
				private const string _ColumnName = "Note";

				private static readonly SqlType _SqlType = SqlType.Text;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public NoteColumn() : base(DBSchema.Table, "Note", _SqlType, IsThisPrimaryKey("Note"), GetThisForeignTableName("Note"), IsThisRequired("Note")) { }
			}
		}
		#endregion
	}
}
