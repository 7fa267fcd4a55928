/*
 * Maps one row of the ST_AutoFolderNodes table onto a persistent object and gives the framework an
 * accessor for each column. The sealed class keeps each column in an internal backing field behind
 * an overriding property. Each property setter marks the object dirty and raises change
 * notification only when the value actually differs. GetColumnAccess hands out a small accessor
 * object per column. When loading, those accessors fill the backing fields straight from an
 * IDataReader; when values are read or written by column, they go through the properties.
 * UpdateAllForeignKeys swaps a temporary Id for its real one once an IDTracer knows the mapping.
 */
using DatabaseSchema;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using System.Data;
using System.Text;
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// Sealed concrete row type: each column property overrides its counterpart in
    /// DatabaseSchema.ST_AutoFolderNodes and stores into the matching _DBField_ field declared at
    /// the bottom of the class.
    /// </summary>
    [System.Serializable]
    [ShortTypeNameAttribute("DatabaseSchema.ST_AutoFolderNodes")]
    public sealed class ST_AutoFolderNodes : DatabaseSchema.ST_AutoFolderNodes
    {
        /// <summary>
        /// Every setter here follows one pattern: compare, store, SetDirty, then
        /// NotifyPropertyChanged with the property name. Assigning the value already held does
        /// nothing, so setting Id = 5 on a node whose Id is 5 neither dirties it nor raises an
        /// event.
        /// </summary>
        [FieldAttribute]
        public override int Id
        {
            get { return _DBField_Id; }
            set
            { if (_DBField_Id != value) { _DBField_Id = value; SetDirty(); NotifyPropertyChanged("Id"); } }
        }
        /// <summary>
        /// object.Equals compares string content and accepts null on either side, so replacing "A"
        /// with another string instance holding "A" is not a change, while null to "" is.
        /// </summary>
        [FieldAttribute]
        public override string Caption
        {
            get { return _DBField_Caption; }
            set
            { if (!object.Equals(_DBField_Caption, value)) { _DBField_Caption = value; SetDirty(); NotifyPropertyChanged("Caption"); } }
        }
        [FieldAttribute]
        public override bool PropagateBest
        {
            get { return _DBField_PropagateBest; }
            set
            { if (_DBField_PropagateBest != value) { _DBField_PropagateBest = value; SetDirty(); NotifyPropertyChanged("PropagateBest"); } }
        }
        [FieldAttribute]
        public override bool AutoAdd
        {
            get { return _DBField_AutoAdd; }
            set
            { if (_DBField_AutoAdd != value) { _DBField_AutoAdd = value; SetDirty(); NotifyPropertyChanged("AutoAdd"); } }
        }
        [FieldAttribute]
        public override string ProbeType
        {
            get { return _DBField_ProbeType; }
            set
            { if (!object.Equals(_DBField_ProbeType, value)) { _DBField_ProbeType = value; SetDirty(); NotifyPropertyChanged("ProbeType"); } }
        }
        /// <summary>
        /// Besides the usual change handling, this setter keeps HasDevice listeners in step, since
        /// HasDevice is a separate property whose result can shift when Device changes.
        /// </summary>
        [FieldAttribute]
        public override string Device
        {
            get { return _DBField_Device; }
            set
            {
                if (!object.Equals(_DBField_Device, value))
                {
                    // HasDevice is read before the field is overwritten; comparing it with
                    // HasDevice after the write decides whether a second notification is needed.
                    bool Device_was_null_or_empty = HasDevice;
                    _DBField_Device = value;
                    SetDirty();
                    NotifyPropertyChanged("Device");
                    // HasDevice is announced only when its result before and after the assignment
                    // differ; otherwise only the Device event is raised.
                    if (Device_was_null_or_empty != HasDevice)
                        NotifyPropertyChanged("HasDevice");
                }
            }
        }
        /// <summary>
        /// Resolves a column descriptor to a fresh accessor by testing it against each cached
        /// column in turn with Equals, so the first match wins and a new accessor is created on
        /// every call. A column that matches none of the six yields null, and callers must handle
        /// that.
        /// </summary>
        public override IDBColumnAccess GetColumnAccess(Column c)
        {
            if(_DBColumn_Id.Equals(c))
            {
                return new ST_AutoFolderNodes_FA_ST_AutoFolderNodes_Id();
            }
            if(_DBColumn_Caption.Equals(c))
            {
                return new ST_AutoFolderNodes_FA_ST_AutoFolderNodes_Caption();
            }
            if(_DBColumn_PropagateBest.Equals(c))
            {
                return new ST_AutoFolderNodes_FA_ST_AutoFolderNodes_PropagateBest();
            }
            if(_DBColumn_AutoAdd.Equals(c))
            {
                return new ST_AutoFolderNodes_FA_ST_AutoFolderNodes_AutoAdd();
            }
            if(_DBColumn_ProbeType.Equals(c))
            {
                return new ST_AutoFolderNodes_FA_ST_AutoFolderNodes_ProbeType();
            }
            if(_DBColumn_Device.Equals(c))
            {
                return new ST_AutoFolderNodes_FA_ST_AutoFolderNodes_Device();
            }
            return null;
        }
        /// <summary>
        /// Replaces a temporary Id with its real one after the base class has handled its own keys.
        /// The result is true only if the base reported success and Id was either not temporary or
        /// had a known real value.
        /// </summary>
        public override bool UpdateAllForeignKeys(IDTracer idTracer)
        {
            // The base call runs first and its result seeds allResolved, so a failure reported
            // there is never turned back into success below.
            bool allResolved = base.UpdateAllForeignKeys(idTracer);
            {
                int mapped;
                int oldId = Id;
                // Only Ids that IDTracer.IsFakeId flags are touched; an Id that is already real
                // passes through unchanged and does not affect the result.
                if (IDTracer.IsFakeId(oldId))
                {
                    // The mapped value is assigned through the Id property, so it marks the object
                    // dirty and raises the Id notification. With no mapping known yet, Id keeps
                    // its temporary value and false is returned so the caller can tell resolution
                    // is incomplete.
                    if (idTracer.IsRealIdKnown(oldId, out mapped))
                        Id = mapped;
                    else
                        allResolved = false;
                }
            }
            return allResolved;
        }
        /// <summary>
        /// Column descriptors are looked up once, when the type is initialized, by table and column
        /// name. GetColumnAccess compares against these, and each accessor's Column property
        /// returns them.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_AutoFolderNodes>.FindColumn("ST_AutoFolderNodes","Id");
        internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_AutoFolderNodes>.FindColumn("ST_AutoFolderNodes","Caption");
        internal static ExtendedColumn _DBColumn_PropagateBest = DBObject<DatabaseSchema.ST_AutoFolderNodes>.FindColumn("ST_AutoFolderNodes","PropagateBest");
        internal static ExtendedColumn _DBColumn_AutoAdd = DBObject<DatabaseSchema.ST_AutoFolderNodes>.FindColumn("ST_AutoFolderNodes","AutoAdd");
        internal static ExtendedColumn _DBColumn_ProbeType = DBObject<DatabaseSchema.ST_AutoFolderNodes>.FindColumn("ST_AutoFolderNodes","ProbeType");
        internal static ExtendedColumn _DBColumn_Device = DBObject<DatabaseSchema.ST_AutoFolderNodes>.FindColumn("ST_AutoFolderNodes","Device");
        /// <summary>
        /// Backing fields are internal so the accessor classes below can write them during loading
        /// without going through the setters.
        /// </summary>
        internal int _DBField_Id;
        internal string _DBField_Caption;
        internal bool _DBField_PropagateBest;
        internal bool _DBField_AutoAdd;
        internal string _DBField_ProbeType;
        internal string _DBField_Device;
    }
    /// <summary>
    /// Accessor for the Id column. Like the other accessors it holds no state and casts the target
    /// to ST_AutoFolderNodes, so passing any other type throws InvalidCastException.
    /// </summary>
    public class ST_AutoFolderNodes_FA_ST_AutoFolderNodes_Id : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_AutoFolderNodes._DBColumn_Id;
            }
        }
        /// <summary>
        /// Loading writes the field directly, so a freshly read row is not marked dirty and raises
        /// no notifications.
        /// </summary>
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            int value;
            {
                value = reader.GetInt32(index);
            }
            node._DBField_Id = value;
        }
        public object GetValue( object target )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            return node.Id;
        }
        /// <summary>
        /// Goes through the Id property, so the usual change test, SetDirty and notification apply;
        /// the unboxing cast requires a boxed int, and a boxed long or null throws.
        /// </summary>
        public void SetValue( object target, object value )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            node.Id = (int)value;
        }
    }
    public class ST_AutoFolderNodes_FA_ST_AutoFolderNodes_Caption : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_AutoFolderNodes._DBColumn_Caption;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            string value;
            {
                value = reader.GetString(index);
            }
            node._DBField_Caption = value;
        }
        public object GetValue( object target )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            return node.Caption;
        }
        public void SetValue( object target, object value )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            node.Caption = (string)value;
        }
    }
    public class ST_AutoFolderNodes_FA_ST_AutoFolderNodes_PropagateBest : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_AutoFolderNodes._DBColumn_PropagateBest;
            }
        }
        /// <summary>
        /// Same direct field load as the other columns, read with GetBoolean, so the flag arrives
        /// without dirtying the node.
        /// </summary>
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            bool value;
            {
                value = reader.GetBoolean(index);
            }
            node._DBField_PropagateBest = value;
        }
        public object GetValue( object target )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            return node.PropagateBest;
        }
        public void SetValue( object target, object value )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            node.PropagateBest = (bool)value;
        }
    }
    public class ST_AutoFolderNodes_FA_ST_AutoFolderNodes_AutoAdd : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_AutoFolderNodes._DBColumn_AutoAdd;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            bool value;
            {
                value = reader.GetBoolean(index);
            }
            node._DBField_AutoAdd = value;
        }
        public object GetValue( object target )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            return node.AutoAdd;
        }
        public void SetValue( object target, object value )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            node.AutoAdd = (bool)value;
        }
    }
    public class ST_AutoFolderNodes_FA_ST_AutoFolderNodes_ProbeType : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_AutoFolderNodes._DBColumn_ProbeType;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            string value;
            {
                value = reader.GetString(index);
            }
            node._DBField_ProbeType = value;
        }
        public object GetValue( object target )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            return node.ProbeType;
        }
        public void SetValue( object target, object value )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            node.ProbeType = (string)value;
        }
    }
    /// <summary>
    /// Accessor for the Device column, the one string column here whose loader accepts database
    /// NULL.
    /// </summary>
    public class ST_AutoFolderNodes_FA_ST_AutoFolderNodes_Device : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_AutoFolderNodes._DBColumn_Device;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            string value;
            // A database NULL is stored as a null string instead of being read with GetString.
            if (reader.IsDBNull(index))
                value = null;
            else
            {
                value = reader.GetString(index);
            }
            // Direct field write: on load, neither Device nor HasDevice listeners are notified.
            node._DBField_Device = value;
        }
        public object GetValue( object target )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            return node.Device;
        }
        public void SetValue( object target, object value )
        {
            ST_AutoFolderNodes node = (ST_AutoFolderNodes)target;
            // A null value casts to a null string and clears Device through the setter, which can
            // also raise HasDevice.
            node.Device = (string)value;
        }
    }
}
