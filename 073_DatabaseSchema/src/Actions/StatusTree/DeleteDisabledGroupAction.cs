/*
 * Deletes one disabled group and every disabled-node row that refers to it inside one transaction
 * on the server's default database, then sends change notifications for both tables.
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
    public class DeleteDisabledGroupAction : ServerBoundAction<object>
    {
        public int ID;

        public DeleteDisabledGroupAction(int id)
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
                    // Child rows go first, so no disabled-node row is left pointing at a group
                    // that no longer exists.
                    DeleteQuery dqDisabledNode = ST_DisabledNode.CreateDeleteQuery().AddWhere(
                        ST_DisabledNode.DBSchema.DisabledGroupId, MatchType.Equals, ID);

                    dqDisabledNode.ExecuteNonQueryWithTransaction(conn, trans);

                    DeleteQuery dq = ST_DisabledGroup.CreateDeleteQuery().AddWhere(
                        ST_DisabledGroup.DBSchema.Id, MatchType.Equals, ID);

                    dq.ExecuteNonQueryWithTransaction(conn, trans);

                    // Commit is reached only when both deletes have run without throwing.
                    trans.Commit();
                }

                // Notifications are sent only after the commit, and they mark every record of both
                // tables as changed rather than just the deleted ids.
                DatabaseChanges changed = new DatabaseChanges();
                changed[ST_DisabledNode.DBSchema.Table].MarkAllRecordsAsChanged();
                changed[ST_DisabledGroup.DBSchema.Table].MarkAllRecordsAsChanged();
                changed.SendNotifications();
                return null;
            }
        }
    }
}
