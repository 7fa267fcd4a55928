/*
 * Supplies one IDBColumnAccess object for each persisted column of ST_WindowsDiskNodes, and each
 * object binds that column's ExtendedColumn to one property. A loader passes a reader and a column
 * index to FromReader, which stores the value straight into the internal backing field, so loading
 * never runs the property setters. GetValue and SetValue go through the public properties instead.
 * Every method first casts the untyped target to ST_WindowsDiskNodes, so a target of any other
 * type throws InvalidCastException.
 */
using System.Data;
using EPO.Framework.Objects;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  /// <summary>
  /// Accessor for the Disk column. The ExtendedColumn it reports is the static field held on
  /// ST_WindowsDiskNodes, so every instance of this accessor reports the same column object.
  /// </summary>
  public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Disk : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    /// <summary>
    /// Virtual, so a subclass of this accessor can report a different column. The getter just
    /// returns the shared static field.
    /// </summary>
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsDiskNodes._DBColumn_Disk; }
    }
    /// <summary>
    /// Writes _DBField_Disk directly, so reading a row into the object skips the Disk setter and
    /// anything that setter does when the value changes.
    /// </summary>
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      string val = reader.GetString(index);
      _this._DBField_Disk = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      return _this.Disk;
    }
    /// <summary>
    /// The cast accepts a string or null. Any other boxed type throws InvalidCastException before
    /// the property is touched.
    /// </summary>
    public void SetValue(object target, object value)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      _this.Disk = (string)value;
    }
    #endregion
  }
  /// <summary>
  /// Accessor for GraphMode, built like the Disk accessor: string in, string out, with loading
  /// going through the backing field.
  /// </summary>
  public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_GraphMode : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsDiskNodes._DBColumn_GraphMode; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      string val = reader.GetString(index);
      _this._DBField_GraphMode = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      return _this.GraphMode;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      _this.GraphMode = (string)value;
    }
    #endregion
  }
  public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Scale : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsDiskNodes._DBColumn_Scale; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      // A database NULL becomes a null reference here instead of going to GetString, so a row with
      // no Scale loads as Scale == null.
      string val = reader.IsDBNull(index) ? null : reader.GetString(index);
      _this._DBField_Scale = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      return _this.Scale;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      _this.Scale = (string)value;
    }
    #endregion
  }
  /// <summary>
  /// Accessor for the nullable float Warning column. The Critical, LowerWarning and LowerCritical
  /// accessors below repeat this shape with their own fields.
  /// </summary>
  public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Warning : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsDiskNodes._DBColumn_Warning; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      // IsDBNull turns a NULL cell into an empty float?; otherwise GetFloat supplies the value,
      // e.g. a stored 85.5 loads as 85.5f.
      float? val = reader.IsDBNull(index) ? default(float?) : reader.GetFloat(index);
      _this._DBField_Warning = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      // Returns a boxed float when a value is set and a plain null when it is not, e.g. Warning =
      // 80f gives (object)80f and Warning = null gives null.
      return _this.Warning.HasValue ? (object)_this.Warning.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      // Unboxing to float? accepts null or a boxed float. A boxed double or int throws
      // InvalidCastException, so callers must pass exactly a float.
      _this.Warning = (float?)value;
    }
    #endregion
  }
  public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Critical : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsDiskNodes._DBColumn_Critical; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      float? val = reader.IsDBNull(index) ? default(float?) : reader.GetFloat(index);
      _this._DBField_Critical = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      return _this.Critical.HasValue ? (object)_this.Critical.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      _this.Critical = (float?)value;
    }
    #endregion
  }
  public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_LowerWarning : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsDiskNodes._DBColumn_LowerWarning; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      float? val = reader.IsDBNull(index) ? default(float?) : reader.GetFloat(index);
      _this._DBField_LowerWarning = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      return _this.LowerWarning.HasValue ? (object)_this.LowerWarning.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      _this.LowerWarning = (float?)value;
    }
    #endregion
  }
  public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_LowerCritical : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsDiskNodes._DBColumn_LowerCritical; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      float? val = reader.IsDBNull(index) ? default(float?) : reader.GetFloat(index);
      _this._DBField_LowerCritical = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      return _this.LowerCritical.HasValue ? (object)_this.LowerCritical.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      _this.LowerCritical = (float?)value;
    }
    #endregion
  }
  /// <summary>
  /// Accessor for StatusUpdateDelay, the int? counterpart of the float thresholds: NULL loads as no
  /// value, and SetValue needs null or a boxed int.
  /// </summary>
  public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_StatusUpdateDelay : IDBColumnAccess
  {
    #region IDBColumnAccess Member
    public virtual ExtendedColumn Column
    {
      get { return ST_WindowsDiskNodes._DBColumn_StatusUpdateDelay; }
    }
    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      int? val = reader.IsDBNull(index) ? default(int?) : reader.GetInt32(index);
      _this._DBField_StatusUpdateDelay = val;
    }
    public object GetValue(object target)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      return _this.StatusUpdateDelay.HasValue ? (object)_this.StatusUpdateDelay.Value : null;
    }
    public void SetValue(object target, object value)
    {
      ST_WindowsDiskNodes _this = (ST_WindowsDiskNodes)target;
      _this.StatusUpdateDelay = (int?)value;
    }
    #endregion
  }
}
