/*
 * Represents one ST_DisabledNode row, which links a DisabledGroupId to a NodeId, together with an
 * accessor class for each of the two columns. The setters skip unchanged values and otherwise mark
 * the row dirty and notify. UpdateAllForeignKeys replaces either key that IDTracer flags as a fake
 * id with the real id the tracer knows for it. It reports false when the base call fails or any
 * flagged id cannot yet be resolved.
 */
using System;
using System.Data;

using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;

using DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
  [Serializable]
  [ShortTypeNameAttribute("DatabaseSchema.ST_DisabledNode")]
  public sealed class ST_DisabledNode : DatabaseSchema.ST_DisabledNode
  {
    internal static ExtendedColumn _DBColumn_DisabledGroupId = DBObject<DatabaseSchema.ST_DisabledNode>.FindColumn("ST_DisabledNode", "DisabledGroupId");
    internal static ExtendedColumn _DBColumn_NodeId = DBObject<DatabaseSchema.ST_DisabledNode>.FindColumn("ST_DisabledNode", "NodeId");
    internal int _DBField_DisabledGroupId;
    internal int _DBField_NodeId;

    [FieldAttribute]
    public override int DisabledGroupId
    {
      get
      {
        return _DBField_DisabledGroupId;
      }
      set
      {
        if (_DBField_DisabledGroupId == value) return;
        _DBField_DisabledGroupId = value;
        SetDirty();
        NotifyPropertyChanged("DisabledGroupId");
      }
    }

    [FieldAttribute]
    public override int NodeId
    {
      get
      {
        return _DBField_NodeId;
      }
      set
      {
        if (_DBField_NodeId == value) return;
        _DBField_NodeId = value;
        SetDirty();
        NotifyPropertyChanged("NodeId");
      }
    }

    public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
    {
      if (_DBColumn_DisabledGroupId.Equals(c))
        return new ST_DisabledNode_FA_ST_DisabledNode_DisabledGroupId();
      if (_DBColumn_NodeId.Equals(c))
        return new ST_DisabledNode_FA_ST_DisabledNode_NodeId();

      return null;
    }

    /// <summary>
    /// The base result is taken first, and the two keys are handled independently, so an unresolved
    /// key does not stop the other from being replaced. Example: the base returns true,
    /// DisabledGroupId is fake with a known real id, and NodeId is fake with none. DisabledGroupId
    /// is replaced, NodeId stays as it was, and the method returns false.
    /// </summary>
    public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
    {
      bool success = base.UpdateAllForeignKeys(idTracer);
      // realId is shared by both blocks and is read only after IsRealIdKnown has returned true.
      int realId;

      {
        int id = DisabledGroupId;
        if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
          if (idTracer.IsRealIdKnown(id, out realId))
          {
            // Assigning through the property rather than the field runs SetDirty and raises
            // DisabledGroupId, so the replacement is recorded as a change.
            DisabledGroupId = realId;
          }
          else
          {
            // The fake id stays in the field; false tells the caller that this row still holds an
            // unresolved key.
            success = false;
          }
      }

      {
        int id = NodeId;
        if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
          if (idTracer.IsRealIdKnown(id, out realId))
          {
            NodeId = realId;
          }
          else
          {
            success = false;
          }
      }

      return success;
    }


  }

  public class ST_DisabledNode_FA_ST_DisabledNode_DisabledGroupId : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_DisabledNode._DBColumn_DisabledGroupId; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_DisabledNode self = (ST_DisabledNode)target;
      int val = reader.GetInt32(index);
      self._DBField_DisabledGroupId = val;
    }

    public object GetValue(object target)
    {
      ST_DisabledNode self = (ST_DisabledNode)target;
      return self.DisabledGroupId;
    }

    public void SetValue(object target, object value)
    {
      ST_DisabledNode self = (ST_DisabledNode)target;
      self.DisabledGroupId = (int)value;
    }


  }

  public class ST_DisabledNode_FA_ST_DisabledNode_NodeId : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return ST_DisabledNode._DBColumn_NodeId; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      ST_DisabledNode self = (ST_DisabledNode)target;
      int val = reader.GetInt32(index);
      self._DBField_NodeId = val;
    }

    public object GetValue(object target)
    {
      ST_DisabledNode self = (ST_DisabledNode)target;
      return self.NodeId;
    }

    public void SetValue(object target, object value)
    {
      ST_DisabledNode self = (ST_DisabledNode)target;
      self.NodeId = (int)value;
    }


  }


}
