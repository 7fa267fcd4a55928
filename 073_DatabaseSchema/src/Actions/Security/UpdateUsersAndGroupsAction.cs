/*
 * Saves a batch of security users, groups, user-to-group links and role-to-group links in one
 * transaction, retrying in rounds until every pending row is written. RealExecute first copies
 * each row that is new, dirty or marked for deletion into a working list. Each round then runs
 * Delete, Update and Insert over the four lists in a fixed order, stops after the first step that
 * saves anything, and starts the next round from the top. The three helpers remove every row they
 * save, so the lists shrink toward empty. When all lists are empty the transaction commits and
 * change notifications go out; too many rounds without progress roll back and throw.
 */
using System;
using System.Collections.Generic;
using System.Data;

using EPO.Interfaces.Server;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;

namespace DatabaseSchema.Actions.Security
{
    [Serializable]
    public class UpdateUsersAndGroupsAction : ServerBoundAction<object>
    {
        /// <summary>
        /// Passed to every Save call made by the three helpers.
        /// </summary>
        public EPO.Interfaces.Database.IDTracer IDTracer;
        /// <summary>
        /// All four input collections must be set before RealExecute runs, because a foreach over a
        /// null one throws NullReferenceException.
        /// </summary>
        public IEnumerable<Sec_Users> Users = null;
        public IEnumerable<Sec_Groups> Groups = null;
        public IEnumerable<Sec_UsersInGroup> UsersInGroups = null;
        public IEnumerable<Sec_RolesInGroup> RolesInGroup = null;

        /// <summary>
        /// Saves each row marked for deletion and drops it from col when Save returns true. Rows
        /// whose Save returns false stay in the list for a later round. The loop walks from the end
        /// so RemoveAt(i) never shifts an index still to be visited. Returns true when at least one
        /// row was saved. If Save throws, rows saved earlier in the same call are already removed,
        /// but the call reports no result.
        /// </summary>
        private bool Delete<T>(IDbConnection conn, IDbTransaction trans, List<T> col) where T : IDBObject
        {
            bool didDelete = false;
            for (int i = col.Count -1; i >= 0; i--)
            {
                T obj = col[i];

                if (obj.IsMarkedForDeletion)
                {
                    bool success = obj.Save(conn, trans, IDTracer);
                    if (success)
                    {
                        col.RemoveAt(i);
                        didDelete = true;
                    }
                }
            }
            
            return didDelete;
        }

        /// <summary>
        /// Same pattern as Delete, limited to existing rows that changed and are not marked for
        /// deletion; new rows are left to Insert.
        /// </summary>
        private bool Update<T>(IDbConnection conn, IDbTransaction trans, List<T> col) where T : IDBObject
        {
            bool didUpdate = false;
            for (int i = col.Count -1; i >= 0; i--)
            {
                T obj = col[i];

                if (obj.IsDirty && !obj.IsNew && !obj.IsMarkedForDeletion)
                {
                    bool success = obj.Save(conn, trans, IDTracer);
                    if (success)
                    {
                        col.RemoveAt(i);
                        didUpdate = true;
                    }
                }
            }
            
            return didUpdate;
        }

        /// <summary>
        /// Same pattern for rows flagged as new. In a round it is reached only after every Delete
        /// and Update step has saved nothing.
        /// </summary>
        private bool Insert<T>(IDbConnection conn, IDbTransaction trans, List<T> col) where T : IDBObject
        {
            bool didInsert = false;
            for (int i = col.Count -1; i >= 0; i--)
            {
                T obj = col[i];

                if (obj.IsNew)
                {
                    bool success = obj.Save(conn, trans, IDTracer);
                    if (success)
                    {
                        col.RemoveAt(i);
                        didInsert = true;
                    }
                }
            }
            
            return didInsert;
        }

