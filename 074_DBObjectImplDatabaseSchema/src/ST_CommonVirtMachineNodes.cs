/*
 * Maps rows of the ST_CommonVirtMachineNodes table onto a sealed subclass of
 * DatabaseSchema.ST_CommonVirtMachineNodes, which keeps each column's value in an internal backing
 * field. Static column handles are looked up by table and column name when the type is
 * initialized. GetColumnAccess matches a requested Column against those handles and returns a
 * small accessor object for that one column. Each accessor's FromReader writes the reader value
 * straight into the backing field, while its GetValue and SetValue go through the public
 * properties, so only SetValue marks the object dirty and raises change notifications.
 * UpdateAllForeignKeys replaces a fake Id with the real one once the IDTracer knows it.
 */
using System;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using System.Data;
using DatabaseSchema;
using EPO.Interfaces.Database;
using EPO.Framework.Objects;
namespace DBObject.Impl_DatabaseSchema {
    using System;
    using EPO.Database.Sql;
    using EPO.Database.Sql.Queries;
    using EPO.Database.Sql.Objects;
    using System.Data;
    using DatabaseSchema;
    using EPO.Interfaces.Database;

    /// <summary>
    /// Overrides the base entity's column properties with field-backed versions. Every setter
    /// follows the same order: compare, store, SetDirty, NotifyPropertyChanged, so assigning the
    /// value already held changes nothing and raises no event.
    /// </summary>
    [System.Serializable]
    [EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_CommonVirtMachineNodes")]
    public sealed class ST_CommonVirtMachineNodes : DatabaseSchema.ST_CommonVirtMachineNodes
    {
        /// <summary>
        /// Resolved once per type through FindColumn on the base entity type. The same instances
        /// are matched in GetColumnAccess and returned by each accessor's Column property, so
        /// entity and accessor agree on which column object is meant.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "Id");
        internal static ExtendedColumn _DBColumn_Caption = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "Caption");
        internal static ExtendedColumn _DBColumn_Device = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "Device");
        internal static ExtendedColumn _DBColumn_Counter = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "Counter");
        internal static ExtendedColumn _DBColumn_ESXServer = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "ESXServer");
        internal static ExtendedColumn _DBColumn_Units = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "Units");
        internal static ExtendedColumn _DBColumn_Warning = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "Warning");
        internal static ExtendedColumn _DBColumn_Critical = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "Critical");
        internal static ExtendedColumn _DBColumn_LowerWarning = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "LowerWarning");
        internal static ExtendedColumn _DBColumn_LowerCritical = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "LowerCritical");
        internal static ExtendedColumn _DBColumn_StatusUpdateDelay = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_CommonVirtMachineNodes>.FindColumn("ST_CommonVirtMachineNodes", "StatusUpdateDelay");

        /// <summary>
        /// Internal rather than private so the accessor classes below can fill them during a load
        /// without going through the setters.
        /// </summary>
        internal int _DBField_Id;
        internal string _DBField_Caption;
        internal string _DBField_Device;
        internal string _DBField_Counter;
        internal string _DBField_ESXServer;
        internal string _DBField_Units;
        /// <summary>
        /// The four float thresholds and StatusUpdateDelay are nullable; FromReader stores null in
        /// them when the database column is NULL.
        /// </summary>
        internal Nullable<float> _DBField_Warning;  
        internal Nullable<float> _DBField_Critical;  
        internal Nullable<float> _DBField_LowerWarning;  
        internal Nullable<float> _DBField_LowerCritical;  
        internal Nullable<int> _DBField_StatusUpdateDelay;  
        
        [FieldAttribute]
        public override int Id 
        {
            get { return _DBField_Id; }  
            set 
            {
                // Plain value comparison: setting Id to the number it already holds leaves the
                // dirty state and listeners untouched.
                if (_DBField_Id != value)
                  {
                      _DBField_Id = value;
                      // The field is stored before SetDirty and the notification, so anything
                      // reacting to either already reads the new Id.
                      base.SetDirty();
                       NotifyPropertyChanged("Id");
                  }
            }
        }
        
        [FieldAttribute]
        public override string Caption 
        {
            get { return _DBField_Caption; }  
            set 
            {
                // Object.Equals treats two nulls as equal, so null to null is no change, while
                // null to an empty string counts as a change and dirties the object.
                if (!Object.Equals(_DBField_Caption,value))
                  {
                      _DBField_Caption = value;
                      base.SetDirty();
                       NotifyPropertyChanged("Caption");
                  }
            }
        }
        
        [FieldAttribute]
        public override string Device 
        {
            get { return _DBField_Device; }  
            set 
            {
                // Same null-aware comparison as Caption; an unchanged Device is ignored.
                if (!Object.Equals(_DBField_Device,value))
                  {
                      _DBField_Device = value;
                      base.SetDirty();
                       NotifyPropertyChanged("Device");
                  }
            }
        }
        
        [FieldAttribute]
        public override string Counter 
        {
            get { return _DBField_Counter; }  
            set 
            {
                // Same null-aware comparison as Caption; an unchanged Counter is ignored.
                if (!Object.Equals(_DBField_Counter,value))
                  {
                      _DBField_Counter = value;
                      base.SetDirty();
                       NotifyPropertyChanged("Counter");
                  }
            }
        }
        
        [FieldAttribute]
        public override string ESXServer 
        {
            get { return _DBField_ESXServer; }  
            set 
            {
                // Same null-aware comparison as Caption; an unchanged ESXServer is ignored.
                if (!Object.Equals(_DBField_ESXServer,value))
                  {
                      _DBField_ESXServer = value;
                      base.SetDirty();
                       NotifyPropertyChanged("ESXServer");
                  }
            }
        }
        
        [FieldAttribute]
        public override string Units 
        {
            get { return _DBField_Units; }  
            set 
            {
                // Same null-aware comparison as Caption; an unchanged Units is ignored.
                if (!Object.Equals(_DBField_Units,value))
                  {
                      _DBField_Units = value;
                      base.SetDirty();
                       NotifyPropertyChanged("Units");
                  }
            }
        }
        
        [FieldAttribute]
        public override Nullable<float> Warning 
        {
            get { return _DBField_Warning; }  
            set 
            {
                // The nullable is boxed for Object.Equals; two empty values are equal, and 1.5f
                // against 1.5f is equal, so neither case runs the block.
                if (!Object.Equals(_DBField_Warning,value))
                  {
                      // base.HasWarning is sampled before the field changes and read again
                      // afterwards. The HasWarning notification follows the Warning one and is
                      // raised only when the two results differ, so a value change that leaves
                      // HasWarning as it was raises a single event.
                      var oldValue = base.HasWarning;
                      _DBField_Warning = value;
                      base.SetDirty();
                       NotifyPropertyChanged("Warning");
                      if (oldValue != base.HasWarning)
                          NotifyPropertyChanged("HasWarning");
                  }
            }
        }
        
        [FieldAttribute]
        public override Nullable<float> Critical 
        {
            get { return _DBField_Critical; }  
            set 
            {
                // Same change test as Warning, applied to the Critical threshold.
                if (!Object.Equals(_DBField_Critical,value))
                  {
                      // HasCritical is sampled before the store and compared after it, so its
                      // notification is raised only when that result flips.
                      var oldValue = base.HasCritical;
                      _DBField_Critical = value;
                      base.SetDirty();
                       NotifyPropertyChanged("Critical");
                      if (oldValue != base.HasCritical)
                          NotifyPropertyChanged("HasCritical");
                  }
            }
        }
        
        [FieldAttribute]
        public override Nullable<float> LowerWarning 
        {
            get { return _DBField_LowerWarning; }  
            set 
            {
                if (!Object.Equals(_DBField_LowerWarning,value))
                  {
                      // HasLowerWarning is sampled before the store and compared after it; its
                      // notification comes after the LowerWarning one and only on a flip.
                      var oldValue = base.HasLowerWarning;
                      _DBField_LowerWarning = value;
                      base.SetDirty();
                       NotifyPropertyChanged("LowerWarning");
                      if (oldValue != base.HasLowerWarning)
                          NotifyPropertyChanged("HasLowerWarning");
                  }
            }
        }
        
        [FieldAttribute]
        public override Nullable<float> LowerCritical 
        {
            get { return _DBField_LowerCritical; }  
            set 
            {
                if (!Object.Equals(_DBField_LowerCritical,value))
                  {
                      // HasLowerCritical is sampled before the store and compared after it; its
                      // notification comes after the LowerCritical one and only on a flip.
                      var oldValue = base.HasLowerCritical;
                      _DBField_LowerCritical = value;
                      base.SetDirty();
                       NotifyPropertyChanged("LowerCritical");
                      if (oldValue != base.HasLowerCritical)
                          NotifyPropertyChanged("HasLowerCritical");
                  }
            }
        }
        
        [FieldAttribute]
        public override Nullable<int> StatusUpdateDelay 
        {
            get { return _DBField_StatusUpdateDelay; }  
            set 
            {
                if (!Object.Equals(_DBField_StatusUpdateDelay,value))
                  {
                      // HasStatusUpdateDelay is sampled before the store and compared after it;
                      // its notification comes after the StatusUpdateDelay one and only on a flip.
                      var oldValue = base.HasStatusUpdateDelay;
                      _DBField_StatusUpdateDelay = value;
                      base.SetDirty();
                       NotifyPropertyChanged("StatusUpdateDelay");
                      if (oldValue != base.HasStatusUpdateDelay)
                          NotifyPropertyChanged("HasStatusUpdateDelay");
                  }
            }
        }
        
        /// <summary>
        /// Tests the column against each static handle in turn, Id first and StatusUpdateDelay
        /// last, and returns a new accessor instance on the first match. For example, a Column
        /// equal to the Units handle fails five tests and matches on the sixth.
        /// </summary>
        public override IDBColumnAccess GetColumnAccess(Column c) {
            if(_DBColumn_Id.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Id();
            if(_DBColumn_Caption.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Caption();
            if(_DBColumn_Device.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Device();
            if(_DBColumn_Counter.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Counter();
            if(_DBColumn_ESXServer.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_ESXServer();
            if(_DBColumn_Units.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Units();
            if(_DBColumn_Warning.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Warning();
            if(_DBColumn_Critical.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Critical();
            if(_DBColumn_LowerWarning.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_LowerWarning();
            if(_DBColumn_LowerCritical.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_LowerCritical();
            if(_DBColumn_StatusUpdateDelay.Equals(c))
            return new ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_StatusUpdateDelay();
            // A column that matches none of the eleven handles yields null, so callers must handle
            // a null accessor.
            return null;
        }
        
        /// <summary>
        /// Runs the base update first, then resolves this row's own Id through the tracer.
        /// </summary>
        public override bool UpdateAllForeignKeys(IDTracer idTracer)
        {
            // The base result is carried forward and can only be lowered here: a false from the
            // base stays false, and a true becomes false when the Id is fake and still unresolved.
            bool result = base.UpdateAllForeignKeys(idTracer);
            // Only read when IsRealIdKnown returns true, after the out parameter has been
            // assigned.
            int newID = -1;
            int tmp = Id;
            // Only fake Ids are looked up; a real Id is left as it is and does not affect the
            // result.
            if(IDTracer.IsFakeId(tmp))
            {
                // Assigning through the Id property, rather than the field, marks the object dirty
                // and raises the Id notification when the real Id differs from the fake one.
                if(idTracer.IsRealIdKnown(tmp,out newID))
                    Id = newID;
                else
                    result = false;
            }
            return result;
        }
    }
    
    /// <summary>
    /// Column accessor for Id; the Column property returns the shared static handle.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Id : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_Id; }
		}
        /// <summary>
        /// The target is cast to the concrete entity type, so passing any other object throws
        /// InvalidCastException.
        /// </summary>
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // Read with GetInt32 and, unlike the nullable columns, without an IsDBNull test.
            int value = reader.GetInt32(index);
            // Writing the field directly means a load neither marks the object dirty nor raises
            // notifications.
            instance._DBField_Id = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // Returned through the property, so the int is boxed.
            return instance.Id;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // The unboxing cast needs a boxed int exactly; null or a boxed long throws. Going
            // through the property applies the change test, dirty marking and notification.
            instance.Id = (int)value;
        }
    }
    
    /// <summary>
    /// Column accessor for Caption, built the same way as the Id accessor.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Caption : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_Caption; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // GetString is called with no IsDBNull test before it.
            string value = reader.GetString(index);
            instance._DBField_Caption = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            return instance.Caption;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // The string cast accepts null, which the property then compares with Object.Equals.
            instance.Caption = (string)value;
        }
    }
    
    /// <summary>
    /// Column accessor for Device, built the same way as the Caption accessor.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Device : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_Device; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            string value = reader.GetString(index);
            // Direct field write, so loading Device raises no notification.
            instance._DBField_Device = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            return instance.Device;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // Goes through the property, so only a changed Device dirties the object.
            instance.Device = (string)value;
        }
    }
    
    /// <summary>
    /// Column accessor for Counter, built the same way as the Caption accessor.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Counter : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_Counter; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            string value = reader.GetString(index);
            // Direct field write, so loading Counter raises no notification.
            instance._DBField_Counter = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            return instance.Counter;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            instance.Counter = (string)value;
        }
    }
    
    /// <summary>
    /// Column accessor for ESXServer, built the same way as the Caption accessor.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_ESXServer : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_ESXServer; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            string value = reader.GetString(index);
            // Direct field write, so loading ESXServer raises no notification.
            instance._DBField_ESXServer = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            return instance.ESXServer;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            instance.ESXServer = (string)value;
        }
    }
    
    /// <summary>
    /// Column accessor for Units, built the same way as the Caption accessor.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Units : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_Units; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            string value = reader.GetString(index);
            // Direct field write, so loading Units raises no notification.
            instance._DBField_Units = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            return instance.Units;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            instance.Units = (string)value;
        }
    }
    
    /// <summary>
    /// Column accessor for the nullable Warning threshold.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Warning : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_Warning; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // IsDBNull is tested first, so a NULL column becomes an empty float? instead of
            // reaching GetFloat.
            float? value = reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index);
            instance._DBField_Warning = value;
        }
        
        /// <summary>
        /// Returns null for an empty value, otherwise the float boxed on its own, so callers see
        /// either null or a boxed float.
        /// </summary>
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            if(!instance.Warning.HasValue)
                return null;
            return instance.Warning.Value;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // A null value clears the threshold. Otherwise the cast unboxes to float?, which needs
            // a boxed float exactly; a boxed double such as 2.0 throws InvalidCastException.
            if(value == null)
                instance.Warning = (float?)null;
            else
                instance.Warning = (float?)value;
        }
    }
    
    /// <summary>
    /// Column accessor for the nullable Critical threshold, built the same way as the Warning
    /// accessor.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_Critical : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_Critical; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // NULL becomes an empty float? without calling GetFloat.
            float? value = reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index);
            instance._DBField_Critical = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // An empty Critical is reported as null, not as a boxed empty nullable.
            if(!instance.Critical.HasValue)
                return null;
            return instance.Critical.Value;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // Null clears Critical; any other value must be a boxed float to pass the cast.
            if(value == null)
                instance.Critical = (float?)null;
            else
                instance.Critical = (float?)value;
        }
    }
    
    /// <summary>
    /// Column accessor for the nullable LowerWarning threshold, built the same way as the Warning
    /// accessor.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_LowerWarning : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_LowerWarning; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // NULL becomes an empty float? without calling GetFloat.
            float? value = reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index);
            instance._DBField_LowerWarning = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            if(!instance.LowerWarning.HasValue)
                return null;
            return instance.LowerWarning.Value;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // Null clears LowerWarning; the property setter then decides whether HasLowerWarning
            // changed.
            if(value == null)
                instance.LowerWarning = (float?)null;
            else
                instance.LowerWarning = (float?)value;
        }
    }
    
    /// <summary>
    /// Column accessor for the nullable LowerCritical threshold, built the same way as the Warning
    /// accessor.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_LowerCritical : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_LowerCritical; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // NULL becomes an empty float? without calling GetFloat.
            float? value = reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index);
            instance._DBField_LowerCritical = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            if(!instance.LowerCritical.HasValue)
                return null;
            return instance.LowerCritical.Value;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // Null clears LowerCritical; any other value must be a boxed float to pass the cast.
            if(value == null)
                instance.LowerCritical = (float?)null;
            else
                instance.LowerCritical = (float?)value;
        }
    }
    
    /// <summary>
    /// Column accessor for the nullable integer StatusUpdateDelay, built like the float accessors
    /// but with int.
    /// </summary>
    public class ST_CommonVirtMachineNodes_FA_ST_CommonVirtMachineNodes_StatusUpdateDelay : IDBColumnAccess
    {
        	public virtual ExtendedColumn Column
		{
			get { return ST_CommonVirtMachineNodes._DBColumn_StatusUpdateDelay; }
		}
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // IsDBNull is tested first, then GetInt32, so a NULL column is stored as an empty
            // int?.
            int? value = reader.IsDBNull(index) ? (int?)null : reader.GetInt32(index);
            instance._DBField_StatusUpdateDelay = value;
        }
        
        public object GetValue(object target)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // Returns null when no delay is set, otherwise the int boxed on its own.
            if(!instance.StatusUpdateDelay.HasValue)
                return null;
            return instance.StatusUpdateDelay.Value;
        }
        
        public void SetValue(object target,  object value)
        {
            ST_CommonVirtMachineNodes instance = (ST_CommonVirtMachineNodes)target;
            // Null clears the delay. Otherwise the cast needs a boxed int exactly; a boxed long or
            // short throws InvalidCastException.
            if(value == null)
                instance.StatusUpdateDelay = (int?)null;
            else
                instance.StatusUpdateDelay = (int?)value;
        }
    }
}
