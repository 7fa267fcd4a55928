/*
 * Describes one table to the data layer in three matching forms. DBNames holds the column names as
 * constants, DBSchema builds one shared Table object plus one column descriptor per column, and
 * the abstract properties carry DBColumn attributes that repeat the same type, key and required
 * settings. A concrete subclass supplies the storage behind the properties. The code here only
 * reads those properties: to answer null checks, to compare two rows column by column, to hash by
 * Id, and to map the GraphMode and Show strings to enums. A column change has to be made in all
 * three places, or the descriptors and the attributes will disagree.
 */
namespace DatabaseSchema
{
    using System;
    using System.ComponentModel;

    using EPO.Framework.Objects;
	using EPO.Database.Sql.Objects;
	using EPO.Database.Sql.Queries;
	using EPO.Database.Sql;


	/// <summary>
    /// This class represents a DBRecord for the ST_NetworkSNMPBandWNodes table.<br/>
    /// It provides basic access to all table columns. <br/>
    /// If you want to add some functionality to the class, you should modify the 
    /// ST_NetworkSNMPBandWNodes class, since this C# file is an abstract class.
    /// </summary>
	    [Serializable]
	    [DBTable("ST_NetworkSNMPBandWNodes")]
	    [ShortTypeName("ST_NetworkSNMPBandWNodes")]
	    public abstract class ST_NetworkSNMPBandWNodes : DBObject<ST_NetworkSNMPBandWNodes>
	{
		/// <summary>
		/// Column names as compile-time constants, so code can name a column without typing the
		/// string by hand; the private constructor keeps the holder from being instantiated.
		/// </summary>
		public sealed class DBNames
		{
			/// <summary>
			/// Must stay identical to the DBTable and ShortTypeName attributes and to the name
			/// passed to the Table base constructor below.
			/// </summary>
			public const string TableName = "ST_NetworkSNMPBandWNodes";
			/// <summary>
			/// Listed like any other column; the schema below marks Id as a foreign key to
			/// ST_Nodes, not as this table's primary key.
			/// </summary>
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string Interface = "Interface";
			public const string In_warning = "In_warning";
			public const string In_critical = "In_critical";
			public const string Out_warning = "Out_warning";
			public const string Out_critical = "Out_critical";
			public const string ShowMax = "ShowMax";
			public const string GraphMode = "GraphMode";
			public const string Show = "Show";
			public const string Garantie = "Garantie";
			public const string Schaling = "Schaling";
			public const string Device = "Device";
			public const string Unit = "Unit";
			public const string QueriedFrom = "QueriedFrom";
			public const string StatusUpdateDelay = "StatusUpdateDelay";
			private DBNames(){}
		}

		/// <summary>
		/// Static schema metadata: one Table instance and one read-only descriptor field per
		/// column, all built once when DBSchema is first touched.
		/// </summary>
		public sealed class DBSchema
		{
			private DBSchema(){}
			/// <summary>
			/// Must stay declared above every column field. Static field initializers run in
			/// textual order, and each column constructor passes DBSchema.Table to its base, so a
			/// column declared above this line would receive null as its table.
			/// </summary>
			public static readonly Table Table = new ST_NetworkSNMPBandWNodesTable();
			[System.Serializable]
			public class ST_NetworkSNMPBandWNodesTable : Table
			{
				/// <summary>
				/// Only fixes the table name; everything else comes from the Table base type.
				/// </summary>
				public ST_NetworkSNMPBandWNodesTable()
					: base("ST_NetworkSNMPBandWNodes")
				{
				}
			}
			[System.Serializable]
			public class IdColumn : ExtendedColumn
			{
				/// <summary>
				/// Int here matches the int Id property and the "Int" string in its DBColumn
				/// attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// This non-null value is what keeps Id from being treated as a primary key in
				/// IsThisPrimaryKey.
				/// </summary>
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = true;
				private const string _ColumnName = @"Id";
	
				/// <summary>
				/// A column counts as primary key when its flag says so, or when it is named Id
				/// (case-insensitive) and has no foreign table.
				/// </summary>
				private static bool IsThisPrimaryKey(string name)
				{
					// Trace for this class: _PrimaryKey is false and "Id" matches _ColumnName, but
					// GetThisForeignTableName returns "ST_Nodes", so the result is false and this
					// column gives the table no primary key.
					return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				/// <summary>
				/// The name argument is ignored; the result is always the fixed _ForeignTableName.
				/// </summary>
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					// A primary key is always reported as required; here _Required is already
					// true, so the result is true either way.
					return _Required || IsThisPrimaryKey(name);
				}
	
