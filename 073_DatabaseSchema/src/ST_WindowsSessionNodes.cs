/*
 * Maps the ST_WindowsSessionNodes table for the EPO database layer: DBNames gives the name of each
 * column, and DBSchema builds one shared descriptor per column whose key, foreign-table and
 * required flags come from three small static helpers. The abstract properties repeat those flags
 * in DBColumnAttribute, and concrete subclasses supply their storage. Five columns are required
 * text or Id values. Four optional Real thresholds and an optional delay map to nullable
 * properties with Has and IsNull helpers. What and SessionType hold enum names as text, and typed
 * wrapper properties convert between the text and the enums WhatSessions and WhatType with
 * Enum.Parse and ToString. Equality covers all ten columns, while the hash uses Id only.
 */
using System;
using System.ComponentModel;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;

namespace DatabaseSchema
{
    [Serializable()]
    [DBTable("ST_WindowsSessionNodes")]
    [ShortTypeName("ST_WindowsSessionNodes")]
    public abstract class ST_WindowsSessionNodes : DBObject<ST_WindowsSessionNodes>
    {
        #region Database DBNames
        /// <summary>
        /// Ten constants: the table name plus one per column. Each has to match the literal given
        /// to the corresponding column constructor in DBSchema.
        /// </summary>
        public sealed class  DBNames
        {
            public const string TableName = "ST_WindowsSessionNodes";
            public const string Id = "Id";
            public const string Caption = "Caption";
            public const string Device = "Device";
            public const string What = "What";
            public const string SessionType = "SessionType";
            public const string Warning = "Warning";
            public const string Critical = "Critical";
            public const string LowerWarning = "LowerWarning";
            public const string LowerCritical = "LowerCritical";
            public const string StatusUpdateDelay = "StatusUpdateDelay";
            
            private DBNames() { }
        }
        #endregion
        
        #region Database DBSchema
        /// <summary>
        /// Table is declared first on purpose: static initializers run top to bottom, and every
        /// column constructor passes Table to its base, so a column field placed above it would be
        /// built with a null table.
        /// </summary>
        public sealed class DBSchema 
        {   
            private DBSchema(){}
            
            public static readonly Table Table = new ST_WindowsSessionNodesTable();
            
            public static readonly IdColumn Id = new IdColumn();
            public static readonly CaptionColumn Caption = new CaptionColumn();
            public static readonly DeviceColumn Device = new DeviceColumn();
            public static readonly WhatColumn What = new WhatColumn();
            public static readonly SessionTypeColumn SessionType = new SessionTypeColumn();
            public static readonly WarningColumn Warning = new WarningColumn();
            public static readonly CriticalColumn Critical = new CriticalColumn();
            public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();
            public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
            
            [Serializable()]
            public class ST_WindowsSessionNodesTable : Table
            {
                public ST_WindowsSessionNodesTable() : base ("ST_WindowsSessionNodes")
                {
                }
            }
            [Serializable()]
            public class IdColumn : ExtendedColumn 
            {
                private const string _ColumnName = "Id";
                
                private static readonly SqlType _SqlType = SqlType.Int;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = "ST_Nodes";

                private static readonly bool _Required = true;

                /// <summary>
                /// For "Id" the name test succeeds, but the foreign table "ST_Nodes" is not null,
                /// so (false || true) &amp;&amp; false gives false. Id therefore goes to the base
                /// as a required, non-key Int that refers to ST_Nodes, in line with the Id
                /// property's attribute.
                /// </summary>
                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, _ColumnName, true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                /// <summary>
                /// Any key column is forced to be required, but Id already has _Required set to
                /// true.
                /// </summary>
                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public IdColumn() : base(Table, "Id", _SqlType, IsThisPrimaryKey("Id"), GetThisForeignTableName("Id"), IsThisRequired("Id")){}
            }
            [Serializable()]
            public class CaptionColumn : ExtendedColumn 
            {
                private const string _ColumnName = "Caption";
                
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                /// <summary>
                /// The comparison is against the literal "Id", so only a column named Id could
                /// count as a key; for "Caption" the result is (false || false) &amp;&amp; true,
                /// which is false.
                /// </summary>
                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public CaptionColumn() : base(Table, "Caption", _SqlType, IsThisPrimaryKey("Caption"), GetThisForeignTableName("Caption"), IsThisRequired("Caption")){}
            }
            [Serializable()]
            public class DeviceColumn : ExtendedColumn 
            {
                private const string _ColumnName = "Device";
                
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public DeviceColumn() : base(Table, "Device", _SqlType, IsThisPrimaryKey("Device"), GetThisForeignTableName("Device"), IsThisRequired("Device")){}
            }
            /// <summary>
            /// What is a required VarChar(50). The WhatWindowsSessions wrapper reads and writes it
            /// as the name of a WhatSessions value, so text stored here has to be a name Enum.Parse
            /// accepts.
            /// </summary>
            [Serializable()]
            public class WhatColumn : ExtendedColumn 
            {
                private const string _ColumnName = "What";
                
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public WhatColumn() : base(Table, "What", _SqlType, IsThisPrimaryKey("What"), GetThisForeignTableName("What"), IsThisRequired("What")){}
            }
            /// <summary>
            /// SessionType is paired with the WhatType enum through WhatWindowsSessionsType in the
            /// same way that What is paired with WhatSessions.
            /// </summary>
            [Serializable()]
            public class SessionTypeColumn : ExtendedColumn 
            {
                private const string _ColumnName = "SessionType";
                
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public SessionTypeColumn() : base(Table, "SessionType", _SqlType, IsThisPrimaryKey("SessionType"), GetThisForeignTableName("SessionType"), IsThisRequired("SessionType")){}
            }
            /// <summary>
            /// Warning, Critical, LowerWarning and LowerCritical are all optional Real columns.
            /// IsThisRequired returns false for each, because _Required is false and none of them
            /// is named Id.
            /// </summary>
            [Serializable()]
            public class WarningColumn : ExtendedColumn 
            {
                private const string _ColumnName = "Warning";
                
