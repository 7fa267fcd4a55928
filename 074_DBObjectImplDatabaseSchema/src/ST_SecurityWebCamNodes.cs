/*
 * Maps one database row of ST_SecurityWebCamNodes onto an object with five columns: Id, Caption,
 * Device, DataKey and a nullable StatusUpdateDelay. Each property setter ignores a value equal to
 * the current one; otherwise it stores the value, calls SetDirty and raises a change notification.
 * The static column handles are resolved once by table and column name. GetColumnAccess hands out
 * a small accessor per column, so generic code can read a reader field into the object, or get and
 * set a property, without knowing the concrete type. UpdateAllForeignKeys replaces a provisional
 * Id with the real one reported by an IDTracer.
 */
using System;

using System.Data;

using EPO.Framework.Objects;

using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;


using EPO.Interfaces.Database;

using DBObject;
using DatabaseSchema;








namespace DBObject.Impl_DatabaseSchema
{
  /// <summary>
  /// Sealed row class that overrides the abstract schema type's properties, each backed by an
  /// internal _DBField_ field that the accessor classes below write directly.
  /// </summary>
  [Serializable]
  [ShortTypeName("DatabaseSchema.ST_SecurityWebCamNodes")]
  public sealed class ST_SecurityWebCamNodes : DatabaseSchema.ST_SecurityWebCamNodes
  {
    internal int _DBField_Id;
    [FieldAttribute()]
    public override int Id
    {
      get { return _DBField_Id; }
      set
      {
        // Plain int comparison: assigning 7 when Id is already 7 returns here, so SetDirty is not
        // called and no event is raised.
        if (_DBField_Id == value)
          return;

        _DBField_Id = value;
        SetDirty();
        
        NotifyPropertyChanged("Id");
        
      }
    }

    internal string _DBField_Caption;
    [FieldAttribute()]
    public override string Caption
    {
      get { return _DBField_Caption; }
      set
      {
        // object.Equals treats two nulls as equal, so assigning null to a null Caption does
        // nothing, while null and an empty string still differ.
        if (object.Equals(_DBField_Caption, value))
          return;

        _DBField_Caption = value;
        SetDirty();
        
        NotifyPropertyChanged("Caption");
        
      }
    }

    internal string _DBField_Device;
    [FieldAttribute()]
    public override string Device
    {
      get { return _DBField_Device; }
      set
      {
        if (object.Equals(_DBField_Device, value))
          return;

        _DBField_Device = value;
        SetDirty();
        
        NotifyPropertyChanged("Device");
        
      }
    }

    internal string _DBField_DataKey;
    [FieldAttribute()]
    public override string DataKey
    {
      get { return _DBField_DataKey; }
      set
      {
        if (object.Equals(_DBField_DataKey, value))
          return;

        _DBField_DataKey = value;
        SetDirty();
        
        NotifyPropertyChanged("DataKey");
        
      }
    }

    internal Nullable<int> _DBField_StatusUpdateDelay;
    [FieldAttribute()]
    public override Nullable<int> StatusUpdateDelay
    {
      get { return _DBField_StatusUpdateDelay; }
      set
      {
        // The comparison boxes both sides, so null against null counts as equal, and 5 against 5
        // counts as equal.
        if (object.Equals(_DBField_StatusUpdateDelay, value))
          return;
          
        // HasStatusUpdateDelay is read before and after the store, so its own change event fires
        // only when that value actually flips, not on every change of the delay.
        var old_StatusUpdateDelay = HasStatusUpdateDelay;

        _DBField_StatusUpdateDelay = value;
        SetDirty();
        
        NotifyPropertyChanged("StatusUpdateDelay");
        
        if (old_StatusUpdateDelay == HasStatusUpdateDelay)
          return;
          
        NotifyPropertyChanged("HasStatusUpdateDelay");
        
      }
    }

    /// <summary>
    /// Resolved once per type by table and column name; GetColumnAccess and each accessor's Column
    /// property return these same instances.
    /// </summary>
    internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_SecurityWebCamNodes", "Id");
    internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_SecurityWebCamNodes", "Caption");
    internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_SecurityWebCamNodes", "Device");
    internal static ExtendedColumn _DBColumn_DataKey = FindColumn("ST_SecurityWebCamNodes", "DataKey");
    internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_SecurityWebCamNodes", "StatusUpdateDelay");

