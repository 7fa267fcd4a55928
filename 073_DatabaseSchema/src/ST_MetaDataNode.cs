/*
 * Maps rows of the ST_MetaDataNode table onto an abstract data object with five columns. DBNames
 * holds the table and column names as string constants. DBSchema holds the table plus one static
 * descriptor per column for building queries. The abstract properties carry DBColumn attributes
 * that repeat the same type, key, foreign-table and required settings. Warning and Critical are
 * the only nullable columns, and the Has/IsNull helpers read their HasValue; Equals compares all
 * five values while GetHashCode uses Id alone.
 */
using System;
using System.ComponentModel;
using EPO.Framework.Objects;
using EPO.Database.Sql.Objects;


namespace DatabaseSchema
{
	[DBTable("ST_MetaDataNode")]
	[ShortTypeName("ST_MetaDataNode")]
	[Serializable]
	public abstract class ST_MetaDataNode: DBObject<ST_MetaDataNode>
	{
		/// <summary>
		/// String constants matching the names in the DBTable and DBColumn attributes; the private
		/// constructor keeps the sealed class from being instantiated.
		/// </summary>
		public sealed class DBNames
		{
			public const string TableName = "ST_MetaDataNode";
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string Warning = "Warning";
			public const string Critical = "Critical";
			public const string MDType = "MDType";
			
			private DBNames() {}
		}
		public sealed class DBSchema
		{
			private DBSchema() {}
			
			/// <summary>
			/// Static initializers run in textual order, so Table must stay declared before the
			/// column descriptors: each column constructor passes Table to its base, and moving
			/// Table below them would hand those constructors null.
			/// </summary>
			public static readonly EPO.Database.Sql.Queries.Table Table = new ST_MetaDataNodeTable();
			public static readonly IdColumn Id = new IdColumn();
			public static readonly CaptionColumn Caption = new CaptionColumn();
			public static readonly WarningColumn Warning = new WarningColumn();
			public static readonly CriticalColumn Critical = new CriticalColumn();
			public static readonly MDTypeColumn MDType = new MDTypeColumn();
			
			[Serializable]
			public class ST_MetaDataNodeTable: EPO.Database.Sql.Queries.Table
			{
				public ST_MetaDataNodeTable(): base("ST_MetaDataNode") {}
			}
			
			[Serializable]
			public class IdColumn: EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Id";
				/// <summary>
				/// For "Id" this gives false: the name matches _ColumnName, but the foreign table
				/// is "ST_Nodes", not null, and _PrimaryKey is false; a column named Id counts as
				/// primary key only when it has no foreign table.
				/// </summary>
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name) { return _ForeignTableName;	}
				/// <summary>
				/// A primary-key column is forced to be required; here _Required is already true,
				/// so Id is required either way.
				/// </summary>
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public IdColumn(): base(
					Table,
					"Id",
					_SqlType,
					IsThisPrimaryKey("Id"),
					GetThisForeignTableName("Id"),
					IsThisRequired("Id")) {}
				
				/// <summary>
				/// Static readonly fields are assigned during type initialization, before the first
				/// instance constructor runs, so the static helpers above see these values even
				/// though they are declared below the constructor.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = true;
			}
			
			[Serializable]
			public class CaptionColumn: EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Caption";
				private static bool IsThisPrimaryKey(string name)
				{
					// The name is compared with the literal "Id" rather than _ColumnName, so for
					// "Caption" the second clause is false and the result is just _PrimaryKey,
					// which is false.
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name) { return _ForeignTableName;	}
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public CaptionColumn(): base(
					Table,
					"Caption",
					_SqlType,
					IsThisPrimaryKey("Caption"),
					GetThisForeignTableName("Caption"),
					IsThisRequired("Caption")) {}
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
			}
			
			[Serializable]
			public class WarningColumn: EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Warning";
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name) { return _ForeignTableName;	}
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public WarningColumn(): base(
					Table,
					"Warning",
					_SqlType,
					IsThisPrimaryKey("Warning"),
					GetThisForeignTableName("Warning"),
					IsThisRequired("Warning")) {}
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
			}
			
			[Serializable]
			public class CriticalColumn: EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Critical";
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name) { return _ForeignTableName;	}
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public CriticalColumn(): base(
					Table,
					"Critical",
					_SqlType,
					IsThisPrimaryKey("Critical"),
					GetThisForeignTableName("Critical"),
					IsThisRequired("Critical")) {}
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
			}
			
			[Serializable]
			public class MDTypeColumn: EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "MDType";
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
				private static string GetThisForeignTableName(string name) { return _ForeignTableName;	}
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public MDTypeColumn(): base(
					Table,
					"MDType",
					_SqlType,
					IsThisPrimaryKey("MDType"),
					GetThisForeignTableName("MDType"),
					IsThisRequired("MDType")) {}
				
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
			}
		}

		/// <summary>
		/// Hidden from property browsers; HasWarning is true exactly when Warning holds a value,
		/// e.g. Warning = 0.5f gives HasWarning true and WarningIsNull false, and Warning = null
		/// gives the reverse.
		/// </summary>
		[Browsable(false)]
		public bool HasWarning { get { return !WarningIsNull; } }
		[Browsable(false)]
		public bool WarningIsNull { get { return !Warning.HasValue; } }
		[Browsable(false)]
		public bool HasCritical { get { return !CriticalIsNull; } }
		[Browsable(false)]
		public bool CriticalIsNull { get { return !Critical.HasValue; } }
		
		/// <summary>
		/// Id is a required foreign key to ST_Nodes and not a primary key of this table, matching
		/// IdColumn in DBSchema; the attribute and the descriptor have to be changed together.
		/// </summary>
		[DBColumn(Type="Int", PrimaryKey=false, ForeignTableName="ST_Nodes", Required=true)]
		[EPO.Framework.Objects.Field]
		public abstract int Id { get; set; }
		
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[EPO.Framework.Objects.Field]
		public abstract string Caption { get; set; }
		
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[EPO.Framework.Objects.Field]
		public abstract float? Warning { get; set; }
		
		[DBColumn(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
		[EPO.Framework.Objects.Field]
		public abstract float? Critical { get; set; }
		
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
		[EPO.Framework.Objects.Field]
		public abstract string MDType { get; set; }
		
		public override bool Equals(object obj)
		{
			ST_MetaDataNode o = obj as ST_MetaDataNode;
			// The cast to object makes this a reference check against null, independent of any ==
			// operator on the type; an argument of another type also arrives here as null.
			if ((object)o == null) return false;
			// Object.Equals treats two nulls as equal and never calls Equals on a null Caption or
			// MDType; Warning and Critical compare as boxed nullable floats, so null equals null
			// and 1.5f equals 1.5f.
			return Object.Equals(o.Id, Id) &&
				   Object.Equals(o.Caption, Caption) &&
				   Object.Equals(o.Warning, Warning) &&
				   Object.Equals(o.Critical, Critical) &&
				   Object.Equals(o.MDType, MDType);
		}
		
		public override int GetHashCode()
		{
			// Equal objects share Id, so hashing on Id alone keeps Equals and GetHashCode
			// consistent; Id has a setter, so changing it on an object held in a hash-based
			// collection changes its hash.
			return Id.GetHashCode();
		}
	}
}
