using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Database;

namespace EPO.Database.Sql.Objects
{
    /// <summary>
    /// A row of a table as an object: it knows whether it is new, changed or to be deleted, and
    /// saves itself accordingly.
    /// </summary>
    public interface IDBObject
    {
        bool IsNew { get; }

        bool IsDirty { get; }

        bool IsMarkedForDeletion { get; }

        /// <summary>
        /// Whether <see cref="Save"/> would write anything.
        /// </summary>
        bool ShouldSave { get; }

        void MarkForDeletion();

        /// <summary>
        /// Inserts, updates or deletes the row; false when it could not yet be saved because a
        /// foreign key is a fake id whose real id is not known.
        /// </summary>
        bool Save(IDbConnection connection, IDbTransaction transaction, IDTracer idTracer);

        IDBColumnAccess GetColumnAccess(Column c);

        bool UpdateAllForeignKeys(IDTracer idTracer);
    }

    /// <summary>
    /// The base of the records: T is the abstract record class ([DBTable] with [DBColumn]
    /// properties named as the columns, or a view of [DBJoin]ed tables); its implementation is
    /// DBObject.Impl_&lt;namespace&gt;.&lt;name&gt; in the assembly DBObject.Impl_&lt;assembly&gt;.
    /// </summary>
    [Serializable]
    public abstract class DBObject<T> : IDBObject, INotifyPropertyChanged, IDataErrorInfo where T : IDBObject
    {
        private static DBObjectInfo info;

        private bool isNew = true;
        private bool isDirty;
        private bool isMarkedForDeletion;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private static DBObjectInfo Info
        {
            get { return info ?? (info = new DBObjectInfo(typeof(T))); }
        }

        public bool IsNew
        {
            get { return isNew; }
        }

        public bool IsDirty
        {
            get { return isDirty; }
        }

        public bool IsMarkedForDeletion
        {
            get { return isMarkedForDeletion; }
        }

        public bool ShouldSave
        {
            get { return isMarkedForDeletion ? !isNew : isNew || isDirty; }
        }

        public void MarkForDeletion()
        {
            isMarkedForDeletion = true;
        }

        protected void SetDirty()
        {
            isDirty = true;
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public abstract IDBColumnAccess GetColumnAccess(Column c);

        /// <summary>
        /// What is wrong with a column's value (for data binding); null when nothing is.
        /// </summary>
        protected virtual string GetColumnError(string columnName)
        {
            return null;
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return GetColumnError(columnName); }
        }

        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// Replaces the fake ids in foreign keys by the real ones the tracer knows; false while
        /// one is not known yet.
        /// </summary>
        public virtual bool UpdateAllForeignKeys(IDTracer idTracer)
        {
            return true;
        }

        /// <summary>
        /// Called in the deleting transaction before the row is deleted; false keeps it.
        /// </summary>
        protected virtual bool BeforeDelete(IDbConnection connection, IDbTransaction transaction, IDTracer idTracer)
        {
            return true;
        }

        public bool Save(IDbConnection connection, IDTracer idTracer)
        {
            return Save(connection, null, idTracer);
        }

        public bool Save(IDbTransaction transaction, IDTracer idTracer)
        {
            return Save(transaction.Connection, transaction, idTracer);
        }

        public bool Save(IDbConnection connection, IDbTransaction transaction, IDTracer idTracer)
        {
            if (isMarkedForDeletion)
            {
                if (isNew)
                {
                    return true;
                }
                if (!BeforeDelete(connection, transaction, idTracer))
                {
                    return false;
                }
                WhereKey(CreateDeleteQuery()).ExecuteNonQueryWithTransaction(connection, transaction);
                isNew = true;
                return true;
            }
            if (idTracer != null && !UpdateAllForeignKeys(idTracer))
            {
                return false;
            }
            if (isNew)
            {
                Insert(connection, transaction, idTracer);
            }
            else if (isDirty)
            {
                UpdateQuery query = CreateUpdateQuery();
                foreach (ExtendedColumn column in Info.Columns)
                {
                    if (!Info.KeyColumns.Contains(column))
                    {
                        query.AddSet(column, GetColumnAccess(column).GetValue(this));
                    }
                }
                WhereKey(query).ExecuteNonQueryWithTransaction(connection, transaction);
            }
            isNew = false;
            isDirty = false;
            return true;
        }

