/*
 * Maps the ST_WindowsMemoryNodes table onto a sealed subclass of
 * DatabaseSchema.ST_WindowsMemoryNodes and supplies one IDBColumnAccess for each of its nine
 * columns. The column descriptors are looked up once into static fields. Each property keeps an
 * internal backing field that the accessor classes fill directly from an IDataReader. An
 * assignment through a property compares the new value with the old one and calls SetDirty and
 * NotifyPropertyChanged only when the value changed. GetColumnAccess returns the accessor that
 * matches a given column, and UpdateAllForeignKeys replaces a fake Id with the real one that the
 * IDTracer reports.
 */
using System;
using System.Data;
using EPO.Framework.Objects;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Interfaces;
using EPO.Interfaces.Database;

namespace DBObject.Impl_DatabaseSchema
{
  /// <summary>
  /// Each column property of the base class is overridden here with an internal backing field.
  /// Those fields let the accessor classes in this file read and write state without going through
  /// the setters.
  /// </summary>
  [ShortTypeName("DatabaseSchema.ST_WindowsMemoryNodes")]
  [Serializable]
  public sealed class ST_WindowsMemoryNodes : DatabaseSchema.ST_WindowsMemoryNodes
  {
    #region Database
    // Column information
    internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "Id");
    /// <summary>
    /// Static initializers run once for the type and resolve each column by table name and column
    /// name through FindColumn. GetColumnAccess and every accessor's Column property compare
    /// against or return these same instances.
    /// </summary>
    internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "Caption");
    internal static ExtendedColumn _DBColumn_Device = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "Device");
    internal static ExtendedColumn _DBColumn_TotalWarning = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "TotalWarning");
    internal static ExtendedColumn _DBColumn_TotalCritical = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "TotalCritical");
    internal static ExtendedColumn _DBColumn_PhysicalWarning = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "PhysicalWarning");
    internal static ExtendedColumn _DBColumn_PhysicalCritical = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "PhysicalCritical");
    internal static ExtendedColumn _DBColumn_PropagatePhysical = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "PropagatePhysical");
    internal static ExtendedColumn _DBColumn_StatusUpdateDelay = DBObject<DatabaseSchema.ST_WindowsMemoryNodes>.FindColumn("ST_WindowsMemoryNodes", "StatusUpdateDelay");

    [Field]
    public override int Id
    {
      get { return _DBField_Id; }
      set
      {
        // Plain int comparison: setting Id to its current value does nothing, so SetDirty and the
        // notification run only on a real change, e.g. from 7 to 8.
        if (_DBField_Id != value)
        {
          _DBField_Id = value;
          SetDirty();
          NotifyPropertyChanged("Id");
        }
      }
    }
    /// <summary>
    /// Written directly by the Id accessor's FromReader during loading, which bypasses the
    /// comparison, SetDirty and the notification.
    /// </summary>
    internal int _DBField_Id;
    [Field]
    public override string Caption
    {
      get { return _DBField_Caption; }
      set
      {
        // object.Equals treats two nulls as equal and compares string contents, so assigning the
        // same caption text again, or null over null, leaves the object untouched.
        if (!object.Equals(_DBField_Caption, value))
        {
          _DBField_Caption = value;
          SetDirty();
          NotifyPropertyChanged("Caption");
        }
      }
    }
    internal string _DBField_Caption;
    [Field]
    public override string Device
    {
      get { return _DBField_Device; }
      set
      {
        if (!object.Equals(_DBField_Device, value))
        {
          _DBField_Device = value;
          SetDirty();
          NotifyPropertyChanged("Device");
        }
      }
    }
    internal string _DBField_Device;
    [Field]
    public override float? TotalWarning
    {
      get { return _DBField_TotalWarning; }
      set
      {
        // Comparison of boxed nullables: null against null is equal, 75f against 75f is equal, and
        // null against 75f counts as a change.
        if (!object.Equals(_DBField_TotalWarning, value))
        {
          bool wasPresent;

          // Read before the assignment. Comparing it with the reading taken after the assignment
          // sends the HasTotalWarning notification only when that flag's reading differs, not on
          // every value change.
          wasPresent = HasTotalWarning;
          _DBField_TotalWarning = value;
          SetDirty();
          NotifyPropertyChanged("TotalWarning");
          if (wasPresent != HasTotalWarning)
            NotifyPropertyChanged("HasTotalWarning");
        }
      }
    }
    /// <summary>
    /// An empty value means no TotalWarning is set. The TotalWarning accessor fills this field from
    /// the reader without calling SetDirty or notifying.
    /// </summary>
    internal float? _DBField_TotalWarning;
    /// <summary>
    /// TotalCritical, PhysicalWarning and PhysicalCritical repeat the TotalWarning setter, each
    /// with its own Has flag name.
    /// </summary>
    [Field]
    public override float? TotalCritical
    {
      get { return _DBField_TotalCritical; }
      set
      {
        if (!object.Equals(_DBField_TotalCritical, value))
        {
          bool wasPresent;

          wasPresent = HasTotalCritical;
          _DBField_TotalCritical = value;
          SetDirty();
          NotifyPropertyChanged("TotalCritical");
          if (wasPresent != HasTotalCritical)
            NotifyPropertyChanged("HasTotalCritical");
        }
      }
    }
    internal float? _DBField_TotalCritical;
    [Field]
    public override float? PhysicalWarning
    {
      get { return _DBField_PhysicalWarning; }
      set
      {
        if (!object.Equals(_DBField_PhysicalWarning, value))
        {
          bool wasPresent;

          wasPresent = HasPhysicalWarning;
          _DBField_PhysicalWarning = value;
          SetDirty();
          NotifyPropertyChanged("PhysicalWarning");
          if (wasPresent != HasPhysicalWarning)
            NotifyPropertyChanged("HasPhysicalWarning");
        }
      }
    }
    internal float? _DBField_PhysicalWarning;
    [Field]
    public override float? PhysicalCritical
    {
      get { return _DBField_PhysicalCritical; }
      set
      {
        if (!object.Equals(_DBField_PhysicalCritical, value))
        {
          bool wasPresent;

          wasPresent = HasPhysicalCritical;
          _DBField_PhysicalCritical = value;
          SetDirty();
          NotifyPropertyChanged("PhysicalCritical");
          if (wasPresent != HasPhysicalCritical)
            NotifyPropertyChanged("HasPhysicalCritical");
        }
      }
    }
    internal float? _DBField_PhysicalCritical;
    [Field]
    public override bool PropagatePhysical
    {
      get { return _DBField_PropagatePhysical; }
      set
      {
        // Compares bools with !=, so only a flip between true and false calls SetDirty and sends
        // the PropagatePhysical notification.
        if (_DBField_PropagatePhysical != value)
        {
          _DBField_PropagatePhysical = value;
          SetDirty();
          NotifyPropertyChanged("PropagatePhysical");
        }
      }
    }
    internal bool _DBField_PropagatePhysical;
    [Field]
    public override int? StatusUpdateDelay
    {
      get { return _DBField_StatusUpdateDelay; }
      set
      {
        if (!object.Equals(_DBField_StatusUpdateDelay, value))
        {
          bool wasPresent;

          // int? follows the nullable float pattern, e.g. changing from null to 30 sends the
          // StatusUpdateDelay notification, plus HasStatusUpdateDelay if that flag's reading
          // changed.
          wasPresent = HasStatusUpdateDelay;
          _DBField_StatusUpdateDelay = value;
          SetDirty();
          NotifyPropertyChanged("StatusUpdateDelay");
          if (wasPresent != HasStatusUpdateDelay)
            NotifyPropertyChanged("HasStatusUpdateDelay");
        }
      }
    }
    internal int? _DBField_StatusUpdateDelay;
    public override IDBColumnAccess GetColumnAccess(Column c)
    {
      // Tests the nine columns one by one with Equals, in declaration order, and builds a new
      // accessor on every call. A column that matches none of them gets null, so callers have to
      // check the result.
      if (_DBColumn_Id.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_Id();
      else if (_DBColumn_Caption.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_Caption();
      else if (_DBColumn_Device.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_Device();
      else if (_DBColumn_TotalWarning.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_TotalWarning();
      else if (_DBColumn_TotalCritical.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_TotalCritical();
      else if (_DBColumn_PhysicalWarning.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_PhysicalWarning();
      else if (_DBColumn_PhysicalCritical.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_PhysicalCritical();
      else if (_DBColumn_PropagatePhysical.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_PropagatePhysical();
      else if (_DBColumn_StatusUpdateDelay.Equals(c))
        return new ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_StatusUpdateDelay();
      else
        return null;
    }
    /// <summary>
    /// Update all foreign keys for the current object
    /// </summary>
    /// <param name="idTracer">IDTracer to use while updating links</param>
    public override bool UpdateAllForeignKeys(IDTracer idTracer)
    {
      bool result;
      int newKey;
      int oldKey;

      // The base class updates its links first. Its result is kept and can only be lowered to
      // false below, never raised.
      result = base.UpdateAllForeignKeys(idTracer);
      oldKey = Id;
      // Only an Id that IDTracer.IsFakeId reports as fake is touched. Any other Id passes through,
      // and the base result is returned unchanged.
      if (IDTracer.IsFakeId(oldKey))
      {
        // When the tracer knows the real key, e.g. a fake key mapped to 42, the assignment goes
        // through the Id setter, so SetDirty and the Id notification run. An unknown mapping
        // leaves the fake Id in place and makes the method return false.
        if (idTracer.IsRealIdKnown(oldKey, out newKey))
          Id = newKey;
        else
          result = false;
      }
      return result;
    }
    #endregion
  }
  /// <summary>
  /// Accessor for Id. FromReader uses GetInt32 with no null test, and SetValue unboxes to int, so a
  /// null value throws NullReferenceException and a boxed long throws InvalidCastException.
  /// </summary>
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_Id : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_Id; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      int val = reader.GetInt32(index);
      _this._DBField_Id = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.Id;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      // Goes through the Id setter, unlike FromReader, so SetDirty and NotifyPropertyChanged run
      // whenever the value changes.
      _this.Id = (int)value;
    }
    #endregion
  }
  /// <summary>
  /// The Caption and Device accessors read with GetString and write the backing field, so a freshly
  /// loaded object has not run SetDirty or sent any notification for these columns.
  /// </summary>
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_Caption : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_Caption; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      string val = reader.GetString(index);
      _this._DBField_Caption = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.Caption;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      // The cast runs before the setter, so a wrong type throws without changing anything. A valid
      // value then follows the setter's compare-and-notify path.
      _this.Caption = (string)value;
    }
    #endregion
  }
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_Device : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_Device; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      string val = reader.GetString(index);
      _this._DBField_Device = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.Device;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      _this.Device = (string)value;
    }
    #endregion
  }
  /// <summary>
  /// Accessor for a nullable float threshold: IsDBNull turns NULL into an empty float?, GetValue
  /// returns null instead of a boxed empty value, and SetValue accepts only null or a boxed float.
  /// </summary>
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_TotalWarning : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_TotalWarning; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      // A NULL cell leaves _DBField_TotalWarning empty, and no HasTotalWarning notification goes
      // out, because the setter is not involved.
      float? val = reader.IsDBNull(index) ? default(float?) : reader.GetFloat(index);
      _this._DBField_TotalWarning = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.TotalWarning.HasValue ? (object)_this.TotalWarning.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      _this.TotalWarning = (float?)value;
    }
    #endregion
  }
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_TotalCritical : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_TotalCritical; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      float? val = reader.IsDBNull(index) ? default(float?) : reader.GetFloat(index);
      _this._DBField_TotalCritical = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.TotalCritical.HasValue ? (object)_this.TotalCritical.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      _this.TotalCritical = (float?)value;
    }
    #endregion
  }
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_PhysicalWarning : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_PhysicalWarning; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      float? val = reader.IsDBNull(index) ? default(float?) : reader.GetFloat(index);
      _this._DBField_PhysicalWarning = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.PhysicalWarning.HasValue ? (object)_this.PhysicalWarning.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      _this.PhysicalWarning = (float?)value;
    }
    #endregion
  }
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_PhysicalCritical : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_PhysicalCritical; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      float? val = reader.IsDBNull(index) ? default(float?) : reader.GetFloat(index);
      _this._DBField_PhysicalCritical = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.PhysicalCritical.HasValue ? (object)_this.PhysicalCritical.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      _this.PhysicalCritical = (float?)value;
    }
    #endregion
  }
  /// <summary>
  /// PropagatePhysical is not nullable: GetBoolean reads the cell directly and SetValue unboxes to
  /// bool, so a null value throws NullReferenceException.
  /// </summary>
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_PropagatePhysical : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_PropagatePhysical; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      bool val = reader.GetBoolean(index);
      _this._DBField_PropagatePhysical = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.PropagatePhysical;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      _this.PropagatePhysical = (bool)value;
    }
    #endregion
  }
  /// <summary>
  /// Mirrors the float accessors with int?, e.g. a stored 30 loads as 30 and GetValue returns a
  /// boxed int 30, while a NULL cell loads as no value and GetValue returns null.
  /// </summary>
  public class ST_WindowsMemoryNodes_FA_ST_WindowsMemoryNodes_StatusUpdateDelay : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsMemoryNodes._DBColumn_StatusUpdateDelay; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      int? val = reader.IsDBNull(index) ? default(int?) : reader.GetInt32(index);
      _this._DBField_StatusUpdateDelay = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      return _this.StatusUpdateDelay.HasValue ? (object)_this.StatusUpdateDelay.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsMemoryNodes _this = (ST_WindowsMemoryNodes)target;
      _this.StatusUpdateDelay = (int?)value;
    }
    #endregion
  }
}
