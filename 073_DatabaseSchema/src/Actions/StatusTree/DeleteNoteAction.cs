/*
 * Deletes one note by id in its own transaction on the server's default database and, after
 * committing, notifies that the note table has changed.
 */
using System;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Server;
using System.Data;
using EPO.Database.Sql.Plugin;

namespace DatabaseSchema.Actions.StatusTree
{
    [Serializable]
    public class DeleteNoteAction : ServerBoundAction<object>
    {
        public int ID;

        public DeleteNoteAction(int id)
        {
            this.ID = id;
        }

        public override object RealExecute()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                using (IDbTransaction trans = conn.BeginTransaction(IsolationLevel.Unspecified))
                {
                    DeleteQuery dq = ST_Note.CreateDeleteQuery().AddWhere(
                        ST_Note.DBSchema.Id, MatchType.Equals, ID);

                    dq.ExecuteNonQueryWithTransaction(conn, trans);

                    trans.Commit();
                }

                // The whole note table is marked changed, not just the deleted row. Nothing is
                // sent if the delete or commit throws, because this runs after the transaction
                // block.
                DatabaseChanges changed = new DatabaseChanges();
                changed[ST_Note.DBSchema.Table].MarkAllRecordsAsChanged();
                changed.SendNotifications();
                return null;
            }
        }
    }
}