                private static readonly SqlType _SqlType = SqlType.Real;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public WarningColumn() : base(Table, "Warning", _SqlType, IsThisPrimaryKey("Warning"), GetThisForeignTableName("Warning"), IsThisRequired("Warning")){}
            }
            [Serializable()]
            public class CriticalColumn : ExtendedColumn 
            {
                private const string _ColumnName = "Critical";
                
                private static readonly SqlType _SqlType = SqlType.Real;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public CriticalColumn() : base(Table, "Critical", _SqlType, IsThisPrimaryKey("Critical"), GetThisForeignTableName("Critical"), IsThisRequired("Critical")){}
            }
            /// <summary>
            /// The lower thresholds share the settings of Warning and Critical, so a change to one
            /// of these four descriptors usually belongs in the other three as well.
            /// </summary>
            [Serializable()]
            public class LowerWarningColumn : ExtendedColumn 
            {
                private const string _ColumnName = "LowerWarning";
                
                private static readonly SqlType _SqlType = SqlType.Real;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public LowerWarningColumn() : base(Table, "LowerWarning", _SqlType, IsThisPrimaryKey("LowerWarning"), GetThisForeignTableName("LowerWarning"), IsThisRequired("LowerWarning")){}
            }
            [Serializable()]
            public class LowerCriticalColumn : ExtendedColumn 
            {
                private const string _ColumnName = "LowerCritical";
                
                private static readonly SqlType _SqlType = SqlType.Real;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public LowerCriticalColumn() : base(Table, "LowerCritical", _SqlType, IsThisPrimaryKey("LowerCritical"), GetThisForeignTableName("LowerCritical"), IsThisRequired("LowerCritical")){}
            }
            [Serializable()]
            public class StatusUpdateDelayColumn : ExtendedColumn 
            {
                private const string _ColumnName = "StatusUpdateDelay";
                
