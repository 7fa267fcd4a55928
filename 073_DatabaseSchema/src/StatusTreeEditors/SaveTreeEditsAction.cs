using System;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Plugin;
using EPO.Interfaces.Database;
using EPO.Interfaces.Server;
using EPO.Interfaces.StatusTree.Editor;

namespace DatabaseSchema.StatusTreeEditors
{
    /// <summary>
    /// Saves the edits of one status tree on the server: each edit's Save runs, in order, in one
    /// transaction; then the changed tables are reported. Returns the tracer with the ids the new
    /// nodes got.
    /// </summary>
    [Serializable]
    public class SaveTreeEditsAction : ServerBoundAction<IDTracer>
    {
        public int TreeId;
        public IDTracer IDTracer;
        /// <summary>
        /// Run in array order, all inside one transaction.
        /// </summary>
        public TreeEditAction[] Actions;

        public SaveTreeEditsAction(int treeId, IDTracer idTracer, params TreeEditAction[] actions)
        {
            TreeId = treeId;
            IDTracer = idTracer;
            Actions = actions;
        }

        public override IDTracer RealExecute()
        {
            DatabaseChanges changes = new DatabaseChanges();
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();
                using (IDbTransaction trans = conn.BeginTransaction())
                {
                    Context context = new Context(this, conn, trans, changes);
                    foreach (TreeEditAction action in Actions)
                    {
                        // A Save that throws leaves the transaction uncommitted, so disposing it
                        // rolls back every edit of this call.
                        action.Save(context);
                    }
                    trans.Commit();
                }
            }
            // Notifications go out only after the commit and once the connection is closed, never
            // when a Save threw.
            changes.SendNotifications();
            // This runs on the server, so the tracer the saves filled is handed back as the
            // result.
            return IDTracer;
        }

        private class Context : ITreeSaveContext
        {
            private readonly SaveTreeEditsAction owner;
            private readonly IDbConnection connection;
            private readonly IDbTransaction transaction;
            private readonly DatabaseChanges changes;

            public Context(SaveTreeEditsAction owner, IDbConnection connection, IDbTransaction transaction, DatabaseChanges changes)
            {
                this.owner = owner;
                this.connection = connection;
                this.transaction = transaction;
                this.changes = changes;
            }

            public IDTracer IDTracer
            {
                get { return owner.IDTracer; }
            }

            public int TreeId
            {
                get { return owner.TreeId; }
            }

            public IDbConnection GetConnection()
            {
                return connection;
            }

            public IDbTransaction GetTransaction()
            {
                return transaction;
            }

            public void Changed(string tableName)
            {
                changes[tableName].MarkAllRecordsAsChanged();
            }

            public void Changed(string tableName, int id)
            {
                // The id is not used: any change marks every record of the table as changed.
                Changed(tableName);
            }
        }
    }

    /// <summary>
    /// Saves a tree editor's edits by sending them to the server (register it as the client's
    /// <see cref="ISaveTreeEdits"/> plugin).
    /// </summary>
    public class TreeEditsSaver : ISaveTreeEdits
    {
        public void Save(int treeId, TreeEditAction[] actions)
        {
            // A fresh tracer for each call, so ids from one save are not carried into the next.
            new SaveTreeEditsAction(treeId, new IDTracer(), actions).Run();
        }
    }
}