				/// <summary>
				/// The flags come from static helpers because a constructor initializer cannot use
				/// instance members; they are evaluated before the ExtendedColumn base constructor
				/// runs.
				/// </summary>
				public IdColumn()
					: base(DBSchema.Table, @"Id", _SqlType, IsThisPrimaryKey(@"Id"), GetThisForeignTableName(@"Id"), IsThisRequired(@"Id"))
				{
				}
			}
			/// <summary>
			/// The single shared descriptor for the Id column; code reaches the column through this
			/// field.
			/// </summary>
			public static readonly IdColumn Id = new IdColumn();
			/// <summary>
			/// Each column class below follows the IdColumn pattern: static settings, three helper
			/// functions, and a parameterless constructor that hands their results to
			/// ExtendedColumn.
			/// </summary>
			[System.Serializable]
			public class CaptionColumn : ExtendedColumn
			{
				/// <summary>
				/// VarChar sized to 150, matching the "VarChar(150)" string in the Caption
				/// attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = @"Caption";
	
				private static bool IsThisPrimaryKey(string name)
				{
					// Compares against the literal "Id", not _ColumnName. With the name "Caption"
					// the compare fails, so only _PrimaryKey decides and the result is false. The
					// same holds in every column class below.
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					// _Required is true and the key test is false, so Caption is reported as
					// required.
					return _Required || IsThisPrimaryKey(name);
				}
	
				public CaptionColumn()
					: base(DBSchema.Table, @"Caption", _SqlType, IsThisPrimaryKey(@"Caption"), GetThisForeignTableName(@"Caption"), IsThisRequired(@"Caption"))
				{
				}
			}
			public static readonly CaptionColumn Caption = new CaptionColumn();
			[System.Serializable]
			public class InterfaceColumn : ExtendedColumn
			{
				/// <summary>
				/// Same 150-character VarChar as Caption.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = @"Interface";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public InterfaceColumn()
					: base(DBSchema.Table, @"Interface", _SqlType, IsThisPrimaryKey(@"Interface"), GetThisForeignTableName(@"Interface"), IsThisRequired(@"Interface"))
				{
				}
			}
			public static readonly InterfaceColumn Interface = new InterfaceColumn();
			[System.Serializable]
			public class In_warningColumn : ExtendedColumn
			{
				/// <summary>
				/// Real columns surface as float in the properties. Because _Required is false
				/// here, the In_warning property is float?, so a missing value can be null.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				private const string _ColumnName = @"In_warning";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					// With _Required false and no primary key, this yields false, so In_warning is
					// optional.
					return _Required || IsThisPrimaryKey(name);
				}
	
