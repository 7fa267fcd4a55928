/*
 * Represents one ST_FolderNodes row, with an Id, a Caption and two flags, PropagateBest and
 * MergeGraph, plus one accessor class per column. Setters return early on an unchanged value;
 * otherwise they store it, call SetDirty and raise a notification named after the property.
 * GetColumnAccess maps a column to its accessor. The accessor's FromReader writes the backing
 * field directly, while its SetValue uses the property. UpdateAllForeignKeys rewrites this row's
 * own Id when it is a fake id the IDTracer can resolve.
 */
using System;
using System.Data;

using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;

using DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
  [Serializable]
  [ShortTypeNameAttribute("DatabaseSchema.ST_FolderNodes")]
  public sealed class ST_FolderNodes : DatabaseSchema.ST_FolderNodes
  {
    /// <summary>
    /// Each descriptor is looked up once by table and column name and shared with the accessor
    /// classes, which return it from Column.
    /// </summary>
    internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_FolderNodes>.FindColumn("ST_FolderNodes", "Id");
    internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_FolderNodes>.FindColumn("ST_FolderNodes", "Caption");
    internal static ExtendedColumn _DBColumn_PropagateBest = DBObject<DatabaseSchema.ST_FolderNodes>.FindColumn("ST_FolderNodes", "PropagateBest");
    internal static ExtendedColumn _DBColumn_MergeGraph = DBObject<DatabaseSchema.ST_FolderNodes>.FindColumn("ST_FolderNodes", "MergeGraph");
    /// <summary>
    /// These fields are internal so the accessors in this file can load them without triggering
    /// SetDirty or notifications.
    /// </summary>
    internal int _DBField_Id;
    internal string _DBField_Caption;
    internal bool _DBField_PropagateBest;
    internal bool _DBField_MergeGraph;

    [FieldAttribute]
    public override int Id
    {
      get
      {
        return _DBField_Id;
      }
      set
      {
        // For ints and booleans alike, an unchanged value returns before SetDirty, so assigning
        // back the loaded value does not mark the row dirty.
        if (_DBField_Id == value) return;
        _DBField_Id = value;
        SetDirty();
        NotifyPropertyChanged("Id");
      }
    }

    [FieldAttribute]
    public override string Caption
    {
      get
      {
        return _DBField_Caption;
      }
      set
      {
        if (_DBField_Caption == value) return;
        _DBField_Caption = value;
        SetDirty();
        NotifyPropertyChanged("Caption");
      }
    }

    [FieldAttribute]
    public override bool PropagateBest
    {
      get
      {
        return _DBField_PropagateBest;
      }
      set
      {
        if (_DBField_PropagateBest == value) return;
        _DBField_PropagateBest = value;
        SetDirty();
        NotifyPropertyChanged("PropagateBest");
      }
    }

    [FieldAttribute]
    public override bool MergeGraph
    {
      get
      {
        return _DBField_MergeGraph;
      }
      set
      {
        if (_DBField_MergeGraph == value) return;
        _DBField_MergeGraph = value;
        SetDirty();
        NotifyPropertyChanged("MergeGraph");
      }
    }

    /// <summary>
    /// Tests each static descriptor with Equals in declaration order and returns a fresh accessor.
    /// A column outside this table gives null.
    /// </summary>
    public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
    {
      if (_DBColumn_Id.Equals(c))
        return new ST_FolderNodes_FA_ST_FolderNodes_Id();
      if (_DBColumn_Caption.Equals(c))
        return new ST_FolderNodes_FA_ST_FolderNodes_Caption();
      if (_DBColumn_PropagateBest.Equals(c))
        return new ST_FolderNodes_FA_ST_FolderNodes_PropagateBest();
      if (_DBColumn_MergeGraph.Equals(c))
        return new ST_FolderNodes_FA_ST_FolderNodes_MergeGraph();

      return null;
    }

    /// <summary>
    /// Unlike the other tables here, the id checked is the row's own Id rather than a reference to
    /// another row. A fake Id is swapped for the real one when the tracer knows it. The base result
    /// is kept, and an unknown real id turns the result to false while leaving the fake Id in
    /// place. Example: with the base returning true and a fake Id that has no known real id, the
    /// method returns false and Id is unchanged.
    /// </summary>
    public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
    {
      bool success = base.UpdateAllForeignKeys(idTracer);
      int realId;

      {
        int id = Id;
        if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
          if (idTracer.IsRealIdKnown(id, out realId))
          {
            // Going through the Id setter marks the row dirty and raises Id, as for any other
            // edit.
            Id = realId;
          }
          else
          {
            success = false;
          }
      }

      return success;
    }


  }

  public class ST_FolderNodes_FA_ST_FolderNodes_Id : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_FolderNodes._DBColumn_Id; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      int val = reader.GetInt32(index);
      self._DBField_Id = val;
    }

    public object GetValue(object target)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      return self.Id;
    }

    public void SetValue(object target, object value)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      self.Id = (int)value;
    }


  }

  public class ST_FolderNodes_FA_ST_FolderNodes_Caption : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_FolderNodes._DBColumn_Caption; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      // Caption is read with GetString and no IsDBNull check, so this accessor does not map an SQL
      // NULL to null, unlike ST_DisabledGroup's nullable Description accessor.
      string val = reader.GetString(index);
      self._DBField_Caption = val;
    }

    public object GetValue(object target)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      return self.Caption;
    }

    public void SetValue(object target, object value)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      self.Caption = (string)value;
    }


  }

  public class ST_FolderNodes_FA_ST_FolderNodes_PropagateBest : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_FolderNodes._DBColumn_PropagateBest; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      // The flag is read with GetBoolean straight into the field, so a loaded value neither raises
      // a notification nor marks the row dirty.
      bool val = reader.GetBoolean(index);
      self._DBField_PropagateBest = val;
    }

    public object GetValue(object target)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      return self.PropagateBest;
    }

    public void SetValue(object target, object value)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      // (bool) unboxes only a boxed bool; null or any other boxed type throws InvalidCastException
      // before the setter runs.
      self.PropagateBest = (bool)value;
    }


  }

  public class ST_FolderNodes_FA_ST_FolderNodes_MergeGraph : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_FolderNodes._DBColumn_MergeGraph; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      bool val = reader.GetBoolean(index);
      self._DBField_MergeGraph = val;
    }

    public object GetValue(object target)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      return self.MergeGraph;
    }

    public void SetValue(object target, object value)
    {
      ST_FolderNodes self = (ST_FolderNodes)target;
      self.MergeGraph = (bool)value;
    }


  }


}
