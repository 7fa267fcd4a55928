using System;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Framework;
using EPO.Framework.Objects;		

namespace DatabaseSchema
{
/// <summary>
/// Class that represents a GaugeType
/// </summary>
#pragma warning disable 1591
[Serializable()]
[DBTable(DBNames.TableName)]
[ShortTypeName(DBNames.TableName)]
public abstract class GaugeTypes : DBObject<GaugeTypes>
{
	#region Constructors

	protected GaugeTypes()
	{}
	#endregion
	#region Properties
	//Id (int)

	/// <summary>
	/// PRIMARY KEY
	/// </summary>
	[DBColumn(
		Type="Int"
		,PrimaryKey=
#pragma warning disable 162	
true
#pragma warning restore 162
		,ForeignTableName=null,
		Required=
#pragma warning disable 162	
true
#pragma warning restore 162
	)][Field()
	]
	public abstract int Id {get; set;}		

	//GaugeProperties (string)
		/// <summary>
	/// REQUIRED
	/// </summary>

	[DBColumn(
		Type="Text"
		,PrimaryKey=
#pragma warning disable 162	
false
#pragma warning restore 162
		,ForeignTableName=null,
		Required=
#pragma warning disable 162	
true
#pragma warning restore 162
	)][Field()
	]
	public abstract string GaugeProperties {get; set;}		

	//Name (string)
		/// <summary>
	/// REQUIRED : LENGTH = 150
	/// </summary>

	[DBColumn(
		Type="VarChar(150)"
		,PrimaryKey=
#pragma warning disable 162	
false
#pragma warning restore 162
		,ForeignTableName=null,
		Required=
#pragma warning disable 162	
true
#pragma warning restore 162
	)][Field()
	]
	public abstract string Name {get; set;}		
#pragma warning disable 108
#pragma warning restore 108

	#region theGauge(GaugeProperties)

	/// <summary>
	/// Gets the GaugeProperties for the GaugeTypes table.
	/// </summary>
	public GaugeProperties theGaugeProperties
	{
		get
		{
			// A null column maps to a null object instead of parsing an empty document.
			if(this.GaugeProperties == null)
			{
				return null;
			}

			// Deserializes on every read, so each get returns a new instance and changes to it are
			// not written back unless it is assigned again.
			return (GaugeProperties)XmlBuilder.BuildFromXmlString(typeof(GaugeProperties), this.GaugeProperties);
		}
		set
		{
		       if (value == null)
		       {
				// Clearing sets the column to null even though the column is marked required.
				this.GaugeProperties = null;
		       }
		       else
		       {
		       	// Serializes under the root name "Gauge"; stored XML must keep that root so
		       	// BuildFromXmlString can read it back.
		       	this.GaugeProperties = XmlExporter.ExportToXmlString("Gauge", value);
		       }
		}
	}
	#endregion
	#endregion
	#region Methods
	public override string ToString()
	{
		// Returns null when Name is unset, so callers that display rows may show an empty entry.
		return this.Name;
	}
	#endregion
	#region Db specific
	#region Names

	/// <summary>
	/// Class that defines the table name and column names for this
	/// table as constants so that they can be used throughout
	/// the code safely.
	/// </summary>
	public sealed class DBNames
	{
		#region Constructors

		private DBNames()
		{}

		#endregion

		///<summary>Schema.Table name</summary>
		public const string TableName = "GaugeTypes";
		///<summary>TABLE.Id</summary>
		public const string Id = "Id";
		///<summary>TABLE.GaugeProperties</summary>
		public const string GaugeProperties = "GaugeProperties";
		///<summary>TABLE.Name</summary>
		public const string Name = "Name";
	}
	#endregion

	#region Schema
	/// <summary>
	/// Class that defines the database schema for this class as static
	/// properties so they can be refered to with .NET syntax
	/// throughout the code in a way that makes IntelliSense reveal
	/// available columns.
	/// </summary>
	public sealed class DBSchema
	{
		#region Constructors

		private DBSchema()
		{}
		#endregion

		#region Tables
		/// <summary>
		/// Represents the GaugeTypes table in the database
		/// </summary>
		[Serializable]
		public class GaugeTypesTable : Table
		{
			public GaugeTypesTable() : base(DBNames.TableName)
			{}
		}
		#endregion

		#region Columns

