/*
 * Column accessor for Device on an ST_WindowsSessionNodes row. Loading writes the internal field
 * and skips change tracking. GetValue reads the property, and SetValue casts the incoming object
 * to string and assigns it through the Device setter, which handles dirty marking and events.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Device: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsSessionNodes._DBColumn_Device; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      string value = reader.GetString(index);
      typed_target._DBField_Device = value;
    }
    public object GetValue(object target) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      return typed_target.Device;
    }
    public void SetValue(object target, object value) {
      ST_WindowsSessionNodes typed_target = (ST_WindowsSessionNodes)target;
      typed_target.Device = (string)value;
    }
  }
}
