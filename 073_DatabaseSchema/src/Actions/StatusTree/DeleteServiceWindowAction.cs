/*
 * Given a service window id, it opens a connection on the server's default database, removes the
 * child rows before the parent row, and returns null.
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
    /// <summary>
    /// Deletes a service window and its weekly shifts in a single transaction, then notifies on
    /// both tables.
    /// </summary>
    [Serializable]
    public class DeleteServiceWindowAction : ServerBoundAction<object>
    {
        public int ID;

        public DeleteServiceWindowAction(int id)
        {
            this.ID = id;
        }

        public override object RealExecute()
        {
            // Created before the connection, but filled and sent only after the commit, so a
            // failed delete produces no notification.
            DatabaseChanges changed = new DatabaseChanges();
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                using (IDbTransaction trans = conn.BeginTransaction(IsolationLevel.Unspecified))
                {
                    // Weekly shifts reference the window through ServiceWindowId, so they are
                    // deleted before the window row, leaving no shift pointing at a missing
                    // window.
                    DeleteQuery dqWinndow = SW_WeeklyShift.CreateDeleteQuery().AddWhere(
                        SW_WeeklyShift.DBSchema.ServiceWindowId, MatchType.Equals, ID);

                    dqWinndow.ExecuteNonQueryWithTransaction(conn, trans);

                    DeleteQuery dq = SW_ServiceWindow.CreateDeleteQuery().AddWhere(
                        SW_ServiceWindow.DBSchema.Id, MatchType.Equals, ID);

                    dq.ExecuteNonQueryWithTransaction(conn, trans);

                    trans.Commit();
                }

                // Every record of both tables is marked changed, not only the rows tied to ID.
                changed[SW_WeeklyShift.DBSchema.Table].MarkAllRecordsAsChanged();
                changed[SW_ServiceWindow.DBSchema.Table].MarkAllRecordsAsChanged();
                changed.SendNotifications();
                return null;
            }
        }
    }
}
