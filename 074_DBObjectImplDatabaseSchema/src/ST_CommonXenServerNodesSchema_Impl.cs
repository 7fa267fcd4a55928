/*
 * Maps rows of the ST_CommonXenServerNodes table onto a sealed object whose twelve properties each
 * sit on an internal backing field, and gives the data layer one accessor class per column. When
 * the type is initialised, each column is looked up by table and column name into a static
 * ExtendedColumn. GetColumnAccess compares a query column against those statics and returns a
 * fresh accessor whose Column property returns the same static. Accessors fill backing fields
 * straight from an IDataReader when loading, but write through the property setters when a value
 * is changed, so only changes mark the object dirty and raise notifications. UpdateAllForeignKeys
 * replaces a temporary Id with the real one once the tracer knows it.
 */
using System;

using EPO.Framework.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  [System.Serializable]
  [EPO.Framework.Objects.ShortTypeNameAttribute("DatabaseSchema.ST_CommonXenServerNodes")]
  public sealed class ST_CommonXenServerNodes : DatabaseSchema.ST_CommonXenServerNodes
  {
    /// <summary>
    /// Resolved once, in declaration order, when the type is initialised; each holds the column
    /// FindColumn returns for the given table and column name. The accessor classes below return
    /// these same instances from Column, and GetColumnAccess matches incoming columns against them,
    /// so the name strings here have to agree with the names FindColumn knows.
    /// </summary>
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = FindColumn("ST_CommonXenServerNodes", "Id");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Caption = FindColumn("ST_CommonXenServerNodes", "Caption");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Device = FindColumn("ST_CommonXenServerNodes", "Device");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Server = FindColumn("ST_CommonXenServerNodes", "Server");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_DataSourceName = FindColumn("ST_CommonXenServerNodes", "DataSourceName");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_AggregateFunction = FindColumn("ST_CommonXenServerNodes", "AggregateFunction");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Units = FindColumn("ST_CommonXenServerNodes", "Units");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Warning = FindColumn("ST_CommonXenServerNodes", "Warning");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Critical = FindColumn("ST_CommonXenServerNodes", "Critical");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_LowerWarning = FindColumn("ST_CommonXenServerNodes", "LowerWarning");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_LowerCritical = FindColumn("ST_CommonXenServerNodes", "LowerCritical");
    static internal EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_CommonXenServerNodes", "StatusUpdateDelay");

    /// <summary>
    /// Internal rather than private so the accessor classes in this file can fill it directly while
    /// loading a row, bypassing the setter below.
    /// </summary>
    internal int _DBField_Id;
    [EPO.Framework.Objects.FieldAttribute("Id", typeof(int), 4, 1, false, true, false
      , 0

      , ""  // Comment
    )]
    public override int Id
    {
      get {
        return _DBField_Id;
      }
      set {
        // Assigning the current id returns here, so nothing is marked dirty and no notification is
        // raised; setting 7 while Id is already 7 changes nothing.
        if ((_DBField_Id == value))
          return;

        _DBField_Id = value;
        // The object is marked dirty before the notification is raised, so handlers of
        // PropertyChanged run after the mark is already set.
        SetDirty();
        NotifyPropertyChanged("Id");
      }
    }
    
    internal string _DBField_Caption;
    [EPO.Framework.Objects.FieldAttribute("Caption", typeof(string), 256, 0, false, false, false
      , 0

      , ""  // Comment
    )]
    public override string Caption
    {
      get {
        return _DBField_Caption;
      }
      set {
        // object.Equals compares string contents and accepts nulls: null against null and "abc"
        // against "abc" both return early, while null against "abc" counts as a change and is
        // written.
        if ((object.Equals(_DBField_Caption, value)))
          return;

        _DBField_Caption = value;
        SetDirty();
        NotifyPropertyChanged("Caption");
      }
    }
    
    internal string _DBField_Device;
    [EPO.Framework.Objects.FieldAttribute("Device", typeof(string), 50, 0, false, false, false
      , 0

      , ""  // Comment
    )]
    public override string Device
    {
      get {
        return _DBField_Device;
      }
      set {
        if ((object.Equals(_DBField_Device, value)))
          return;

        // Nothing in this setter checks the length of the value, so it is stored exactly as given.
        _DBField_Device = value;
        SetDirty();
        NotifyPropertyChanged("Device");
      }
    }
    
    internal string _DBField_Server;
    [EPO.Framework.Objects.FieldAttribute("Server", typeof(string), 60, 0, false, false, false
      , 0

      , ""  // Comment
    )]
    public override string Server
    {
      get {
        return _DBField_Server;
      }
      set {
        if ((object.Equals(_DBField_Server, value)))
          return;

        _DBField_Server = value;
        SetDirty();
        NotifyPropertyChanged("Server");
      }
    }
    
    internal string _DBField_DataSourceName;
    [EPO.Framework.Objects.FieldAttribute("DataSourceName", typeof(string), 60, 0, false, false, false
      , 0

      , ""  // Comment
    )]
    public override string DataSourceName
    {
      get {
        return _DBField_DataSourceName;
      }
      set {
        if ((object.Equals(_DBField_DataSourceName, value)))
          return;

        _DBField_DataSourceName = value;
        SetDirty();
        NotifyPropertyChanged("DataSourceName");
      }
    }
    
    internal string _DBField_AggregateFunction;
    [EPO.Framework.Objects.FieldAttribute("AggregateFunction", typeof(string), 10, 0, false, false, false
      , 0

      , ""  // Comment
    )]
    public override string AggregateFunction
    {
      get {
        return _DBField_AggregateFunction;
      }
      set {
        if ((object.Equals(_DBField_AggregateFunction, value)))
          return;

        _DBField_AggregateFunction = value;
        SetDirty();
        NotifyPropertyChanged("AggregateFunction");
      }
    }
    
    internal string _DBField_Units;
    [EPO.Framework.Objects.FieldAttribute("Units", typeof(string), 20, 0, false, false, false
      , 0

      , ""  // Comment
    )]
    public override string Units
    {
      get {
        return _DBField_Units;
      }
      set {
        if ((object.Equals(_DBField_Units, value)))
          return;

        _DBField_Units = value;
        SetDirty();
        NotifyPropertyChanged("Units");
      }
    }
    
    /// <summary>
    /// Nullable: null stands for a database NULL, as the FromReader and GetValue of this column's
    /// accessor show.
    /// </summary>
    internal float? _DBField_Warning;
    [EPO.Framework.Objects.FieldAttribute("Warning", typeof(float?), 8, 0, true, false, false
      , 0

      , ""  // Comment
    )]
    public override float? Warning
    {
      get {
        return _DBField_Warning;
      }
      set {
        // object.Equals boxes both nullable values, so two nulls compare equal and 5f against 5f
        // returns early, while null against 5f goes on to the write.
        if ((object.Equals(_DBField_Warning, value)))
          return;

        // HasWarning is read before the field changes because after the write it can only report
        // the new state; comparing the two readings decides whether a second notification is
        // needed.
        bool hasWarning = this.HasWarning;
        
        _DBField_Warning = value;
        SetDirty();
        NotifyPropertyChanged("Warning");
        // When HasWarning reads the same before and after, only Warning is announced; HasWarning
        // is announced only when the write changes what it reports.
        if ((hasWarning == this.HasWarning))
          return;
        
        NotifyPropertyChanged("HasWarning");
      }
    }
    
    internal float? _DBField_Critical;
    [EPO.Framework.Objects.FieldAttribute("Critical", typeof(float?), 8, 0, true, false, false
      , 0

      , ""  // Comment
    )]
    public override float? Critical
    {
      get {
        return _DBField_Critical;
      }
      set {
        if ((object.Equals(_DBField_Critical, value)))
          return;

        // Same pattern as Warning: the earlier HasCritical reading is kept so that HasCritical is
        // notified only when this write changes it.
        bool hasCritical = this.HasCritical;
        
        _DBField_Critical = value;
        SetDirty();
        NotifyPropertyChanged("Critical");
        if ((hasCritical == this.HasCritical))
          return;
        
        NotifyPropertyChanged("HasCritical");
      }
    }
    
    internal float? _DBField_LowerWarning;
    [EPO.Framework.Objects.FieldAttribute("LowerWarning", typeof(float?), 8, 0, true, false, false
      , 0

      , ""  // Comment
    )]
    public override float? LowerWarning
    {
      get {
        return _DBField_LowerWarning;
      }
      set {
        if ((object.Equals(_DBField_LowerWarning, value)))
          return;

        // The earlier HasLowerWarning reading is captured here, before the field is overwritten,
        // for the comparison after the notification.
        bool hasLowerWarning = this.HasLowerWarning;
        
        _DBField_LowerWarning = value;
        SetDirty();
        NotifyPropertyChanged("LowerWarning");
        if ((hasLowerWarning == this.HasLowerWarning))
          return;
        
        NotifyPropertyChanged("HasLowerWarning");
      }
    }
    
    internal float? _DBField_LowerCritical;
    [EPO.Framework.Objects.FieldAttribute("LowerCritical", typeof(float?), 8, 0, true, false, false
      , 0

      , ""  // Comment
    )]
    public override float? LowerCritical
    {
      get {
        return _DBField_LowerCritical;
      }
      set {
        if ((object.Equals(_DBField_LowerCritical, value)))
          return;

        // Captured before the write for the same reason as in the other nullable setters; reading
        // it afterwards would always match.
        bool hasLowerCritical = this.HasLowerCritical;
        
        _DBField_LowerCritical = value;
        SetDirty();
        NotifyPropertyChanged("LowerCritical");
        if ((hasLowerCritical == this.HasLowerCritical))
          return;
        
        NotifyPropertyChanged("HasLowerCritical");
      }
    }
    
    internal int? _DBField_StatusUpdateDelay;
    [EPO.Framework.Objects.FieldAttribute("StatusUpdateDelay", typeof(int?), 4, 0, true, false, false
      , 0

      , ""  // Comment
    )]
    public override int? StatusUpdateDelay
    {
      get {
        return _DBField_StatusUpdateDelay;
      }
      set {
        if ((object.Equals(_DBField_StatusUpdateDelay, value)))
          return;

        // StatusUpdateDelay follows the same before-and-after comparison, here on an int? rather
        // than a float?.
        bool hasStatusUpdateDelay = this.HasStatusUpdateDelay;
        
        _DBField_StatusUpdateDelay = value;
        SetDirty();
        NotifyPropertyChanged("StatusUpdateDelay");
        if ((hasStatusUpdateDelay == this.HasStatusUpdateDelay))
          return;
        
        NotifyPropertyChanged("HasStatusUpdateDelay");
      }
    }
    
    /// <summary>
    /// Returns a new accessor object on every call, chosen by testing c against the static columns
    /// in declaration order and returning on the first match; for the Units column, six tests fail
    /// before the seventh matches. Each test calls Equals on the static column with c as the
    /// argument.
    /// </summary>
    public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
    {
      // c might be a Column or an AliasColumn
      if(_DBColumn_Id.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Id();
      if(_DBColumn_Caption.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Caption();
      if(_DBColumn_Device.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Device();
      if(_DBColumn_Server.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Server();
      if(_DBColumn_DataSourceName.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_DataSourceName();
      if(_DBColumn_AggregateFunction.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_AggregateFunction();
      if(_DBColumn_Units.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Units();
      if(_DBColumn_Warning.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Warning();
      if(_DBColumn_Critical.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Critical();
      if(_DBColumn_LowerWarning.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_LowerWarning();
      if(_DBColumn_LowerCritical.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_LowerCritical();
      if(_DBColumn_StatusUpdateDelay.Equals(c)) return new ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_StatusUpdateDelay();
      // No column of this table matched, so the caller receives null instead of an accessor.
      return null;
    }
    
    public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
    {
      // Ask the base class to resolve its keys first. Its result is kept, so one unresolved key
      // anywhere makes the whole call return false.
      bool allFound = base.UpdateAllForeignKeys(idTracer);
      // Initial value only; IsRealIdKnown assigns the out parameter before the value is read.
      int refFakeId = -1;
      int fakeId;
      
      // Only Id is checked in this class. A replacement below goes through the Id setter, so it
      // marks the object dirty and raises a notification for Id.
      fakeId = this.Id;
      if(EPO.Interfaces.Database.IDTracer.IsFakeId(fakeId))
      {
        // When the real id is not known yet, Id keeps its temporary value. The caller is told to
        // try again through the false return value.
        if(!idTracer.IsRealIdKnown(fakeId, out refFakeId))
          allFound = false;
        else
          this.Id = refFakeId;
      }
      // false means at least one temporary id, here or in the base class, is still unresolved.
      // true means all ids are real.
      return allFound;
    }
  }
    
  // Field Accessor for ST_CommonXenServerNodes..Id
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Id : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    /// <summary>
    /// Returns the shared static column, the same instance GetColumnAccess compared against when it
    /// chose this accessor.
    /// </summary>
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_Id;}
    }
    
    /// <summary>
    /// Writes the backing field rather than the Id property, so loading a row neither calls
    /// SetDirty nor raises notifications. The cast throws InvalidCastException if target is not an
    /// ST_CommonXenServerNodes.
    /// </summary>
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Id is NOT NULL, see HasValueNotNull.

     var val = reader.GetInt32(index);
      row._DBField_Id = val;
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Returns the id boxed as an int.
      return row.Id;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      
      // The unboxing cast needs a boxed int exactly: a boxed long or short throws
      // InvalidCastException, and a null value throws NullReferenceException.
      row.Id = (int)value;
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..Caption
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Caption : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_Caption;}
    }
    
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Caption is NOT NULL, see HasValueNotNull.

     var val = reader.GetString(index);
      // Stored as read, with no trimming and no length check, and without calling SetDirty.
      row._DBField_Caption = val;
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      return row.Caption;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      
      // Casting null to string is allowed, so a null value reaches the setter and is stored unless
      // Caption is already null; a value of any other type throws InvalidCastException.
      row.Caption = (string)value;
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..Device
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Device : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_Device;}
    }
    
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Device is NOT NULL, see HasValueNotNull.

     var val = reader.GetString(index);
      // Like the other string accessors, this bypasses the Device setter, so a freshly loaded row
      // is not reported as changed.
      row._DBField_Device = val;
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      return row.Device;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      
      // Goes through the Device setter, so an equal value returns early there and nothing is
      // marked dirty.
      row.Device = (string)value;
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..Server
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Server : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_Server;}
    }
    
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Server is NOT NULL, see HasValueNotNull.

     var val = reader.GetString(index);
      row._DBField_Server = val;
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      return row.Server;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      
      // Uses the Server setter, which marks the object dirty and raises a notification only when
      // the value actually differs.
      row.Server = (string)value;
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..DataSourceName
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_DataSourceName : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_DataSourceName;}
    }
    
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // DataSourceName is NOT NULL, see HasValueNotNull.

     var val = reader.GetString(index);
      row._DBField_DataSourceName = val;
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      return row.DataSourceName;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      
      // The setter path means a change made here is tracked, unlike the value written by
      // FromReader above.
      row.DataSourceName = (string)value;
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..AggregateFunction
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_AggregateFunction : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_AggregateFunction;}
    }
    
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // AggregateFunction is NOT NULL, see HasValueNotNull.

     var val = reader.GetString(index);
      row._DBField_AggregateFunction = val;
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      return row.AggregateFunction;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      
      // A non-string value makes the cast throw InvalidCastException before the setter is reached.
      row.AggregateFunction = (string)value;
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..Units
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Units : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_Units;}
    }
    
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Units is NOT NULL, see HasValueNotNull.

     var val = reader.GetString(index);
      row._DBField_Units = val;
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      return row.Units;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      
      // Same as the other string accessors: null passes the cast, other types throw.
      row.Units = (string)value;
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..Warning
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Warning : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_Warning;}
    }
    
    /// <summary>
    /// IsDBNull is tested first, so GetFloat is only called when the column holds a value; a NULL
    /// column leaves the field null, again without SetDirty or notifications.
    /// </summary>
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Warning is NULLABLE :
      if(reader.IsDBNull(index))
        row._DBField_Warning = null;
      else
      {var val = reader.GetFloat(index);
      row._DBField_Warning = val;}
    }
    
    /// <summary>
    /// Yields null for a missing value, otherwise the float itself boxed, so callers get either
    /// null or a boxed float.
    /// </summary>
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      if(row.Warning == null) // pour optimisation des perfs
        return null;
      return row.Warning.Value;
    }
    
    /// <summary>
    /// Both branches assign through the Warning property, so a change here updates the dirty mark
    /// and can also raise HasWarning.
    /// </summary>
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Warning is NULLABLE :
      if(value == null)
        row.Warning = null;
      else
      {
        // Unboxing to float? accepts only a boxed float; a boxed double or int throws
        // InvalidCastException.
        row.Warning = (float?)value;
      }
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..Critical
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_Critical : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_Critical;}
    }
    
    /// <summary>
    /// Mirrors the Warning accessor: a NULL column becomes null, anything else is read with
    /// GetFloat.
    /// </summary>
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Critical is NULLABLE :
      if(reader.IsDBNull(index))
        row._DBField_Critical = null;
      else
      {var val = reader.GetFloat(index);
      row._DBField_Critical = val;}
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      if(row.Critical == null) // pour optimisation des perfs
        return null;
      return row.Critical.Value;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // Critical is NULLABLE :
      if(value == null)
        row.Critical = null;
      else
      {
        // Goes through the Critical setter, which can also announce HasCritical when the change
        // flips it.
        row.Critical = (float?)value;
      }
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..LowerWarning
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_LowerWarning : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_LowerWarning;}
    }
    
    /// <summary>
    /// Fills the LowerWarning field directly, so HasLowerWarning is not notified while a row is
    /// being loaded.
    /// </summary>
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // LowerWarning is NULLABLE :
      if(reader.IsDBNull(index))
        row._DBField_LowerWarning = null;
      else
      {var val = reader.GetFloat(index);
      row._DBField_LowerWarning = val;}
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      if(row.LowerWarning == null) // pour optimisation des perfs
        return null;
      return row.LowerWarning.Value;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // LowerWarning is NULLABLE :
      if(value == null)
        row.LowerWarning = null;
      else
      {
        // Same unboxing rule as Warning: only a boxed float or null is accepted.
        row.LowerWarning = (float?)value;
      }
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..LowerCritical
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_LowerCritical : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_LowerCritical;}
    }
    
    /// <summary>
    /// Same NULL handling as the other float accessors, writing the LowerCritical field directly.
    /// </summary>
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // LowerCritical is NULLABLE :
      if(reader.IsDBNull(index))
        row._DBField_LowerCritical = null;
      else
      {var val = reader.GetFloat(index);
      row._DBField_LowerCritical = val;}
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      if(row.LowerCritical == null) // pour optimisation des perfs
        return null;
      return row.LowerCritical.Value;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // LowerCritical is NULLABLE :
      if(value == null)
        row.LowerCritical = null;
      else
      {
        // Through the LowerCritical setter, so HasLowerCritical is announced only if this write
        // changes it.
        row.LowerCritical = (float?)value;
      }
    }
  }
  
  // Field Accessor for ST_CommonXenServerNodes..StatusUpdateDelay
  public class ST_CommonXenServerNodes_FA_ST_CommonXenServerNodes_StatusUpdateDelay : EPO.Database.Sql.Objects.IDBColumnAccess
  {
    virtual public EPO.Database.Sql.Objects.ExtendedColumn Column
    {  
      get{return ST_CommonXenServerNodes._DBColumn_StatusUpdateDelay;}
    }
    
    /// <summary>
    /// Reads the column with GetInt32 after the IsDBNull test, matching the int? type of the field.
    /// </summary>
    public void FromReader(object target, System.Data.IDataReader reader, int index)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // StatusUpdateDelay is NULLABLE :
      if(reader.IsDBNull(index))
        row._DBField_StatusUpdateDelay = null;
      else
      {var val = reader.GetInt32(index);
      row._DBField_StatusUpdateDelay = val;}
    }
    
    public object GetValue(object target)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      if(row.StatusUpdateDelay == null) // pour optimisation des perfs
        return null;
      // Returns the int boxed, or null when no delay is stored.
      return row.StatusUpdateDelay.Value;
    }
    
    public void SetValue(object target, object value)
    {
      ST_CommonXenServerNodes row = (ST_CommonXenServerNodes)target;
      // StatusUpdateDelay is NULLABLE :
      if(value == null)
        row.StatusUpdateDelay = null;
      else
      {
        // Unboxing to int? accepts only a boxed int; a boxed long or short throws
        // InvalidCastException.
        row.StatusUpdateDelay = (int?)value;
      }
    }
  }
}
