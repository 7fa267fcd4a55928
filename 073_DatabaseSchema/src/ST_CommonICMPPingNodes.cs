/*
 * Describes one row of the ST_CommonICMPPingNodes table as an abstract DBObject whose eight column
 * properties are declared by attributes. It adds a typed enum view of the Display text, null
 * checks for the three optional columns, and value equality. The nested DBNames class holds the
 * column names as string constants. DBSchema builds one Table instance and one ExtendedColumn
 * descriptor per column when the DBSchema type is first initialized. Each descriptor derives its
 * key and required flags from its own static settings, and the resulting flags match the DBColumn
 * attributes on the properties.
 */
namespace DatabaseSchema
{
	using System;

	using EPO.Database.Sql.Objects;
	using EPO.Framework;
	using EPO.Framework.Objects;

	[Serializable]
	[DBTable("ST_CommonICMPPingNodes")]
	[ShortTypeName("ST_CommonICMPPingNodes")]
	public abstract class ST_CommonICMPPingNodes : EPO.Database.Sql.Objects.DBObject<ST_CommonICMPPingNodes>
	{
		/// <summary>
		/// Id is a required column pointing at ST_Nodes and is declared with PrimaryKey = false;
		/// the IdColumn descriptor below reaches the same flags through its own rule.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
		[EPO.Framework.Objects.Field]
		public abstract int Id { get; set; }

