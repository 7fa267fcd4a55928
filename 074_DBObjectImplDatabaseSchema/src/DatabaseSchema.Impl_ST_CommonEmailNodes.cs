/*
 * Persists the ST_CommonEmailNodes table through a sealed ST_CommonEmailNodes object with seven
 * mapped columns, one of them DataKey. Every column has an internal field, a property override
 * that tracks changes, and an IDBColumnAccess class. GetColumnAccess picks that class by matching
 * the requested Column against static columns found at type initialisation. Reads from an
 * IDataReader fill fields directly, whereas SetValue and ordinary assignments go through the
 * properties, so only the latter call SetDirty and NotifyPropertyChanged. UpdateAllForeignKeys
 * resolves a placeholder Id through an IDTracer after the base class has done its own pass.
 */
using System;
using System.Data;
using EPO.Interfaces.Database;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using DatabaseSchema;
namespace DBObject.Impl_DatabaseSchema
{
	[Serializable]
	[ShortTypeName("DatabaseSchema.ST_CommonEmailNodes")]
	public sealed class ST_CommonEmailNodes : DatabaseSchema.ST_CommonEmailNodes
	{internal  int    _DBField_Id;
internal         string   _DBField_Caption;
internal         string   _DBField_DataKey;
internal         string   _DBField_Device;
internal         float?   _DBField_Warning;
internal         float?   _DBField_Critical;
internal         int?     _DBField_StatusUpdateDelay;
/// <summary>
/// The early return on an equal Id matters for UpdateAllForeignKeys, which writes through this
/// setter: only a real change calls SetDirty and raises the Id notification.
/// </summary>
[Field]
		public override int Id { get
		{ return _DBField_Id;} set
 {if (_DBField_Id == value) return;     _DBField_Id = value; SetDirty(); NotifyPropertyChanged("Id");}}
[Field]
		public override string Caption { get
		{ return _DBField_Caption;} set
 {if (object.Equals(_DBField_Caption, value)) return;     _DBField_Caption = value; SetDirty(); NotifyPropertyChanged("Caption");}}
/// <summary>
/// DataKey follows the same rule as the other strings: object.Equals returns true for null against
/// null and for equal text, so only a different value marks the object dirty.
/// </summary>
[Field]
		public override string DataKey { get
		{ return _DBField_DataKey;} set
 {if (object.Equals(_DBField_DataKey, value)) return;     _DBField_DataKey = value; SetDirty(); NotifyPropertyChanged("DataKey");}}
[Field]
		public override string Device { get
		{ return _DBField_Device;} set
 {if (object.Equals(_DBField_Device, value)) return;     _DBField_Device = value; SetDirty(); NotifyPropertyChanged("Device");}}
/// <summary>
/// The old HasWarning is captured first because it may change with the field. For example, going
/// from 1.5 to 2.0 raises Warning, and it raises HasWarning too only if that flag now differs.
/// </summary>
[Field]
		public override float? Warning { get
		{ return _DBField_Warning;} set
 {if (object.Equals(_DBField_Warning, value)) return; bool hadWarning = HasWarning;     _DBField_Warning = value; SetDirty(); NotifyPropertyChanged("Warning"); if (hadWarning != HasWarning) NotifyPropertyChanged("HasWarning");}}
/// <summary>
/// The same before-and-after check as Warning, keyed to HasCritical; assigning null when the field
/// is already null returns before anything is notified.
/// </summary>
[Field]
		public override float? Critical { get
		{ return _DBField_Critical;} set
 {if (object.Equals(_DBField_Critical, value)) return; bool hadCritical = HasCritical;     _DBField_Critical = value; SetDirty(); NotifyPropertyChanged("Critical"); if (hadCritical != HasCritical) NotifyPropertyChanged("HasCritical");}}
/// <summary>
/// This int? is compared with object.Equals, so 0 and null count as different, and switching
/// between them marks the object dirty and notifies.
/// </summary>
[Field]
		public override int? StatusUpdateDelay { get
		{ return _DBField_StatusUpdateDelay;} set
 {if (object.Equals(_DBField_StatusUpdateDelay, value)) return; bool hadStatusUpdateDelay = HasStatusUpdateDelay;     _DBField_StatusUpdateDelay = value; SetDirty(); NotifyPropertyChanged("StatusUpdateDelay"); if (hadStatusUpdateDelay != HasStatusUpdateDelay) NotifyPropertyChanged("HasStatusUpdateDelay");}}
/// <summary>
/// Each cached column is tested in turn with Equals, and a new accessor is built on every call
/// rather than shared; a Column that matches none of the seven returns null.
/// </summary>
public override IDBColumnAccess GetColumnAccess(Column c)
{
 if (_DBColumn_Id                   .Equals(c)) return new ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Id();
 if (_DBColumn_Caption              .Equals(c)) return new ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Caption();
 if (_DBColumn_DataKey              .Equals(c)) return new ST_CommonEmailNodes_FA_ST_CommonEmailNodes_DataKey();
 if (_DBColumn_Device               .Equals(c)) return new ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Device();
 if (_DBColumn_Warning              .Equals(c)) return new ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Warning();
 if (_DBColumn_Critical             .Equals(c)) return new ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Critical();
 if (_DBColumn_StatusUpdateDelay    .Equals(c)) return new ST_CommonEmailNodes_FA_ST_CommonEmailNodes_StatusUpdateDelay();
return null;
}

/// <summary>
/// The base result is kept and can only be lowered here. If IDTracer.IsFakeId says Id is a
/// placeholder and the tracer maps it, for example to 42, Id is set to 42 through the property. If
/// the mapping is not known yet, Id stays the placeholder and false is returned.
/// </summary>
public override bool UpdateAllForeignKeys(IDTracer idTracer)
{
 bool b = base.UpdateAllForeignKeys(idTracer); int newFK;
 int idtId  = Id;  if (IDTracer.IsFakeId(idtId )) { if (idTracer.IsRealIdKnown(idtId , out newFK)) {Id = newFK;} else b = false;}
return b;}
/// <summary>
/// Each column is resolved by table name and column name through FindColumn when the statics
/// initialise; the accessors' Column properties return these very objects.
/// </summary>
internal static ExtendedColumn _DBColumn_Id                      =       DBObject<DatabaseSchema.ST_CommonEmailNodes>.FindColumn("ST_CommonEmailNodes","Id");
internal static ExtendedColumn _DBColumn_Caption                 =       DBObject<DatabaseSchema.ST_CommonEmailNodes>.FindColumn("ST_CommonEmailNodes","Caption");
internal static ExtendedColumn _DBColumn_DataKey                 =       DBObject<DatabaseSchema.ST_CommonEmailNodes>.FindColumn("ST_CommonEmailNodes","DataKey");
internal static ExtendedColumn _DBColumn_Device                  =       DBObject<DatabaseSchema.ST_CommonEmailNodes>.FindColumn("ST_CommonEmailNodes","Device");
internal static ExtendedColumn _DBColumn_Warning                 =       DBObject<DatabaseSchema.ST_CommonEmailNodes>.FindColumn("ST_CommonEmailNodes","Warning");
internal static ExtendedColumn _DBColumn_Critical                =       DBObject<DatabaseSchema.ST_CommonEmailNodes>.FindColumn("ST_CommonEmailNodes","Critical");
internal static ExtendedColumn _DBColumn_StatusUpdateDelay       =       DBObject<DatabaseSchema.ST_CommonEmailNodes>.FindColumn("ST_CommonEmailNodes","StatusUpdateDelay");
	}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// GetValue boxes the int. SetValue's (int) cast throws for null or any boxed type other than
    /// int, so a caller holding a long must convert it first.
    /// </summary>
    public class ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Id : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_CommonEmailNodes._DBColumn_Id; } }public void FromReader(object target, IDataReader reader, int index) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; int  o = (int) reader.GetInt32(index); t._DBField_Id = o; }public object GetValue(object target) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; return t.Id; }public void SetValue(object target, object value) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; t.Id = (int)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// FromReader calls GetString without an IsDBNull check, so a NULL Caption is left to the
    /// reader to handle; the nullable columns below do check.
    /// </summary>
    public class ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Caption : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_CommonEmailNodes._DBColumn_Caption; } }public void FromReader(object target, IDataReader reader, int index) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; string o = (string) reader.GetString(index); t._DBField_Caption = o; }public object GetValue(object target) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; return t.Caption; }public void SetValue(object target, object value) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; t.Caption = (string)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// SetValue assigns through DataKey, so a changed key marks the object dirty, while FromReader
    /// sets the field without any notification.
    /// </summary>
    public class ST_CommonEmailNodes_FA_ST_CommonEmailNodes_DataKey : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_CommonEmailNodes._DBColumn_DataKey; } }public void FromReader(object target, IDataReader reader, int index) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; string o = (string) reader.GetString(index); t._DBField_DataKey = o; }public object GetValue(object target) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; return t.DataKey; }public void SetValue(object target, object value) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; t.DataKey = (string)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    public class ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Device : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_CommonEmailNodes._DBColumn_Device; } }public void FromReader(object target, IDataReader reader, int index) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; string o = (string) reader.GetString(index); t._DBField_Device = o; }public object GetValue(object target) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; return t.Device; }public void SetValue(object target, object value) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; t.Device = (string)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// DBNull is read as null and any other value through GetFloat. GetValue hands back a boxed
    /// float or null. SetValue accepts null or a boxed float, but a boxed double fails the float?
    /// unboxing.
    /// </summary>
    public class ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Warning : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_CommonEmailNodes._DBColumn_Warning; } }public void FromReader(object target, IDataReader reader, int index) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; float? o = (reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index)); t._DBField_Warning = o; }public object GetValue(object target) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; return (t.Warning.HasValue) ? (object)t.Warning.Value : null;}public void SetValue(object target, object value) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; if (value == null) t.Warning = null; else t.Warning = (float?)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// Passing GetValue's result straight back into SetValue on an unchanged object returns early
    /// in the setter, so nothing becomes dirty.
    /// </summary>
    public class ST_CommonEmailNodes_FA_ST_CommonEmailNodes_Critical : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_CommonEmailNodes._DBColumn_Critical; } }public void FromReader(object target, IDataReader reader, int index) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; float? o = (reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index)); t._DBField_Critical = o; }public object GetValue(object target) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; return (t.Critical.HasValue) ? (object)t.Critical.Value : null;}public void SetValue(object target, object value) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; if (value == null) t.Critical = null; else t.Critical = (float?)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// The value is read with IsDBNull and GetInt32, so a NULL comes back as null; SetValue with a
    /// boxed 30 stores 30, and a null clears the value.
    /// </summary>
    public class ST_CommonEmailNodes_FA_ST_CommonEmailNodes_StatusUpdateDelay : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_CommonEmailNodes._DBColumn_StatusUpdateDelay; } }public void FromReader(object target, IDataReader reader, int index) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; int? o = (reader.IsDBNull(index) ? (int?)null : reader.GetInt32(index)); t._DBField_StatusUpdateDelay = o; }public object GetValue(object target) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; return (t.StatusUpdateDelay.HasValue) ? (object)t.StatusUpdateDelay.Value : null;}public void SetValue(object target, object value) { ST_CommonEmailNodes t = (ST_CommonEmailNodes)target; if (value == null) t.StatusUpdateDelay = null; else t.StatusUpdateDelay = (int?)value;}}
}
