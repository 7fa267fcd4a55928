/*
 * Loads, reads and writes the Id column of an ST_WindowsSchedTaskNodes row. FromReader stores the
 * reader's Int32 straight into the field, bypassing dirty marking. SetValue unboxes with (int), so
 * it needs a non-null boxed int, and a null throws NullReferenceException.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsSchedTaskNodes_FA_ST_WindowsSchedTaskNodes_Id: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsSchedTaskNodes._DBColumn_Id; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      int value = reader.GetInt32(index);
      typed_target._DBField_Id = value;
    }
    public object GetValue(object target) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      return typed_target.Id;
    }
    public void SetValue(object target, object value) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      typed_target.Id = (int)value;
    }
  }
}
