/*
 * Provides the column accessor for the nullable StatusUpdateDelay value of ST_SecurityWebCamNodes,
 * reading it from an IDataReader into the object's field and getting or setting it through the
 * property.
 */
using System.Data;
using EPO.Interfaces.Database;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using DatabaseSchema;
namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// A NULL read becomes null without touching the setter; SetValue with null clears the value,
    /// while a boxed value of another numeric type fails the int? unboxing cast.
    /// </summary>
    public class ST_SecurityWebCamNodes_FA_ST_SecurityWebCamNodes_StatusUpdateDelay : IDBColumnAccess
    {public virtual ExtendedColumn Column { get { return ST_SecurityWebCamNodes._DBColumn_StatusUpdateDelay; } }public void FromReader(object target, IDataReader reader, int index) { ST_SecurityWebCamNodes t = (ST_SecurityWebCamNodes)target; int? o = (reader.IsDBNull(index) ? (int?)null : reader.GetInt32(index)); t._DBField_StatusUpdateDelay = o; }public object GetValue(object target) { ST_SecurityWebCamNodes t = (ST_SecurityWebCamNodes)target; return (t.StatusUpdateDelay.HasValue) ? (object)t.StatusUpdateDelay.Value : null;}public void SetValue(object target, object value) { ST_SecurityWebCamNodes t = (ST_SecurityWebCamNodes)target; if (value == null) t.StatusUpdateDelay = null; else t.StatusUpdateDelay = (int?)value;}}
}
