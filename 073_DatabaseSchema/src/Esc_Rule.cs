using System;
using System.ComponentModel;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Framework;
using EPO.Framework.Objects;		

namespace DatabaseSchema
{
/// <summary>
/// Class that represents a Esc_Rule
/// </summary>
#pragma warning disable 1591
[Serializable()]
[DBTable(DBNames.TableName)]
[ShortTypeName(DBNames.TableName)]
public abstract class Esc_Rule : DBObject<Esc_Rule>
{
	#region Constructors

	protected Esc_Rule()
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

	//Enabled (bool)
		/// <summary>
	/// REQUIRED
	/// </summary>

	[DBColumn(
		Type="Boolean"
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
	public abstract bool Enabled {get; set;}		

	//UserId (int?)

	[DBColumn(
		Type="Int"
		,PrimaryKey=
#pragma warning disable 162	
false
#pragma warning restore 162
		,ForeignTableName="Sec_Users",
		Required=
#pragma warning disable 162	
false
#pragma warning restore 162
	)][Field()
	]
	public abstract int? UserId {get; set;}		

	//ServiceWindowId (int?)

	[DBColumn(
		Type="Int"
		,PrimaryKey=
#pragma warning disable 162	
false
#pragma warning restore 162
		,ForeignTableName="SW_ServiceWindow",
		Required=
#pragma warning disable 162	
false
#pragma warning restore 162
	)][Field()
	]
	public abstract int? ServiceWindowId {get; set;}		

	//Description (string)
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
	public abstract string Description {get; set;}		

	//AlarmDelay (int)
		/// <summary>
	/// REQUIRED
	/// </summary>

	[DBColumn(
		Type="Int"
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
	public abstract int AlarmDelay {get; set;}		

	//ResetDelay (int)
		/// <summary>
	/// REQUIRED
	/// </summary>

	[DBColumn(
		Type="Int"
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
	public abstract int ResetDelay {get; set;}		

	//Culture (string)
		/// <summary>
	/// LENGTH = 10
	/// </summary>

	[DBColumn(
		Type="VarChar(10)"
		,PrimaryKey=
#pragma warning disable 162	
false
#pragma warning restore 162
		,ForeignTableName=null,
		Required=
#pragma warning disable 162	
false
#pragma warning restore 162
	)][Field()
	]
	public abstract string Culture {get; set;}		

	//Status (string)
		/// <summary>
	/// REQUIRED : LENGTH = 30
	/// </summary>

	[DBColumn(
		Type="VarChar(30)"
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
	public abstract string Status {get; set;}		

	//Category (string)
		/// <summary>
	/// LENGTH = 150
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
false
#pragma warning restore 162
	)][Field()
	]
	public abstract string Category {get; set;}		

	//RegEx (string)
		/// <summary>
	/// LENGTH = 250
	/// </summary>

	[DBColumn(
		Type="VarChar(250)"
		,PrimaryKey=
#pragma warning disable 162	
false
#pragma warning restore 162
		,ForeignTableName=null,
		Required=
#pragma warning disable 162	
false
#pragma warning restore 162
	)][Field()
	]
	public abstract string RegEx {get; set;}		

	//UseRegEx (bool)
		/// <summary>
	/// REQUIRED
	/// </summary>

	[DBColumn(
		Type="Boolean"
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
	public abstract bool UseRegEx {get; set;}		

	//ActionAsXml (string)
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
	public abstract string ActionAsXml {get; set;}		

#pragma warning disable 108
#pragma warning restore 108


	/// <summary>
	/// Validates the AlarmDelay field.
	/// </summary>
	/// <returns>
	/// Error message, or null if valid.
	/// </returns>
	protected string ValidateAlarmDelay(int value)
	{
		// Zero is accepted, so a rule with no alarm delay is valid; only negative second counts
		// are rejected.
		if (value < 0)
		{
			return "Alarm delay cannot be negative";
		}
		return null;
	}

	/// <summary>
	/// Validates the ResetDelay field.
	/// </summary>
	/// <returns>
	/// Error message, or null if valid.
	/// </returns>
	protected string ValidateResetDelay(int value)
	{
		// Zero is accepted here as well; only a negative reset delay is reported.
		if (value < 0)
		{
			return "Reset delay cannot be negative";
		}
		return null;
	}

	/// <summary>
	/// Validates the Description field.
	/// </summary>
	/// <returns>
	/// Error message, or null if valid.
	/// </returns>
	protected string ValidateDescription(string value)
	{
		// An empty string is rejected like null, matching the required VarChar(150) column, but a
		// whitespace-only description still passes.
		if (string.IsNullOrEmpty(value))
		{
			return "Description is required";
		}
		return null;
	}

	/// <summary>
	/// Notifies UI and other observers about a change in this field.
	/// </summary>
	protected void ChangedAlarmDelay()
	{
	    // The name raised is the TimeSpan wrapper, not the stored column, so observers bound to
	    // AlarmDelayTime refresh when the integer seconds change.
	    NotifyPropertyChanged("AlarmDelayTime");
	}

	/// <summary>
	/// Notifies UI and other observers about a change in this field.
	/// </summary>
	protected void ChangedResetDelay()
	{
	    // Raises the wrapper name ResetDelayTime so bindings on the TimeSpan view refresh when
	    // ResetDelay changes.
	    NotifyPropertyChanged("ResetDelayTime");
	}

	/// <summary>
	/// Notifies UI and other observers about a change in this field.
	/// </summary>
	protected void ChangedStatus()
	{
	    // Raises EPOStatus, the enum view, because Status is stored as its string form.
	    NotifyPropertyChanged("EPOStatus");
	}
	#endregion
	#region Methods
	/// <summary>
	/// AlarmDelay as TimeSpan type
	/// </summary>
	public TimeSpan AlarmDelayTime
	{
	    get
	    {
	        // AlarmDelay is stored as whole seconds; a value of 90 reads back as 00:01:30.
	        return TimeSpan.FromSeconds(AlarmDelay);
	    }
	    set
	    {
	        // The cast truncates fractional seconds toward zero, so 1.9 seconds stores 1. A span
	        // longer than int.MaxValue seconds does not fit the int column and the cast does not
	        // keep its value.
	        AlarmDelay = (int)value.TotalSeconds;
	    }
	}
	/// <summary>
	/// ResetDelay as TimeSpan type
	/// </summary>
	public TimeSpan ResetDelayTime
	{
	    get
	    {
	        // ResetDelay is stored as whole seconds, so 3600 reads back as one hour.
	        return TimeSpan.FromSeconds(ResetDelay);
	    }
	    set
	    {
	        // Truncates like AlarmDelayTime; a span of 2.5 seconds is stored as 2 and reads back
	        // as 00:00:02.
	        ResetDelay = (int)value.TotalSeconds;
	    }
	}
	/// <summary>
	/// Status as Status type
	/// </summary>
	public Status EPOStatus
	{
	    get
	    {
	        // Enum.Parse is case-sensitive here and throws when Status is null, empty or not a
	        // member name of Status, so a bad stored value fails on read rather than on load.
	        return (Status)Enum.Parse(typeof(Status), Status);
	    }
	    set
	    {
	        // Stores the member name, which must fit the 30-character Status column.
	        Status = value.ToString();
	    }
	}
	[Browsable(false)]
	public bool HasUserId
	{
		get
		{
			// Defined as the negation of UserIdIsNull so the two flags can never disagree.
			return (!UserIdIsNull);
		}
	}
	[Browsable(false)]
	public bool UserIdIsNull
	{
		get
		{
			return (!(UserId.HasValue));
		}
	}
	[Browsable(false)]
	public bool HasServiceWindowId
	{
		get
		{
			return (!ServiceWindowIdIsNull);
		}
	}
	[Browsable(false)]
	public bool ServiceWindowIdIsNull
	{
		get
		{
			return (!(ServiceWindowId.HasValue));
		}
	}
	[Browsable(false)]
	public bool HasCulture
	{
		get
		{
			return (!CultureIsNull);
		}
	}
	[Browsable(false)]
	public bool CultureIsNull
	{
		get
		{
			// An empty string counts as null, so a Culture of "" reports HasCulture as false.
			return string.IsNullOrEmpty(Culture);
		}
	}
	[Browsable(false)]
	public bool HasCategory
	{
		get
		{
			return (!CategoryIsNull);
		}
	}
	[Browsable(false)]
	public bool CategoryIsNull
	{
		get
		{
			// Empty Category is treated the same as a missing one.
			return string.IsNullOrEmpty(Category);
		}
	}
	[Browsable(false)]
	public bool HasRegEx
	{
		get
		{
			return (!RegExIsNull);
		}
	}
	[Browsable(false)]
	public bool RegExIsNull
	{
		get
		{
			// An empty pattern counts as absent, independent of the UseRegEx flag.
			return string.IsNullOrEmpty(RegEx);
		}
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
		public const string TableName = "Esc_Rule";
		///<summary>TABLE.Id</summary>
		public const string Id = "Id";
		///<summary>TABLE.Enabled</summary>
		public const string Enabled = "Enabled";
		///<summary>TABLE.UserId</summary>
		public const string UserId = "UserId";
		///<summary>TABLE.ServiceWindowId</summary>
		public const string ServiceWindowId = "ServiceWindowId";
		///<summary>TABLE.Description</summary>
		public const string Description = "Description";
		///<summary>TABLE.AlarmDelay</summary>
		public const string AlarmDelay = "AlarmDelay";
		///<summary>TABLE.ResetDelay</summary>
		public const string ResetDelay = "ResetDelay";
		///<summary>TABLE.Culture</summary>
		public const string Culture = "Culture";
		///<summary>TABLE.Status</summary>
		public const string Status = "Status";
		///<summary>TABLE.Category</summary>
		public const string Category = "Category";
		///<summary>TABLE.RegEx</summary>
		public const string RegEx = "RegEx";
		///<summary>TABLE.UseRegEx</summary>
		public const string UseRegEx = "UseRegEx";
		///<summary>TABLE.ActionAsXml</summary>
		public const string ActionAsXml = "ActionAsXml";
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
		/// Represents the Esc_Rule table in the database
		/// </summary>
		[Serializable]
		public class Esc_RuleTable : Table
		{
			public Esc_RuleTable() : base(DBNames.TableName)
			{}
		}
		#endregion

		#region Columns

		/// <summary>
		/// Represents the Esc_Rule.Id column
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

				// Never reached while _PrimaryKey is true; the fallback treats a name equal to
				// this column with no foreign table as the key.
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

			/// <summary>
			/// All three flags are computed from static fields during construction of the static
			/// schema instance, so these statics must be initialized before the DBSchema fields
			/// that create columns.
			/// </summary>
			public IdColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.Enabled column
		/// Calculated SqlType=Boolean
		/// </summary>
		[Serializable]
		public class EnabledColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.Enabled;
			private static readonly SqlType _SqlType = SqlType.Boolean;
			private static readonly bool _PrimaryKey = false;
			private static readonly string _ForeignTableName = null;
			private static readonly bool _Required = true;
	
			private static bool IsThisPrimaryKey(string name)
			{
				// Because && binds tighter than |, this reads _PrimaryKey | (name is "Id" && no
				// foreign table); for this column the name is not "Id", so the result is
				// _PrimaryKey, which is false.
				return (_PrimaryKey|(string.Compare(name, DBNames.Id, true) == 0) && (GetThisForeignTableName(name) == null) );
			}
	
			private static string GetThisForeignTableName(string name)
			{
				return _ForeignTableName;
			}

			private static bool IsThisRequired(string name)
			{
				// A column that resolves as primary key is always reported required, whatever
				// _Required says.
				return (_Required | IsThisPrimaryKey(name));
			}

			public EnabledColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.Enabled, _SqlType, IsThisPrimaryKey(DBNames.Enabled), GetThisForeignTableName(DBNames.Enabled), IsThisRequired(DBNames.Enabled))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.UserId column
		/// Calculated SqlType=Int
		/// </summary>
		[Serializable]
		public class UserIdColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.UserId;
			private static readonly SqlType _SqlType = SqlType.Int;
			private static readonly bool _PrimaryKey = false;
			private static readonly string _ForeignTableName = "Sec_Users";
			private static readonly bool _Required = false;
	
			private static bool IsThisPrimaryKey(string name)
			{
				// The foreign table is set, so the Id-name clause can only be false; the key flag
				// stays false.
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

			public UserIdColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.UserId, _SqlType, IsThisPrimaryKey(DBNames.UserId), GetThisForeignTableName(DBNames.UserId), IsThisRequired(DBNames.UserId))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.ServiceWindowId column
		/// Calculated SqlType=Int
		/// </summary>
		[Serializable]
		public class ServiceWindowIdColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.ServiceWindowId;
			private static readonly SqlType _SqlType = SqlType.Int;
			private static readonly bool _PrimaryKey = false;
			private static readonly string _ForeignTableName = "SW_ServiceWindow";
			private static readonly bool _Required = false;
	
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

			public ServiceWindowIdColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.ServiceWindowId, _SqlType, IsThisPrimaryKey(DBNames.ServiceWindowId), GetThisForeignTableName(DBNames.ServiceWindowId), IsThisRequired(DBNames.ServiceWindowId))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.Description column
		/// Calculated SqlType=VarChar.ChangeSize(150)
		/// </summary>
		[Serializable]
		public class DescriptionColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.Description;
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

			public DescriptionColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.Description, _SqlType, IsThisPrimaryKey(DBNames.Description), GetThisForeignTableName(DBNames.Description), IsThisRequired(DBNames.Description))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.AlarmDelay column
		/// Calculated SqlType=Int
		/// </summary>
		[Serializable]
		public class AlarmDelayColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.AlarmDelay;
			private static readonly SqlType _SqlType = SqlType.Int;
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

			public AlarmDelayColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.AlarmDelay, _SqlType, IsThisPrimaryKey(DBNames.AlarmDelay), GetThisForeignTableName(DBNames.AlarmDelay), IsThisRequired(DBNames.AlarmDelay))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.ResetDelay column
		/// Calculated SqlType=Int
		/// </summary>
		[Serializable]
		public class ResetDelayColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.ResetDelay;
			private static readonly SqlType _SqlType = SqlType.Int;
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

			public ResetDelayColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.ResetDelay, _SqlType, IsThisPrimaryKey(DBNames.ResetDelay), GetThisForeignTableName(DBNames.ResetDelay), IsThisRequired(DBNames.ResetDelay))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.Culture column
		/// Calculated SqlType=VarChar.ChangeSize(10)
		/// </summary>
		[Serializable]
		public class CultureColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.Culture;
			private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(10);
			private static readonly bool _PrimaryKey = false;
			private static readonly string _ForeignTableName = null;
			private static readonly bool _Required = false;
	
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

			public CultureColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.Culture, _SqlType, IsThisPrimaryKey(DBNames.Culture), GetThisForeignTableName(DBNames.Culture), IsThisRequired(DBNames.Culture))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.Status column
		/// Calculated SqlType=VarChar.ChangeSize(30)
		/// </summary>
		[Serializable]
		public class StatusColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.Status;
			private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(30);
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

			public StatusColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.Status, _SqlType, IsThisPrimaryKey(DBNames.Status), GetThisForeignTableName(DBNames.Status), IsThisRequired(DBNames.Status))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.Category column
		/// Calculated SqlType=VarChar.ChangeSize(150)
		/// </summary>
		[Serializable]
		public class CategoryColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.Category;
			private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
			private static readonly bool _PrimaryKey = false;
			private static readonly string _ForeignTableName = null;
			private static readonly bool _Required = false;
	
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

			public CategoryColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.Category, _SqlType, IsThisPrimaryKey(DBNames.Category), GetThisForeignTableName(DBNames.Category), IsThisRequired(DBNames.Category))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.RegEx column
		/// Calculated SqlType=VarChar.ChangeSize(250)
		/// </summary>
		[Serializable]
		public class RegExColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.RegEx;
			private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(250);
			private static readonly bool _PrimaryKey = false;
			private static readonly string _ForeignTableName = null;
			private static readonly bool _Required = false;
	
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

			public RegExColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.RegEx, _SqlType, IsThisPrimaryKey(DBNames.RegEx), GetThisForeignTableName(DBNames.RegEx), IsThisRequired(DBNames.RegEx))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.UseRegEx column
		/// Calculated SqlType=Boolean
		/// </summary>
		[Serializable]
		public class UseRegExColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.UseRegEx;
			private static readonly SqlType _SqlType = SqlType.Boolean;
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

