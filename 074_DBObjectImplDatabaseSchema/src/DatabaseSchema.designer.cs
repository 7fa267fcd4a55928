#region DBObject: ST_NetworkWebServiceNodes

using System;
using EPO.Framework.Objects;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Database;
using System.Data;

namespace DBObject.Impl_DatabaseSchema
{
    [Serializable()]
    [ShortTypeNameAttribute("DatabaseSchema.ST_NetworkWebServiceNodes")]
    public sealed class ST_NetworkWebServiceNodes : DatabaseSchema.ST_NetworkWebServiceNodes
    {
        internal new static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_NetworkWebServiceNodes>.FindColumn("ST_NetworkWebServiceNodes", "Id");
        internal new static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_NetworkWebServiceNodes>.FindColumn("ST_NetworkWebServiceNodes", "Caption");
        internal new static ExtendedColumn _DBColumn_DataKey = DBObject<DatabaseSchema.ST_NetworkWebServiceNodes>.FindColumn("ST_NetworkWebServiceNodes", "DataKey");
        internal new static ExtendedColumn _DBColumn_Device = DBObject<DatabaseSchema.ST_NetworkWebServiceNodes>.FindColumn("ST_NetworkWebServiceNodes", "Device");
        internal new static ExtendedColumn _DBColumn_Warning = DBObject<DatabaseSchema.ST_NetworkWebServiceNodes>.FindColumn("ST_NetworkWebServiceNodes", "Warning");
        internal new static ExtendedColumn _DBColumn_Critical = DBObject<DatabaseSchema.ST_NetworkWebServiceNodes>.FindColumn("ST_NetworkWebServiceNodes", "Critical");
        internal new static ExtendedColumn _DBColumn_StatusUpdateDelay = DBObject<DatabaseSchema.ST_NetworkWebServiceNodes>.FindColumn("ST_NetworkWebServiceNodes", "StatusUpdateDelay");

        internal new int _DBField_Id;
        internal new string _DBField_Caption;
        internal new string _DBField_DataKey;
        internal new string _DBField_Device;
        internal new float? _DBField_Warning;
        internal new float? _DBField_Critical;
        internal new int? _DBField_StatusUpdateDelay;

        [Field]
        public override int Id
        {
            get
            {
                return _DBField_Id;
            }
            set
            {
                if (_DBField_Id == value) return;
                _DBField_Id = value;
                
                SetDirty();
                NotifyPropertyChanged("Id");
            }
        }
        [Field]
        public override string Caption
        {
            get
            {
                return _DBField_Caption;
            }
            set
            {
                if (Object.Equals(_DBField_Caption,value)) return;
                _DBField_Caption = value;
                
                SetDirty();
                NotifyPropertyChanged("Caption");
            }
        }
		[Field]
        public override string DataKey
        {
            get
            {
                return _DBField_DataKey;
            }
            set
            {
                if (Object.Equals(_DBField_DataKey,value)) return;
                _DBField_DataKey = value;
                
                SetDirty();
                NotifyPropertyChanged("DataKey");
            }
        }
		[Field]
        public override string Device
        {
            get
            {
                return _DBField_Device;
            }
            set
            {
                if (Object.Equals(_DBField_Device,value)) return;
                _DBField_Device = value;
                
                SetDirty();
                NotifyPropertyChanged("Device");
            }
        }
		[Field]
        public override float? Warning
        {
            get
            {
                return _DBField_Warning;
            }
            set
            {
                if (Object.Equals(_DBField_Warning,value)) return;
                bool oldHasWarning = this.HasWarning;
                _DBField_Warning = value;
                
                SetDirty();
                NotifyPropertyChanged("Warning");
                if (oldHasWarning == HasWarning) return;
                NotifyPropertyChanged("HasWarning");
            }
        }
		[Field]
        public override float? Critical
        {
            get
            {
                return _DBField_Critical;
            }
            set
            {
                if (Object.Equals(_DBField_Critical,value)) return;
                bool oldHasCritical = this.HasCritical;
                _DBField_Critical = value;
                
                SetDirty();
                NotifyPropertyChanged("Critical");
                if (oldHasCritical == HasCritical) return;
                NotifyPropertyChanged("HasCritical");
            }
        }
		[Field]
        public override int? StatusUpdateDelay
        {
            get
            {
                return _DBField_StatusUpdateDelay;
            }
            set
            {
                if (Object.Equals(_DBField_StatusUpdateDelay,value)) return;
                bool oldHasStatusUpdateDelay = this.HasStatusUpdateDelay;
                _DBField_StatusUpdateDelay = value;
                
                SetDirty();
                NotifyPropertyChanged("StatusUpdateDelay");
                if (oldHasStatusUpdateDelay == HasStatusUpdateDelay) return;
                NotifyPropertyChanged("HasStatusUpdateDelay");
            }
        }


