// Stand-in for the control panel's data layer (BRARENEX.DAL): its unit of work over the panel's
// SQL Server database. Here the rows live in memory for the process, one list per entity type,
// shared by every unit of work; inserted rows get the next key ("<Type>ID") when saved.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace BRARENEX.DAL.Core
{
    public class UnitOfWork : IDisposable
    {
        private static readonly Dictionary<Type, List<object>> Rows = new Dictionary<Type, List<object>>();
        private readonly List<object> _inserted = new List<object>();

        public Repository<T> Repository<T>() where T : class => new Repository<T>(this);

        internal static List<object> RowsOf(Type type)
        {
            lock (Rows)
                return Rows.TryGetValue(type, out var rows) ? rows : Rows[type] = new List<object>();
        }

        internal void Insert(object row) => _inserted.Add(row);

        /// <summary>Stores the inserted rows, each with the next key of its type.</summary>
        public int SaveChanges()
        {
            foreach (var row in _inserted)
            {
                var rows = RowsOf(row.GetType());
                lock (rows)
                {
                    var key = row.GetType().GetProperty(row.GetType().Name + "ID");
                    if (key != null && key.PropertyType == typeof(int) && (int)key.GetValue(row) == 0)
                        key.SetValue(row, rows.Count == 0 ? 1 : rows.Max(r => (int)key.GetValue(r)) + 1);
                    rows.Add(row);
                }
            }
            var saved = _inserted.Count;
            _inserted.Clear();
            return saved;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The rows of one entity type. A read-only repository answers the same rows (nothing here
    /// tracks changes; the rows are the stored objects).
    /// </summary>
    public class Repository<T> where T : class
    {
        private readonly UnitOfWork _unitOfWork;

        public Repository(UnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        private IEnumerable<T> Rows
        {
            get
            {
                var rows = UnitOfWork.RowsOf(typeof(T));
                lock (rows)
                    return rows.Cast<T>().ToList();
            }
        }

        public Repository<T> ReadOnly() => this;

        /// <summary>The first row that matches (the related rows named by includeProperties are the row's own here).</summary>
        public T Get(Expression<Func<T, bool>> predicate, string includeProperties = null) => Rows.FirstOrDefault(predicate.Compile());

        public IEnumerable<T> GetAll(Expression<Func<T, bool>> predicate = null) => predicate == null ? Rows : Rows.Where(predicate.Compile());

        public void Insert(T row) => _unitOfWork.Insert(row);
    }
}