        private void Insert(IDbConnection connection, IDbTransaction transaction, IDTracer idTracer)
        {
            ExtendedColumn generated = Info.GeneratedKey;
            InsertQuery query = new InsertQuery(Info.Table);
            foreach (ExtendedColumn column in Info.Columns)
            {
                if (column != generated)
                {
                    query.AddSet(column, GetColumnAccess(column).GetValue(this));
                }
            }
            if (generated == null)
            {
                query.ExecuteNonQueryWithTransaction(connection, transaction);
                return;
            }
            IDBColumnAccess access = GetColumnAccess(generated);
            int oldId = (int)access.GetValue(this);
            int newId = query.ExecuteInsert(connection, transaction, generated);
            access.SetValue(this, newId);
            if (idTracer != null && IDTracer.IsFakeId(oldId))
            {
                idTracer.SetRealId(oldId, newId);
            }
        }

        private TQuery WhereKey<TQuery>(TQuery query) where TQuery : Query<TQuery>
        {
            foreach (ExtendedColumn column in Info.KeyColumns)
            {
                query.AddWhere(column, MatchType.Equals, GetColumnAccess(column).GetValue(this));
            }
            return query;
        }

        /// <summary>
        /// The column of the record's tables of the given names; null when it has none.
        /// </summary>
        public static ExtendedColumn FindColumn(string tableName, string columnName)
        {
            return Info.Columns.Find(c => c.Equals(new Column(new Table(tableName), columnName)));
        }

        public static IDBColumnAccess PrimaryKeyColumnAccess
        {
            get { return ((T)FormatterServices.GetUninitializedObject(Info.ImplType)).GetColumnAccess(Info.PrimaryKey); }
        }

        /// <summary>
        /// A new record, not yet saved.
        /// </summary>
        public static T Create()
        {
            return (T)Activator.CreateInstance(Info.ImplType);
        }

        /// <summary>
        /// A new record whose key is a fake id of the tracer, so that other new records can refer
        /// to it before it is saved.
        /// </summary>
        public static T Create(IDTracer idTracer)
        {
            T result = Create();
            PrimaryKeyColumnAccess.SetValue(result, idTracer.NewFakeId());
            return result;
        }

        /// <summary>
        /// Selects all columns of the record (for a view: from its joined tables, in its order).
        /// </summary>
        public static SelectQuery CreateSelectQuery()
        {
            SelectQuery query = new SelectQuery().AddFrom(Info.Table);
            foreach (ExtendedColumn column in Info.Columns)
            {
                query.AddColumn(column);
            }
            foreach (Column[] join in Info.Joins)
            {
                query.AddJoin(JoinType.InnerJoin, join[0], join[1]);
            }
            foreach (Column column in Info.Orders)
            {
                query.AddOrderBy(column);
            }
            return query;
        }

        public static DeleteQuery CreateDeleteQuery()
        {
            return new DeleteQuery(Info.Table);
        }

        public static UpdateQuery CreateUpdateQuery()
        {
            return new UpdateQuery(Info.Table);
        }

        public static List<T> Read(IDbConnection connection)
        {
            return Read(connection, null);
        }

        /// <summary>
        /// The records a query selects (null: all of them), run with the given arguments.
        /// </summary>
        public static List<T> Read(IDbConnection connection, SelectQuery query, params object[] args)
        {
            return ReadWithTransaction(connection, null, query, args);
        }

        /// <summary>
        /// All records, read in the transaction. (Generic in the transaction's type so that
        /// Read(connection, null) means the query.)
        /// </summary>
        public static List<T> Read<TTransaction>(IDbConnection connection, TTransaction transaction) where TTransaction : IDbTransaction
        {
            return ReadWithTransaction(connection, transaction, null);
        }

        public static List<T> ReadWithTransaction(IDbConnection connection, IDbTransaction transaction, SelectQuery query, params object[] args)
        {
            if (query == null)
            {
                query = CreateSelectQuery();
            }
            List<T> result = new List<T>();
            ISingleValueResult[] columns = query.Columns;
            IDBColumnAccess[] accesses = null;
            using (IDataReader reader = query.ExecuteReaderWithTransaction(connection, transaction, args))
            {
                while (reader.Read())
                {
                    T record = Create();
                    if (accesses == null)
                    {
                        accesses = new IDBColumnAccess[columns.Length];
                        for (int i = 0; i < accesses.Length; i++)
                        {
                            Column column = columns[i] as Column;
                            accesses[i] = column == null ? null : record.GetColumnAccess(column);
                        }
                    }
                    for (int i = 0; i < accesses.Length; i++)
                    {
                        if (accesses[i] != null)
                        {
                            accesses[i].FromReader(record, reader, i);
                        }
                    }
                    DBObject<T> loaded = (DBObject<T>)(object)record;
                    loaded.isNew = false;
                    loaded.isDirty = false;
                    result.Add(record);
                }
            }
            return result;
        }

        public static T FindById(IDbConnection connection, int id)
        {
            return FindById(connection, null, id);
        }

        public static T FindById(IDbTransaction transaction, int id)
        {
            return FindById(transaction.Connection, transaction, id);
        }

