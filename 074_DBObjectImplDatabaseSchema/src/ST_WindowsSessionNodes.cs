/*
 * Holds one ST_WindowsSessionNodes row: identity and text columns, four nullable float thresholds
 * and a nullable delay, each in an internal backing field behind an overriding property. Setters
 * skip unchanged values; otherwise they store the value, call SetDirty and raise a change event.
 * What and SessionType also run a Changed hook first. The nullable properties raise a second Has
 * event when that flag flips. GetColumnAccess hands per-column accessor objects to column-driven
 * code, and UpdateAllForeignKeys swaps a fake Id for a real one.
 */
using System;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;

namespace DBObject.Impl_DatabaseSchema
{
  [Serializable]
  [ShortTypeName("DatabaseSchema.ST_WindowsSessionNodes")]
  public sealed class ST_WindowsSessionNodes: DatabaseSchema.ST_WindowsSessionNodes
  {
    /// <summary>
    /// The _FA_ accessor classes write these fields directly when loading from a reader, so that
    /// loading skips dirty marking and events.
    /// </summary>
    internal int _DBField_Id;
    internal string _DBField_Caption;
    internal string _DBField_Device;
    internal string _DBField_What;
    internal string _DBField_SessionType;
    /// <summary>
    /// The four thresholds are nullable floats, so a NULL column stays null instead of becoming 0.
    /// </summary>
    internal float? _DBField_Warning;
    internal float? _DBField_Critical;
    internal float? _DBField_LowerWarning;
    internal float? _DBField_LowerCritical;
    internal int? _DBField_StatusUpdateDelay;

