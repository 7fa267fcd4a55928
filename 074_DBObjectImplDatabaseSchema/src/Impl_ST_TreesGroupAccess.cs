/*
 * Represents one ST_TreesGroupAccess row, which pairs a TreeId with a GroupId. It supplies an
 * accessor class per column for loading from a reader and for generic get and set. Setters ignore
 * unchanged values and otherwise call SetDirty and notify. UpdateAllForeignKeys swaps each of the
 * two ids that IDTracer reports as fake for its known real id. It returns false if either id stays
 * unresolved or the base call fails.
 */
using System;
using System.Data;

using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;

using DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
  [Serializable]
  [ShortTypeNameAttribute("DatabaseSchema.ST_TreesGroupAccess")]
  public sealed class ST_TreesGroupAccess : DatabaseSchema.ST_TreesGroupAccess
  {
    internal static ExtendedColumn _DBColumn_TreeId = DBObject<DatabaseSchema.ST_TreesGroupAccess>.FindColumn("ST_TreesGroupAccess", "TreeId");
    internal static ExtendedColumn _DBColumn_GroupId = DBObject<DatabaseSchema.ST_TreesGroupAccess>.FindColumn("ST_TreesGroupAccess", "GroupId");
    internal int _DBField_TreeId;
    internal int _DBField_GroupId;

    [FieldAttribute]
    public override int TreeId
    {
      get
      {
        return _DBField_TreeId;
      }
      set
      {
        if (_DBField_TreeId == value) return;
        _DBField_TreeId = value;
        SetDirty();
        NotifyPropertyChanged("TreeId");
      }
    }

    [FieldAttribute]
    public override int GroupId
    {
      get
      {
        return _DBField_GroupId;
      }
      set
      {
        if (_DBField_GroupId == value) return;
        _DBField_GroupId = value;
        SetDirty();
        NotifyPropertyChanged("GroupId");
      }
    }

    public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
    {
      if (_DBColumn_TreeId.Equals(c))
        return new ST_TreesGroupAccess_FA_ST_TreesGroupAccess_TreeId();
      if (_DBColumn_GroupId.Equals(c))
        return new ST_TreesGroupAccess_FA_ST_TreesGroupAccess_GroupId();

      return null;
    }

    /// <summary>
    /// Both blocks run, TreeId first and then GroupId, so one unresolved key does not keep the
    /// other from being replaced. Each replacement goes through the setter and so marks the row
    /// dirty. Example: the base returns true, TreeId is fake with a known real id, and GroupId is
    /// not fake. TreeId is replaced and the method returns true.
    /// </summary>
    public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
    {
      bool success = base.UpdateAllForeignKeys(idTracer);
      int realId;

      {
        int id = TreeId;
        // An id that is not fake is left untouched and does not affect success.
        if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
          if (idTracer.IsRealIdKnown(id, out realId))
          {
            TreeId = realId;
          }
          else
          {
            // The fake TreeId stays in the field; only the return value records the failure.
            success = false;
          }
      }

      {
        int id = GroupId;
        if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
          if (idTracer.IsRealIdKnown(id, out realId))
          {
            GroupId = realId;
          }
          else
          {
            success = false;
          }
      }

      return success;
    }


  }

  public class ST_TreesGroupAccess_FA_ST_TreesGroupAccess_TreeId : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_TreesGroupAccess._DBColumn_TreeId; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_TreesGroupAccess self = (ST_TreesGroupAccess)target;
      // The value is read with GetInt32 into the field, so loading neither marks the row dirty nor
      // notifies.
      int val = reader.GetInt32(index);
      self._DBField_TreeId = val;
    }

    public object GetValue(object target)
    {
      ST_TreesGroupAccess self = (ST_TreesGroupAccess)target;
      return self.TreeId;
    }

    public void SetValue(object target, object value)
    {
      ST_TreesGroupAccess self = (ST_TreesGroupAccess)target;
      // A null or non-int boxed value makes the unboxing cast throw before the setter runs.
      self.TreeId = (int)value;
    }


  }

  public class ST_TreesGroupAccess_FA_ST_TreesGroupAccess_GroupId : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_TreesGroupAccess._DBColumn_GroupId; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_TreesGroupAccess self = (ST_TreesGroupAccess)target;
      int val = reader.GetInt32(index);
      self._DBField_GroupId = val;
    }

    public object GetValue(object target)
    {
      ST_TreesGroupAccess self = (ST_TreesGroupAccess)target;
      return self.GroupId;
    }

    public void SetValue(object target, object value)
    {
      ST_TreesGroupAccess self = (ST_TreesGroupAccess)target;
      self.GroupId = (int)value;
    }


  }


}