        private static T FindById(IDbConnection connection, IDbTransaction transaction, int id)
        {
            List<T> found = ReadWithTransaction(connection, transaction, CreateSelectQuery().AddWhere(Info.KeyColumns[0], MatchType.Equals, id));
            return found.Count == 0 ? default(T) : found[0];
        }

        public static bool DeleteById(IDbConnection connection, int id)
        {
            return DeleteById(connection, null, id);
        }

        public static bool DeleteById(IDbTransaction transaction, int id)
        {
            return DeleteById(transaction.Connection, transaction, id);
        }

        /// <summary>
        /// Deletes the record of the id as its Save does (after its BeforeDelete); false when
        /// there is none.
        /// </summary>
        private static bool DeleteById(IDbConnection connection, IDbTransaction transaction, int id)
        {
            T record = FindById(connection, transaction, id);
            if (record == null)
            {
                return false;
            }
            record.MarkForDeletion();
            return record.Save(connection, transaction, null);
        }
    }

    /// <summary>
    /// What the attributes of a record class say: its table, columns, keys, joins and order.
    /// </summary>
    internal sealed class DBObjectInfo
    {
        public readonly Table Table;
        public readonly List<ExtendedColumn> Columns = new List<ExtendedColumn>();
        public readonly ExtendedColumn PrimaryKey;
        /// <summary>
        /// The columns a row is found by: the primary key, else Id, else all columns.
        /// </summary>
        public readonly List<ExtendedColumn> KeyColumns = new List<ExtendedColumn>();
        public readonly List<Column[]> Joins = new List<Column[]>();
        public readonly List<Column> Orders = new List<Column>();
        private readonly Type recordType;
        private Type implType;

        public DBObjectInfo(Type recordType)
        {
            this.recordType = recordType;
            DBTableAttribute table = (DBTableAttribute)Attribute.GetCustomAttribute(recordType, typeof(DBTableAttribute));
            List<DBJoinAttribute> joins = new List<DBJoinAttribute>((DBJoinAttribute[])Attribute.GetCustomAttributes(recordType, typeof(DBJoinAttribute)));
            joins.Sort((a, b) => a.Index.CompareTo(b.Index));
            foreach (DBJoinAttribute join in joins)
            {
                Joins.Add(new[] { new Column(new Table(join.LeftTable), join.LeftColumn), new Column(new Table(join.RightTable), join.RightColumn) });
            }
            Table = table != null ? new Table(table.Name) : Joins[0][0].ParentTable;
            List<DBOrderAttribute> orders = new List<DBOrderAttribute>((DBOrderAttribute[])Attribute.GetCustomAttributes(recordType, typeof(DBOrderAttribute)));
            orders.Sort((a, b) => a.Index.CompareTo(b.Index));
            foreach (DBOrderAttribute order in orders)
            {
                Orders.Add(new Column(new Table(order.Table), order.Column));
            }
            foreach (PropertyInfo property in recordType.GetProperties())
            {
                DBColumnAttribute column = (DBColumnAttribute)Attribute.GetCustomAttribute(property, typeof(DBColumnAttribute));
                if (column == null)
                {
                }
                else if (column.TableName != null)
                {
                    Columns.Add(new ExtendedColumn(new Table(column.TableName), column.ColumnName, null));
                }
                else
                {
                    // A column named Id that refers to no other table is the key as well.
                    bool primaryKey = column.PrimaryKey || string.Equals(property.Name, "Id", StringComparison.OrdinalIgnoreCase) && column.ForeignTableName == null;
                    ExtendedColumn c = new ExtendedColumn(Table, property.Name, SqlType.Parse(column.Type), primaryKey, column.ForeignTableName, column.Required || primaryKey);
                    Columns.Add(c);
                    if (primaryKey && PrimaryKey == null)
                    {
                        PrimaryKey = c;
                    }
                }
            }
            ExtendedColumn id = PrimaryKey ?? Columns.Find(c => string.Equals(c.Name, "Id", StringComparison.OrdinalIgnoreCase));
            if (id != null)
            {
                KeyColumns.Add(id);
            }
            else
            {
                KeyColumns.AddRange(Columns);
            }
        }

        /// <summary>
        /// The integer primary key, whose values the database generates.
        /// </summary>
        public ExtendedColumn GeneratedKey
        {
            get { return PrimaryKey != null && PrimaryKey.SqlType.Name == SqlType.Int.Name ? PrimaryKey : null; }
        }

        public Type ImplType
        {
            get
            {
                return implType ?? (implType = Type.GetType("DBObject.Impl_" + recordType.FullName + ", DBObject.Impl_" + recordType.Assembly.GetName().Name, true));
            }
        }
    }
}
