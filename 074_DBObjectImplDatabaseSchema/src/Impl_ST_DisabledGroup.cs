/*
 * Holds one ST_DisabledGroup row as an entity with five columns, plus one accessor class per
 * column. Each property setter returns early when the value is unchanged; otherwise it stores the
 * value, calls SetDirty and raises a change notification. Description and Till also raise
 * HasDescription or HasTill when that derived value flips. Till is the only validated column: its
 * setter throws on a ValidateTill message, and GetColumnError reports the same message.
 * GetColumnAccess picks the accessor for a column; accessors load reader values into the backing
 * fields, while SetValue goes through the properties.
 */
using System;
using System.Data;

using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;

using DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
  [Serializable]
  [ShortTypeNameAttribute("DatabaseSchema.ST_DisabledGroup")]
  public sealed class ST_DisabledGroup : DatabaseSchema.ST_DisabledGroup
  {
    /// <summary>
    /// Column descriptors are looked up once, by table and column name, when the type is first
    /// used. The accessor classes return these same objects from Column.
    /// </summary>
    internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_DisabledGroup>.FindColumn("ST_DisabledGroup", "Id");
    internal static ExtendedColumn _DBColumn_Summary = DBObject<DatabaseSchema.ST_DisabledGroup>.FindColumn("ST_DisabledGroup", "Summary");
    internal static ExtendedColumn _DBColumn_Description = DBObject<DatabaseSchema.ST_DisabledGroup>.FindColumn("ST_DisabledGroup", "Description");
    internal static ExtendedColumn _DBColumn_From = DBObject<DatabaseSchema.ST_DisabledGroup>.FindColumn("ST_DisabledGroup", "From");
    internal static ExtendedColumn _DBColumn_Till = DBObject<DatabaseSchema.ST_DisabledGroup>.FindColumn("ST_DisabledGroup", "Till");
    /// <summary>
    /// Backing fields are internal so the accessor classes can fill them during loading without
    /// running the setters.
    /// </summary>
    internal int _DBField_Id;
    internal string _DBField_Summary;
    internal string _DBField_Description;
    internal DateTime _DBField_From;
    internal DateTime? _DBField_Till;

    [FieldAttribute]
    public override int Id
    {
      get
      {
        return _DBField_Id;
      }
      set
      {
        // The early return keeps an unchanged assignment from marking the row dirty or raising a
        // notification.
        if (_DBField_Id == value) return;
        _DBField_Id = value;
        SetDirty();
        NotifyPropertyChanged("Id");
      }
    }

    [FieldAttribute]
    public override string Summary
    {
      get
      {
        return _DBField_Summary;
      }
      set
      {
        if (_DBField_Summary == value) return;
        _DBField_Summary = value;
        SetDirty();
        NotifyPropertyChanged("Summary");
      }
    }

    [FieldAttribute]
    public override string Description
    {
      get
      {
        return _DBField_Description;
      }
      set
      {
        if (_DBField_Description == value) return;
        // HasDescription is read before and after the store so its notification fires only on a
        // change. If it reads false before and true after, listeners get Description and then
        // HasDescription; if it reads the same both times, they get only Description.
        bool original_HasDescription = HasDescription;
        _DBField_Description = value;
        SetDirty();
        NotifyPropertyChanged("Description");
        if (original_HasDescription == HasDescription) return;
        NotifyPropertyChanged("HasDescription");
      }
    }

    [FieldAttribute]
    public override DateTime From
    {
      get
      {
        return _DBField_From;
      }
      set
      {
        if (_DBField_From == value) return;
        _DBField_From = value;
        SetDirty();
        NotifyPropertyChanged("From");
      }
    }

    [FieldAttribute]
    public override DateTime? Till
    {
      get
      {
        return _DBField_Till;
      }
      set
      {
        // The comparison is lifted over the nullable: null equals null and never equals a date, so
        // clearing a set Till or setting a cleared one proceeds to validation.
        if (_DBField_Till == value) return;
        // Validation runs before any state changes. A non-empty message leaves the field, the
        // dirty flag and the notifications untouched, and the setter throws ApplicationException
        // carrying that message.
        string err = ValidateTill(value);
        if (string.IsNullOrEmpty(err))
        {
          bool original_HasTill = HasTill;
          _DBField_Till = value;
          SetDirty();
          NotifyPropertyChanged("Till");
          if (original_HasTill == HasTill) return;
          NotifyPropertyChanged("HasTill");
        }
        else
        {
          throw new ApplicationException(err);
        }
      }
    }

    /// <summary>
    /// Tests the requested column against each static descriptor in declaration order and returns a
    /// new accessor instance on every call. A column this type does not map yields null.
    /// </summary>
    public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
    {
      if (_DBColumn_Id.Equals(c))
        return new ST_DisabledGroup_FA_ST_DisabledGroup_Id();
      if (_DBColumn_Summary.Equals(c))
        return new ST_DisabledGroup_FA_ST_DisabledGroup_Summary();
      if (_DBColumn_Description.Equals(c))
        return new ST_DisabledGroup_FA_ST_DisabledGroup_Description();
      if (_DBColumn_From.Equals(c))
        return new ST_DisabledGroup_FA_ST_DisabledGroup_From();
      if (_DBColumn_Till.Equals(c))
        return new ST_DisabledGroup_FA_ST_DisabledGroup_Till();

      return null;
    }

    /// <summary>
    /// Only the Till column is checked here, against its current value. An exception thrown while
    /// validating is returned as its message instead of escaping. Every other column, and a Till
    /// that passes, falls through to the base implementation.
    /// </summary>
    protected override string GetColumnError(string columnName)
    {
      try
      {
        if (columnName == "Till")
        {
          string err = ValidateTill(Till);
          if (!string.IsNullOrEmpty(err))
            return err;
        }
      }
      catch (Exception ex)
      {
        return ex.Message;
      }

      return base.GetColumnError(columnName);
    }


  }

  public class ST_DisabledGroup_FA_ST_DisabledGroup_Id : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_DisabledGroup._DBColumn_Id; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      int val = reader.GetInt32(index);
      self._DBField_Id = val;
    }

    public object GetValue(object target)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      return self.Id;
    }

    public void SetValue(object target, object value)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      self.Id = (int)value;
    }


  }

  public class ST_DisabledGroup_FA_ST_DisabledGroup_Summary : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_DisabledGroup._DBColumn_Summary; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      string val = reader.GetString(index);
      self._DBField_Summary = val;
    }

    public object GetValue(object target)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      return self.Summary;
    }

    public void SetValue(object target, object value)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      self.Summary = (string)value;
    }


  }

  public class ST_DisabledGroup_FA_ST_DisabledGroup_Description : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_DisabledGroup._DBColumn_Description; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      // A DBNull becomes a null string, and the value goes into the field, so loading does not run
      // the setter.
      string val = ((reader.IsDBNull(index) ? null : reader.GetString(index)));
      self._DBField_Description = val;
    }

    public object GetValue(object target)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      return self.Description;
    }

    public void SetValue(object target, object value)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      self.Description = (string)value;
    }


  }

  public class ST_DisabledGroup_FA_ST_DisabledGroup_From : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_DisabledGroup._DBColumn_From; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      DateTime val = reader.GetDateTime(index);
      self._DBField_From = val;
    }

    public object GetValue(object target)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      return self.From;
    }

    public void SetValue(object target, object value)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      self.From = (DateTime)value;
    }


  }

  public class ST_DisabledGroup_FA_ST_DisabledGroup_Till : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_DisabledGroup._DBColumn_Till; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      // A DBNull becomes a null DateTime?, so a row with no Till loads. Writing the field directly
      // also skips ValidateTill during loading.
      DateTime? val = ((reader.IsDBNull(index) ? (DateTime?)null : reader.GetDateTime(index)));
      self._DBField_Till = val;
    }

    public object GetValue(object target)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      // Returns null when Till has no value, and otherwise the DateTime boxed as an object.
      if (!self.Till.HasValue)
        return null;
      return self.Till.Value;
    }

    public void SetValue(object target, object value)
    {
      ST_DisabledGroup self = (ST_DisabledGroup)target;
      // A null value clears Till. Any other value must be a boxed DateTime for the cast to
      // succeed, and the setter can then still throw if ValidateTill rejects it.
      if (value == null)
        self.Till = null;
      else
        self.Till = (DateTime?)value;
    }


  }


}
