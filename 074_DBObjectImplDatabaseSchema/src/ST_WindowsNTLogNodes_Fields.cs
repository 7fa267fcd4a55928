/*
 * Defines the concrete ST_WindowsNTLogNodes data object and the per-column accessors that load and
 * expose its five columns. Static column descriptors are resolved once by table and column name,
 * and GetColumnAccess maps a descriptor to a fresh accessor instance. Loading goes through the
 * accessors' FromReader, which fills the backing fields directly. Changes go through the
 * properties, which mark the object dirty and raise change notifications. UpdateAllForeignKeys
 * swaps a temporary Id for its real value once an IDTracer knows it.
 */
using System;
using System.Data;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;

namespace DBObject.Impl_DatabaseSchema
{
    #region Implementation Classes

    /// <summary>
    /// Sealed implementation of DatabaseSchema.ST_WindowsNTLogNodes. It overrides the base
    /// properties with field storage and change tracking, and supplies the column lookup.
    /// </summary>
    [Serializable]
    [ShortTypeName("DatabaseSchema.ST_WindowsNTLogNodes")]
    public sealed class ST_WindowsNTLogNodes : DatabaseSchema.ST_WindowsNTLogNodes
    {
        #region Static Fields


        #region Property Access Objects

        /// <summary>
        /// Resolved once when the type is initialized, by table and column name. These are the same
        /// descriptor objects the accessor classes return from their Column property.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Id =
            DBObject<DatabaseSchema.ST_WindowsNTLogNodes>.FindColumn("ST_WindowsNTLogNodes", "Id");
        internal static ExtendedColumn _DBColumn_Caption =
            DBObject<DatabaseSchema.ST_WindowsNTLogNodes>.FindColumn("ST_WindowsNTLogNodes", "Caption");
        internal static ExtendedColumn _DBColumn_Device =
            DBObject<DatabaseSchema.ST_WindowsNTLogNodes>.FindColumn("ST_WindowsNTLogNodes", "Device");
        internal static ExtendedColumn _DBColumn_DataKey =
            DBObject<DatabaseSchema.ST_WindowsNTLogNodes>.FindColumn("ST_WindowsNTLogNodes", "DataKey");
        internal static ExtendedColumn _DBColumn_StatusUpdateDelay =
            DBObject<DatabaseSchema.ST_WindowsNTLogNodes>.FindColumn("ST_WindowsNTLogNodes", "StatusUpdateDelay");

        #endregion

        #endregion
        #region DataKeeper Properties

        /// <summary>
        /// Raw storage, written both by the accessors during loading and by the property setters.
        /// Writing these fields directly skips SetDirty and NotifyPropertyChanged.
        /// </summary>
        internal int _DBField_Id;
        internal string _DBField_Caption;
        internal string _DBField_Device;
        internal string _DBField_DataKey;
        internal int? _DBField_StatusUpdateDelay;

        /// <summary>
        /// Each setter runs in the same order: skip when the value is unchanged, store, mark dirty,
        /// then notify. Reassigning the current value (Id = 7 when Id is already 7) leaves the
        /// object clean and raises nothing.
        /// </summary>
        [Field]
        public override int Id
        {
            get { return _DBField_Id; }
            set
            {
                if (_DBField_Id == value)
                    return;

                _DBField_Id = value;
                SetDirty();
                NotifyPropertyChanged("Id");
            }
        }

        [Field]
        public override string Caption
        {
            get { return _DBField_Caption; }
            set
            {
                // Object.Equals compares strings by value and treats two nulls as equal, so
                // setting null over null is also a no-op.
                if (Object.Equals(_DBField_Caption, value))
                    return;

                _DBField_Caption = value;
                SetDirty();
                NotifyPropertyChanged("Caption");
            }
        }

        [Field]
        public override string Device
        {
            get { return _DBField_Device; }
            set
            {
                if (Object.Equals(_DBField_Device, value))
                    return;

                _DBField_Device = value;
                SetDirty();
                NotifyPropertyChanged("Device");
            }
        }

        [Field]
        public override string DataKey
        {
            get { return _DBField_DataKey; }
            set
            {
                if (Object.Equals(_DBField_DataKey, value))
                    return;

                // HasDataKey is read before and after the store, so a separate HasDataKey
                // notification is raised only when that flag changes, not on every DataKey change.
                bool hadValue = HasDataKey;
                _DBField_DataKey = value;
                SetDirty();
                NotifyPropertyChanged("DataKey");
                if (hadValue == HasDataKey)
                    return;
                NotifyPropertyChanged("HasDataKey");
            }
        }

