/*
 * Binds database tables to concrete entity classes. Each sealed entity class overrides the
 * properties of its DatabaseSchema base type. It keeps one internal backing field per column and a
 * static ExtendedColumn handle found by table and column name. Columns are read and written
 * through small IDBColumnAccess classes, which move a value between an IDataReader or an untyped
 * object and the entity. FromReader writes the backing field directly, so loading a row neither
 * marks the entity dirty nor raises change notifications. SetValue goes through the property
 * setter, which does both when the value actually changes. GetColumnAccess on each entity links
 * the two sides by returning a fresh accessor for a matching column.
 */
namespace DBObject.Impl_DatabaseSchema {
    
    /// <summary>
    /// Accessor for the DataKey column of BV_BusinessViewNodeLink. Every method casts its target to
    /// that type, so passing another type throws InvalidCastException, and a null target fails with
    /// NullReferenceException on the first field or property access.
    /// </summary>
    public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_DataKey : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        /// <summary>
        /// Hands back the entity's static handle for this column, so every instance of this
        /// accessor reports the same column object.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessViewNodeLink._DBColumn_DataKey;
            }
        }
        
        /// <summary>
        /// Loads the value at the given reader ordinal into the backing field, not the DataKey
        /// property, so a freshly read row is not marked dirty and raises no change notification.
        /// </summary>
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            string v;
            // DataKey may be NULL in the table, so it is checked first: a DBNull cell becomes a
            // null string instead of reaching GetString.
            if (reader.IsDBNull(index)) {
                v = null;
            }
            else {
                v = reader.GetString(index);
            }
            t._DBField_DataKey = v;
        }
        
        /// <summary>
        /// Reads through the public property, so any logic in the DataKey getter applies to the
        /// returned value.
        /// </summary>
        public object GetValue(object target) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            return t.DataKey;
        }
        
        /// <summary>
        /// Uses the public DataKey property, unlike FromReader, so the setter's change tracking
        /// runs; the cast accepts null or a string and throws for any other type.
        /// </summary>
        public void SetValue(object target, object value) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            t.DataKey = ((string)(value));
        }
    }
    
    public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_IsVirtual : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessViewNodeLink._DBColumn_IsVirtual;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // Read with GetBoolean and no IsDBNull check, so the column is expected to hold a
            // value on every row; a NULL cell does not turn into false.
            bool v = reader.GetBoolean(index);
            t._DBField_IsVirtual = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            return t.IsVirtual;
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // The cast unboxes, so value must be a boxed bool: null or a boxed int such as 1
            // throws instead of being converted.
            t.IsVirtual = ((bool)(value));
        }
    }
    
    public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_DisplayAs : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessViewNodeLink._DBColumn_DisplayAs;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // Unlike DataKey there is no DBNull check here, so DisplayAs relies on the column
            // never being NULL.
            string v = reader.GetString(index);
            t._DBField_DisplayAs = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            return t.DisplayAs;
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            t.DisplayAs = ((string)(value));
        }
    }
    
    public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NFontName : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessViewNodeLink._DBColumn_NFontName;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // Same non-null expectation as DisplayAs: the value goes straight from GetString into
            // the field.
            string v = reader.GetString(index);
            t._DBField_NFontName = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            return t.NFontName;
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            t.NFontName = ((string)(value));
        }
    }
    
    public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NFontSize : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessViewNodeLink._DBColumn_NFontSize;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // GetInt32 expects a 32-bit integer column with a value on every row; no NULL handling
            // is done.
            int v = reader.GetInt32(index);
            t._DBField_NFontSize = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            return t.NFontSize;
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // Unboxing needs exactly a boxed int: a boxed long or short throws
            // InvalidCastException even when the number, say 12, would fit.
            t.NFontSize = ((int)(value));
        }
    }
    
    public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NFontStyle : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessViewNodeLink._DBColumn_NFontStyle;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // Read the same way as NFontSize: a non-null 32-bit integer stored directly into the
            // field.
            int v = reader.GetInt32(index);
            t._DBField_NFontStyle = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            return t.NFontStyle;
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            t.NFontStyle = ((int)(value));
        }
    }
    
    public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_Round : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessViewNodeLink._DBColumn_Round;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // Round is the only column of this entity shown here that maps to a nullable int, so
            // DBNull becomes a Nullable without a value.
            System.Nullable<int> v;
            if (reader.IsDBNull(index)) {
                v = null;
            }
            else {
                v = reader.GetInt32(index);
            }
            t._DBField_Round = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // Returns null when Round has no value, otherwise the inner int boxed: Round = 3 gives
            // a boxed 3 and an empty Round gives null.
            if ((t.Round == null)) {
                return null;
            }
            else {
                return t.Round.Value;
            }
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessViewNodeLink t = ((BV_BusinessViewNodeLink)(target));
            // Null clears Round. Otherwise the cast unboxes into int?, so a boxed 5 gives Round =
            // 5, while a boxed long would throw InvalidCastException.
            if ((value == null)) {
                t.Round = null;
            }
            else {
                t.Round = ((System.Nullable<int>)(value));
            }
        }
    }
    
    /// <summary>
    /// Concrete BV_BusinessView entity with three columns: Id, Caption and Image. Properties keep
    /// their values in internal fields so the accessor classes below can fill them without going
    /// through the setters.
    /// </summary>
    [System.Serializable()]
    [EPO.Framework.Objects.ShortTypeNameAttribute("DatabaseSchema.BV_BusinessView")]
    public sealed class BV_BusinessView : DatabaseSchema.BV_BusinessView {
        
        /// <summary>
        /// Resolved once during type initialization from the table and column names; these strings
        /// must match the schema known to DBObject.FindColumn, and GetColumnAccess compares against
        /// these handles.
        /// </summary>
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.BV_BusinessView>.FindColumn("BV_BusinessView", "Id");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Caption = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.BV_BusinessView>.FindColumn("BV_BusinessView", "Caption");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Image = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.BV_BusinessView>.FindColumn("BV_BusinessView", "Image");
        
        /// <summary>
        /// Internal, not private, so the FA accessor classes in this assembly can write them
        /// directly while loading rows.
        /// </summary>
        internal int _DBField_Id;
        
        internal string _DBField_Caption;
        
        internal byte[] _DBField_Image;
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override int Id {
            get {
                return this._DBField_Id;
            }
            set {
                // An unchanged Id is ignored, so assigning the same value neither marks the entity
                // dirty nor raises a notification.
                if ((this._DBField_Id == value)) {
                }
                else {
                    this._DBField_Id = value;
                    // The entity is marked dirty before the change is announced, so a listener
                    // reacting to the notification already sees the entity as dirty.
                    this.SetDirty();
                    this.NotifyPropertyChanged("Id");
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override string Caption {
            get {
                return this._DBField_Caption;
            }
            set {
                // object.Equals is null-safe and uses string equality, so replacing "A" with a
                // different string instance holding "A" counts as no change.
                if (object.Equals(this._DBField_Caption, value)) {
                }
                else {
                    this._DBField_Caption = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Caption");
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override byte[] Image {
            get {
                return this._DBField_Image;
            }
            set {
                // For arrays object.Equals compares references only. A new array with identical
                // bytes still counts as a change and marks the entity dirty, while editing the
                // current array in place never passes through this setter.
                if (object.Equals(this._DBField_Image, value)) {
                }
                else {
                    this._DBField_Image = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Image");
                }
            }
        }
        
        /// <summary>
        /// Maps a query column to a new accessor by testing each static handle in declaration order
        /// with ExtendedColumn.Equals. Each call allocates a fresh accessor.
        /// </summary>
        public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c) {
            if (_DBColumn_Id.Equals(c)) {
                return new BV_BusinessView_FA_BV_BusinessView_Id();
            }
            if (_DBColumn_Caption.Equals(c)) {
                return new BV_BusinessView_FA_BV_BusinessView_Caption();
            }
            if (_DBColumn_Image.Equals(c)) {
                return new BV_BusinessView_FA_BV_BusinessView_Image();
            }
            // Any column that is not one of this entity's three yields null, so callers must
            // handle a missing accessor.
            return null;
        }
    }
    
    /// <summary>
    /// Accessor for BV_BusinessView.Id; FromReader sets the field directly, while SetValue goes
    /// through the Id setter and its dirty tracking.
    /// </summary>
    public class BV_BusinessView_FA_BV_BusinessView_Id : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessView._DBColumn_Id;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            // No DBNull check: the Id column is read as a required 32-bit integer.
            int v = reader.GetInt32(index);
            t._DBField_Id = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            return t.Id;
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            // Unboxes to int, so the value must be a boxed int; null throws here.
            t.Id = ((int)(value));
        }
    }
    
    public class BV_BusinessView_FA_BV_BusinessView_Caption : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessView._DBColumn_Caption;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            // Caption is read without a DBNull check, so the column is expected to hold text on
            // every row.
            string v = reader.GetString(index);
            t._DBField_Caption = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            return t.Caption;
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            // Null is accepted and stored as a null Caption; any non-string value throws on the
            // cast.
            t.Caption = ((string)(value));
        }
    }
    
    public class BV_BusinessView_FA_BV_BusinessView_Image : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return BV_BusinessView._DBColumn_Image;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            // The blob read is handed to the generator helper with the same reader and ordinal,
            // and its result is stored without copying it here.
            byte[] v = EPO.Database.Sql.Objects.DBObjectGenerator<DatabaseSchema.BV_BusinessView>.GetByteArrayFromDataReader(reader, index);
            t._DBField_Image = v;
        }
        
        public object GetValue(object target) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            // Returns the array held by the entity itself, so a caller changing its bytes changes
            // the entity's data without SetDirty being called.
            return t.Image;
        }
        
        public void SetValue(object target, object value) {
            BV_BusinessView t = ((BV_BusinessView)(target));
            t.Image = ((byte[])(value));
        }
    }
    
    /// <summary>
    /// Concrete General entity with Id, the nullable MeasurementRunTime and Enabled, built like
    /// BV_BusinessView. MeasurementRunTime also raises a second notification for
    /// HasMeasurementRunTime.
    /// </summary>
    [System.Serializable()]
    [EPO.Framework.Objects.ShortTypeNameAttribute("DatabaseSchema.General")]
    public sealed class General : DatabaseSchema.General {
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.General>.FindColumn("General", "Id");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_MeasurementRunTime = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.General>.FindColumn("General", "MeasurementRunTime");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Enabled = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.General>.FindColumn("General", "Enabled");
        
        internal int _DBField_Id;
        
        /// <summary>
        /// Nullable so that a NULL in the table can be held as "no time" instead of a default
        /// DateTime.
        /// </summary>
        internal System.Nullable<System.DateTime> _DBField_MeasurementRunTime;
        
        internal bool _DBField_Enabled;
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override int Id {
            get {
                return this._DBField_Id;
            }
            set {
                if ((this._DBField_Id == value)) {
                }
                else {
                    this._DBField_Id = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Id");
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override System.Nullable<System.DateTime> MeasurementRunTime {
            get {
                return this._DBField_MeasurementRunTime;
            }
            set {
                // Both sides are boxed nullables: two nulls compare equal, and two DateTime values
                // compare by DateTime.Equals, which looks at ticks and not at Kind.
                if (object.Equals(this._DBField_MeasurementRunTime, value)) {
                }
                else {
                    // The base class's HasMeasurementRunTime is sampled before the field changes,
                    // so the second notification fires only when that reading differs after the
                    // assignment, for example when going from null to a time.
                    bool prevHas = base.HasMeasurementRunTime;
                    this._DBField_MeasurementRunTime = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("MeasurementRunTime");
                    if ((prevHas != base.HasMeasurementRunTime)) {
                        this.NotifyPropertyChanged("HasMeasurementRunTime");
                    }
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override bool Enabled {
            get {
                return this._DBField_Enabled;
            }
            set {
                // Same-value writes are skipped, so setting Enabled to its current value leaves
                // the entity clean.
                if ((this._DBField_Enabled == value)) {
                }
                else {
                    this._DBField_Enabled = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Enabled");
                }
            }
        }
        
        /// <summary>
        /// Same dispatch pattern as BV_BusinessView: first matching handle wins, unmatched columns
        /// yield null.
        /// </summary>
        public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c) {
            if (_DBColumn_Id.Equals(c)) {
                return new General_FA_General_Id();
            }
            if (_DBColumn_MeasurementRunTime.Equals(c)) {
                return new General_FA_General_MeasurementRunTime();
            }
            if (_DBColumn_Enabled.Equals(c)) {
                return new General_FA_General_Enabled();
            }
            return null;
        }
    }
    
    public class General_FA_General_Id : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return General._DBColumn_Id;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            General t = ((General)(target));
            int v = reader.GetInt32(index);
            t._DBField_Id = v;
        }
        
        public object GetValue(object target) {
            General t = ((General)(target));
            return t.Id;
        }
        
        public void SetValue(object target, object value) {
            General t = ((General)(target));
            t.Id = ((int)(value));
        }
    }
    
    public class General_FA_General_MeasurementRunTime : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return General._DBColumn_MeasurementRunTime;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            General t = ((General)(target));
            System.Nullable<System.DateTime> v;
            // DBNull becomes an empty nullable, so rows without a run time load as null, not as
            // DateTime.MinValue.
            if (reader.IsDBNull(index)) {
                v = null;
            }
            else {
                v = reader.GetDateTime(index);
            }
            t._DBField_MeasurementRunTime = v;
        }
        
        public object GetValue(object target) {
            General t = ((General)(target));
            // Returns null for no value, otherwise the DateTime itself boxed, so callers never
            // receive a boxed Nullable.
            if ((t.MeasurementRunTime == null)) {
                return null;
            }
            else {
                return t.MeasurementRunTime.Value;
            }
        }
        
        public void SetValue(object target, object value) {
            General t = ((General)(target));
            // Null clears the time through the setter, which may also raise the
            // HasMeasurementRunTime notification.
            if ((value == null)) {
                t.MeasurementRunTime = null;
            }
            else {
                // Unboxes into DateTime?; a boxed DateTime works, while a string such as a
                // formatted date throws instead of being parsed.
                t.MeasurementRunTime = ((System.Nullable<System.DateTime>)(value));
            }
        }
    }
    
    public class General_FA_General_Enabled : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return General._DBColumn_Enabled;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            General t = ((General)(target));
            // Required column: GetBoolean with no DBNull check.
            bool v = reader.GetBoolean(index);
            t._DBField_Enabled = v;
        }
        
        public object GetValue(object target) {
            General t = ((General)(target));
            return t.Enabled;
        }
        
        public void SetValue(object target, object value) {
            General t = ((General)(target));
            // Needs a boxed bool; null or a numeric 0/1 throws on the cast.
            t.Enabled = ((bool)(value));
        }
    }
    
    /// <summary>
    /// Concrete ST_CommonHypervNodes entity with eleven columns. Several properties also raise HasX
    /// notifications, and UpdateAllForeignKeys replaces a provisional Id with the real one reported
    /// by an IDTracer.
    /// </summary>
    [System.Serializable()]
    [EPO.Framework.Objects.ShortTypeNameAttribute("DatabaseSchema.ST_CommonHypervNodes")]
    public sealed class ST_CommonHypervNodes : DatabaseSchema.ST_CommonHypervNodes {
        
        /// <summary>
        /// Eleven static handles, one per column, all resolved by name against the
        /// ST_CommonHypervNodes table when the type is first used.
        /// </summary>
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "Id");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Caption = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "Caption");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Device = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "Device");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Server = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "Server");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_VirtualMachine = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "VirtualMachine");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Warning = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "Warning");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Critical = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "Critical");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Value2Display = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "Value2Display");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_LowerWarning = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "LowerWarning");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_LowerCritical = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "LowerCritical");
        
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_StatusUpdateDelay = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonHypervNodes>.FindColumn("ST_CommonHypervNodes", "StatusUpdateDelay");
        
        /// <summary>
        /// Backing fields that the accessor classes write directly; nullable floats and the
        /// nullable int stand for columns that may be NULL.
        /// </summary>
        internal int _DBField_Id;
        
        internal string _DBField_Caption;
        
        internal string _DBField_Device;
        
        internal string _DBField_Server;
        
        internal string _DBField_VirtualMachine;
        
        internal System.Nullable<float> _DBField_Warning;
        
        internal System.Nullable<float> _DBField_Critical;
        
        internal string _DBField_Value2Display;
        
        internal System.Nullable<float> _DBField_LowerWarning;
        
        internal System.Nullable<float> _DBField_LowerCritical;
        
        internal System.Nullable<int> _DBField_StatusUpdateDelay;
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override int Id {
            get {
                return this._DBField_Id;
            }
            set {
                if ((this._DBField_Id == value)) {
                }
                else {
                    this._DBField_Id = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Id");
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override string Caption {
            get {
                return this._DBField_Caption;
            }
            set {
                // Caption uses the plain pattern: compare, store, mark dirty, notify once.
                if (object.Equals(this._DBField_Caption, value)) {
                }
                else {
                    this._DBField_Caption = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Caption");
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override string Device {
            get {
                return this._DBField_Device;
            }
            set {
                if (object.Equals(this._DBField_Device, value)) {
                }
                else {
                    this._DBField_Device = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Device");
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override string Server {
            get {
                return this._DBField_Server;
            }
            set {
                if (object.Equals(this._DBField_Server, value)) {
                }
                else {
                    // HasServer is read from the base class before and after the assignment. A
                    // second notification goes out only if that reading flips, for example when
                    // Server moves from null to a name, and not when one name replaces another.
                    bool prevHas = base.HasServer;
                    this._DBField_Server = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Server");
                    if ((prevHas != base.HasServer)) {
                        this.NotifyPropertyChanged("HasServer");
                    }
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override string VirtualMachine {
            get {
                return this._DBField_VirtualMachine;
            }
            set {
                if (object.Equals(this._DBField_VirtualMachine, value)) {
                }
                else {
                    // Same before-and-after check for HasVirtualMachine, so listeners bound to it
                    // hear about a change only when its value turns over.
                    bool prevHas = base.HasVirtualMachine;
                    this._DBField_VirtualMachine = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("VirtualMachine");
                    if ((prevHas != base.HasVirtualMachine)) {
                        this.NotifyPropertyChanged("HasVirtualMachine");
                    }
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override System.Nullable<float> Warning {
            get {
                return this._DBField_Warning;
            }
            set {
                // object.Equals on boxed floats uses float.Equals, which treats NaN as equal to
                // NaN, so writing NaN over NaN is ignored, unlike a comparison with ==.
                if (object.Equals(this._DBField_Warning, value)) {
                }
                else {
                    // Going from null to 80 changes the HasWarning reading and adds a HasWarning
                    // notification; going from 80 to 90 notifies only Warning.
                    bool prevHas = base.HasWarning;
                    this._DBField_Warning = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Warning");
                    if ((prevHas != base.HasWarning)) {
                        this.NotifyPropertyChanged("HasWarning");
                    }
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override System.Nullable<float> Critical {
            get {
                return this._DBField_Critical;
            }
            set {
                if (object.Equals(this._DBField_Critical, value)) {
                }
                else {
                    bool prevHas = base.HasCritical;
                    this._DBField_Critical = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Critical");
                    if ((prevHas != base.HasCritical)) {
                        this.NotifyPropertyChanged("HasCritical");
                    }
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override string Value2Display {
            get {
                return this._DBField_Value2Display;
            }
            set {
                // Value2Display has no Has companion, so only one notification is raised.
                if (object.Equals(this._DBField_Value2Display, value)) {
                }
                else {
                    this._DBField_Value2Display = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("Value2Display");
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override System.Nullable<float> LowerWarning {
            get {
                return this._DBField_LowerWarning;
            }
            set {
                if (object.Equals(this._DBField_LowerWarning, value)) {
                }
                else {
                    // The lower thresholds follow the same pattern as Warning and Critical, each
                    // with its own HasLowerX notification.
                    bool prevHas = base.HasLowerWarning;
                    this._DBField_LowerWarning = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("LowerWarning");
                    if ((prevHas != base.HasLowerWarning)) {
                        this.NotifyPropertyChanged("HasLowerWarning");
                    }
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override System.Nullable<float> LowerCritical {
            get {
                return this._DBField_LowerCritical;
            }
            set {
                if (object.Equals(this._DBField_LowerCritical, value)) {
                }
                else {
                    bool prevHas = base.HasLowerCritical;
                    this._DBField_LowerCritical = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("LowerCritical");
                    if ((prevHas != base.HasLowerCritical)) {
                        this.NotifyPropertyChanged("HasLowerCritical");
                    }
                }
            }
        }
        
        [EPO.Framework.Objects.FieldAttribute()]
        public override System.Nullable<int> StatusUpdateDelay {
            get {
                return this._DBField_StatusUpdateDelay;
            }
            set {
                // Nullable int compared by value: setting 30 over 30 does nothing, while 30 over
                // null marks the entity dirty and may also notify HasStatusUpdateDelay.
                if (object.Equals(this._DBField_StatusUpdateDelay, value)) {
                }
                else {
                    bool prevHas = base.HasStatusUpdateDelay;
                    this._DBField_StatusUpdateDelay = value;
                    this.SetDirty();
                    this.NotifyPropertyChanged("StatusUpdateDelay");
                    if ((prevHas != base.HasStatusUpdateDelay)) {
                        this.NotifyPropertyChanged("HasStatusUpdateDelay");
                    }
                }
            }
        }
        
        /// <summary>
        /// Tests all eleven handles in declaration order and returns a fresh accessor for the first
        /// match; only the Id accessor class appears in this file, and unmatched columns yield
        /// null.
        /// </summary>
        public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c) {
            if (_DBColumn_Id.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Id();
            }
            if (_DBColumn_Caption.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Caption();
            }
            if (_DBColumn_Device.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Device();
            }
            if (_DBColumn_Server.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Server();
            }
            if (_DBColumn_VirtualMachine.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_VirtualMachine();
            }
            if (_DBColumn_Warning.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Warning();
            }
            if (_DBColumn_Critical.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Critical();
            }
            if (_DBColumn_Value2Display.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Value2Display();
            }
            if (_DBColumn_LowerWarning.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_LowerWarning();
            }
            if (_DBColumn_LowerCritical.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_LowerCritical();
            }
            if (_DBColumn_StatusUpdateDelay.Equals(c)) {
                return new ST_CommonHypervNodes_FA_ST_CommonHypervNodes_StatusUpdateDelay();
            }
            return null;
        }
        
        /// <summary>
        /// Runs the base update first, then fixes this entity's own Id. The result is true only if
        /// the base reported success and the Id, when provisional, could be resolved.
        /// </summary>
        public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer) {
            bool v = base.UpdateAllForeignKeys(idTracer);
            // Placeholder for the out parameter; its default 0 is never used, because
            // IsRealIdKnown assigns it before Id is read from it.
            int newtr_id = default(int);
            // The current Id is captured before any change, because the tracer is asked about the
            // old value.
            int oldtr_id = this.Id;
            // Only Ids that IDTracer.IsFakeId marks as provisional are looked up; a real Id is
            // left untouched and the base result is returned.
            if (EPO.Interfaces.Database.IDTracer.IsFakeId(oldtr_id)) {
                if (idTracer.IsRealIdKnown(oldtr_id, out newtr_id)) {
                    // Assigned through the Id property, so the entity is marked dirty and notifies
                    // "Id". For example, a provisional Id that the tracer maps to 42 becomes 42.
                    this.Id = newtr_id;
                }
                else {
                    // An unresolved provisional Id keeps its value and forces a false result,
                    // telling the caller that this entity's keys are not yet complete.
                    v = false;
                }
            }
            return v;
        }
    }
    
    /// <summary>
    /// Accessor for ST_CommonHypervNodes.Id, built like the other Id accessors: it loads into the
    /// field and writes through the property.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Id : EPO.Database.Sql.Objects.IDBColumnAccess {
        
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                return ST_CommonHypervNodes._DBColumn_Id;
            }
        }
        
        public void FromReader(object target, System.Data.IDataReader reader, int index) {
            ST_CommonHypervNodes t = ((ST_CommonHypervNodes)(target));
            int v = reader.GetInt32(index);
            // Stored directly, so loading never goes through the Id setter and never marks a
            // freshly read row dirty.
            t._DBField_Id = v;
        }
        
        public object GetValue(object target) {
            ST_CommonHypervNodes t = ((ST_CommonHypervNodes)(target));
            return t.Id;
        }
        
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes t = ((ST_CommonHypervNodes)(target));
            // Goes through the Id setter, so a changed Id marks the entity dirty; the value must
            // be a boxed int.
            t.Id = ((int)(value));
        }
    }
}