                private static readonly SqlType _SqlType = SqlType.Int;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                /// <summary>
                /// StatusUpdateDelay is the only optional Int column; the other four optional
                /// columns here are Real.
                /// </summary>
                private static readonly bool _Required = false;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public StatusUpdateDelayColumn() : base(Table, "StatusUpdateDelay", _SqlType, IsThisPrimaryKey("StatusUpdateDelay"), GetThisForeignTableName("StatusUpdateDelay"), IsThisRequired("StatusUpdateDelay")){}
            }
            
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// Each attribute restates flags that the DBSchema descriptor computes separately; nothing
        /// in this class checks that the two agree.
        /// </summary>
        [FieldAttribute()]
        [DBColumnAttribute(Type="Int", PrimaryKey=false, ForeignTableName="ST_Nodes", Required=true)]
        public abstract int Id { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
        public abstract string Caption { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
        public abstract string Device { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
        public abstract string What { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="VarChar(50)", PrimaryKey=false, ForeignTableName=null, Required=true)]
        public abstract string SessionType { get;set; }

        /// <summary>
        /// SqlType.Real maps to float? here, so null stands for a threshold that is not set, and a
        /// non-null value is stored in single precision.
        /// </summary>
        [FieldAttribute()]
        [DBColumnAttribute(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
        public abstract float? Warning { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
        public abstract float? Critical { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
        public abstract float? LowerWarning { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="Real", PrimaryKey=false, ForeignTableName=null, Required=false)]
        public abstract float? LowerCritical { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="Int", PrimaryKey=false, ForeignTableName=null, Required=false)]
        public abstract int? StatusUpdateDelay { get;set; }

        /// <summary>
        /// Each Has property is the negation of its IsNull partner, and both read HasValue on the
        /// nullable field. Browsable(false) hides them from property grids.
        /// </summary>
        [Browsable(false)]
        public bool HasWarning {
            get {
                return !WarningIsNull;
            }
        }

        [Browsable(false)]
        public bool WarningIsNull {
            get {
                return !Warning.HasValue;
            }
        }

        [Browsable(false)]
        public bool HasCritical {
            get {
                return !CriticalIsNull;
            }
        }

        [Browsable(false)]
        public bool CriticalIsNull {
            get {
                return !Critical.HasValue;
            }
        }

        [Browsable(false)]
        public bool HasLowerWarning {
            get {
                return !LowerWarningIsNull;
            }
        }

        [Browsable(false)]
        public bool LowerWarningIsNull {
            get {
                return !LowerWarning.HasValue;
            }
        }

        [Browsable(false)]
        public bool HasLowerCritical {
            get {
                return !LowerCriticalIsNull;
            }
        }

        [Browsable(false)]
        public bool LowerCriticalIsNull {
            get {
                return !LowerCritical.HasValue;
            }
        }

        [Browsable(false)]
        public bool HasStatusUpdateDelay {
            get {
                return !StatusUpdateDelayIsNull;
            }
        }

        [Browsable(false)]
        public bool StatusUpdateDelayIsNull {
            get {
                return !StatusUpdateDelay.HasValue;
            }
        }

        #endregion
        
        #region Methods
        
        /// <summary>
        /// Null, or an object that is not an ST_WindowsSessionNodes or a subclass of it, gives
        /// false. All ten columns are compared with object.Equals, so two nulls match. The boxed
        /// float thresholds compare through float.Equals, which counts NaN as equal to NaN, unlike
        /// the == operator.
        /// </summary>
        public override bool Equals(object obj)
        {
            ST_WindowsSessionNodes instance = obj as ST_WindowsSessionNodes;
            if (instance == null) return false;
            return object.Equals(instance.Id, Id) &&
                object.Equals(instance.Caption, Caption) &&
                object.Equals(instance.Device, Device) &&
                object.Equals(instance.What, What) &&
                object.Equals(instance.SessionType, SessionType) &&
                object.Equals(instance.Warning, Warning) &&
                object.Equals(instance.Critical, Critical) &&
                object.Equals(instance.LowerWarning, LowerWarning) &&
                object.Equals(instance.LowerCritical, LowerCritical) &&
                object.Equals(instance.StatusUpdateDelay, StatusUpdateDelay);
        }
        
        /// <summary>
        /// The hash is derived from Id, one of the compared fields, so equal rows share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            // Changing Id changes the hash, so an instance must not have its Id reassigned while
            // it is a key or member of a hashed collection.
            return Id.GetHashCode();
        }
        
        #endregion
        
        #region Extended Methods

        /// <summary>
        /// Enum.Parse here is case-sensitive. It throws ArgumentNullException when What is null and
        /// ArgumentException when What is empty or is not a WhatSessions name or number, so read
        /// HasValue-style checks elsewhere do not protect this getter.
        /// </summary>
        public WhatSessions WhatWindowsSessions {
            get {
                return (DatabaseSchema.WhatSessions)Enum.Parse(typeof(DatabaseSchema.WhatSessions), What);
            }
            set {
                // ToString writes the enum name, or digits for an undefined value, and Enum.Parse
                // reads either form back. Setting a value and then reading it therefore returns
                // the same value.
                What = value.ToString();
            }
        }

        public WhatType WhatWindowsSessionsType {
            get {
                // Parsed the same way as What, so a SessionType that is null, empty or not a
                // WhatType name throws here.
                return (DatabaseSchema.WhatType)Enum.Parse(typeof(DatabaseSchema.WhatType), SessionType);
            }
            set {
                SessionType = value.ToString();
            }
        }

        /// <summary>
        /// Raises a change notification under the wrapper's name rather than "What". Listeners
        /// bound to WhatWindowsSessions therefore see updates when the underlying text changes.
        /// </summary>
        protected void ChangedWhat() {
            NotifyPropertyChanged("WhatWindowsSessions");
        }

        /// <summary>
        /// Does the same for SessionType, notifying under the name of its typed wrapper,
        /// WhatWindowsSessionsType.
        /// </summary>
        protected void ChangedSessionType() {
            NotifyPropertyChanged("WhatWindowsSessionsType");
        }

        #endregion
    }
}
