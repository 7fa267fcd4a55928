/*
 * Maps four columns of MS_KnownDataKeys (DataKeyHash, DataKey, Alive and Added) to accessor
 * objects, so the data layer can read and write them without knowing the concrete type. Each
 * accessor returns its static column descriptor and loads a reader value straight into the
 * entity's backing field. It reads and writes the value through the public property. Loading
 * therefore bypasses the property setter, while SetValue goes through it, so whatever that setter
 * does happens only on SetValue.
 */
using System;
using System.Data;

using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;

using DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
  public class MS_KnownDataKeys_FA_MS_KnownDataKeys_DataKeyHash : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return MS_KnownDataKeys._DBColumn_DataKeyHash; } }

    /// <summary>
    /// The target must be an MS_KnownDataKeys, or the cast throws InvalidCastException. The column
    /// is read with GetInt32 and no IsDBNull check, so the row is expected to hold a value here.
    /// </summary>
    public void FromReader(object target, IDataReader reader, int index)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      int val = reader.GetInt32(index);
      self._DBField_DataKeyHash = val;
    }

    public object GetValue(object target)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      return self.DataKeyHash;
    }

    /// <summary>
    /// Unboxing with (int) needs a boxed int: null or a boxed long throws rather than converting.
    /// </summary>
    public void SetValue(object target, object value)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      self.DataKeyHash = (int)value;
    }


  }

  public class MS_KnownDataKeys_FA_MS_KnownDataKeys_DataKey : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return MS_KnownDataKeys._DBColumn_DataKey; } }

    /// <summary>
    /// DataKey is read with GetString and no IsDBNull check, so this accessor does not map an SQL
    /// NULL to a null string, unlike nullable accessors such as ST_DisabledGroup's Description.
    /// </summary>
    public void FromReader(object target, IDataReader reader, int index)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      string val = reader.GetString(index);
      self._DBField_DataKey = val;
    }

    public object GetValue(object target)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      return self.DataKey;
    }

    public void SetValue(object target, object value)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      self.DataKey = (string)value;
    }


  }

  public class MS_KnownDataKeys_FA_MS_KnownDataKeys_Alive : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return MS_KnownDataKeys._DBColumn_Alive; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      bool val = reader.GetBoolean(index);
      self._DBField_Alive = val;
    }

    public object GetValue(object target)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      return self.Alive;
    }

    public void SetValue(object target, object value)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      self.Alive = (bool)value;
    }


  }

  public class MS_KnownDataKeys_FA_MS_KnownDataKeys_Added : IDBColumnAccess
  {
    public virtual ExtendedColumn Column { get { return MS_KnownDataKeys._DBColumn_Added; } }

    public void FromReader(object target, IDataReader reader, int index)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      DateTime val = reader.GetDateTime(index);
      self._DBField_Added = val;
    }

    public object GetValue(object target)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      return self.Added;
    }

    /// <summary>
    /// (DateTime) only unboxes a boxed DateTime; a null value throws here, because this accessor
    /// has no null branch like the one for ST_DisabledGroup's Till.
    /// </summary>
    public void SetValue(object target, object value)
    {
      MS_KnownDataKeys self = (MS_KnownDataKeys)target;
      self.Added = (DateTime)value;
    }


  }


}
