/*
 * Loads, reads and writes the Id column of an ST_WindowsSessionNodes row. FromReader bypasses the
 * setter when storing the Int32. SetValue unboxes with (int), so the value must be a non-null
 * boxed int, and null throws NullReferenceException.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Id: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsSessionNodes._DBColumn_Id; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      int value = reader.GetInt32(index);
      typed_target._DBField_Id = value;
    }
    public object GetValue(object target) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      return typed_target.Id;
    }
    public void SetValue(object target, object value) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      typed_target.Id = (int)value;
    }
  }
}