				public In_warningColumn()
					: base(DBSchema.Table, @"In_warning", _SqlType, IsThisPrimaryKey(@"In_warning"), GetThisForeignTableName(@"In_warning"), IsThisRequired(@"In_warning"))
				{
				}
			}
			public static readonly In_warningColumn In_warning = new In_warningColumn();
			[System.Serializable]
			public class In_criticalColumn : ExtendedColumn
			{
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				private const string _ColumnName = @"In_critical";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public In_criticalColumn()
					: base(DBSchema.Table, @"In_critical", _SqlType, IsThisPrimaryKey(@"In_critical"), GetThisForeignTableName(@"In_critical"), IsThisRequired(@"In_critical"))
				{
				}
			}
			public static readonly In_criticalColumn In_critical = new In_criticalColumn();
			[System.Serializable]
			public class Out_warningColumn : ExtendedColumn
			{
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				private const string _ColumnName = @"Out_warning";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public Out_warningColumn()
					: base(DBSchema.Table, @"Out_warning", _SqlType, IsThisPrimaryKey(@"Out_warning"), GetThisForeignTableName(@"Out_warning"), IsThisRequired(@"Out_warning"))
				{
				}
			}
			public static readonly Out_warningColumn Out_warning = new Out_warningColumn();
			[System.Serializable]
			public class Out_criticalColumn : ExtendedColumn
			{
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				private const string _ColumnName = @"Out_critical";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public Out_criticalColumn()
					: base(DBSchema.Table, @"Out_critical", _SqlType, IsThisPrimaryKey(@"Out_critical"), GetThisForeignTableName(@"Out_critical"), IsThisRequired(@"Out_critical"))
				{
				}
			}
			public static readonly Out_criticalColumn Out_critical = new Out_criticalColumn();
			[System.Serializable]
			public class ShowMaxColumn : ExtendedColumn
			{
				/// <summary>
				/// A required Boolean column, matching the non-nullable bool ShowMax property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = @"ShowMax";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public ShowMaxColumn()
					: base(DBSchema.Table, @"ShowMax", _SqlType, IsThisPrimaryKey(@"ShowMax"), GetThisForeignTableName(@"ShowMax"), IsThisRequired(@"ShowMax"))
				{
				}
			}
			public static readonly ShowMaxColumn ShowMax = new ShowMaxColumn();
			[System.Serializable]
			public class GraphModeColumn : ExtendedColumn
			{
				/// <summary>
				/// The SnmpBandwidthGraphMode wrapper below reads and writes this column as an enum
				/// member name, so every name stored here must fit in 50 characters.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = @"GraphMode";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public GraphModeColumn()
					: base(DBSchema.Table, @"GraphMode", _SqlType, IsThisPrimaryKey(@"GraphMode"), GetThisForeignTableName(@"GraphMode"), IsThisRequired(@"GraphMode"))
				{
				}
			}
			public static readonly GraphModeColumn GraphMode = new GraphModeColumn();
			[System.Serializable]
			public class ShowColumn : ExtendedColumn
			{
				/// <summary>
				/// Backs the SnmpBandwidthShow wrapper in the same way, with the same 50-character
				/// limit on stored names.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = @"Show";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public ShowColumn()
					: base(DBSchema.Table, @"Show", _SqlType, IsThisPrimaryKey(@"Show"), GetThisForeignTableName(@"Show"), IsThisRequired(@"Show"))
				{
				}
			}
			public static readonly ShowColumn Show = new ShowColumn();
			[System.Serializable]
			public class GarantieColumn : ExtendedColumn
			{
				/// <summary>
				/// Optional Real, so Garantie is float? and comes with HasGarantie and
				/// GarantieIsNull helpers.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				private const string _ColumnName = @"Garantie";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public GarantieColumn()
					: base(DBSchema.Table, @"Garantie", _SqlType, IsThisPrimaryKey(@"Garantie"), GetThisForeignTableName(@"Garantie"), IsThisRequired(@"Garantie"))
				{
				}
			}
			public static readonly GarantieColumn Garantie = new GarantieColumn();
			[System.Serializable]
			public class SchalingColumn : ExtendedColumn
			{
				/// <summary>
				/// Unlike the other Real columns, Schaling is required, so its property is a plain
				/// float with no null helpers.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Real;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = @"Schaling";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public SchalingColumn()
					: base(DBSchema.Table, @"Schaling", _SqlType, IsThisPrimaryKey(@"Schaling"), GetThisForeignTableName(@"Schaling"), IsThisRequired(@"Schaling"))
				{
				}
			}
			public static readonly SchalingColumn Schaling = new SchalingColumn();
			[System.Serializable]
			public class DeviceColumn : ExtendedColumn
			{
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = @"Device";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public DeviceColumn()
					: base(DBSchema.Table, @"Device", _SqlType, IsThisPrimaryKey(@"Device"), GetThisForeignTableName(@"Device"), IsThisRequired(@"Device"))
				{
				}
			}
			public static readonly DeviceColumn Device = new DeviceColumn();
			[System.Serializable]
			public class UnitColumn : ExtendedColumn
			{
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// Optional, yet the Unit property is still a string; its null helper below also
				/// treats an empty string as missing.
				/// </summary>
				private static readonly bool _Required = false;
				private const string _ColumnName = @"Unit";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public UnitColumn()
					: base(DBSchema.Table, @"Unit", _SqlType, IsThisPrimaryKey(@"Unit"), GetThisForeignTableName(@"Unit"), IsThisRequired(@"Unit"))
				{
				}
			}
			public static readonly UnitColumn Unit = new UnitColumn();
			[System.Serializable]
			public class QueriedFromColumn : ExtendedColumn
			{
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private const string _ColumnName = @"QueriedFrom";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public QueriedFromColumn()
					: base(DBSchema.Table, @"QueriedFrom", _SqlType, IsThisPrimaryKey(@"QueriedFrom"), GetThisForeignTableName(@"QueriedFrom"), IsThisRequired(@"QueriedFrom"))
				{
				}
			}
			public static readonly QueriedFromColumn QueriedFrom = new QueriedFromColumn();
			[System.Serializable]
			public class StatusUpdateDelayColumn : ExtendedColumn
			{
				/// <summary>
				/// Optional Int, surfaced as the int? StatusUpdateDelay property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = false;
				private const string _ColumnName = @"StatusUpdateDelay";
	
