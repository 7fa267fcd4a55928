using System;
using System.Linq;
using System.Data.SqlClient;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Framework;
using EPO.Framework.Objects;

namespace DatabaseSchema
{
    /// <summary>
    /// The short type name and the table name must both equal the DBNames.TableName and DBSchema
    /// table name strings. Renaming one alone leaves the mapping inconsistent.
    /// </summary>
    [ShortTypeNameAttribute("ST_CommonHypervNodes")]
    [DBTableAttribute("ST_CommonHypervNodes")]
    [Serializable()]
    public abstract class ST_CommonHypervNodes : DBObject< ST_CommonHypervNodes >
    {
        #region Properties
        /// <summary>
        /// ST_Nodes
        /// </summary>
        [DBColumnAttribute(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
        [FieldAttribute]
        public abstract int Id { get; set; }

        /// <summary>
        /// Single not null text (150)
        /// </summary>
        [DBColumnAttribute(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [FieldAttribute]
        public abstract string Caption { get; set; }

        /// <summary>
        /// Single not null text (50)
        /// </summary>
        [DBColumnAttribute(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [FieldAttribute]
        public abstract string Device { get; set; }

        /// <summary>
        /// Single optional text (200)
        /// </summary>
        [DBColumnAttribute(Type = "VarChar(200)", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [FieldAttribute]
        public abstract string Server { get; set; }

        /// <summary>
        /// Single optional text (200)
        /// </summary>
        [DBColumnAttribute(Type = "VarChar(200)", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [FieldAttribute]
        public abstract string VirtualMachine { get; set; }

        /// <summary>
        /// Single optional double without indication of the unit
        /// </summary>
        [DBColumnAttribute(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [FieldAttribute]
        public abstract float? Warning { get; set; }

        /// <summary>
        /// Single optional double without indication of the unit
        /// </summary>
        [DBColumnAttribute(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [FieldAttribute]
        public abstract float? Critical { get; set; }

        /// <summary>
        /// Single not null text (50)
        /// </summary>
        [DBColumnAttribute(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [FieldAttribute]
        public abstract string Value2Display { get; set; }

        /// <summary>
        /// Single optional double without indication of the unit
        /// </summary>
        [DBColumnAttribute(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [FieldAttribute]
        public abstract float? LowerWarning { get; set; }

        /// <summary>
        /// Single optional double without indication of the unit
        /// </summary>
        [DBColumnAttribute(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [FieldAttribute]
        public abstract float? LowerCritical { get; set; }

        /// <summary>
        /// Single optional integer without indication of the unit
        /// </summary>
        [DBColumnAttribute(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [FieldAttribute]
        public abstract int? StatusUpdateDelay { get; set; }
        #endregion


        #region DBNames
        /// <summary>
        /// Defines shortcut names for database fields
        /// </summary>
        public sealed class DBNames
        {
            /// <summary>
            /// Name of the table
            /// </summary>
            public const string TableName = "ST_CommonHypervNodes";
            /// <summary>
            /// ST_Nodes
            /// </summary>
            public const string Id = "Id";
            /// <summary>
            /// Single not null text (150)
            /// </summary>
            public const string Caption = "Caption";
            /// <summary>
            /// Single not null text (50)
            /// </summary>
            public const string Device = "Device";
            /// <summary>
            /// Single optional text (200)
            /// </summary>
            public const string Server = "Server";
            /// <summary>
            /// Single optional text (200)
            /// </summary>
            public const string VirtualMachine = "VirtualMachine";
            /// <summary>
            /// Single optional double without indication of the unit
            /// </summary>
            public const string Warning = "Warning";
            /// <summary>
            /// Single optional double without indication of the unit
            /// </summary>
            public const string Critical = "Critical";
            /// <summary>
            /// Single not null text (50)
            /// </summary>
            public const string Value2Display = "Value2Display";
            /// <summary>
            /// Single optional double without indication of the unit
            /// </summary>
            public const string LowerWarning = "LowerWarning";
            /// <summary>
            /// Single optional double without indication of the unit
            /// </summary>
            public const string LowerCritical = "LowerCritical";
            /// <summary>
            /// Single optional integer without indication of the unit
            /// </summary>
            public const string StatusUpdateDelay = "StatusUpdateDelay";
            /// <summary>
            /// Prevents a default instance of the DBNames class from being created.
            /// </summary>
            private DBNames() { /* prevent instantiation */ }
        }
        #endregion

        #region DBSchema

        /// <summary>
        /// Typed column objects for building queries against this table. Fields are initialised in
        /// declaration order, so Table must stay above the column fields that reference it.
        /// </summary>
        public sealed class DBSchema
        {
            /// <summary>
            /// Prevents a default instance of the DBSchema class from being created.
            /// </summary>
            private DBSchema() { /* prevent instantiation */ }
            
            
            /// <summary>
            /// A single shared table instance that every column object in DBSchema refers to.
            /// </summary>
            public static readonly Table Table = new ST_CommonHypervNodesTable();
            
            
			/// <summary>
			/// ST_Nodes
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.IdColumn Id = 
				new ST_CommonHypervNodes.DBSchema.IdColumn ();
			
			/// <summary>
			/// Single not null text (150)
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.CaptionColumn Caption = 
				new ST_CommonHypervNodes.DBSchema.CaptionColumn ();
			
			/// <summary>
			/// Single not null text (50)
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.DeviceColumn Device = 
				new ST_CommonHypervNodes.DBSchema.DeviceColumn ();
			
			/// <summary>
			/// Single optional text (200)
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.ServerColumn Server = 
				new ST_CommonHypervNodes.DBSchema.ServerColumn ();
			
			/// <summary>
			/// Single optional text (200)
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.VirtualMachineColumn VirtualMachine = 
				new ST_CommonHypervNodes.DBSchema.VirtualMachineColumn ();
			
			/// <summary>
			/// Single optional double without indication of the unit
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.WarningColumn Warning = 
				new ST_CommonHypervNodes.DBSchema.WarningColumn ();
			
			/// <summary>
			/// Single optional double without indication of the unit
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.CriticalColumn Critical = 
				new ST_CommonHypervNodes.DBSchema.CriticalColumn ();
			
			/// <summary>
			/// Single not null text (50)
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.Value2DisplayColumn Value2Display = 
				new ST_CommonHypervNodes.DBSchema.Value2DisplayColumn ();
			
			/// <summary>
			/// Single optional double without indication of the unit
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.LowerWarningColumn LowerWarning = 
				new ST_CommonHypervNodes.DBSchema.LowerWarningColumn ();
			
			/// <summary>
			/// Single optional double without indication of the unit
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.LowerCriticalColumn LowerCritical = 
				new ST_CommonHypervNodes.DBSchema.LowerCriticalColumn ();
			
			/// <summary>
			/// Single optional integer without indication of the unit
			/// </summary>
			public static readonly ST_CommonHypervNodes.DBSchema.StatusUpdateDelayColumn StatusUpdateDelay = 
				new ST_CommonHypervNodes.DBSchema.StatusUpdateDelayColumn ();
						
            /// <summary>
            /// A table descriptor bound to the literal name ST_CommonHypervNodes.
            /// </summary>
            [Serializable()]
            public class ST_CommonHypervNodesTable : Table
            {
                /// <summary>
                /// This literal must match DBNames.TableName and the attribute names on the entity.
                /// </summary>
                public ST_CommonHypervNodesTable() : base("ST_CommonHypervNodes"){}
            }
        	
		
			/// <summary>
			/// ST_Nodes
			/// </summary>
			[Serializable()]
			public class IdColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.Id and the property name. The string is what is used in
                /// queries.
                /// </summary>
                private const string _ColumnName = "Id";

                /// <summary>
                /// Int here matches the Int attribute on the Id property.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                /// <summary>
                /// The ST_Nodes reference also keeps IsThisPrimaryKey false for this column.
                /// </summary>
                private static readonly string _ForeignTableName = "ST_Nodes";
                private static readonly bool _Required = true;
                /// <summary>
                /// Id is flagged as a key only if _PrimaryKey is set or the name is "Id" with no
                /// foreign table. Id references ST_Nodes, so this evaluates to false and the column
                /// is passed to the base as a non-key.
                /// </summary>
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name comparison ignores case, so "id" or "ID" would match as well.
                    return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                
                private static bool IsThisRequired(string name)
                {
                    // A column counts as required if it is declared required or is treated as a
                    // key. For Id, _Required alone makes this true.
                    return _Required || IsThisPrimaryKey(name);
                }

                /// <summary>
                /// The column binds to DBSchema.Table. Table is declared before the static column
                /// fields in DBSchema, so it is initialised first and each column receives a
                /// non-null table.
                /// </summary>
                public IdColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single not null text (150)
			/// </summary>
			[Serializable()]
			public class CaptionColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.Caption.
                /// </summary>
                private const string _ColumnName = "Caption";

                /// <summary>
                /// The VarChar type is sized to 150 here. ChangeSize must agree with the
                /// DBColumnAttribute type on the Caption property.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "Caption", so the "Id" test never matches. Key
                    // status comes only from _PrimaryKey, which is false.
                    return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                
                private static bool IsThisRequired(string name)
                {
                    // Caption is required through _Required, matching its not-null VarChar(150)
                    // definition.
                    return _Required || IsThisPrimaryKey(name);
                }

                public CaptionColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single not null text (50)
			/// </summary>
			[Serializable()]
			public class DeviceColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.Device.
                /// </summary>
                private const string _ColumnName = "Device";

                /// <summary>
                /// Sized to 50, matching the VarChar(50) attribute on Device.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "Device", so only _PrimaryKey decides key status,
                    // and it is false.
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

                public DeviceColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single optional text (200)
			/// </summary>
			[Serializable()]
			public class ServerColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.Server.
                /// </summary>
                private const string _ColumnName = "Server";

                /// <summary>
                /// Sized to 200, matching the VarChar(200) attribute on Server.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(200);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "Server", so this evaluates to false and the
                    // column is not a key.
                    return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                
                private static bool IsThisRequired(string name)
                {
                    // With _Required false and no key status, Server is passed to the base as
                    // optional.
                    return _Required || IsThisPrimaryKey(name);
                }

                public ServerColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single optional text (200)
			/// </summary>
			[Serializable()]
			public class VirtualMachineColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.VirtualMachine.
                /// </summary>
                private const string _ColumnName = "VirtualMachine";

                /// <summary>
                /// Sized to 200, matching the VarChar(200) attribute on VirtualMachine.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(200);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "VirtualMachine", so this evaluates to false.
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

                public VirtualMachineColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single optional double without indication of the unit
			/// </summary>
			[Serializable()]
			public class WarningColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.Warning.
                /// </summary>
                private const string _ColumnName = "Warning";

                /// <summary>
                /// SQL real is single precision, which is why the property type is float? rather
                /// than double.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "Warning", so key status stays false.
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

                public WarningColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single optional double without indication of the unit
			/// </summary>
			[Serializable()]
			public class CriticalColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.Critical.
                /// </summary>
                private const string _ColumnName = "Critical";

                private static readonly SqlType _SqlType = SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "Critical", so key status stays false.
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

                public CriticalColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single not null text (50)
			/// </summary>
			[Serializable()]
			public class Value2DisplayColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.Value2Display. The enum wrapper reads and writes through the
                /// Value2Display property of this column.
                /// </summary>
                private const string _ColumnName = "Value2Display";

                /// <summary>
                /// Sized to 50. This also limits the length of any enum member name stored through
                /// ValueToDisplay.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "Value2Display", so key status stays false.
                    return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                
                private static bool IsThisRequired(string name)
                {
                    // Value2Display is required, which matches ValueToDisplay needing a parseable
                    // name in every row.
                    return _Required || IsThisPrimaryKey(name);
                }

                public Value2DisplayColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single optional double without indication of the unit
			/// </summary>
			[Serializable()]
			public class LowerWarningColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.LowerWarning.
                /// </summary>
                private const string _ColumnName = "LowerWarning";

                private static readonly SqlType _SqlType = SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "LowerWarning", so key status stays false.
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

                public LowerWarningColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single optional double without indication of the unit
			/// </summary>
			[Serializable()]
			public class LowerCriticalColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.LowerCritical.
                /// </summary>
                private const string _ColumnName = "LowerCritical";

                private static readonly SqlType _SqlType = SqlType.Real;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "LowerCritical", so key status stays false.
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

                public LowerCriticalColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		
			/// <summary>
			/// Single optional integer without indication of the unit
			/// </summary>
			[Serializable()]
			public class StatusUpdateDelayColumn : ExtendedColumn
			{
                /// <summary>
                /// Must equal DBNames.StatusUpdateDelay.
                /// </summary>
                private const string _ColumnName = "StatusUpdateDelay";

                /// <summary>
                /// Stored as a plain Int. The unit of the delay is not fixed by this schema.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = false;
                private static bool IsThisPrimaryKey(string name)
                {
                    // The name tested is always "StatusUpdateDelay", so key status stays false.
                    return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                
                private static bool IsThisRequired(string name)
                {
                    // Optional, so a null StatusUpdateDelay is allowed, and
                    // StatusUpdateDelayIsNull reports it.
                    return _Required || IsThisPrimaryKey(name);
                }

                public StatusUpdateDelayColumn() : 
						base(ST_CommonHypervNodes.DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
				{
				}
			}

		}
        #endregion

		
		
		#region Value2Display comparable enum syncronizing member
        /// <summary>
        /// Exposes the Value2Display text column as an eValueToDisplay value, so callers work with
        /// the enum while the table keeps storing its name as text.
        /// </summary>
        public eValueToDisplay ValueToDisplay
        {
            // Enum.Parse is case-sensitive here and throws if Value2Display is null, empty, or not
            // a member name of eValueToDisplay. Rows whose text was written outside this property
            // must hold an exact member name, or reading ValueToDisplay fails.
            get { return (eValueToDisplay)Enum.Parse(typeof(eValueToDisplay), Value2Display); }
            // Stores the member name produced by ToString, for example a member named Average
            // becomes the text "Average". That text must fit the 50-character limit of the
            // Value2Display column. A flags combination is stored as a comma-separated list, which
            // Enum.Parse can read back.
            set { Value2Display = value.ToString(); }
        }

        /// <summary>
        /// Raises the change notification under the enum property's name. Binding to ValueToDisplay
        /// only refreshes when this runs after Value2Display changes, because setting the text
        /// column does not notify under that name by itself.
        /// </summary>
        protected void ChangedHypervDisplay()
        {
            // The string must match the property name ValueToDisplay exactly. Renaming that
            // property without changing this string silently stops the notification.
            NotifyPropertyChanged("ValueToDisplay");
        }
        #endregion

		#region Has and IsNull methods
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance has server; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool HasServer { get { return !ServerIsNull; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance is server null; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool ServerIsNull { get { return string.IsNullOrEmpty(Server); } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance has virtual machine; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool HasVirtualMachine { get { return !VirtualMachineIsNull; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance is virtual machine null; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool VirtualMachineIsNull { get { return string.IsNullOrEmpty(VirtualMachine); } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance has warning; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool HasWarning { get { return !WarningIsNull; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance is warning null; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool WarningIsNull { get { return !Warning.HasValue; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance has critical; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool HasCritical { get { return !CriticalIsNull; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance is critical null; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool CriticalIsNull { get { return !Critical.HasValue; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance has lower warning; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool HasLowerWarning { get { return !LowerWarningIsNull; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance is lower warning null; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool LowerWarningIsNull { get { return !LowerWarning.HasValue; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance has lower critical; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool HasLowerCritical { get { return !LowerCriticalIsNull; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance is lower critical null; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool LowerCriticalIsNull { get { return !LowerCritical.HasValue; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance has status update delay; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }
		/// <summary>
		///  Indicates if the referring column has a value or is null.
		/// </summary>
		/// <value><c>true</c> if this instance is status update delay null; otherwise, <c>false</c>.</value>
		[System.ComponentModel.Browsable(false)]
public bool StatusUpdateDelayIsNull { get { return !StatusUpdateDelay.HasValue; } }
		#endregion

        #region Equals method implementation
		/// <summary>
		///  Determines whether the specified <see cref="object" /> is equal to this instance or to another instance object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance or to another instance object; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			// A null argument, or an object that is not an ST_CommonHypervNodes or a subclass of
			// it, fails this cast and leads to false.
			ST_CommonHypervNodes ST_CommonHypervNodes = obj as ST_CommonHypervNodes;				
			if (ST_CommonHypervNodes == null) 
            {
				return false;
			}
			// Two instances are equal only when every mapped column is equal, including the
			// foreign key Id. For the string columns the comparison is ordinal and case-sensitive,
			// and null equals only null. An empty Server counts as different from a null Server
			// here, even though ServerIsNull treats both as absent. For the nullable floats,
			// object.Equals on boxed Single treats NaN as equal to NaN. Any new column must be
			// added to this chain, or two rows differing only in that column compare equal.
			return
				object.Equals(ST_CommonHypervNodes.Id, this.Id) &&
				object.Equals(ST_CommonHypervNodes.Caption, this.Caption) &&
				object.Equals(ST_CommonHypervNodes.Device, this.Device) &&
				object.Equals(ST_CommonHypervNodes.Server, this.Server) &&
				object.Equals(ST_CommonHypervNodes.VirtualMachine, this.VirtualMachine) &&
				object.Equals(ST_CommonHypervNodes.Warning, this.Warning) &&
				object.Equals(ST_CommonHypervNodes.Critical, this.Critical) &&
				object.Equals(ST_CommonHypervNodes.Value2Display, this.Value2Display) &&
				object.Equals(ST_CommonHypervNodes.LowerWarning, this.LowerWarning) &&
				object.Equals(ST_CommonHypervNodes.LowerCritical, this.LowerCritical) &&
				object.Equals(ST_CommonHypervNodes.StatusUpdateDelay, this.StatusUpdateDelay) && true;
		}


        /// <summary>
        /// Returns the hash of Id, one of the compared columns. Equals depends on
        /// mutable column values, so instances used as dictionary keys or in hash sets should not
        /// have those values changed while stored.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        #endregion   
    }   
}