         public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c) 
         {
             if(_DBColumn_Id.Equals(c))
                return new ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Id();
            if(_DBColumn_Caption.Equals(c))
                return new ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Caption();
            if(_DBColumn_DataKey.Equals(c))
                return new ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_DataKey();
            if(_DBColumn_Device.Equals(c))
                return new ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Device();
            if(_DBColumn_Warning.Equals(c))
                return new ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Warning();
            if(_DBColumn_Critical.Equals(c))
                return new ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Critical();
            if(_DBColumn_StatusUpdateDelay.Equals(c))
                return new ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_StatusUpdateDelay();
            return null;
        }


public override bool UpdateAllForeignKeys(IDTracer idTracer)
{
    bool allForeignKeysFixed = base.UpdateAllForeignKeys(idTracer);

	int realId = 0;
	if (IDTracer.IsFakeId(Id))
	{
		if (idTracer.IsRealIdKnown(Id, out realId))
		{
			Id = realId;
		}
		else
		{
			allForeignKeysFixed=false;
		}
	}

    return allForeignKeysFixed;
}


        
    }
public class ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Id : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkWebServiceNodes._DBColumn_Id;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        int _value = reader.GetInt32(index);
        _target._DBField_Id = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        return _target.Id;
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        _target.Id = (int)value;
    }
}
public class ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Caption : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkWebServiceNodes._DBColumn_Caption;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        string _value = reader.GetString(index);
        _target._DBField_Caption = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        return _target.Caption;
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        _target.Caption = (string)value;
    }
}
public class ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_DataKey : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkWebServiceNodes._DBColumn_DataKey;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        string _value = reader.GetString(index);
        _target._DBField_DataKey = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        return _target.DataKey;
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        _target.DataKey = (string)value;
    }
}
public class ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Device : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkWebServiceNodes._DBColumn_Device;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        string _value = reader.GetString(index);
        _target._DBField_Device = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        return _target.Device;
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        _target.Device = (string)value;
    }
}
public class ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Warning : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkWebServiceNodes._DBColumn_Warning;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        float? _value;
        if (reader.IsDBNull(index)) 
            _value = null; 
        else 
            _value = reader.GetFloat(index);
        _target._DBField_Warning = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        if(_target.Warning.HasValue)
            return _target.Warning.Value;
        return null;     // Return null rather than DBNull, otherwise Command.Parameters object will break
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        if(value==null)
            _target.Warning = null;
        else
            _target.Warning = (float?)value;
    }
}
public class ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_Critical : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkWebServiceNodes._DBColumn_Critical;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        float? _value;
        if (reader.IsDBNull(index)) 
            _value = null; 
        else 
            _value = reader.GetFloat(index);
        _target._DBField_Critical = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        if(_target.Critical.HasValue)
            return _target.Critical.Value;
        return null;     // Return null rather than DBNull, otherwise Command.Parameters object will break
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        if(value==null)
            _target.Critical = null;
        else
            _target.Critical = (float?)value;
    }
}
public class ST_NetworkWebServiceNodes_FA_ST_NetworkWebServiceNodes_StatusUpdateDelay : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkWebServiceNodes._DBColumn_StatusUpdateDelay;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        int? _value;
        if (reader.IsDBNull(index)) 
            _value = null; 
        else 
            _value = reader.GetInt32(index);
        _target._DBField_StatusUpdateDelay = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        if(_target.StatusUpdateDelay.HasValue)
            return _target.StatusUpdateDelay.Value;
        return null;     // Return null rather than DBNull, otherwise Command.Parameters object will break
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkWebServiceNodes _target = (ST_NetworkWebServiceNodes)target;
        if(value==null)
            _target.StatusUpdateDelay = null;
        else
            _target.StatusUpdateDelay = (int?)value;
    }
}
}
#endregion


#region DBObject: ST_NetworkSNMPGenNumNodes