			public UseRegExColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.UseRegEx, _SqlType, IsThisPrimaryKey(DBNames.UseRegEx), GetThisForeignTableName(DBNames.UseRegEx), IsThisRequired(DBNames.UseRegEx))
			{}
		}

		/// <summary>
		/// Represents the Esc_Rule.ActionAsXml column
		/// Calculated SqlType=Text
		/// </summary>
		[Serializable]
		public class ActionAsXmlColumn : ExtendedColumn
		{
			private const string _ColumnName = DBNames.ActionAsXml;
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

			public ActionAsXmlColumn() : 
				base(Esc_Rule.DBSchema.Table, DBNames.ActionAsXml, _SqlType, IsThisPrimaryKey(DBNames.ActionAsXml), GetThisForeignTableName(DBNames.ActionAsXml), IsThisRequired(DBNames.ActionAsXml))
			{}
		}
		#endregion

		/// <summary>
		/// Represents the Esc_Rule table in the database
		/// </summary>
		public static readonly Table Table = new Esc_RuleTable();
		/// <summary>
		/// Gets the Esc_Rule.Id column in the database
		/// </summary>
		public static readonly IdColumn Id = new IdColumn();
		/// <summary>
		/// Gets the Esc_Rule.Enabled column in the database
		/// </summary>
		public static readonly EnabledColumn Enabled = new EnabledColumn();
		/// <summary>
		/// Gets the Esc_Rule.UserId column in the database
		/// </summary>
		public static readonly UserIdColumn UserId = new UserIdColumn();
		/// <summary>
		/// Gets the Esc_Rule.ServiceWindowId column in the database
		/// </summary>
		public static readonly ServiceWindowIdColumn ServiceWindowId = new ServiceWindowIdColumn();
		/// <summary>
		/// Gets the Esc_Rule.Description column in the database
		/// </summary>
		public static readonly DescriptionColumn Description = new DescriptionColumn();
		/// <summary>
		/// Gets the Esc_Rule.AlarmDelay column in the database
		/// </summary>
		public static readonly AlarmDelayColumn AlarmDelay = new AlarmDelayColumn();
		/// <summary>
		/// Gets the Esc_Rule.ResetDelay column in the database
		/// </summary>
		public static readonly ResetDelayColumn ResetDelay = new ResetDelayColumn();
		/// <summary>
		/// Gets the Esc_Rule.Culture column in the database
		/// </summary>
		public static readonly CultureColumn Culture = new CultureColumn();
		/// <summary>
		/// Gets the Esc_Rule.Status column in the database
		/// </summary>
		public static readonly StatusColumn Status = new StatusColumn();
		/// <summary>
		/// Gets the Esc_Rule.Category column in the database
		/// </summary>
		public static readonly CategoryColumn Category = new CategoryColumn();
		/// <summary>
		/// Gets the Esc_Rule.RegEx column in the database
		/// </summary>
		public static readonly RegExColumn RegEx = new RegExColumn();
		/// <summary>
		/// Gets the Esc_Rule.UseRegEx column in the database
		/// </summary>
		public static readonly UseRegExColumn UseRegEx = new UseRegExColumn();
		/// <summary>
		/// Gets the Esc_Rule.ActionAsXml column in the database
		/// </summary>
		public static readonly ActionAsXmlColumn ActionAsXml = new ActionAsXmlColumn();
	}
	#endregion
	#endregion

	#region Equals methods
	public override bool Equals(object obj)
	{
		Esc_Rule other = obj as Esc_Rule;
		if (other == null)
		{
			return false;		
		}
		else
		{
			// Compares every mapped column by value; string fields compare ordinally and a null
			// only equals null.
			return 
			object.Equals(other.Id, this.Id) &&
			object.Equals(other.Enabled, this.Enabled) &&
			object.Equals(other.UserId, this.UserId) &&
			object.Equals(other.ServiceWindowId, this.ServiceWindowId) &&
			object.Equals(other.Description, this.Description) &&
			object.Equals(other.AlarmDelay, this.AlarmDelay) &&
			object.Equals(other.ResetDelay, this.ResetDelay) &&
			object.Equals(other.Culture, this.Culture) &&
			object.Equals(other.Status, this.Status) &&
			object.Equals(other.Category, this.Category) &&
			object.Equals(other.RegEx, this.RegEx) &&
			object.Equals(other.UseRegEx, this.UseRegEx) &&
			object.Equals(other.ActionAsXml, this.ActionAsXml);

		}
	}

	public override int GetHashCode()
	{
		// Hashed on Id, which Equals also compares, so two rows that compare equal land in the
		// same hash bucket.
		return Id.GetHashCode();
	}
	#endregion
}
#pragma warning restore 1591
}