        [Field]
        public override int? StatusUpdateDelay
        {
            get { return _DBField_StatusUpdateDelay; }
            set
            {
                // For int? values, Object.Equals treats two nulls as equal and otherwise compares
                // the numbers, so setting 30 over 30 returns early.
                if (Object.Equals(_DBField_StatusUpdateDelay, value))
                    return;

                bool hadValue = HasStatusUpdateDelay;
                _DBField_StatusUpdateDelay = value;
                SetDirty();
                NotifyPropertyChanged("StatusUpdateDelay");
                if (hadValue == HasStatusUpdateDelay)
                    return;
                NotifyPropertyChanged("HasStatusUpdateDelay");
            }
        }

        #endregion
        #region DBObject Relations

        /// <summary>
        /// Tests the descriptor against each of the five columns in turn and returns a new accessor
        /// for the first match. Any other column yields null.
        /// </summary>
        public override IDBColumnAccess GetColumnAccess(Column c)
        {

            if (_DBColumn_Id.Equals(c))
                return new ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_Id();

            if (_DBColumn_Caption.Equals(c))
                return new ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_Caption();

            if (_DBColumn_Device.Equals(c))
                return new ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_Device();

            if (_DBColumn_DataKey.Equals(c))
                return new ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_DataKey();

            if (_DBColumn_StatusUpdateDelay.Equals(c))
                return new ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_StatusUpdateDelay();

            return null;
        }

        /// <summary>
        /// The result is true only if the base update succeeded and, when Id was temporary, the
        /// tracer knew its real value.
        /// </summary>
        public override bool UpdateAllForeignKeys(IDTracer idTracer)
        {
            bool success = base.UpdateAllForeignKeys(idTracer);
            

            
            int newId;
            int v_Id = Id;
            if (IDTracer.IsFakeId(v_Id))
            {
                // Assigning through the property rather than the field marks the object dirty and
                // raises the Id notification whenever newId differs from the temporary value.
                if (idTracer.IsRealIdKnown(v_Id, out newId))
                    Id = newId;
                else
                    success = false;
            }
            // For example, if the base returns true and Id is temporary but unknown to the tracer,
            // false is returned and Id keeps its temporary value.
            return success;

        }
        #endregion
    }

    #endregion

    #region Column Access

#pragma warning disable 414, 219,169

    public class ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_Id : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_WindowsNTLogNodes._DBColumn_Id; }
        }

        /// <summary>
        /// Loading bypasses the Id setter, so a freshly read object is not marked dirty and raises
        /// no change notifications.
        /// </summary>
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            int data = reader.GetInt32(index);
            _target._DBField_Id = data;
        }

        public object GetValue(object target)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            return _target.Id;
        }

        public void SetValue(object target, object value)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes)target;
            _target.Id = (int) value;
            
        }
    }

    public class ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_Caption : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_WindowsNTLogNodes._DBColumn_Caption; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            string data = reader.GetString(index);
            _target._DBField_Caption = data;
        }

        public object GetValue(object target)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            return _target.Caption;
        }

        public void SetValue(object target, object value)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes)target;
            _target.Caption = (string) value;
            
        }
    }

    public class ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_Device : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_WindowsNTLogNodes._DBColumn_Device; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            string data = reader.GetString(index);
            _target._DBField_Device = data;
        }

        public object GetValue(object target)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            return _target.Device;
        }

        public void SetValue(object target, object value)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes)target;
            _target.Device = (string) value;
            
        }
    }

    public class ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_DataKey : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_WindowsNTLogNodes._DBColumn_DataKey; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            // DataKey is the only nullable string column of this type, and NULL becomes a null
            // reference; Caption and Device, read above, have no such check.
            string data = reader.IsDBNull(index) ? null : reader.GetString(index);
            _target._DBField_DataKey = data;
        }

        public object GetValue(object target)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            return _target.DataKey;
        }

        public void SetValue(object target, object value)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes)target;
            // Goes through the DataKey setter, so this may also raise the HasDataKey notification.
            _target.DataKey = (string) value;
            
        }
    }

    public class ST_WindowsNTLogNodes_FA_ST_WindowsNTLogNodes_StatusUpdateDelay : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_WindowsNTLogNodes._DBColumn_StatusUpdateDelay; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            // NULL becomes an int? without a value, while a stored 0 stays 0, since only IsDBNull
            // decides.
            int? data = reader.IsDBNull(index) ? null : new int?(reader.GetInt32(index));
            _target._DBField_StatusUpdateDelay = data;
        }

        public object GetValue(object target)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes) target;
            return _target.StatusUpdateDelay == null ? null : (object) _target.StatusUpdateDelay.Value;
        }

        public void SetValue(object target, object value)
        {
            ST_WindowsNTLogNodes _target = (ST_WindowsNTLogNodes)target;
            // Only null or a boxed int is accepted, and the assignment then runs the setter's
            // HasStatusUpdateDelay check.
            _target.StatusUpdateDelay = value == null ? null : (int?) value;
            
        }
    }


#pragma warning restore 414, 219

    #endregion
}
