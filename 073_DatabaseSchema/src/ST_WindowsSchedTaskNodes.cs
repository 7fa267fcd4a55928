/*
 * Describes the ST_WindowsSchedTaskNodes table to the EPO database layer in two parallel forms:
 * name constants in DBNames and one shared column descriptor per column in DBSchema. Each
 * descriptor class works out its key, foreign-table and required flags through three small static
 * helpers and passes them to the ExtendedColumn constructor. The abstract properties carry a
 * DBColumnAttribute that restates the same flags by hand, so a column change has to be made in
 * both places. Concrete subclasses supply the property storage. Equality compares every mapped
 * field, while the hash uses Id alone.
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
    [DBTable("ST_WindowsSchedTaskNodes")]
    [ShortTypeName("ST_WindowsSchedTaskNodes")]
    public abstract class ST_WindowsSchedTaskNodes : DBObject<ST_WindowsSchedTaskNodes>
    {
        #region Database DBNames
        /// <summary>
        /// Column names as constants, so callers need not repeat string literals; each one has to
        /// match the name literal passed to the matching column constructor in DBSchema.
        /// </summary>
        public sealed class  DBNames
        {
            public const string TableName = "ST_WindowsSchedTaskNodes";
            public const string Id = "Id";
            public const string Caption = "Caption";
            public const string Device = "Device";
            public const string TaskName = "TaskName";
            public const string StatusUpdateDelay = "StatusUpdateDelay";
            
            private DBNames() { }
        }
        #endregion
        
        #region Database DBSchema
        /// <summary>
        /// Static field initializers run in textual order, so Table is built before any column
        /// constructor passes it to its base; moving a column field above Table would hand that
        /// constructor a null table.
        /// </summary>
        public sealed class DBSchema 
        {   
            private DBSchema(){}
            
            public static readonly Table Table = new ST_WindowsSchedTaskNodesTable();
            
            public static readonly IdColumn Id = new IdColumn();
            public static readonly CaptionColumn Caption = new CaptionColumn();
            public static readonly DeviceColumn Device = new DeviceColumn();
            public static readonly TaskNameColumn TaskName = new TaskNameColumn();
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
            
            [Serializable()]
            public class ST_WindowsSchedTaskNodesTable : Table
            {
                public ST_WindowsSchedTaskNodesTable() : base ("ST_WindowsSchedTaskNodes")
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
                /// For Id the name matches "Id" case-insensitively, but the foreign table is
                /// "ST_Nodes", not null, so the trace is (false || true) &amp;&amp; false, giving
                /// false. Id is therefore described as a required, foreign-keyed Int column and not
                /// as a key, which agrees with PrimaryKey=false on the Id property.
                /// </summary>
                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, _ColumnName, true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                /// <summary>
                /// A key column is always made required; here _Required is already true, so the
                /// result is true whatever IsThisPrimaryKey returns.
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
                /// This helper compares against the literal "Id" rather than the column's own name,
                /// so for "Caption" the trace is (false || false) &amp;&amp; true, giving false.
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
                
                /// <summary>
                /// ChangeSize(50) makes Device narrower than the 150 characters used for Caption
                /// and TaskName, and the property attribute repeats VarChar(50).
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public DeviceColumn() : base(Table, "Device", _SqlType, IsThisPrimaryKey("Device"), GetThisForeignTableName("Device"), IsThisRequired("Device")){}
            }
            [Serializable()]
            public class TaskNameColumn : ExtendedColumn 
            {
                private const string _ColumnName = "TaskName";
                
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public TaskNameColumn() : base(Table, "TaskName", _SqlType, IsThisPrimaryKey("TaskName"), GetThisForeignTableName("TaskName"), IsThisRequired("TaskName")){}
            }
            [Serializable()]
            public class StatusUpdateDelayColumn : ExtendedColumn 
            {
                private const string _ColumnName = "StatusUpdateDelay";
                
                private static readonly SqlType _SqlType = SqlType.Int;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                static bool IsThisPrimaryKey(string name) { return (_PrimaryKey || string.Compare(name, "Id", true) == 0) && (GetThisForeignTableName(name) == null); }

                static string GetThisForeignTableName(string name) { return _ForeignTableName; }

                /// <summary>
                /// With _Required false and no key match, this yields false, which makes
                /// StatusUpdateDelay the only optional column in the table and explains its
                /// nullable int? property.
                /// </summary>
                static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }

                public StatusUpdateDelayColumn() : base(Table, "StatusUpdateDelay", _SqlType, IsThisPrimaryKey("StatusUpdateDelay"), GetThisForeignTableName("StatusUpdateDelay"), IsThisRequired("StatusUpdateDelay")){}
            }
            
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// The attribute values must stay in step with the DBSchema descriptor for the same column,
        /// because nothing in this class checks that the two agree.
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
        [DBColumnAttribute(Type="VarChar(150)", PrimaryKey=false, ForeignTableName=null, Required=true)]
        public abstract string TaskName { get;set; }

        [FieldAttribute()]
        [DBColumnAttribute(Type="Int", PrimaryKey=false, ForeignTableName=null, Required=false)]
        public abstract int? StatusUpdateDelay { get;set; }

        /// <summary>
        /// HasStatusUpdateDelay and StatusUpdateDelayIsNull are exact opposites, both read from
        /// HasValue. Browsable(false) keeps them out of property grids.
        /// </summary>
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
        /// Null, or any object that is not an ST_WindowsSchedTaskNodes or a subclass of it, gives
        /// false. object.Equals treats two nulls as equal, so two rows that both lack a Caption or
        /// a StatusUpdateDelay can still match.
        /// </summary>
        public override bool Equals(object obj)
        {
            ST_WindowsSchedTaskNodes instance = obj as ST_WindowsSchedTaskNodes;
            if (instance == null) return false;
            return object.Equals(instance.Id, Id) &&
                object.Equals(instance.Caption, Caption) &&
                object.Equals(instance.Device, Device) &&
                object.Equals(instance.TaskName, TaskName) &&
                object.Equals(instance.StatusUpdateDelay, StatusUpdateDelay);
        }
        
        /// <summary>
        /// The hash comes from Id, one of the fields compared in Equals, so rows that compare
        /// equal hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // Id is settable, so changing it changes the hash; an instance must not have its Id
            // changed while it is a key in a Dictionary or an item in a HashSet.
            return Id.GetHashCode();
        }
        
        #endregion

    }
}