		/// <summary>
		/// Represents the GaugeTypes.Id column
		/// Calculated SqlType=Int
		/// </summary>
		[Serializable]
		public class IdColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.Id;
			private static readonly SqlType _SqlType = SqlType.Int;
			private static readonly bool _PrimaryKey = true;
			private static readonly string _ForeignTableName = null;
			private static readonly bool _Required = true;
	
			private static bool IsThisPrimaryKey(string name)
			{
			if (_PrimaryKey)
			{
				return true;
			}

				if ( (string.Compare(name, _ColumnName, true) == 0) && (GetThisForeignTableName(name) == null) )
				{
					return true;
				}

				return false;
			}
	
			private static string GetThisForeignTableName(string name)
			{
				return _ForeignTableName;
			}

			private static bool IsThisRequired(string name)
			{
				if (_Required)
				{
					return true;
				}

				if(IsThisPrimaryKey(name))
				{
					return true;
				}

				return false;
			}

			public IdColumn() : 
				base(GaugeTypes.DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id))
			{}
		}

		/// <summary>
		/// Represents the GaugeTypes.GaugeProperties column
		/// Calculated SqlType=Text
		/// </summary>
		[Serializable]
		public class GaugePropertiesColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.GaugeProperties;
			private static readonly SqlType _SqlType = SqlType.Text;
			private static readonly bool _PrimaryKey = false;
			private static readonly string _ForeignTableName = null;
			private static readonly bool _Required = true;
	
			private static bool IsThisPrimaryKey(string name)
			{
				return (_PrimaryKey|(string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null) );
			}
	
			private static string GetThisForeignTableName(string name)
			{
				return _ForeignTableName;
			}

			private static bool IsThisRequired(string name)
			{
				return (_Required | IsThisPrimaryKey(name));
			}

			public GaugePropertiesColumn() : 
				base(GaugeTypes.DBSchema.Table, DBNames.GaugeProperties, _SqlType, IsThisPrimaryKey(DBNames.GaugeProperties), GetThisForeignTableName(DBNames.GaugeProperties), IsThisRequired(DBNames.GaugeProperties))
			{}
		}

		/// <summary>
		/// Represents the GaugeTypes.Name column
		/// Calculated SqlType=VarChar.ChangeSize(150)
		/// </summary>
		[Serializable]
		public class NameColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.Name;
			private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
			private static readonly bool _PrimaryKey = false;
			private static readonly string _ForeignTableName = null;
			private static readonly bool _Required = true;
	
			private static bool IsThisPrimaryKey(string name)
			{
				return (_PrimaryKey|(string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null) );
			}
	
			private static string GetThisForeignTableName(string name)
			{
				return _ForeignTableName;
			}

			private static bool IsThisRequired(string name)
			{
				return (_Required | IsThisPrimaryKey(name));
			}

			public NameColumn() : 
				base(GaugeTypes.DBSchema.Table, DBNames.Name, _SqlType, IsThisPrimaryKey(DBNames.Name), GetThisForeignTableName(DBNames.Name), IsThisRequired(DBNames.Name))
			{}
		}
		#endregion

		/// <summary>
		/// Represents the GaugeTypes table in the database
		/// </summary>
		public static readonly Table Table = new GaugeTypesTable();
		/// <summary>
		/// Gets the GaugeTypes.Id column in the database
		/// </summary>
		public static readonly IdColumn Id = new IdColumn();
		/// <summary>
		/// Gets the GaugeTypes.GaugeProperties column in the database
		/// </summary>
		public static readonly GaugePropertiesColumn GaugeProperties = new GaugePropertiesColumn();
		/// <summary>
		/// Gets the GaugeTypes.Name column in the database
		/// </summary>
		public static readonly NameColumn Name = new NameColumn();
	}
	#endregion
	#endregion

	#region Equals methods
	public override bool Equals(object obj)
	{
		GaugeTypes other = obj as GaugeTypes;
		// Any object that is not a GaugeTypes, including null, compares unequal.
		if (other == null)
		{
			return false;		
		}
		else
		{
			return 
			object.Equals(other.Id, this.Id) &&
			object.Equals(other.GaugeProperties, this.GaugeProperties) &&
			object.Equals(other.Name, this.Name);

		}
	}

	public override int GetHashCode()
	{
		// Hashes the primary key, which Equals also compares, so equal rows share a hash.
		return this.Id.GetHashCode();
	}
	#endregion
}
#pragma warning restore 1591
}