        /// <summary>
        /// Returns null on success; the result carries no data.
        /// </summary>
        public override object RealExecute()
        {
            // Collects the changed tables. Notifications are sent only after a commit, so a
            // rolled-back batch sends none.
            EPO.Database.Sql.Plugin.DatabaseChanges changes = new EPO.Database.Sql.Plugin.DatabaseChanges();

            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();
                
                using (IDbTransaction trans = conn.BeginTransaction(IsolationLevel.Unspecified))
                {
                    // A table is marked as changed whenever its input collection holds any row at
                    // all, even when none of its rows is pending.
                    List<Sec_Users> users = new List<Sec_Users>();
                    foreach (var u in this.Users)
                    {
                        changes[Sec_Users.DBSchema.Table].MarkAllRecordsAsChanged();
                        if (u.IsNew || u.IsDirty || u.IsMarkedForDeletion)
                            users.Add(u);
                    }

                    List<Sec_Groups> groups = new List<Sec_Groups>();
                    foreach (var g in this.Groups)
                    {
                        changes[Sec_Groups.DBSchema.Table].MarkAllRecordsAsChanged();
                        if (g.IsNew || g.IsDirty || g.IsMarkedForDeletion)
                            groups.Add(g);
                    }

                    List<Sec_UsersInGroup> users_ingroup = new List<Sec_UsersInGroup>();
                    foreach (var uig in this.UsersInGroups)
                    {
                        changes[Sec_UsersInGroup.DBSchema.Table].MarkAllRecordsAsChanged();
                        if (uig.IsNew || uig.IsDirty || uig.IsMarkedForDeletion)
                            users_ingroup.Add(uig);
                    }

                    List<Sec_RolesInGroup> roles_ingroup = new List<Sec_RolesInGroup>();
                    foreach (var rig in this.RolesInGroup)
                    {
                        changes[Sec_RolesInGroup.DBSchema.Table].MarkAllRecordsAsChanged();
                        if (rig.IsNew || rig.IsDirty || rig.IsMarkedForDeletion)
                            roles_ingroup.Add(rig);
                    }

                    // Counts rounds that saved nothing and is never reset, so progress in one
                    // round does not restore the retry allowance.
                    int rounds = 0;
                    while (true)
                    {
                        // Only the first exception of a round is kept and later ones are dropped;
                        // every step after a failing one still runs.
                        Exception ex = null;
                        bool didAnything = false;

                        // this only matters during delete operations, but needs
                        // to be at the start so we can repeat the whole cycle
                        // in case of keyed violations.
                        try
                        {
                            if (Delete(conn, trans, users_ingroup))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            // With the !didAnything guard, at most one step saves rows per round,
                            // and after any success the loop goes back to the link-table deletes.
                            // Example: if user links are deleted in one round, role-link deletes
                            // wait for the next round.
                            if (!didAnything && Delete(conn, trans, roles_ingroup))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            if (!didAnything && Delete(conn, trans, groups))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            if (!didAnything && Delete(conn, trans, users))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }

                        // these only happen during userdata changes.
                        try
                        {
                            if (!didAnything && Update(conn, trans, users_ingroup))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            if (!didAnything && Update(conn, trans, roles_ingroup))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            if (!didAnything && Update(conn, trans, groups))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            if (!didAnything && Update(conn, trans, users))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }

                        // these are standard inserts.  Have to be last, to
                        // handle any cases where we just deleted, and later
                        // inserted over the top.
                        try
                        {
                            // If a link insert throws, its exception is held and the group and
                            // user inserts still run. A round that saves a group or user clears
                            // the held exception, and the link is tried again in the next round.
                            if (!didAnything && Insert(conn, trans, users_ingroup))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            if (!didAnything && Insert(conn, trans, roles_ingroup))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            if (!didAnything && Insert(conn, trans, groups))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }
                        try
                        {
                            if (!didAnything && Insert(conn, trans, users))
                                didAnything = true;
                        }
                        catch (Exception e)
                        {
                            if (ex == null)
                                ex = e;
                        }

                        if (didAnything)
                        {
                            // Progress discards the held exception, because a row that failed may
                            // succeed once other rows are saved.
                            ex = null;
                        }
                        else
                        {
                            rounds++;
                            // A row that is neither new, dirty nor marked for deletion is never
                            // copied into its list, so it cannot block the commit.
                            if (users.Count == 0 && groups.Count == 0 && users_ingroup.Count == 0 && roles_ingroup.Count == 0)
                            {
                                // Reached only in a round that saved nothing, which is also the
                                // round that first finds all lists empty.
                                trans.Commit();
                                changes.SendNotifications();
                                return null;
                            }
                            else
                            {
                                // if we've got a lot of failures, blow
                                if (rounds > 3)
                                {
                                    trans.Rollback();

                                    if (ex == null)
                                        throw new ApplicationException("Unable to save all changes");
                                    else
                                        throw ex;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
