/*
 * Column accessor for What on an ST_WindowsSessionNodes row. FromReader sets the internal field
 * directly, so ChangedWhat and change events are skipped while loading. SetValue assigns through
 * the What setter, which dirties the row, runs ChangedWhat and notifies.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_What: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsSessionNodes._DBColumn_What; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      string value = reader.GetString(index);
      typed_target._DBField_What = value;
    }
    public object GetValue(object target) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      return typed_target.What;
    }
    public void SetValue(object target, object value) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      typed_target.What = (string)value;
    }
  }
}