    /// <summary>
    /// Checks the column against each known column in declaration order and returns a new accessor
    /// on every call; a column from another table or an unknown name yields null.
    /// </summary>
    public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
    {
      if (
         _DBColumn_Id.Equals(c))
        return new ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_Id();
      else if (
         _DBColumn_Caption.Equals(c))
        return new ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_Caption();
      else if (
         _DBColumn_Device.Equals(c))
        return new ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_Device();
      else if (
         _DBColumn_DataKey.Equals(c))
        return new ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_DataKey();
      else if (
         _DBColumn_StatusUpdateDelay.Equals(c))
        return new ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_StatusUpdateDelay();
      return null;
    }

    #region IDObject Members

    public override bool UpdateAllForeignKeys(IDTracer idTracer)
    {
      // The base result is kept, so a false from the base stays false even when this row's Id is
      // remapped.
      bool result = base.UpdateAllForeignKeys(idTracer);

      int new_id;
      {
        int old_id = Id;
        // Remapping runs only when IsFakeId is true; an Id that fails IsFakeId is left as it is.
        // The assignment goes through the setter and so marks the row dirty.
        if (EPO.Interfaces.Database.IDTracer.IsFakeId(old_id))
          if (idTracer.IsRealIdKnown(old_id, out new_id))
            Id = new_id;
          else
            result = false;
      }

      return result;
    }

    #endregion
  }

  public class ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_Id : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_SecurityWebCamNodes._DBColumn_Id; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        // The cast throws if target is not this row type.
        ST_SecurityWebCamNodes the_target = (ST_SecurityWebCamNodes)target;

        int value;
        value = (int)reader.GetInt32(index);

        // Writes the backing field directly, bypassing the setter, so loading from a reader
        // neither calls SetDirty nor raises change events.
        the_target._DBField_Id=value;
    }

    public object GetValue(object target)
    {
      return ((ST_SecurityWebCamNodes)target).Id;
    }

    /// <summary>
    /// Unlike FromReader, this goes through the property setter, so a differing value calls
    /// SetDirty and notifies.
    /// </summary>
    public void SetValue(object target, object value)
    {
      ((ST_SecurityWebCamNodes)target).Id = (int)value;
    }
  }
  public class ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_Caption : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_SecurityWebCamNodes._DBColumn_Caption; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_SecurityWebCamNodes the_target = (ST_SecurityWebCamNodes)target;

        string value;
        value = (string)reader.GetString(index);

        the_target._DBField_Caption=value;
    }

    public object GetValue(object target)
    {
      return ((ST_SecurityWebCamNodes)target).Caption;
    }

    public void SetValue(object target, object value)
    {
      ((ST_SecurityWebCamNodes)target).Caption = (string)value;
    }
  }
  public class ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_Device : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_SecurityWebCamNodes._DBColumn_Device; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_SecurityWebCamNodes the_target = (ST_SecurityWebCamNodes)target;

        string value;
        value = (string)reader.GetString(index);

        the_target._DBField_Device=value;
    }

    public object GetValue(object target)
    {
      return ((ST_SecurityWebCamNodes)target).Device;
    }

    public void SetValue(object target, object value)
    {
      ((ST_SecurityWebCamNodes)target).Device = (string)value;
    }
  }
  public class ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_DataKey : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_SecurityWebCamNodes._DBColumn_DataKey; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_SecurityWebCamNodes the_target = (ST_SecurityWebCamNodes)target;

        string value;
        value = (string)reader.GetString(index);

        the_target._DBField_DataKey=value;
    }

    public object GetValue(object target)
    {
      return ((ST_SecurityWebCamNodes)target).DataKey;
    }

    public void SetValue(object target, object value)
    {
      ((ST_SecurityWebCamNodes)target).DataKey = (string)value;
    }
  }
  public class ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_StatusUpdateDelay : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_SecurityWebCamNodes._DBColumn_StatusUpdateDelay; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_SecurityWebCamNodes the_target = (ST_SecurityWebCamNodes)target;

        Nullable<int> value;
        // A NULL database value becomes a null delay; any other value is read with GetInt32.
        if (reader.IsDBNull(index))
          value = null;
        else
          value = (Nullable<int>)reader.GetInt32(index);

        the_target._DBField_StatusUpdateDelay=value;
    }

    public object GetValue(object target)
    {
      // A null delay is returned as null, and any other delay as a boxed int.
      var res = ((ST_SecurityWebCamNodes)target).StatusUpdateDelay;
      if (res == null)
        return null;
      else
        return res.Value;
    }

    public void SetValue(object target, object value)
    {
      // Unboxes into int?, which accepts either a boxed int or null; a boxed value of another
      // numeric type throws InvalidCastException.
      var v = (int?)value;
      if (v == null)
        ((ST_SecurityWebCamNodes)target).StatusUpdateDelay = null;
      else
        ((ST_SecurityWebCamNodes)target).StatusUpdateDelay = (Nullable<int>)v;
    }
  }
}
