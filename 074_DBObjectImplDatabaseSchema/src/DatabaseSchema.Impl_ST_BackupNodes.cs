/*
 * Maps rows of the ST_BackupNodes table onto the sealed ST_BackupNodes object and back. Each of
 * the seven columns has a backing field, an overriding property and a small accessor class.
 * GetColumnAccess hands out the accessor that matches a Column. That accessor either fills the
 * field straight from an IDataReader or goes through the property. Property setters skip unchanged
 * values and otherwise call SetDirty and raise change notifications, while reader loads bypass
 * them. UpdateAllForeignKeys swaps a placeholder Id for its real value once the IDTracer knows it.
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
	[ShortTypeName("DatabaseSchema.ST_BackupNodes")]
	public sealed class ST_BackupNodes : DatabaseSchema.ST_BackupNodes
	{internal  int    _DBField_Id;
internal         string   _DBField_Caption;
internal         string   _DBField_Job;
internal         string   _DBField_Device;
internal         float?   _DBField_Warning;
internal         float?   _DBField_Critical;
internal         int?     _DBField_StatusUpdateDelay;
/// <summary>
/// The == check returns early, so assigning the current Id neither marks the object dirty nor
/// raises a notification; a real change calls SetDirty before NotifyPropertyChanged.
/// </summary>
[Field]
		public override int Id { get
		{ return _DBField_Id;} set
 {if (_DBField_Id == value) return;     _DBField_Id = value; SetDirty(); NotifyPropertyChanged("Id");}}
/// <summary>
/// object.Equals treats two nulls as equal and compares strings by content, so reassigning an equal
/// string changes nothing.
/// </summary>
[Field]
		public override string Caption { get
		{ return _DBField_Caption;} set
 {if (object.Equals(_DBField_Caption, value)) return;     _DBField_Caption = value; SetDirty(); NotifyPropertyChanged("Caption");}}
[Field]
		public override string Job { get
		{ return _DBField_Job;} set
 {if (object.Equals(_DBField_Job, value)) return;     _DBField_Job = value; SetDirty(); NotifyPropertyChanged("Job");}}
[Field]
		public override string Device { get
		{ return _DBField_Device;} set
 {if (object.Equals(_DBField_Device, value)) return;     _DBField_Device = value; SetDirty(); NotifyPropertyChanged("Device");}}
/// <summary>
/// HasWarning is read before the field changes and again after, so its own notification goes out
/// only when that flag differs. Comparing boxed float? values means null to null is skipped, and
/// because float.Equals reports NaN equal to NaN, setting NaN twice is skipped too.
/// </summary>
[Field]
		public override float? Warning { get
		{ return _DBField_Warning;} set
 {if (object.Equals(_DBField_Warning, value)) return; bool hadWarning = HasWarning;     _DBField_Warning = value; SetDirty(); NotifyPropertyChanged("Warning"); if (hadWarning != HasWarning) NotifyPropertyChanged("HasWarning");}}
[Field]
		public override float? Critical { get
		{ return _DBField_Critical;} set
 {if (object.Equals(_DBField_Critical, value)) return; bool hadCritical = HasCritical;     _DBField_Critical = value; SetDirty(); NotifyPropertyChanged("Critical"); if (hadCritical != HasCritical) NotifyPropertyChanged("HasCritical");}}
/// <summary>
/// For example, 30 to 30 returns early, while 30 to null stores null, marks the object dirty and
/// notifies StatusUpdateDelay, then HasStatusUpdateDelay only if that flag changed.
/// </summary>
[Field]
		public override int? StatusUpdateDelay { get
		{ return _DBField_StatusUpdateDelay;} set
 {if (object.Equals(_DBField_StatusUpdateDelay, value)) return; bool hadStatusUpdateDelay = HasStatusUpdateDelay;     _DBField_StatusUpdateDelay = value; SetDirty(); NotifyPropertyChanged("StatusUpdateDelay"); if (hadStatusUpdateDelay != HasStatusUpdateDelay) NotifyPropertyChanged("HasStatusUpdateDelay");}}
/// <summary>
/// Compares c against each cached column in declaration order with Equals and returns a fresh
/// accessor for the first match; a column not among the seven yields null, which callers must
/// handle.
/// </summary>
public override IDBColumnAccess GetColumnAccess(Column c)
{
 if (_DBColumn_Id                   .Equals(c)) return new ST_BackupNodes_FA_ST_BackupNodes_Id();
 if (_DBColumn_Caption              .Equals(c)) return new ST_BackupNodes_FA_ST_BackupNodes_Caption();
 if (_DBColumn_Job                  .Equals(c)) return new ST_BackupNodes_FA_ST_BackupNodes_Job();
 if (_DBColumn_Device               .Equals(c)) return new ST_BackupNodes_FA_ST_BackupNodes_Device();
 if (_DBColumn_Warning              .Equals(c)) return new ST_BackupNodes_FA_ST_BackupNodes_Warning();
 if (_DBColumn_Critical             .Equals(c)) return new ST_BackupNodes_FA_ST_BackupNodes_Critical();
 if (_DBColumn_StatusUpdateDelay    .Equals(c)) return new ST_BackupNodes_FA_ST_BackupNodes_StatusUpdateDelay();
return null;
}

/// <summary>
/// The base pass runs first, then Id itself is checked with IDTracer.IsFakeId. A known real value
/// is written through the Id setter, so the object becomes dirty and notifies. An unknown one
/// leaves Id unchanged and turns the result false, as does a false from the base pass. A
/// non-placeholder Id is left alone.
/// </summary>
public override bool UpdateAllForeignKeys(IDTracer idTracer)
{
 bool b = base.UpdateAllForeignKeys(idTracer); int newFK;
 int idtId  = Id;  if (IDTracer.IsFakeId(idtId )) { if (idTracer.IsRealIdKnown(idtId , out newFK)) {Id = newFK;} else b = false;}
return b;}
/// <summary>
/// Each column is looked up once by table and column name when the class's statics initialise; the
/// accessor classes return these same instances from Column.
/// </summary>
internal static ExtendedColumn _DBColumn_Id                      =       DBObject<DatabaseSchema.ST_BackupNodes>.FindColumn("ST_BackupNodes","Id");
internal static ExtendedColumn _DBColumn_Caption                 =       DBObject<DatabaseSchema.ST_BackupNodes>.FindColumn("ST_BackupNodes","Caption");
internal static ExtendedColumn _DBColumn_Job                     =       DBObject<DatabaseSchema.ST_BackupNodes>.FindColumn("ST_BackupNodes","Job");
internal static ExtendedColumn _DBColumn_Device                  =       DBObject<DatabaseSchema.ST_BackupNodes>.FindColumn("ST_BackupNodes","Device");
internal static ExtendedColumn _DBColumn_Warning                 =       DBObject<DatabaseSchema.ST_BackupNodes>.FindColumn("ST_BackupNodes","Warning");
internal static ExtendedColumn _DBColumn_Critical                =       DBObject<DatabaseSchema.ST_BackupNodes>.FindColumn("ST_BackupNodes","Critical");
internal static ExtendedColumn _DBColumn_StatusUpdateDelay       =       DBObject<DatabaseSchema.ST_BackupNodes>.FindColumn("ST_BackupNodes","StatusUpdateDelay");
	}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// FromReader reads with GetInt32 and stores straight into the field, so loading a row does not
    /// mark the object dirty. SetValue unboxes with (int), so null or a boxed long throws instead
    /// of converting.
    /// </summary>
    public class ST_BackupNodes_FA_ST_BackupNodes_Id : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_BackupNodes._DBColumn_Id; } }public void FromReader(object target, IDataReader reader, int index) { ST_BackupNodes t = (ST_BackupNodes)target; int  o = (int) reader.GetInt32(index); t._DBField_Id = o; }public object GetValue(object target) { ST_BackupNodes t = (ST_BackupNodes)target; return t.Id; }public void SetValue(object target, object value) { ST_BackupNodes t = (ST_BackupNodes)target; t.Id = (int)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// No IsDBNull check precedes GetString, so a NULL in this column goes to the reader unchecked
    /// rather than becoming a null Caption; SetValue goes through the property and so triggers
    /// dirty tracking.
    /// </summary>
    public class ST_BackupNodes_FA_ST_BackupNodes_Caption : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_BackupNodes._DBColumn_Caption; } }public void FromReader(object target, IDataReader reader, int index) { ST_BackupNodes t = (ST_BackupNodes)target; string o = (string) reader.GetString(index); t._DBField_Caption = o; }public object GetValue(object target) { ST_BackupNodes t = (ST_BackupNodes)target; return t.Caption; }public void SetValue(object target, object value) { ST_BackupNodes t = (ST_BackupNodes)target; t.Caption = (string)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    public class ST_BackupNodes_FA_ST_BackupNodes_Job : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_BackupNodes._DBColumn_Job; } }public void FromReader(object target, IDataReader reader, int index) { ST_BackupNodes t = (ST_BackupNodes)target; string o = (string) reader.GetString(index); t._DBField_Job = o; }public object GetValue(object target) { ST_BackupNodes t = (ST_BackupNodes)target; return t.Job; }public void SetValue(object target, object value) { ST_BackupNodes t = (ST_BackupNodes)target; t.Job = (string)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    public class ST_BackupNodes_FA_ST_BackupNodes_Device : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_BackupNodes._DBColumn_Device; } }public void FromReader(object target, IDataReader reader, int index) { ST_BackupNodes t = (ST_BackupNodes)target; string o = (string) reader.GetString(index); t._DBField_Device = o; }public object GetValue(object target) { ST_BackupNodes t = (ST_BackupNodes)target; return t.Device; }public void SetValue(object target, object value) { ST_BackupNodes t = (ST_BackupNodes)target; t.Device = (string)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// FromReader maps DBNull to null and otherwise reads with GetFloat. GetValue returns a boxed
    /// float or null. SetValue unboxes with (float?), which accepts a boxed 2.5f but throws for a
    /// boxed double 2.5.
    /// </summary>
    public class ST_BackupNodes_FA_ST_BackupNodes_Warning : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_BackupNodes._DBColumn_Warning; } }public void FromReader(object target, IDataReader reader, int index) { ST_BackupNodes t = (ST_BackupNodes)target; float? o = (reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index)); t._DBField_Warning = o; }public object GetValue(object target) { ST_BackupNodes t = (ST_BackupNodes)target; return (t.Warning.HasValue) ? (object)t.Warning.Value : null;}public void SetValue(object target, object value) { ST_BackupNodes t = (ST_BackupNodes)target; if (value == null) t.Warning = null; else t.Warning = (float?)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    public class ST_BackupNodes_FA_ST_BackupNodes_Critical : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_BackupNodes._DBColumn_Critical; } }public void FromReader(object target, IDataReader reader, int index) { ST_BackupNodes t = (ST_BackupNodes)target; float? o = (reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index)); t._DBField_Critical = o; }public object GetValue(object target) { ST_BackupNodes t = (ST_BackupNodes)target; return (t.Critical.HasValue) ? (object)t.Critical.Value : null;}public void SetValue(object target, object value) { ST_BackupNodes t = (ST_BackupNodes)target; if (value == null) t.Critical = null; else t.Critical = (float?)value;}}
}
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// Null handling matches the float columns but for int?: a boxed 30 sets 30, null clears the
    /// value and a boxed long throws on the unboxing cast.
    /// </summary>
    public class ST_BackupNodes_FA_ST_BackupNodes_StatusUpdateDelay : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_BackupNodes._DBColumn_StatusUpdateDelay; } }public void FromReader(object target, IDataReader reader, int index) { ST_BackupNodes t = (ST_BackupNodes)target; int? o = (reader.IsDBNull(index) ? (int?)null : reader.GetInt32(index)); t._DBField_StatusUpdateDelay = o; }public object GetValue(object target) { ST_BackupNodes t = (ST_BackupNodes)target; return (t.StatusUpdateDelay.HasValue) ? (object)t.StatusUpdateDelay.Value : null;}public void SetValue(object target, object value) { ST_BackupNodes t = (ST_BackupNodes)target; if (value == null) t.StatusUpdateDelay = null; else t.StatusUpdateDelay = (int?)value;}}
}
