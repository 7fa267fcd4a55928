using System;
using System.Data;
using EPO.Database.Sql.Queries;

namespace EPO.Database.Sql.Objects
{
    /// <summary>
    /// A column with what the schema says of it: key, the table it refers to, required.
    /// </summary>
    [Serializable]
    public class ExtendedColumn : Column
    {
        private readonly bool primaryKey;
        private readonly string foreignTableName;
        private readonly bool required;

        public ExtendedColumn(Table table, string name, SqlType sqlType)
            : this(table, name, sqlType, false, null, false)
        {
        }

        public ExtendedColumn(Table table, string name, SqlType sqlType, bool primaryKey, string foreignTableName, bool required)
            : base(table, name, sqlType)
        {
            this.primaryKey = primaryKey;
            this.foreignTableName = foreignTableName;
            this.required = required;
        }

        public bool PrimaryKey
        {
            get { return primaryKey; }
        }

        public string ForeignTableName
        {
            get { return foreignTableName; }
        }

        public bool Required
        {
            get { return required; }
        }
    }

    /// <summary>
    /// Reads and writes one column's value on a record.
    /// </summary>
    public interface IDBColumnAccess
    {
        ExtendedColumn Column { get; }

        /// <summary>
        /// Sets the field from a reader's field without marking the record changed.
        /// </summary>
        void FromReader(object target, IDataReader reader, int index);

        object GetValue(object target);

        void SetValue(object target, object value);
    }

    /// <summary>
    /// Helpers of the record implementations.
    /// </summary>
    public static class DBObjectGenerator<T>
    {
        public static byte[] GetByteArrayFromDataReader(IDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : (byte[])reader.GetValue(index);
        }
    }
}
