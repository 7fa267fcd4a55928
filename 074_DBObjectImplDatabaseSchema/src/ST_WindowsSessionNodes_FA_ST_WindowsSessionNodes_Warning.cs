/*
 * Transfers the nullable Warning column of an ST_WindowsSessionNodes row. A NULL column loads as
 * null into the backing field, and GetValue returns null or a boxed float. SetValue accepts null
 * or a boxed float, and a boxed double such as 0.5 throws InvalidCastException at the (float?)
 * unbox.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Warning: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsSessionNodes._DBColumn_Warning; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      float? value = reader.IsDBNull(index) ? (float?)null : reader.GetFloat(index);
      typed_target._DBField_Warning = value;
    }
    public object GetValue(object target) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      if (!typed_target.Warning.HasValue) return null;else
      return typed_target.Warning.Value;
    }
    public void SetValue(object target, object value) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      if (value == null) typed_target.Warning = null;else
      typed_target.Warning = (float?)value;
    }
  }
}