namespace DBObject.Impl_DatabaseSchema
{
    [Serializable()]
    [ShortTypeNameAttribute("DatabaseSchema.ST_NetworkSNMPGenNumNodes")]
    public sealed class ST_NetworkSNMPGenNumNodes : DatabaseSchema.ST_NetworkSNMPGenNumNodes
    {
        internal new static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "Id");
        internal new static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "Caption");
        internal new static ExtendedColumn _DBColumn_Device = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "Device");
        internal new static ExtendedColumn _DBColumn_Units = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "Units");
        internal new static ExtendedColumn _DBColumn_DataLabel = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "DataLabel");
        internal new static ExtendedColumn _DBColumn_QueriedFrom = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "QueriedFrom");
        internal new static ExtendedColumn _DBColumn_Warning = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "Warning");
        internal new static ExtendedColumn _DBColumn_Critical = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "Critical");
        internal new static ExtendedColumn _DBColumn_LowerWarning = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "LowerWarning");
        internal new static ExtendedColumn _DBColumn_LowerCritical = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "LowerCritical");
        internal new static ExtendedColumn _DBColumn_StatusUpdateDelay = DBObject<DatabaseSchema.ST_NetworkSNMPGenNumNodes>.FindColumn("ST_NetworkSNMPGenNumNodes", "StatusUpdateDelay");

        internal new int _DBField_Id;
        internal new string _DBField_Caption;
        internal new string _DBField_Device;
        internal new string _DBField_Units;
        internal new string _DBField_DataLabel;
        internal new string _DBField_QueriedFrom;
        internal new float? _DBField_Warning;
        internal new float? _DBField_Critical;
        internal new float? _DBField_LowerWarning;
        internal new float? _DBField_LowerCritical;
        internal new int? _DBField_StatusUpdateDelay;

        [Field]
        public override int Id
        {
            get
            {
                return _DBField_Id;
            }
            set
            {
                if (_DBField_Id == value) return;
                _DBField_Id = value;
                
                SetDirty();
                NotifyPropertyChanged("Id");
            }
        }
        [Field]
        public override string Caption
        {
            get
            {
                return _DBField_Caption;
            }
            set
            {
                if (Object.Equals(_DBField_Caption,value)) return;
                _DBField_Caption = value;
                
                SetDirty();
                NotifyPropertyChanged("Caption");
            }
        }
		[Field]
        public override string Device
        {
            get
            {
                return _DBField_Device;
            }
            set
            {
                if (Object.Equals(_DBField_Device,value)) return;
                _DBField_Device = value;
                
                SetDirty();
                NotifyPropertyChanged("Device");
            }
        }
		[Field]
        public override string Units
        {
            get
            {
                return _DBField_Units;
            }
            set
            {
                if (Object.Equals(_DBField_Units,value)) return;
                bool oldHasUnits = this.HasUnits;
                _DBField_Units = value;
                
                SetDirty();
                NotifyPropertyChanged("Units");
                if (oldHasUnits == HasUnits) return;
                NotifyPropertyChanged("HasUnits");
            }
        }
		[Field]
        public override string DataLabel
        {
            get
            {
                return _DBField_DataLabel;
            }
            set
            {
                if (Object.Equals(_DBField_DataLabel,value)) return;
                _DBField_DataLabel = value;
                
                SetDirty();
                NotifyPropertyChanged("DataLabel");
            }
        }
		[Field]
        public override string QueriedFrom
        {
            get
            {
                return _DBField_QueriedFrom;
            }
            set
            {
                if (Object.Equals(_DBField_QueriedFrom,value)) return;
                _DBField_QueriedFrom = value;
                
                SetDirty();
                NotifyPropertyChanged("QueriedFrom");
            }
        }
		[Field]
        public override float? Warning
        {
            get
            {
                return _DBField_Warning;
            }
            set
            {
                if (Object.Equals(_DBField_Warning,value)) return;
                bool oldHasWarning = this.HasWarning;
                _DBField_Warning = value;
                
                SetDirty();
                NotifyPropertyChanged("Warning");
                if (oldHasWarning == HasWarning) return;
                NotifyPropertyChanged("HasWarning");
            }
        }
		[Field]
        public override float? Critical
        {
            get
            {
                return _DBField_Critical;
            }
            set
            {
                if (Object.Equals(_DBField_Critical,value)) return;
                bool oldHasCritical = this.HasCritical;
                _DBField_Critical = value;
                
                SetDirty();
                NotifyPropertyChanged("Critical");
                if (oldHasCritical == HasCritical) return;
                NotifyPropertyChanged("HasCritical");
            }
        }
		[Field]
        public override float? LowerWarning
        {
            get
            {
                return _DBField_LowerWarning;
            }
            set
            {
                if (Object.Equals(_DBField_LowerWarning,value)) return;
                bool oldHasLowerWarning = this.HasLowerWarning;
                _DBField_LowerWarning = value;
                
                SetDirty();
                NotifyPropertyChanged("LowerWarning");
                if (oldHasLowerWarning == HasLowerWarning) return;
                NotifyPropertyChanged("HasLowerWarning");
            }
        }
		[Field]
        public override float? LowerCritical
        {
            get
            {
                return _DBField_LowerCritical;
            }
            set
            {
                if (Object.Equals(_DBField_LowerCritical,value)) return;
                bool oldHasLowerCritical = this.HasLowerCritical;
                _DBField_LowerCritical = value;
                
                SetDirty();
                NotifyPropertyChanged("LowerCritical");
                if (oldHasLowerCritical == HasLowerCritical) return;
                NotifyPropertyChanged("HasLowerCritical");
            }
        }
		[Field]
        public override int? StatusUpdateDelay
        {
            get
            {
                return _DBField_StatusUpdateDelay;
            }
            set
            {
                if (Object.Equals(_DBField_StatusUpdateDelay,value)) return;
                bool oldHasStatusUpdateDelay = this.HasStatusUpdateDelay;
                _DBField_StatusUpdateDelay = value;
                
                SetDirty();
                NotifyPropertyChanged("StatusUpdateDelay");
                if (oldHasStatusUpdateDelay == HasStatusUpdateDelay) return;
                NotifyPropertyChanged("HasStatusUpdateDelay");
            }
        }


         public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c) 
         {
             if(_DBColumn_Id.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Id();
            if(_DBColumn_Caption.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Caption();
            if(_DBColumn_Device.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Device();
            if(_DBColumn_Units.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Units();
            if(_DBColumn_DataLabel.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_DataLabel();
            if(_DBColumn_QueriedFrom.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_QueriedFrom();
            if(_DBColumn_Warning.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Warning();
            if(_DBColumn_Critical.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Critical();
            if(_DBColumn_LowerWarning.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_LowerWarning();
            if(_DBColumn_LowerCritical.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_LowerCritical();
            if(_DBColumn_StatusUpdateDelay.Equals(c))
                return new ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_StatusUpdateDelay();
            return null;
        }


public override bool UpdateAllForeignKeys(IDTracer idTracer)
{
    bool allForeignKeysFixed = base.UpdateAllForeignKeys(idTracer);

	int realId = 0;
	if (IDTracer.IsFakeId(Id))
	{
		if (idTracer.IsRealIdKnown(Id, out realId))
		{
			Id = realId;
		}
		else
		{
			allForeignKeysFixed=false;
		}
	}

    return allForeignKeysFixed;
}


        
    }
public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Id : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkSNMPGenNumNodes._DBColumn_Id;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkSNMPGenNumNodes _target = (ST_NetworkSNMPGenNumNodes)target;
        int _value = reader.GetInt32(index);
        _target._DBField_Id = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkSNMPGenNumNodes _target = (ST_NetworkSNMPGenNumNodes)target;
        return _target.Id;
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkSNMPGenNumNodes _target = (ST_NetworkSNMPGenNumNodes)target;
        _target.Id = (int)value;
    }
}
public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Caption : IDBColumnAccess
{
    public virtual ExtendedColumn Column
    {
        get
        {
            return ST_NetworkSNMPGenNumNodes._DBColumn_Caption;
        }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
        ST_NetworkSNMPGenNumNodes _target = (ST_NetworkSNMPGenNumNodes)target;
        string _value = reader.GetString(index);
        _target._DBField_Caption = _value;
    }
    public object GetValue(object target)
    {
        ST_NetworkSNMPGenNumNodes _target = (ST_NetworkSNMPGenNumNodes)target;
        return _target.Caption;
    }
    public void SetValue(object target, object value)
    {
        ST_NetworkSNMPGenNumNodes _target = (ST_NetworkSNMPGenNumNodes)target;
        _target.Caption = (string)value;
    }
}
}
#endregion
