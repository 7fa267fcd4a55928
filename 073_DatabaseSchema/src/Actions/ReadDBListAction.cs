/*
 * Builds a server-side read of all rows of T from a named database, optionally narrowed by WHERE
 * criteria. Callers chain the AddWhere overloads before running the action. RealExecute opens a
 * connection, turns the collected criteria into a select query and returns the rows wrapped in a
 * ClientSideCachedCollection. The non-generic and generic Run interface members both forward to
 * the inherited Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Remoting;
using EPO.Interfaces.Server;
namespace DatabaseSchema.Actions

{
    [Serializable]
    public class ReadDBListAction<T> : ServerBoundAction<IEnumerable<T>>, IReadDBList, IReadDBList<T>
        where T : IDBObject
    {
        /// <summary>
        /// Stays null until the Criteria getter or an AddWhere call first touches it; RealExecute
        /// uses this null to tell that no filter was given.
        /// </summary>
        private List<Criteria> criteria = null;

        public List<Criteria> Criteria
        {
            get
            {
                if (criteria == null)
                {
                    criteria = new List<Criteria>();
                }

                return criteria;
            }
        }

        private string databaseName = null;

        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        /// <summary>
        /// Each overload appends one criterion and returns this, so calls chain; the criteria reach
        /// the select query's AddWhere in the order they were added.
        /// </summary>
        public ReadDBListAction<T> AddWhere(Criteria c)
        {
            Criteria.Add(c);

            return this;
        }

        public ReadDBListAction<T> AddWhere(Column left, MatchType matchType, object value)
        {
            return AddWhere(new MatchCriteria(left, matchType, value));
        }

        public ReadDBListAction<T> AddWhere(Column left, MatchType matchType, SqlType sqlType, object value)
        {
            return AddWhere(new MatchCriteria(left, matchType, sqlType, value));
        }

        public ReadDBListAction<T> AddWhere(ISingleValueResult left, MatchType matchType, object value)
        {
            return AddWhere(new MatchCriteria(left, matchType, value));
        }

        public ReadDBListAction<T> AddWhere(ISingleValueResult left, MatchType matchType, SqlType sqlType, object value)
        {
            return AddWhere(new MatchCriteria(left, matchType, sqlType, value));
        }

        public override IEnumerable<T> RealExecute()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer(DatabaseName))
            {
                conn.Open();

                SelectQuery query = null;

                // When no criteria were added, query stays null and null is passed to
                // DBObject<T>.Read.
                if (criteria != null)
                {
                    if (query == null)
                    {
                        query = DBObject<T>.CreateSelectQuery();
                    }
                    foreach (Criteria c in criteria)
                    {
                        query.AddWhere(c);
                    }
                }

                return ClientSideCachedCollection<T>.Wrap(DBObject<T>.Read(conn, query), 200);
            }
        }

        IEnumerable IReadDBList.Run()
        {
            return Run();
        }

        IEnumerable<T> IReadDBList<T>.Run()
        {
            return Run();
        }
    }
}
