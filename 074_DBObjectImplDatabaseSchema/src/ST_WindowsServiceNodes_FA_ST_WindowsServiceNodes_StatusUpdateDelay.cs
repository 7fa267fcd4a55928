/*
 * Transfers the nullable StatusUpdateDelay column of an ST_WindowsServiceNodes row. A NULL column
 * is loaded as null straight into the backing field. GetValue turns a missing value into a plain
 * null and otherwise boxes the int. SetValue routes null or a boxed int through the property, and
 * any other boxed type throws InvalidCastException.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_StatusUpdateDelay: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsServiceNodes._DBColumn_StatusUpdateDelay; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsServiceNodes typed_target = (ST_WindowsServiceNodes)target;
      int? value = reader.IsDBNull(index) ? (int?)null : reader.GetInt32(index);
      typed_target._DBField_StatusUpdateDelay = value;
    }
    public object GetValue(object target) {
      ST_WindowsServiceNodes typed_target = (ST_WindowsServiceNodes)target;
      if (!typed_target.StatusUpdateDelay.HasValue) return null;else
      return typed_target.StatusUpdateDelay.Value;
    }
    public void SetValue(object target, object value) {
      ST_WindowsServiceNodes typed_target = (ST_WindowsServiceNodes)target;
      if (value == null) typed_target.StatusUpdateDelay = null;else
      typed_target.StatusUpdateDelay = (int?)value;
    }
  }
}
