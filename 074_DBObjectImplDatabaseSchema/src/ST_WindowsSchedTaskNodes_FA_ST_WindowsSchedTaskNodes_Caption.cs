/*
 * Reads and writes the Caption column of an ST_WindowsSchedTaskNodes row for code that only holds
 * the column. FromReader fills the backing field directly, so loading neither dirties the row nor
 * raises events, while SetValue goes through the Caption setter, which does both.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsSchedTaskNodes_FA_ST_WindowsSchedTaskNodes_Caption: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsSchedTaskNodes._DBColumn_Caption; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      string value = reader.GetString(index);
      typed_target._DBField_Caption = value;
    }
    public object GetValue(object target) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      return typed_target.Caption;
    }
    public void SetValue(object target, object value) {
      ST_WindowsSchedTaskNodes typed_target = (ST_WindowsSchedTaskNodes)target;
      typed_target.Caption = (string)value;
    }
  }
}
