/*
 * Moves the nullable StatusUpdateDelay column between a data reader or boxed object and an
 * ST_WindowsSchedTaskNodes row. FromReader writes the field without dirty marking. GetValue
 * returns null or a boxed int, and SetValue takes null or a boxed int, since another boxed type
 * fails the (int?) unbox.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsSchedTaskNodes_FA_ST_WindowsSchedTaskNodes_StatusUpdateDelay: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsSchedTaskNodes._DBColumn_StatusUpdateDelay; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      // IsDBNull is checked first, so a NULL column loads as null instead of reaching GetInt32.
      int? value = reader.IsDBNull(index) ? (int?)null : reader.GetInt32(index);
      typed_target._DBField_StatusUpdateDelay = value;
    }
    public object GetValue(object target) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      if (!typed_target.StatusUpdateDelay.HasValue) return null;else
      return typed_target.StatusUpdateDelay.Value;
    }
    public void SetValue(object target, object value) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      if (value == null) typed_target.StatusUpdateDelay = null;else
      typed_target.StatusUpdateDelay = (int?)value;
    }
  }
}
