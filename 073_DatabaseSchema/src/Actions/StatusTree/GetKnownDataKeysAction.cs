/*
 * Fetches the data keys recorded in MS_KnownDataKeys, optionally only the live ones and only those
 * added after a given time. The keys are returned in a GetKnownDataKeysActionResult, whose setter
 * compresses the list.
 */
using System;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using System.Collections.Generic;
using EPO.Interfaces.Server;
using EPO.Database.Sql;
using EPO.Database.Sql.Plugin;

namespace DatabaseSchema.Actions.StatusTree
{
    [Serializable]
    public class GetKnownDataKeysAction : ServerBoundAction<GetKnownDataKeysActionResult>
    {
        /// <summary>
        /// The parameterless constructor keeps these defaults: only alive keys, with no lower time
        /// bound.
        /// </summary>
        public bool OnlyAlive = true;
        public DateTime? AddedAfter = null;

        public GetKnownDataKeysAction()
        {
        }

        public GetKnownDataKeysAction(bool onlyAlive, DateTime? addedAfter)
        {
            this.OnlyAlive = onlyAlive;
            this.AddedAfter = addedAfter;
        }

        public override GetKnownDataKeysActionResult RealExecute()
        {
            DatabaseChanges changed = new DatabaseChanges();
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                SelectQuery sq = MS_KnownDataKeys.CreateSelectQuery();

                if (OnlyAlive)
                {
                    sq.AddWhere(MS_KnownDataKeys.DBSchema.Alive, MatchType.Equals, true);
                }

                // The comparison is strictly later, so a key whose Added equals AddedAfter is left
                // out. Example: new GetKnownDataKeysAction(false, null) applies no filter and
                // returns every key.
                if (AddedAfter.HasValue)
                {
                    sq.AddWhere(MS_KnownDataKeys.DBSchema.Added, MatchType.GreaterThan, AddedAfter.Value);
                }

                List<string> ret = new List<string>();

                // Keys are copied into a list while the connection is still open.
                foreach (MS_KnownDataKeys m in MS_KnownDataKeys.Read(conn, sq))
                {
                    ret.Add(m.DataKey);
                }

                GetKnownDataKeysActionResult res = new GetKnownDataKeysActionResult();
                res.DataKeys = ret;

                return res;
            }
        }
    }
}
