using System;
using System.Collections.Generic;
using EPO.Database.Sql.Queries;
using EPO.Framework;

namespace EPO.Database.Sql.Plugin
{
    /// <summary>
    /// Told which tables changed (a plugin of the server that passes it on to the clients).
    /// </summary>
    public interface IDatabaseChangesListener
    {
        void TablesChanged(string[] tableNames);
    }

    /// <summary>
    /// The tables a piece of work changed, collected and then sent to the registered
    /// <see cref="IDatabaseChangesListener"/> at once.
    /// </summary>
    public class DatabaseChanges
    {
        private readonly Dictionary<string, TableChanges> tables = new Dictionary<string, TableChanges>(StringComparer.OrdinalIgnoreCase);

        public TableChanges this[Table table]
        {
            get { return this[table.Name]; }
        }

        public TableChanges this[string tableName]
        {
            get
            {
                TableChanges changes;
                if (!tables.TryGetValue(tableName, out changes))
                {
                    tables[tableName] = changes = new TableChanges();
                }
                return changes;
            }
        }

        public void SendNotifications()
        {
            List<string> changed = new List<string>();
            foreach (KeyValuePair<string, TableChanges> table in tables)
            {
                if (table.Value.Changed)
                {
                    changed.Add(table.Key);
                }
            }
            IDatabaseChangesListener listener = EPOApp.FindPlugin(typeof(IDatabaseChangesListener)) as IDatabaseChangesListener;
            if (changed.Count > 0 && listener != null)
            {
                listener.TablesChanged(changed.ToArray());
            }
        }
    }

    public class TableChanges
    {
        internal bool Changed;

        public void MarkAllRecordsAsChanged()
        {
            Changed = true;
        }
    }
}
