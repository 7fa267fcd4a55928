/*
 * Maps one ST_WindowsNTLogCountNodes row onto an object with nine columns: Id, Caption, Device and
 * DataKey, four nullable float thresholds (Warning, Critical, LowerWarning, LowerCritical) and a
 * nullable int StatusUpdateDelay. Every setter returns early on an equal value; otherwise it
 * stores the value, calls SetDirty and notifies. Each nullable setter also compares its Has flag
 * before and after, and raises a second notification only when that flag changed. Static column
 * handles resolved by name drive GetColumnAccess, which returns one accessor class per column.
 * Those accessors load reader values straight into the backing fields, and get and set values
 * through the public properties. UpdateAllForeignKeys swaps a provisional Id for the real one
 * through an IDTracer.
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
  /// Sealed concrete row class for the schema type. Its internal _DBField_ fields are shared with
  /// the accessor classes in this namespace.
  /// </summary>
  [Serializable]
  [ShortTypeName("DatabaseSchema.ST_WindowsNTLogCountNodes")]
  public sealed class ST_WindowsNTLogCountNodes : DatabaseSchema.ST_WindowsNTLogCountNodes
  {
    /// <summary>
    /// Backing field for Id. Reader loads write it directly; other assignments go through the
    /// setter.
    /// </summary>
    internal int _DBField_Id;
    [FieldAttribute()]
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

    internal string _DBField_Caption;
    [FieldAttribute()]
    public override string Caption
    {
      get { return _DBField_Caption; }
      set
      {
        // object.Equals treats two null strings as equal, so null assigned over null returns
        // early; an empty string still differs from null.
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

    /// <summary>
    /// Backing field for Warning. Null means no value was stored or the database column was NULL.
    /// </summary>
    internal Nullable<float> _DBField_Warning;
    [FieldAttribute()]
    public override Nullable<float> Warning
    {
      get { return _DBField_Warning; }
      set
      {
        // Both nullable floats are boxed before comparing: null equals null, and 2.5f equals 2.5f,
        // so neither assignment calls SetDirty or raises an event.
        if (object.Equals(_DBField_Warning, value))
          return;
          
        // The flag is sampled before the store. Compared with the value read afterwards,
        // HasWarning is reported only when it actually differs.
        var old_Warning = HasWarning;

        _DBField_Warning = value;
        SetDirty();
        
        NotifyPropertyChanged("Warning");
        
        // When the flag reads the same before and after, for example on a change between two
        // non-null thresholds that leaves it as it was, only the Warning event is raised.
        if (old_Warning == HasWarning)
          return;
          
        NotifyPropertyChanged("HasWarning");
        
      }
    }

    internal Nullable<float> _DBField_Critical;
    [FieldAttribute()]
    public override Nullable<float> Critical
    {
      get { return _DBField_Critical; }
      set
      {
        // Same early return as the other setters: an equal value, including null over null, leaves
        // the row untouched.
        if (object.Equals(_DBField_Critical, value))
          return;
          
        // Same before-and-after check as Warning, here applied to HasCritical.
        var old_Critical = HasCritical;

        _DBField_Critical = value;
        SetDirty();
        
        NotifyPropertyChanged("Critical");
        
        if (old_Critical == HasCritical)
          return;
          
        NotifyPropertyChanged("HasCritical");
        
      }
    }

    internal Nullable<float> _DBField_LowerWarning;
    [FieldAttribute()]
    public override Nullable<float> LowerWarning
    {
      get { return _DBField_LowerWarning; }
      set
      {
        if (object.Equals(_DBField_LowerWarning, value))
          return;
          
        // Same before-and-after check as Warning, here applied to HasLowerWarning.
        var old_LowerWarning = HasLowerWarning;

        _DBField_LowerWarning = value;
        SetDirty();
        
        NotifyPropertyChanged("LowerWarning");
        
        if (old_LowerWarning == HasLowerWarning)
          return;
          
        NotifyPropertyChanged("HasLowerWarning");
        
      }
    }

    internal Nullable<float> _DBField_LowerCritical;
    [FieldAttribute()]
    public override Nullable<float> LowerCritical
    {
      get { return _DBField_LowerCritical; }
      set
      {
        if (object.Equals(_DBField_LowerCritical, value))
          return;
          
        // Same before-and-after check as Warning, here applied to HasLowerCritical.
        var old_LowerCritical = HasLowerCritical;

        _DBField_LowerCritical = value;
        SetDirty();
        
        NotifyPropertyChanged("LowerCritical");
        
        if (old_LowerCritical == HasLowerCritical)
          return;
          
        NotifyPropertyChanged("HasLowerCritical");
        
      }
    }

    internal Nullable<int> _DBField_StatusUpdateDelay;
    [FieldAttribute()]
    public override Nullable<int> StatusUpdateDelay
    {
      get { return _DBField_StatusUpdateDelay; }
      set
      {
        if (object.Equals(_DBField_StatusUpdateDelay, value))
          return;
          
        // Same before-and-after check as Warning, here applied to HasStatusUpdateDelay.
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
    /// Resolved once per type from the table and column names. Identity matching in GetColumnAccess
    /// and the Column property of each accessor both use these handles.
    /// </summary>
    internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_WindowsNTLogCountNodes", "Id");
    internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_WindowsNTLogCountNodes", "Caption");
    internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_WindowsNTLogCountNodes", "Device");
    internal static ExtendedColumn _DBColumn_DataKey = FindColumn("ST_WindowsNTLogCountNodes", "DataKey");
    internal static ExtendedColumn _DBColumn_Warning = FindColumn("ST_WindowsNTLogCountNodes", "Warning");
    internal static ExtendedColumn _DBColumn_Critical = FindColumn("ST_WindowsNTLogCountNodes", "Critical");
    internal static ExtendedColumn _DBColumn_LowerWarning = FindColumn("ST_WindowsNTLogCountNodes", "LowerWarning");
    internal static ExtendedColumn _DBColumn_LowerCritical = FindColumn("ST_WindowsNTLogCountNodes", "LowerCritical");
    internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_WindowsNTLogCountNodes", "StatusUpdateDelay");

    /// <summary>
    /// Tests the column against all nine handles in declaration order and returns a newly created
    /// accessor for the first match; a column matching none of them returns null.
    /// </summary>
    public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
    {
      // Equality is decided by ExtendedColumn.Equals, so a Column describing the same table and
      // name can match even when it is a different instance.
      if (
         _DBColumn_Id.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Id();
      else if (
         _DBColumn_Caption.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Caption();
      else if (
         _DBColumn_Device.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Device();
      else if (
         _DBColumn_DataKey.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_DataKey();
      else if (
         _DBColumn_Warning.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Warning();
      else if (
         _DBColumn_Critical.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Critical();
      else if (
         _DBColumn_LowerWarning.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_LowerWarning();
      else if (
         _DBColumn_LowerCritical.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_LowerCritical();
      else if (
         _DBColumn_StatusUpdateDelay.Equals(c))
        return new ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_StatusUpdateDelay();
      return null;
    }

    #region IDObject Members

    public override bool UpdateAllForeignKeys(IDTracer idTracer)
    {
      // Start from the base class result. Foreign keys handled there can already make it false
      // before this row's own Id is looked at.
      bool result = base.UpdateAllForeignKeys(idTracer);

      int new_id;
      {
        int old_id = Id;
        // Remapping runs only when IsFakeId is true, and an Id that fails IsFakeId is left
        // untouched. Assigning through the Id setter marks the row dirty and raises the Id change.
        if (EPO.Interfaces.Database.IDTracer.IsFakeId(old_id))
          if (idTracer.IsRealIdKnown(old_id, out new_id))
            Id = new_id;
          else
            result = false;
      }

      // A true result means no pending remapping was left either here or in the base class.
      return result;
    }

    #endregion
  }

  /// <summary>
  /// Accessor for the Id column. All accessors below follow the same shape: Column returns the
  /// static handle, FromReader loads the backing field, and GetValue and SetValue go through the
  /// property.
  /// </summary>
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Id : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_Id; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        // The cast throws if target is some other row type.
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

        int value;
        value = (int)reader.GetInt32(index);

        // The backing field is written directly, bypassing the setter, so a load does not call
        // SetDirty or raise change events.
        the_target._DBField_Id=value;
    }

    public object GetValue(object target)
    {
      return ((ST_WindowsNTLogCountNodes)target).Id;
    }

    /// <summary>
    /// Uses the setter, so assigning 12 to a row whose Id is 5 calls SetDirty and notifies, while
    /// assigning 5 does nothing.
    /// </summary>
    public void SetValue(object target, object value)
    {
      ((ST_WindowsNTLogCountNodes)target).Id = (int)value;
    }
  }
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Caption : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_Caption; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

        string value;
        // GetString is called without an IsDBNull check, unlike the nullable columns below.
        value = (string)reader.GetString(index);

        // As with Id, a load bypasses the setter, so no SetDirty call and no Caption event.
        the_target._DBField_Caption=value;
    }

    public object GetValue(object target)
    {
      return ((ST_WindowsNTLogCountNodes)target).Caption;
    }

    public void SetValue(object target, object value)
    {
      ((ST_WindowsNTLogCountNodes)target).Caption = (string)value;
    }
  }
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Device : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_Device; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

        string value;
        value = (string)reader.GetString(index);

        the_target._DBField_Device=value;
    }

    public object GetValue(object target)
    {
      return ((ST_WindowsNTLogCountNodes)target).Device;
    }

    public void SetValue(object target, object value)
    {
      ((ST_WindowsNTLogCountNodes)target).Device = (string)value;
    }
  }
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_DataKey : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_DataKey; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

        string value;
        // Read without an IsDBNull check, the same as Caption and Device.
        value = (string)reader.GetString(index);

        the_target._DBField_DataKey=value;
    }

    public object GetValue(object target)
    {
      return ((ST_WindowsNTLogCountNodes)target).DataKey;
    }

    public void SetValue(object target, object value)
    {
      ((ST_WindowsNTLogCountNodes)target).DataKey = (string)value;
    }
  }
  /// <summary>
  /// Accessor for the nullable float Warning column. The three other threshold accessors repeat
  /// this pattern.
  /// </summary>
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Warning : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_Warning; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

        Nullable<float> value;
        // NULL in the reader becomes a null threshold; any other value is read with GetFloat and
        // wrapped as a float?.
        if (reader.IsDBNull(index))
          value = null;
        else
          value = (Nullable<float>)reader.GetFloat(index);

        // A direct field write, so HasWarning and Warning events are not raised during a load.
        the_target._DBField_Warning=value;
    }

    public object GetValue(object target)
    {
      // A missing threshold is returned as a plain null and a present one as a boxed float, so
      // callers never see a boxed Nullable.
      var res = ((ST_WindowsNTLogCountNodes)target).Warning;
      if (res == null)
        return null;
      else
        return res.Value;
    }

    public void SetValue(object target, object value)
    {
      // Unboxing into float? accepts a boxed float or null; a boxed double or int throws
      // InvalidCastException instead of converting.
      var v = (float?)value;
      if (v == null)
        ((ST_WindowsNTLogCountNodes)target).Warning = null;
      else
        ((ST_WindowsNTLogCountNodes)target).Warning = (Nullable<float>)v;
    }
  }
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_Critical : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_Critical; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

        Nullable<float> value;
        // Same NULL-to-null mapping as Warning, storing into the Critical field.
        if (reader.IsDBNull(index))
          value = null;
        else
          value = (Nullable<float>)reader.GetFloat(index);

        the_target._DBField_Critical=value;
    }

    public object GetValue(object target)
    {
      var res = ((ST_WindowsNTLogCountNodes)target).Critical;
      if (res == null)
        return null;
      else
        return res.Value;
    }

    public void SetValue(object target, object value)
    {
      var v = (float?)value;
      // A null value clears Critical through the setter, which raises HasCritical only when that
      // flag changes.
      if (v == null)
        ((ST_WindowsNTLogCountNodes)target).Critical = null;
      else
        ((ST_WindowsNTLogCountNodes)target).Critical = (Nullable<float>)v;
    }
  }
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_LowerWarning : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_LowerWarning; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

        Nullable<float> value;
        // Same NULL-to-null mapping as Warning, storing into the LowerWarning field.
        if (reader.IsDBNull(index))
          value = null;
        else
          value = (Nullable<float>)reader.GetFloat(index);

        the_target._DBField_LowerWarning=value;
    }

    public object GetValue(object target)
    {
      var res = ((ST_WindowsNTLogCountNodes)target).LowerWarning;
      if (res == null)
        return null;
      else
        return res.Value;
    }

    public void SetValue(object target, object value)
    {
      var v = (float?)value;
      // Both branches assign through the LowerWarning setter, so a differing value calls SetDirty.
      if (v == null)
        ((ST_WindowsNTLogCountNodes)target).LowerWarning = null;
      else
        ((ST_WindowsNTLogCountNodes)target).LowerWarning = (Nullable<float>)v;
    }
  }
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_LowerCritical : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_LowerCritical; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

        Nullable<float> value;
        // Same NULL-to-null mapping as Warning, storing into the LowerCritical field.
        if (reader.IsDBNull(index))
          value = null;
        else
          value = (Nullable<float>)reader.GetFloat(index);

        the_target._DBField_LowerCritical=value;
    }

    public object GetValue(object target)
    {
      var res = ((ST_WindowsNTLogCountNodes)target).LowerCritical;
      if (res == null)
        return null;
      else
        return res.Value;
    }

    public void SetValue(object target, object value)
    {
      var v = (float?)value;
      // Both branches assign through the LowerCritical setter, so a differing value calls
      // SetDirty.
      if (v == null)
        ((ST_WindowsNTLogCountNodes)target).LowerCritical = null;
      else
        ((ST_WindowsNTLogCountNodes)target).LowerCritical = (Nullable<float>)v;
    }
  }
  /// <summary>
  /// Accessor for the nullable int StatusUpdateDelay column. It mirrors the float accessors but
  /// reads and casts int.
  /// </summary>
  public class ST_WindowsNTLogCountNodes_FA_ST_WindowsNTLogCountNodes_StatusUpdateDelay : IDBColumnAccess
  {
    public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
    {
      get { return ST_WindowsNTLogCountNodes._DBColumn_StatusUpdateDelay; }
    }

    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
        ST_WindowsNTLogCountNodes the_target = (ST_WindowsNTLogCountNodes)target;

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
      var res = ((ST_WindowsNTLogCountNodes)target).StatusUpdateDelay;
      if (res == null)
        return null;
      else
        return res.Value;
    }

    public void SetValue(object target, object value)
    {
      // Unboxing into int? accepts a boxed int or null; a boxed long or float throws
      // InvalidCastException.
      var v = (int?)value;
      if (v == null)
        ((ST_WindowsNTLogCountNodes)target).StatusUpdateDelay = null;
      else
        ((ST_WindowsNTLogCountNodes)target).StatusUpdateDelay = (Nullable<int>)v;
    }
  }
}
