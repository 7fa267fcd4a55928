/*
 * Column accessor for Service on an ST_WindowsServiceNodes row. FromReader puts the reader's
 * string directly into the internal _DBField_Service field and skips the property. GetValue and
 * SetValue go through the Service property, and SetValue casts the incoming object to string.
 */
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
  public class ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_Service: IDBColumnAccess
  {
    public virtual ExtendedColumn Column {
      get { return ST_WindowsServiceNodes._DBColumn_Service; }
    }

    public void FromReader(object target, IDataReader reader, int index) {
      ST_WindowsServiceNodes typed_target = (ST_WindowsServiceNodes)target;
      string value = reader.GetString(index);
      typed_target._DBField_Service = value;
    }
    public object GetValue(object target) {
      ST_WindowsServiceNodes typed_target = (ST_WindowsServiceNodes)target;
      return typed_target.Service;
    }
    public void SetValue(object target, object value) {
      ST_WindowsServiceNodes typed_target = (ST_WindowsServiceNodes)target;
      typed_target.Service = (string)value;
    }
  }
}
