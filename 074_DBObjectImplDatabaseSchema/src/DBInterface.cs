/*
 * Maps rows of the ST_HardwareNodes table onto a typed object and back. The sealed class stores
 * each column in an internal backing field. Each property setter ignores a value equal to the
 * current one; otherwise it stores the value, marks the object dirty and raises a change
 * notification, and some setters also raise one for a matching Has* property. GetColumnAccess
 * hands out one small accessor object per column. Those accessors load reader values straight into
 * the backing fields, so loading skips dirty marking, while their GetValue and SetValue go through
 * the properties. UpdateAllForeignKeys swaps a fake Id for a real one once an IDTracer knows it.
 */
using System;
using EPO.Framework.Objects;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using System.Data;

namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// Concrete row class that overrides every column property of the base
    /// DatabaseSchema.ST_HardwareNodes. It pairs each property with a static column descriptor and
    /// an internal field, so the accessor classes below can reach the same storage.
    /// </summary>
    [Serializable]
    [ShortTypeName("DatabaseSchema.ST_HardwareNodes")]
    public sealed class ST_HardwareNodes : DatabaseSchema.ST_HardwareNodes
    {
        /// <summary>
        /// Each static column descriptor is resolved once, when the type is initialised, by table
        /// and column name. Every instance shares it, and both GetColumnAccess and the accessor
        /// classes' Column property use it to tie a column to its field.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "Id");
        /// <summary>
        /// Internal rather than private so that the accessor classes in this assembly can write it
        /// directly while loading, without running the setter.
        /// </summary>
        internal int _DBField_Id;
        
        [FieldAttribute()]
        public override int Id
        {
            get
            {
                return _DBField_Id;
            }
            set
            {
                // An unchanged value returns early, so assigning the same Id again neither marks
                // the object dirty nor raises a notification.
                if (_DBField_Id == value)
                {
                }
                else
                {
                    // Stores the value first, then marks the object dirty, then notifies.
                    // Listeners that read Id inside the notification therefore already see the new
                    // value.
                    _DBField_Id = value;
                    this.SetDirty();
                    NotifyPropertyChanged("Id");
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "Caption");
        internal string _DBField_Caption;
        
        [FieldAttribute()]
        public override string Caption
        {
            get
            {
                return _DBField_Caption;
            }
            set
            {
                // object.Equals counts two nulls as equal, but null and an empty string as
                // different. Replacing a null Caption with "" therefore marks the object dirty and
                // raises the notification.
                if (object.Equals(_DBField_Caption, value))
                {
                }
                else
                {
                    // Same store, dirty and notify order as the other setters, so change listeners
                    // read the updated Caption.
                    _DBField_Caption = value;
                    this.SetDirty();
                    NotifyPropertyChanged("Caption");
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_Display = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "Display");
        internal string _DBField_Display;
        
        [FieldAttribute()]
        public override string Display
        {
            get
            {
                return _DBField_Display;
            }
            set
            {
                // Comparison is ordinal string equality through object.Equals, so "abc" and "ABC"
                // count as a change.
                if (object.Equals(_DBField_Display, value))
                {
                }
                else
                {
                    _DBField_Display = value;
                    this.SetDirty();
                    NotifyPropertyChanged("Display");
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_Server = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "Server");
        internal string _DBField_Server;
        
        [FieldAttribute()]
        public override string Server
        {
            get
            {
                return _DBField_Server;
            }
            set
            {
                // Skipping equal values keeps reloading or re-applying the same Server from
                // dirtying the object.
                if (object.Equals(_DBField_Server, value))
                {
                }
                else
                {
                    _DBField_Server = value;
                    this.SetDirty();
                    NotifyPropertyChanged("Server");
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_HardwareHost = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "HardwareHost");
        internal string _DBField_HardwareHost;
        
        [FieldAttribute()]
        public override string HardwareHost
        {
            get
            {
                return _DBField_HardwareHost;
            }
            set
            {
                // Same no-op-on-equal rule as the other string setters, with null allowed on
                // either side.
                if (object.Equals(_DBField_HardwareHost, value))
                {
                }
                else
                {
                    _DBField_HardwareHost = value;
                    this.SetDirty();
                    NotifyPropertyChanged("HardwareHost");
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_Counter = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "Counter");
        internal string _DBField_Counter;
        
        [FieldAttribute()]
        public override string Counter
        {
            get
            {
                return _DBField_Counter;
            }
            set
            {
                // Counter is held as a string, so "5" and "05" differ and a change between them
                // marks the object dirty.
                if (object.Equals(_DBField_Counter, value))
                {
                }
                else
                {
                    _DBField_Counter = value;
                    this.SetDirty();
                    NotifyPropertyChanged("Counter");
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_Units = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "Units");
        internal string _DBField_Units;
        
        [FieldAttribute()]
        public override string Units
        {
            get
            {
                return _DBField_Units;
            }
            set
            {
                // When the new Units equals the current one, nothing runs, including the HasUnits
                // check below.
                if (object.Equals(_DBField_Units, value))
                {
                }
                else
                {
                    // HasUnits is read before the field changes so it can be compared with its
                    // value afterwards. It comes from the base type.
                    bool hadUnits = this.HasUnits;
                    _DBField_Units = value;
                    this.SetDirty();
                    NotifyPropertyChanged("Units");
                    // HasUnits is raised only when its result flips. If it goes from false to
                    // true, listeners get Units and then HasUnits; if it stays the same, they get
                    // Units alone.
                    if ((this.HasUnits == hadUnits))
                    {
                    }
                    else
                    {
                        NotifyPropertyChanged("HasUnits");
                    }
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_MessageType = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "MessageType");
        internal string _DBField_MessageType;
        
        [FieldAttribute()]
        public override string MessageType
        {
            get
            {
                return _DBField_MessageType;
            }
            set
            {
                // MessageType follows the plain pattern with no derived Has* notification.
                if (object.Equals(_DBField_MessageType, value))
                {
                }
                else
                {
                    _DBField_MessageType = value;
                    this.SetDirty();
                    NotifyPropertyChanged("MessageType");
                }
            }
        }
        
        /// <summary>
        /// Nullable float column; null in the field stands for no value.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Warning = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "Warning");
        internal Nullable<float> _DBField_Warning;
        
        [FieldAttribute()]
        public override Nullable<float> Warning
        {
            get
            {
                return _DBField_Warning;
            }
            set
            {
                // object.Equals on two nullable floats boxes them. Two nulls are equal, and
                // float.Equals treats NaN as equal to NaN, so setting NaN over a stored NaN does
                // nothing.
                if (object.Equals(_DBField_Warning, value))
                {
                }
                else
                {
                    // HasWarning is captured before the assignment so a change in it can be
                    // detected after the new value is stored.
                    bool hadWarning = this.HasWarning;
                    _DBField_Warning = value;
                    this.SetDirty();
                    NotifyPropertyChanged("Warning");
                    // HasWarning is raised only on a flip. With Warning going from 80 to 90 it may
                    // stay the same and raise nothing extra; with Warning going from null to 80 it
                    // may flip and be raised.
                    if ((this.HasWarning == hadWarning))
                    {
                    }
                    else
                    {
                        NotifyPropertyChanged("HasWarning");
                    }
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_Critical = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "Critical");
        internal Nullable<float> _DBField_Critical;
        
        [FieldAttribute()]
        public override Nullable<float> Critical
        {
            get
            {
                return _DBField_Critical;
            }
            set
            {
                // Same equality shortcut as Warning, including the NaN-equals-NaN case of
                // float.Equals.
                if (object.Equals(_DBField_Critical, value))
                {
                }
                else
                {
                    // The HasCritical snapshot must come before the field write, or the comparison
                    // below would always see the new value twice.
                    bool hadCritical = this.HasCritical;
                    _DBField_Critical = value;
                    this.SetDirty();
                    NotifyPropertyChanged("Critical");
                    if ((this.HasCritical == hadCritical))
                    {
                    }
                    else
                    {
                        NotifyPropertyChanged("HasCritical");
                    }
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_LowerWarning = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "LowerWarning");
        internal Nullable<float> _DBField_LowerWarning;
        
        [FieldAttribute()]
        public override Nullable<float> LowerWarning
        {
            get
            {
                return _DBField_LowerWarning;
            }
            set
            {
                // The LowerWarning setter mirrors the Warning setter: skip if equal, else store,
                // mark dirty, notify, and notify HasLowerWarning on a flip.
                if (object.Equals(_DBField_LowerWarning, value))
                {
                }
                else
                {
                    // Snapshot of HasLowerWarning taken before the store so its flip can be
                    // detected.
                    bool hadLowerWarning = this.HasLowerWarning;
                    _DBField_LowerWarning = value;
                    this.SetDirty();
                    NotifyPropertyChanged("LowerWarning");
                    if ((this.HasLowerWarning == hadLowerWarning))
                    {
                    }
                    else
                    {
                        NotifyPropertyChanged("HasLowerWarning");
                    }
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_LowerCritical = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "LowerCritical");
        internal Nullable<float> _DBField_LowerCritical;
        
        [FieldAttribute()]
        public override Nullable<float> LowerCritical
        {
            get
            {
                return _DBField_LowerCritical;
            }
            set
            {
                if (object.Equals(_DBField_LowerCritical, value))
                {
                }
                else
                {
                    // HasLowerCritical is compared before and after the write, so its notification
                    // follows the LowerCritical one and fires only when the value flips.
                    bool hadLowerCritical = this.HasLowerCritical;
                    _DBField_LowerCritical = value;
                    this.SetDirty();
                    NotifyPropertyChanged("LowerCritical");
                    if ((this.HasLowerCritical == hadLowerCritical))
                    {
                    }
                    else
                    {
                        NotifyPropertyChanged("HasLowerCritical");
                    }
                }
            }
        }
        
        internal static ExtendedColumn _DBColumn_StatusUpdateDelay = DBObject<DatabaseSchema.ST_HardwareNodes>.FindColumn("ST_HardwareNodes", "StatusUpdateDelay");
        /// <summary>
        /// Nullable int column; the only nullable integer field on the type.
        /// </summary>
        internal Nullable<int> _DBField_StatusUpdateDelay;
        
        [FieldAttribute()]
        public override Nullable<int> StatusUpdateDelay
        {
            get
            {
                return _DBField_StatusUpdateDelay;
            }
            set
            {
                // Boxed comparison of nullable ints: null against 0 is a change, 0 against 0 is
                // not.
                if (object.Equals(_DBField_StatusUpdateDelay, value))
                {
                }
                else
                {
                    // HasStatusUpdateDelay is read before the write for the same flip check as the
                    // other nullable columns.
                    bool hadStatusUpdateDelay = this.HasStatusUpdateDelay;
                    _DBField_StatusUpdateDelay = value;
                    this.SetDirty();
                    NotifyPropertyChanged("StatusUpdateDelay");
                    if ((this.HasStatusUpdateDelay == hadStatusUpdateDelay))
                    {
                    }
                    else
                    {
                        NotifyPropertyChanged("HasStatusUpdateDelay");
                    }
                }
            }
        }
        
        /// <summary>
        /// Walks the static descriptors in a fixed order and returns a new accessor for the first
        /// one equal to c. A fresh object is built on every call, so callers can hold or drop
        /// accessors freely.
        /// </summary>
        public override IDBColumnAccess GetColumnAccess(Column c)
        {
            if (_DBColumn_Id.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_Id();
            }
            else if (_DBColumn_Caption.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_Caption();
            }
            else if (_DBColumn_Display.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_Display();
            }
            else if (_DBColumn_Server.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_Server();
            }
            else if (_DBColumn_HardwareHost.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_HardwareHost();
            }
            else if (_DBColumn_Counter.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_Counter();
            }
            else if (_DBColumn_Units.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_Units();
            }
            else if (_DBColumn_MessageType.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_MessageType();
            }
            else if (_DBColumn_Warning.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_Warning();
            }
            else if (_DBColumn_Critical.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_Critical();
            }
            else if (_DBColumn_LowerWarning.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_LowerWarning();
            }
            else if (_DBColumn_LowerCritical.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_LowerCritical();
            }
            else if (_DBColumn_StatusUpdateDelay.Equals(c))
            {
                return new Impl_DatabaseSchema.ST_HardwareNodes_FA_ST_HardwareNodes_StatusUpdateDelay();
            }
            // A column that matches none of the thirteen descriptors, such as one from another
            // table, yields null, so callers must handle a missing accessor.
            return null;
        }
        
        /// <summary>
        /// Resolves this row's own Id after the base has resolved its keys. The result starts as
        /// the base's answer and can only be turned false here, never back to true.
        /// </summary>
        public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
        {
            bool res = base.UpdateAllForeignKeys(idTracer);
            // Receives the real id from IsRealIdKnown through its out parameter.
            int obj;
            
            {
                // Id is read once into a local so the same value is checked and looked up.
                int fakeId = Id;
                // Ids that are not fake are left untouched and do not affect the result.
                if(EPO.Interfaces.Database.IDTracer.IsFakeId(fakeId)) {
                    // When the tracer knows the real id, it is assigned through the Id property,
                    // so the object becomes dirty and Id is notified. When it is not known, Id
                    // keeps its fake value and the method reports false.
                    if(idTracer.IsRealIdKnown(fakeId, out obj))
                        Id = obj;
                    else
                        res = false;
                }
            }
            
            // For example, if the base returns true and Id is fake with no known real id, the
            // result is false. If the base returns false, the result stays false even when Id is
            // resolved here.
            return res;
        }
    }

    /// <summary>
    /// Column accessor for Id. Like every accessor class below, it casts the target object to
    /// Impl_DatabaseSchema.ST_HardwareNodes, so passing any other type throws InvalidCastException.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_Id : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_Id;
            }
        }
        
        /// <summary>
        /// Writes the backing field directly, so loading a row neither marks the object dirty nor
        /// raises notifications. The value is read with GetInt32 and no DBNull check.
        /// </summary>
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            System.Int32 value = reader.GetInt32(index);
            node._DBField_Id = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Returns the int boxed as object.
            return node.Id;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Unboxing requires a boxed Int32: a boxed long or short throws InvalidCastException.
            // The write goes through the property, so dirty tracking and notification apply.
            node.Id = ((System.Int32)(value));
        }
    }

    /// <summary>
    /// Column accessor for Caption, following the same load, read and write pattern as the Id
    /// accessor.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_Caption : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_Caption;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            System.String value = reader.GetString(index);
            // Direct field write during loading; the value comes from GetString with no DBNull
            // check.
            node._DBField_Caption = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            return node.Caption;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // A null value casts to a null string and is stored through the property; a non-string
            // value throws InvalidCastException.
            node.Caption = ((System.String)(value));
        }
    }

    /// <summary>
    /// Column accessor for Display.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_Display : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_Display;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            System.String value = reader.GetString(index);
            // Loading skips the Display setter, so it causes no dirty flag or notification.
            node._DBField_Display = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            return node.Display;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Assignment through the property means an equal value is a no-op here too.
            node.Display = ((System.String)(value));
        }
    }

    /// <summary>
    /// Column accessor for Server.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_Server : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_Server;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            System.String value = reader.GetString(index);
            // Stores the reader's string straight into the field without the setter's equality
            // check.
            node._DBField_Server = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            return node.Server;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Setting through the property marks the row dirty only when the string actually
            // differs.
            node.Server = ((System.String)(value));
        }
    }

    /// <summary>
    /// Column accessor for HardwareHost.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_HardwareHost : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_HardwareHost;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            System.String value = reader.GetString(index);
            // Direct field write keeps a freshly loaded row clean.
            node._DBField_HardwareHost = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            return node.HardwareHost;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            node.HardwareHost = ((System.String)(value));
        }
    }

    /// <summary>
    /// Column accessor for Counter, read and written as a string.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_Counter : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_Counter;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Read with GetString, so Counter is taken as text rather than as a number.
            System.String value = reader.GetString(index);
            node._DBField_Counter = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            return node.Counter;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // The value must already be a string; a boxed int throws InvalidCastException.
            node.Counter = ((System.String)(value));
        }
    }

    /// <summary>
    /// Column accessor for Units; it is the only string accessor that checks for database null.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_Units : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_Units;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            System.String value;
            // A database null becomes a C# null, so the field holds null rather than a DBNull
            // value.
            if(reader.IsDBNull(index))
                value = null;
            else
                value = reader.GetString(index);
            // The direct write bypasses the setter, so no Units or HasUnits notification fires
            // while loading.
            node._DBField_Units = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            return node.Units;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Goes through the Units setter, so a change can also raise HasUnits when that derived
            // value flips.
            node.Units = ((System.String)(value));
        }
    }

    /// <summary>
    /// Column accessor for MessageType.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_MessageType : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_MessageType;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            System.String value = reader.GetString(index);
            // GetString result is stored in the field without notification.
            node._DBField_MessageType = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            return node.MessageType;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Uses the property so the object is marked dirty on a real change.
            node.MessageType = ((System.String)(value));
        }
    }

    /// <summary>
    /// Column accessor for the nullable float Warning column.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_Warning : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_Warning;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            Nullable<System.Single> value;
            // A database null becomes an empty nullable, which is the state the nullable columns
            // use for no value.
            if(reader.IsDBNull(index))
                value = null;
            else
            {
                // GetFloat reads a 32-bit float, matching the field's Single type.
                System.Single number = reader.GetFloat(index);
                value = new Nullable<System.Single>(number);
            }
            // Direct field write, so loading leaves the row clean and raises no HasWarning
            // notification.
            node._DBField_Warning = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Returns null or the float boxed as Single, which is the same result that boxing the
            // nullable itself would give.
            if((node.Warning == null))
                return null;
            else
                return node.Warning.Value;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // A null clears Warning. Otherwise the value is unboxed as a nullable float: a boxed
            // 2.5f works, while a boxed 2.5 double throws InvalidCastException.
            if((value == null))
                node.Warning = null;
            else
                node.Warning = ((System.Nullable<System.Single> )value);
        }
    }

    /// <summary>
    /// Column accessor for Critical, following the same null handling as the Warning accessor.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_Critical : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_Critical;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            Nullable<System.Single> value;
            // DBNull maps to an empty nullable instead of a default of 0.
            if(reader.IsDBNull(index))
                value = null;
            else
            {
                System.Single number = reader.GetFloat(index);
                value = new Nullable<System.Single>(number);
            }
            // Loaded straight into the field; the HasCritical snapshot logic runs only through the
            // setter.
            node._DBField_Critical = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // GetValue returns either null or a boxed Single, never a boxed nullable.
            if((node.Critical == null))
                return null;
            else
                return node.Critical.Value;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // The unboxing cast accepts a boxed Single; any other numeric box throws.
            if((value == null))
                node.Critical = null;
            else
                node.Critical = ((System.Nullable<System.Single> )value);
        }
    }

    /// <summary>
    /// Column accessor for LowerWarning.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_LowerWarning : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_LowerWarning;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            Nullable<System.Single> value;
            // A database null is kept as an empty nullable float.
            if(reader.IsDBNull(index))
                value = null;
            else
            {
                System.Single number = reader.GetFloat(index);
                value = new Nullable<System.Single>(number);
            }
            // Direct field write with no dirty mark.
            node._DBField_LowerWarning = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Returns null or the plain float value.
            if((node.LowerWarning == null))
                return null;
            else
                return node.LowerWarning.Value;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Assigning through the property raises LowerWarning and, on a flip, HasLowerWarning.
            if((value == null))
                node.LowerWarning = null;
            else
                node.LowerWarning = ((System.Nullable<System.Single> )value);
        }
    }

    /// <summary>
    /// Column accessor for LowerCritical.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_LowerCritical : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_LowerCritical;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            Nullable<System.Single> value;
            // IsDBNull is checked before GetFloat, so database nulls load as an empty nullable.
            if(reader.IsDBNull(index))
                value = null;
            else
            {
                System.Single number = reader.GetFloat(index);
                value = new Nullable<System.Single>(number);
            }
            // Field written directly while loading.
            node._DBField_LowerCritical = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Null stays null and a present value is returned as a Single.
            if((node.LowerCritical == null))
                return null;
            else
                return node.LowerCritical.Value;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // The setter path applies the equality shortcut, so assigning the current value
            // changes nothing.
            if((value == null))
                node.LowerCritical = null;
            else
                node.LowerCritical = ((System.Nullable<System.Single> )value);
        }
    }

    /// <summary>
    /// Column accessor for the nullable int StatusUpdateDelay column.
    /// </summary>
    public class ST_HardwareNodes_FA_ST_HardwareNodes_StatusUpdateDelay : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_HardwareNodes._DBColumn_StatusUpdateDelay;
            }
        }
        
        public void FromReader(object target, IDataReader reader, int index)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            Nullable<System.Int32> value;
            // DBNull becomes an empty nullable int rather than 0.
            if(reader.IsDBNull(index))
                value = null;
            else
            {
                // GetInt32 reads the value as a 32-bit integer.
                System.Int32 number = reader.GetInt32(index);
                value = new Nullable<System.Int32>(number);
            }
            // Stored without running the setter, so HasStatusUpdateDelay is not notified during
            // loading.
            node._DBField_StatusUpdateDelay = value;
        }
        
        public object GetValue(object target)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // Returns null or a boxed Int32.
            if((node.StatusUpdateDelay == null))
                return null;
            else
                return node.StatusUpdateDelay.Value;
        }
        
        public void SetValue(object target, object value)
        {
            Impl_DatabaseSchema.ST_HardwareNodes node = ((Impl_DatabaseSchema.ST_HardwareNodes)(target));
            // A null clears the delay. Otherwise the value must be a boxed Int32: a boxed long
            // such as 5L throws InvalidCastException.
            if((value == null))
                node.StatusUpdateDelay = null;
            else
                node.StatusUpdateDelay = ((System.Nullable<System.Int32> )value);
        }
    }
}
