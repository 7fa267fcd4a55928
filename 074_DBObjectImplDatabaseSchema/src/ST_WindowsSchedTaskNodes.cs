/*
 * Holds one ST_WindowsSchedTaskNodes row in five backing fields behind overriding properties. Each
 * setter ignores an unchanged value; otherwise it stores the value, calls SetDirty and then
 * NotifyPropertyChanged. GetColumnAccess lets column-driven code reach a field by returning a
 * per-column accessor object, chosen by matching static ExtendedColumn descriptors.
 * UpdateAllForeignKeys replaces a fake Id with its real value taken from an IDTracer.
 */
using System;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;

namespace DBObject.Impl_DatabaseSchema
{
  [Serializable]
  [ShortTypeName("DatabaseSchema.ST_WindowsSchedTaskNodes")]
  public sealed class ST_WindowsSchedTaskNodes: DatabaseSchema.ST_WindowsSchedTaskNodes
  {
    /// <summary>
    /// Backing fields are internal so the _FA_ accessor classes can fill them straight from a data
    /// reader without running the setters.
    /// </summary>
    internal int _DBField_Id;
    internal string _DBField_Caption;
    internal string _DBField_Device;
    internal string _DBField_TaskName;
    internal int? _DBField_StatusUpdateDelay;

    [Field]
    public override int Id {
      get { return _DBField_Id; }
      set {
        // The early return means assigning the current Id neither marks the row dirty nor raises a
        // change event.
        if (_DBField_Id == value) return;
        _DBField_Id = value;
        SetDirty();
        NotifyPropertyChanged("Id");
      }
    }
    [Field]
    public override string Caption {
      get { return _DBField_Caption; }
      set {
        // object.Equals treats two nulls as equal and compares strings by content, so rewriting an
        // equal caption is a no-op.
        if (object.Equals(_DBField_Caption, value)) return;
        _DBField_Caption = value;
        SetDirty();
        NotifyPropertyChanged("Caption");
      }
    }
    [Field]
    public override string Device {
      get { return _DBField_Device; }
      set {
        if (object.Equals(_DBField_Device, value)) return;
        _DBField_Device = value;
        SetDirty();
        NotifyPropertyChanged("Device");
      }
    }
    [Field]
    public override string TaskName {
      get { return _DBField_TaskName; }
      set {
        if (object.Equals(_DBField_TaskName, value)) return;
        _DBField_TaskName = value;
        SetDirty();
        NotifyPropertyChanged("TaskName");
      }
    }
    [Field]
    public override int? StatusUpdateDelay {
      get { return _DBField_StatusUpdateDelay; }
      set {
        if (object.Equals(_DBField_StatusUpdateDelay, value)) return;
        // HasStatusUpdateDelay is read before and after the write, so its own event is raised only
        // when that property reads differently afterwards.
        var old = HasStatusUpdateDelay;
        _DBField_StatusUpdateDelay = value;
        SetDirty();
        NotifyPropertyChanged("StatusUpdateDelay");
        if (old == HasStatusUpdateDelay) return;
        NotifyPropertyChanged("HasStatusUpdateDelay");
      }
    }
    /// <summary>
    /// Each call builds a new accessor, testing the five descriptors in order; any other column
    /// yields null.
    /// </summary>
    public override IDBColumnAccess GetColumnAccess(Column c) {
      if (_DBColumn_Id.Equals(c)) return new ST_WindowsSchedTaskNodes_FA_ST_WindowsSchedTaskNodes_Id();else
      if (_DBColumn_Caption.Equals(c)) return new ST_WindowsSchedTaskNodes_FA_ST_WindowsSchedTaskNodes_Caption();else
      if (_DBColumn_Device.Equals(c)) return new ST_WindowsSchedTaskNodes_FA_ST_WindowsSchedTaskNodes_Device();else
      if (_DBColumn_TaskName.Equals(c)) return new ST_WindowsSchedTaskNodes_FA_ST_WindowsSchedTaskNodes_TaskName();else
      if (_DBColumn_StatusUpdateDelay.Equals(c)) return new ST_WindowsSchedTaskNodes_FA_ST_WindowsSchedTaskNodes_StatusUpdateDelay();else
      return null;
    }

    /// <summary>
    /// These are resolved by table and column name when the type is initialized, and are the
    /// instances that GetColumnAccess and the accessors compare or return.
    /// </summary>
    internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_WindowsSchedTaskNodes", "Id");
    internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_WindowsSchedTaskNodes", "Caption");
    internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_WindowsSchedTaskNodes", "Device");
    internal static ExtendedColumn _DBColumn_TaskName = FindColumn("ST_WindowsSchedTaskNodes", "TaskName");
    internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_WindowsSchedTaskNodes", "StatusUpdateDelay");

    /// <summary>
    /// The result starts from the base call and can only drop to false. A non-fake Id is left
    /// alone, and a fake Id with a known real value goes through the Id setter, so the row is
    /// dirtied. A fake Id with no known real value stays in place and makes the method return
    /// false.
    /// </summary>
    public override bool UpdateAllForeignKeys(IDTracer idTracer) {
      var result = base.UpdateAllForeignKeys(idTracer);
      {
        int fake_id, real_id;
        fake_id = Id;
        if (!IDTracer.IsFakeId(fake_id)) {} else
        if (idTracer.IsRealIdKnown(fake_id, out real_id))
          Id = real_id;else
        result = false;
      }
      return result;
    }
  }
}