    [Field]
    public override int Id {
      get { return _DBField_Id; }
      set {
        // An Id equal to the stored one returns before SetDirty, so repeated writes of the same
        // key leave the row clean.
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
        // object.Equals makes null over null and equal strings no-ops, for Caption and for the
        // other string columns alike.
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
    public override string What {
      get { return _DBField_What; }
      set {
        if (object.Equals(_DBField_What, value)) return;
        _DBField_What = value;
        SetDirty();
        // ChangedWhat runs after the row is dirtied but before listeners hear of the What change,
        // so handlers already see any state that ChangedWhat sets.
        ChangedWhat();
        NotifyPropertyChanged("What");
      }
    }
    [Field]
    public override string SessionType {
      get { return _DBField_SessionType; }
      set {
        if (object.Equals(_DBField_SessionType, value)) return;
        _DBField_SessionType = value;
        SetDirty();
        // Same order as What: the field is stored and the row dirtied, then ChangedSessionType
        // runs, then the event is raised.
        ChangedSessionType();
        NotifyPropertyChanged("SessionType");
      }
    }
    [Field]
    public override float? Warning {
      get { return _DBField_Warning; }
      set {
        if (object.Equals(_DBField_Warning, value)) return;
        // HasWarning is sampled before the write. HasWarning is announced only if it reads
        // differently afterwards, while Warning itself is announced on every real change.
        var old = HasWarning;
        _DBField_Warning = value;
        SetDirty();
        NotifyPropertyChanged("Warning");
        if (old == HasWarning) return;
        NotifyPropertyChanged("HasWarning");
      }
    }
    [Field]
    public override float? Critical {
      get { return _DBField_Critical; }
      set {
        if (object.Equals(_DBField_Critical, value)) return;
        // Critical, LowerWarning, LowerCritical and StatusUpdateDelay repeat this before-and-after
        // check with their own Has property.
        var old = HasCritical;
        _DBField_Critical = value;
        SetDirty();
        NotifyPropertyChanged("Critical");
        if (old == HasCritical) return;
        NotifyPropertyChanged("HasCritical");
      }
    }
    [Field]
    public override float? LowerWarning {
      get { return _DBField_LowerWarning; }
      set {
        if (object.Equals(_DBField_LowerWarning, value)) return;
        var old = HasLowerWarning;
        _DBField_LowerWarning = value;
        SetDirty();
        NotifyPropertyChanged("LowerWarning");
        if (old == HasLowerWarning) return;
        NotifyPropertyChanged("HasLowerWarning");
      }
    }
    [Field]
    public override float? LowerCritical {
      get { return _DBField_LowerCritical; }
      set {
        if (object.Equals(_DBField_LowerCritical, value)) return;
        var old = HasLowerCritical;
        _DBField_LowerCritical = value;
        SetDirty();
        NotifyPropertyChanged("LowerCritical");
        if (old == HasLowerCritical) return;
        NotifyPropertyChanged("HasLowerCritical");
      }
    }
    [Field]
    public override int? StatusUpdateDelay {
      get { return _DBField_StatusUpdateDelay; }
      set {
        if (object.Equals(_DBField_StatusUpdateDelay, value)) return;
        var old = HasStatusUpdateDelay;
        _DBField_StatusUpdateDelay = value;
        SetDirty();
        NotifyPropertyChanged("StatusUpdateDelay");
        if (old == HasStatusUpdateDelay) return;
        NotifyPropertyChanged("HasStatusUpdateDelay");
      }
    }
    /// <summary>
    /// Each call returns a fresh accessor for one of the ten columns, compared in declaration
    /// order. Any other column returns null, so callers must handle a missing accessor.
    /// </summary>
    public override IDBColumnAccess GetColumnAccess(Column c) {
      if (_DBColumn_Id.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Id();else
      if (_DBColumn_Caption.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Caption();else
      if (_DBColumn_Device.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Device();else
      if (_DBColumn_What.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_What();else
      if (_DBColumn_SessionType.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_SessionType();else
      if (_DBColumn_Warning.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Warning();else
      if (_DBColumn_Critical.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Critical();else
      if (_DBColumn_LowerWarning.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_LowerWarning();else
      if (_DBColumn_LowerCritical.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_LowerCritical();else
      if (_DBColumn_StatusUpdateDelay.Equals(c)) return new ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_StatusUpdateDelay();else
      return null;
    }

    /// <summary>
    /// These descriptors are looked up by table and column name when the type is initialized, and
    /// the accessors' Column properties return these same instances.
    /// </summary>
    internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_WindowsSessionNodes", "Id");
    internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_WindowsSessionNodes", "Caption");
    internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_WindowsSessionNodes", "Device");
    internal static ExtendedColumn _DBColumn_What = FindColumn("ST_WindowsSessionNodes", "What");
    internal static ExtendedColumn _DBColumn_SessionType = FindColumn("ST_WindowsSessionNodes", "SessionType");
    internal static ExtendedColumn _DBColumn_Warning = FindColumn("ST_WindowsSessionNodes", "Warning");
    internal static ExtendedColumn _DBColumn_Critical = FindColumn("ST_WindowsSessionNodes", "Critical");
    internal static ExtendedColumn _DBColumn_LowerWarning = FindColumn("ST_WindowsSessionNodes", "LowerWarning");
    internal static ExtendedColumn _DBColumn_LowerCritical = FindColumn("ST_WindowsSessionNodes", "LowerCritical");
    internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_WindowsSessionNodes", "StatusUpdateDelay");

    /// <summary>
    /// The result can only be lowered from the base result. It becomes false when Id is fake and
    /// the tracer knows no real value, and the fake Id is kept.
    /// </summary>
    public override bool UpdateAllForeignKeys(IDTracer idTracer) {
      var result = base.UpdateAllForeignKeys(idTracer);
      {
        int fake_id, real_id;
        fake_id = Id;
        // A real replacement goes through the Id setter, so the swap marks the row dirty and
        // raises the Id event.
        if (!IDTracer.IsFakeId(fake_id)) {} else
        if (idTracer.IsRealIdKnown(fake_id, out real_id))
          Id = real_id;else
        result = false;
      }
      return result;
    }
  }
}