				private static bool IsThisPrimaryKey(string name)
				{
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}
	
				private static string GetThisForeignTableName(string name)
				{
					return _ForeignTableName;
				}
	
				private static bool IsThisRequired(string name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
	
				public StatusUpdateDelayColumn()
					: base(DBSchema.Table, @"StatusUpdateDelay", _SqlType, IsThisPrimaryKey(@"StatusUpdateDelay"), GetThisForeignTableName(@"StatusUpdateDelay"), IsThisRequired(@"StatusUpdateDelay"))
				{
				}
			}
			public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
		}
        #region [ Properties ] 

        /// <summary>
        /// Repeats what IdColumn computes: Int, not a primary key, foreign key to ST_Nodes,
        /// required. Keep both in step when changing the column.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName="ST_Nodes", Required = true)]
		[Field]
        public abstract int Id
        {
            // Abstract accessors: storage lives in the concrete subclass, and this class only
            // reads values through them.
            get;set;
        }

        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, Required = true)]
		[Field]
        public abstract string Caption
        {
            get;set;
        }

        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, Required = true)]
		[Field]
        public abstract string Interface
        {
            get;set;
        }

        [DBColumn(Type = "Real", PrimaryKey = false, Required = false)]
		[Field]
        public abstract float? In_warning
        {
            get;set;
        }

        [DBColumn(Type = "Real", PrimaryKey = false, Required = false)]
		[Field]
        public abstract float? In_critical
        {
            get;set;
        }

        [DBColumn(Type = "Real", PrimaryKey = false, Required = false)]
		[Field]
        public abstract float? Out_warning
        {
            get;set;
        }

        [DBColumn(Type = "Real", PrimaryKey = false, Required = false)]
		[Field]
        public abstract float? Out_critical
        {
            get;set;
        }

        [DBColumn(Type = "Boolean", PrimaryKey = false, Required = true)]
		[Field]
        public abstract bool ShowMax
        {
            get;set;
        }

        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
		[Field]
        public abstract string GraphMode
        {
            get;set;
        }

        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
		[Field]
        public abstract string Show
        {
            get;set;
        }

        [DBColumn(Type = "Real", PrimaryKey = false, Required = false)]
		[Field]
        public abstract float? Garantie
        {
            get;set;
        }

        /// <summary>
        /// Required Real, hence float instead of float?, unlike In_warning, Out_critical and
        /// Garantie.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, Required = true)]
		[Field]
        public abstract float Schaling
        {
            get;set;
        }

        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
		[Field]
        public abstract string Device
        {
            get;set;
        }

        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = false)]
		[Field]
        public abstract string Unit
        {
            get;set;
        }

        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
		[Field]
        public abstract string QueriedFrom
        {
            get;set;
        }

        [DBColumn(Type = "Int", PrimaryKey = false, Required = false)]
		[Field]
        public abstract int? StatusUpdateDelay
        {
            get;set;
        }

        #endregion

        #region [ Default Methods ] 
        /// <summary>
        /// Each HasX is the negation of XIsNull. Both are read-only and hidden from property
        /// browsers by Browsable(false).
        /// </summary>
        [Browsable(false)]
		public bool HasIn_warning
		{
			get { return !In_warningIsNull; }
		}

        [Browsable(false)]
		public bool In_warningIsNull
		{
			// True only when In_warning has no value; a stored 0 still counts as present.
			get { return !In_warning.HasValue; }
		}

        [Browsable(false)]
		public bool HasIn_critical
		{
			get { return !In_criticalIsNull; }
		}

        [Browsable(false)]
		public bool In_criticalIsNull
		{
			get { return !In_critical.HasValue; }
		}

        [Browsable(false)]
		public bool HasOut_warning
		{
			get { return !Out_warningIsNull; }
		}

        [Browsable(false)]
		public bool Out_warningIsNull
		{
			get { return !Out_warning.HasValue; }
		}

        [Browsable(false)]
		public bool HasOut_critical
		{
			get { return !Out_criticalIsNull; }
		}

        [Browsable(false)]
		public bool Out_criticalIsNull
		{
			get { return !Out_critical.HasValue; }
		}

        [Browsable(false)]
		public bool HasGarantie
		{
			get { return !GarantieIsNull; }
		}

        [Browsable(false)]
		public bool GarantieIsNull
		{
			get { return !Garantie.HasValue; }
		}

        [Browsable(false)]
		public bool HasUnit
		{
			get { return !UnitIsNull; }
		}

        [Browsable(false)]
		public bool UnitIsNull
		{
			// Unlike the numeric helpers, this uses IsNullOrEmpty: with Unit = "", UnitIsNull is
			// true and HasUnit is false, even though the value is not null.
			get { return string.IsNullOrEmpty( Unit ); }
		}

        [Browsable(false)]
		public bool HasStatusUpdateDelay
		{
			get { return !StatusUpdateDelayIsNull; }
		}

        [Browsable(false)]
		public bool StatusUpdateDelayIsNull
		{
			get { return !StatusUpdateDelay.HasValue; }
		}


		/// <summary>
		/// Value equality over all sixteen columns in declaration order, stopping at the first
		/// mismatch.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Because of "as", any derived type is accepted, so two different concrete subclasses
			// with the same column values compare equal; any other type yields null here.
			var line = obj as ST_NetworkSNMPBandWNodes;
			// The cast to object forces a plain reference null check, whatever == does for this
			// type.
			if((object)line == null) return false;
			// Object.Equals handles nulls on both sides, so two rows whose Unit values are both
			// null, or whose In_warning values are both empty, match on those columns. Strings
			// compare case-sensitively, so "Mbit" and "mbit" differ. A null Unit and an empty Unit
			// are unequal here, although UnitIsNull treats both as missing.
			return
					Object.Equals(line.Id, Id) && 
					Object.Equals(line.Caption, Caption) && 
					Object.Equals(line.Interface, Interface) && 
					Object.Equals(line.In_warning, In_warning) && 
					Object.Equals(line.In_critical, In_critical) && 
					Object.Equals(line.Out_warning, Out_warning) && 
					Object.Equals(line.Out_critical, Out_critical) && 
					Object.Equals(line.ShowMax, ShowMax) && 
					Object.Equals(line.GraphMode, GraphMode) && 
					Object.Equals(line.Show, Show) && 
					Object.Equals(line.Garantie, Garantie) && 
					Object.Equals(line.Schaling, Schaling) && 
					Object.Equals(line.Device, Device) && 
					Object.Equals(line.Unit, Unit) && 
					Object.Equals(line.QueriedFrom, QueriedFrom) && 
					Object.Equals(line.StatusUpdateDelay, StatusUpdateDelay);
		}

		/// <summary>
		/// Rows that are Equal share Id, so they hash alike. Id has a setter, so a row must not
		/// have its Id changed while it sits in a hash-based collection, or it stays filed under
		/// the old hash.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash code comes from Id, one of the fields compared in Equals.
			return Id.GetHashCode();
		}
        #endregion

        #region [ Properties ] 
		/// <summary>
		/// Wrapper around the GraphMode property (string) which allows to interact with the property by the Enum.
		/// </summary>
		public eSnmpBandwidthGraphMode SnmpBandwidthGraphMode
		{
			get
			{
				// Enum.Parse is case-sensitive here: GraphMode must hold an exact member name or a
				// numeric string. Any other text throws ArgumentException, and a null GraphMode
				// throws ArgumentNullException. Nothing is cached, so every read parses again.
				return (eSnmpBandwidthGraphMode)Enum.Parse( typeof (eSnmpBandwidthGraphMode), GraphMode );
			}
			set
			{
				// Stores the member name; a value with no named member is stored as its number,
				// which the getter's Enum.Parse still reads back.
				GraphMode = value.ToString();
			}
		}

		/// <summary>
		/// Wrapper around the Show property (string) which allows to interact with the property by the Enum.
		/// </summary>
		public eSnmpBandwidthShow SnmpBandwidthShow
		{
			get
			{
				// The same parse rules and exceptions apply to the Show string.
				return (eSnmpBandwidthShow)Enum.Parse( typeof (eSnmpBandwidthShow), Show );
			}
			set
			{
				// Writes Show directly; this setter raises no change notice under the
				// SnmpBandwidthShow name.
				Show = value.ToString();
			}
		}
		#endregion

		#region [ Methods ] 
		/// <summary>
		/// Raises a change notice under the wrapper's name, which the wrapper setter does not do
		/// itself. Because the wrapper only reads GraphMode, any change to GraphMode also changes
		/// the wrapper's value.
		/// </summary>
		protected void ChangedSnmpBandwidthGraphMode()
		{
			NotifyPropertyChanged("SnmpBandwidthGraphMode");
		}

		/// <summary>
		/// Counterpart for the SnmpBandwidthShow wrapper, whose value likewise follows every change
		/// to Show.
		/// </summary>
		protected void ChangedSnmpBandwidthShow()
		{
			NotifyPropertyChanged("SnmpBandwidthShow");
		}
        #endregion
    }
}