		[EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[EPO.Framework.Objects.Field]
		public abstract string Caption { get; set; }

		[EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[EPO.Framework.Objects.Field]
		public abstract string From { get; set; }

		[EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[EPO.Framework.Objects.Field]
		public abstract string To { get; set; }

		/// <summary>
		/// Warning and Critical are nullable Real columns, so each may hold no value at all;
		/// HasWarning and HasCritical report whether one is present.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[EPO.Framework.Objects.Field]
		public abstract float? Warning { get; set; }

		[EPO.Database.Sql.Objects.DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[EPO.Framework.Objects.Field]
		public abstract float? Critical { get; set; }

		[EPO.Database.Sql.Objects.DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
		[EPO.Framework.Objects.Field]
		public abstract int? StatusUpdateDelay { get; set; }

		/// <summary>
		/// Display stores the name of an eICMPDisplay member as text; the longest member name,
		/// PacketsReceived, is 15 characters, within the VarChar(50) limit.
		/// </summary>
		[EPO.Database.Sql.Objects.DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[EPO.Framework.Objects.Field]
		public abstract string Display { get; set; }


		/// <summary>
		/// The member names, not their numeric values, are what ICMPDisplay writes into Display.
		/// </summary>
		public enum eICMPDisplay
		{
			ResponseMs, GoodResponses, BadResponses, PacketLoss, PacketsReceived, Always
		}

		/// <summary>
		/// Reading parses Display by exact, case-sensitive member name: an unknown value such as
		/// "packetloss" or an empty Display throws ArgumentException, and a null Display throws
		/// ArgumentNullException. A numeric string such as "3" parses to PacketLoss. Writing stores
		/// value.ToString(), so GoodResponses becomes "GoodResponses" and a round trip keeps the
		/// same text, while an undefined cast such as (eICMPDisplay)9 would be written as "9".
		/// </summary>
		public eICMPDisplay ICMPDisplay { get { return (eICMPDisplay)Enum.Parse(typeof(eICMPDisplay), Display); } set { Display = value.ToString(); } }
		/// <summary>
		/// The ICMPDisplay setter does not call this, so ICMPDisplay listeners hear of a change
		/// only when this method is invoked.
		/// </summary>
		protected void ChangedICMPDisplay() { NotifyPropertyChanged("ICMPDisplay"); }
		/// <summary>
		/// Browsable(false) hides these helpers from property browsers; each Has value is the
		/// negation of its IsNull value, which is true when the nullable column holds no value.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool HasWarning { get { return !WarningIsNull; } }
		[System.ComponentModel.Browsable(false)]
		public bool WarningIsNull { get { return !Warning.HasValue; } }
		[System.ComponentModel.Browsable(false)]
		public bool HasCritical { get { return !CriticalIsNull; } }
		[System.ComponentModel.Browsable(false)]
		public bool CriticalIsNull { get { return !Critical.HasValue; } }
		[System.ComponentModel.Browsable(false)]
		public bool HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }
		[System.ComponentModel.Browsable(false)]
		public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }

		/// <summary>
		/// Two rows are equal only when all eight column values match; a null argument or one of
		/// another type gives false. object.Equals treats two null strings or two empty nullables
		/// as equal, and because boxed floats compare with Single.Equals, two NaN thresholds also
		/// count as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			ST_CommonICMPPingNodes typedObj = obj as ST_CommonICMPPingNodes;
			if (typedObj == null)
				return false;
			else
				return ((object.Equals(typedObj.Id, this.Id))
					&& (object.Equals(typedObj.Caption, this.Caption))
					&& (object.Equals(typedObj.From, this.From))
					&& (object.Equals(typedObj.To, this.To))
					&& (object.Equals(typedObj.Warning, this.Warning))
					&& (object.Equals(typedObj.Critical, this.Critical))
					&& (object.Equals(typedObj.StatusUpdateDelay, this.StatusUpdateDelay))
					&& (object.Equals(typedObj.Display, this.Display))
					);
		}

		/// <summary>
		/// Hashing on Id alone agrees with Equals, since equal rows always share an Id; rows with
		/// the same Id but different other values fall in the same bucket, and reassigning Id
		/// changes the hash.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		/// <summary>
		/// Protected, so only derived types can construct this abstract row type.
		/// </summary>
		protected ST_CommonICMPPingNodes()
		{
		}

		/// <summary>
		/// Column names as compile-time constants that match the names passed to the DBSchema
		/// descriptors; the private constructor keeps the class from being instantiated.
		/// </summary>
		public sealed class DBNames
		{
			public const string TableName = "ST_CommonICMPPingNodes";
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string From = "From";
			public const string To = "To";
			public const string Warning = "Warning";
			public const string Critical = "Critical";
			public const string StatusUpdateDelay = "StatusUpdateDelay";
			public const string Display = "Display";
			private DBNames()
			{
			}
		}

		/// <summary>
		/// Holds static descriptors for the table and each column; the private constructor blocks
		/// instances.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema()
			{
			}

			[Serializable]
			public class ST_CommonICMPPingNodesTable : EPO.Database.Sql.Queries.Table
			{
				public ST_CommonICMPPingNodesTable()
					: base("ST_CommonICMPPingNodes")
				{
				}
			}

			/// <summary>
			/// Static initializers run in textual order, so Table is assigned before the column
			/// fields below. Each column constructor passes Table to its base, and moving this line
			/// after them would hand those constructors a null table.
			/// </summary>
			public static readonly EPO.Database.Sql.Queries.Table Table = new ST_CommonICMPPingNodesTable();
			public static readonly IdColumn Id = new IdColumn();
			public static readonly CaptionColumn Caption = new CaptionColumn();
			public static readonly FromColumn From = new FromColumn();
			public static readonly ToColumn To = new ToColumn();
			public static readonly WarningColumn Warning = new WarningColumn();
			public static readonly CriticalColumn Critical = new CriticalColumn();
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
			public static readonly DisplayColumn Display = new DisplayColumn();

			[Serializable]
			public class IdColumn : EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Id";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly Boolean _Required = true;
				
				/// <summary>
				/// &amp;&amp; binds tighter than ||, so the result is _PrimaryKey, or else a
				/// case-insensitive match on Id with no foreign table. For Id this is false ||
				/// (true &amp;&amp; "ST_Nodes" == null) = false, so Id is not a key, and
				/// IsThisRequired still gives true from _Required.
				/// </summary>
				private static Boolean IsThisPrimaryKey(string name) { return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static Boolean IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public IdColumn()
					: base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

			[Serializable]
			public class CaptionColumn : EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Caption";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly Boolean _Required = true;
				
				/// <summary>
				/// Unlike IdColumn, this compares against the literal "Id" rather than its own
				/// name; for "Caption" the match fails, so the key flag is false and Required is
				/// true only through _Required.
				/// </summary>
				private static Boolean IsThisPrimaryKey(string name) { return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static Boolean IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public CaptionColumn()
					: base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

			[Serializable]
			public class FromColumn : EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "From";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly Boolean _Required = true;
				
				private static Boolean IsThisPrimaryKey(string name) { return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static Boolean IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public FromColumn()
					: base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

			[Serializable]
			public class ToColumn : EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "To";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly Boolean _Required = true;
				
				private static Boolean IsThisPrimaryKey(string name) { return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static Boolean IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public ToColumn()
					: base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

			[Serializable]
			public class WarningColumn : EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Warning";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// With _PrimaryKey and _Required both false and a name other than Id,
				/// IsThisRequired yields false, matching the float? Warning property.
				/// </summary>
				private static readonly Boolean _Required = false;
				
				private static Boolean IsThisPrimaryKey(string name) { return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static Boolean IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public WarningColumn()
					: base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

			[Serializable]
			public class CriticalColumn : EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Critical";
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Real;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly Boolean _Required = false;
				
				private static Boolean IsThisPrimaryKey(string name) { return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static Boolean IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public CriticalColumn()
					: base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

			[Serializable]
			public class StatusUpdateDelayColumn : EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "StatusUpdateDelay";
				/// <summary>
				/// Int with no required flag, matching the int? StatusUpdateDelay property; a
				/// missing value shows as StatusUpdateDelayIsNull being true.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
				private static readonly Boolean _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly Boolean _Required = false;
				
				private static Boolean IsThisPrimaryKey(string name) { return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static Boolean IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public StatusUpdateDelayColumn()
					: base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

			[Serializable]
			public class DisplayColumn : EPO.Database.Sql.Objects.ExtendedColumn
			{
				private const string _ColumnName = "Display";
				/// <summary>
				/// Fifty characters leaves room for any eICMPDisplay member name that ICMPDisplay
				/// writes into Display.
				/// </summary>
				private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
				private static readonly Boolean _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly Boolean _Required = true;
				
				private static Boolean IsThisPrimaryKey(string name) { return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static Boolean IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				/// <summary>
				/// Every flag here comes from static fields only, so each DisplayColumn instance
				/// gets the same table, name, type and flags.
				/// </summary>
				public DisplayColumn()
					: base(Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}
		}

	}
}
