/*
 * Builds SQL statements from parts and runs them on a connection. Each query keeps its pieces in
 * lists; Build makes a SqlBuilder for the connection's dialect and the call's arguments, Render
 * writes the pieces into it, and the Execute methods turn the builder into a command.
 * Query<TQuery> adds where conditions joined with AND and returns the concrete type so calls
 * chain, and SetQuery adds column and value pairs for insert and update. The text is rendered
 * again on each run, so one query object can run many times with different arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql.Dialects;

namespace EPO.Database.Sql.Queries
{
    /// <summary>
    /// A statement built in parts and written in the dialect of the connection it runs on; the
    /// arguments it is run with fill its <see cref="ParameterValue"/>s.
    /// </summary>
    [Serializable]
    public abstract class Query
    {
        /// <summary>
        /// Shared by all subclasses and written by RenderWhere; when it is empty no WHERE clause is
        /// written, so an update or delete then applies to every row.
        /// </summary>
        protected readonly List<Criteria> where = new List<Criteria>();

        protected abstract void Render(SqlBuilder builder);

        protected void RenderWhere(SqlBuilder builder)
        {
            // With conditions a and b this writes " WHERE a AND b". The conditions get no
            // parentheses of their own; OrCriteria adds its own.
            for (int i = 0; i < where.Count; i++)
            {
                builder.Append(i == 0 ? " WHERE " : " AND ");
                where[i].Render(builder);
            }
        }

        protected SqlBuilder Build(IDbConnection connection, object[] args)
        {
            // A new builder per call carries this call's arguments, which ParameterValue reads
            // through GetArgument while rendering.
            SqlBuilder builder = new SqlBuilder(SqlDialect.For(connection), args);
            Render(builder);
            return builder;
        }

        public int ExecuteNonQuery(IDbConnection connection, params object[] args)
        {
            return ExecuteNonQueryWithTransaction(connection, null, args);
        }

        public int ExecuteNonQuery(IDbTransaction transaction, params object[] args)
        {
            // The connection is taken from the transaction so the command runs inside it.
            return ExecuteNonQueryWithTransaction(transaction.Connection, transaction, args);
        }

        /// <summary>
        /// Runs the statement; returns the number of rows it affected.
        /// </summary>
        public int ExecuteNonQueryWithTransaction(IDbConnection connection, IDbTransaction transaction, params object[] args)
        {
            // The command is disposed once the row count is read.
            using (IDbCommand command = Build(connection, args).CreateCommand(connection, transaction))
            {
                return command.ExecuteNonQuery();
            }
        }

        public IDataReader ExecuteReader(IDbConnection connection, params object[] args)
        {
            return ExecuteReaderWithTransaction(connection, null, args);
        }

        public IDataReader ExecuteReaderWithTransaction(IDbConnection connection, IDbTransaction transaction, params object[] args)
        {
            // The command is not disposed here; the caller owns the returned reader and must close
            // or dispose it.
            return Build(connection, args).CreateCommand(connection, transaction).ExecuteReader();
        }
    }

    /// <summary>
    /// A query with a where clause; its methods return the query so that calls chain.
    /// </summary>
    [Serializable]
    public abstract class Query<TQuery> : Query where TQuery : Query<TQuery>
    {
        /// <summary>
        /// Conditions are joined with AND in the order added.
        /// </summary>
        public TQuery AddWhere(Criteria criteria)
        {
            where.Add(criteria);
            // The cast holds because TQuery is constrained to Query<TQuery> and each subclass
            // passes its own type.
            return (TQuery)this;
        }

        public TQuery AddWhere(Column left, MatchType matchType, object value)
        {
            // This MatchCriteria constructor takes the SQL type from the column for rendering the
            // value.
            return AddWhere(new MatchCriteria(left, matchType, value));
        }

        public TQuery AddWhere(Column left, MatchType matchType, SqlType sqlType, object value)
        {
            return AddWhere(new MatchCriteria(left, matchType, sqlType, value));
        }

        public TQuery AddWhere(ISingleValueResult left, MatchType matchType, object value)
        {
            // When left is not a Column, the value is rendered with a null SqlType.
            return AddWhere(new MatchCriteria(left, matchType, value));
        }
    }

    [Serializable]
    public class SelectQuery : Query<SelectQuery>
    {
        private readonly List<ISingleValueResult> columns = new List<ISingleValueResult>();
        private readonly List<Table> from = new List<Table>();
        private readonly List<Column[]> joins = new List<Column[]>();
        private readonly List<ISingleValueResult> orderBy = new List<ISingleValueResult>();
        private bool distinct;

        /// <summary>
        /// The selected values in the order of the reader's fields.
        /// </summary>
        public ISingleValueResult[] Columns
        {
            // Returns a copy, so callers cannot change the query's list.
            get { return columns.ToArray(); }
        }

        public SelectQuery SetDistinct(bool value)
        {
            distinct = value;
            return this;
        }

        public SelectQuery AddColumn(ISingleValueResult column)
        {
            columns.Add(column);
            return this;
        }

        public SelectQuery AddColumn(Table table, string columnName)
        {
            return AddColumn(table.CreateColumn(columnName));
        }

        public SelectQuery AddFrom(Table table)
        {
            from.Add(table);
            return this;
        }

        /// <summary>
        /// Joins the table of whichever column is not yet in the query on the two columns being
        /// equal.
        /// </summary>
        public SelectQuery AddJoin(JoinType joinType, Column left, Column right)
        {
            // The join type is not stored; every join is rendered as INNER JOIN.
            joins.Add(new[] { left, right });
            return this;
        }

        public SelectQuery AddOrderBy(ISingleValueResult value)
        {
            orderBy.Add(value);
            return this;
        }

        protected override void Render(SqlBuilder builder)
        {
            builder.Append(distinct ? "SELECT DISTINCT " : "SELECT ");
            for (int i = 0; i < columns.Count; i++)
            {
                builder.Append(i == 0 ? "" : ", ");
                columns[i].Render(builder);
            }
            builder.Append(" FROM ");
            // Starts with the FROM tables and grows with each joined table, so a later join can
            // refer to a table joined earlier.
            List<Table> tables = new List<Table>(from);
            for (int i = 0; i < from.Count; i++)
            {
                builder.Append(i == 0 ? "" : ", ").AppendName(from[i].Name);
            }
            foreach (Column[] join in joins)
            {
                // If the right column's table is already in the query, the left column's table is
                // joined; otherwise the right one's. With FROM A and a join of B.x to A.y, A is
                // present, so B is joined. If neither table is present, the right column's table
                // is joined.
                Table joined = tables.Contains(join[1].ParentTable) ? join[0].ParentTable : join[1].ParentTable;
                tables.Add(joined);
                builder.Append(" INNER JOIN ").AppendName(joined.Name).Append(" ON ");
                join[0].Render(builder);
                builder.Append(" = ");
                join[1].Render(builder);
            }
            // The where clause must come after the joins and before ORDER BY.
            RenderWhere(builder);
            for (int i = 0; i < orderBy.Count; i++)
            {
                builder.Append(i == 0 ? " ORDER BY " : ", ");
                orderBy[i].Render(builder);
            }
        }
    }

    /// <summary>
    /// Values set on named columns of one table (the insert and update statements).
    /// </summary>
    [Serializable]
    public abstract class SetQuery<TQuery> : Query<TQuery> where TQuery : SetQuery<TQuery>
    {
        protected readonly Table table;
        /// <summary>
        /// Kept in the order added; the insert and update renderings rely on that order to pair
        /// each column with its value.
        /// </summary>
        protected readonly List<KeyValuePair<Column, object>> sets = new List<KeyValuePair<Column, object>>();

        protected SetQuery(Table table)
        {
            this.table = table;
        }

        public TQuery AddSet(Column column, object value)
        {
            sets.Add(new KeyValuePair<Column, object>(column, value));
            return (TQuery)this;
        }
    }

    [Serializable]
    public class InsertQuery : SetQuery<InsertQuery>
    {
        public InsertQuery(Table table)
            : base(table)
        {
        }

        protected override void Render(SqlBuilder builder)
        {
            builder.Append("INSERT INTO ").AppendName(table.Name).Append(" (");
            for (int i = 0; i < sets.Count; i++)
            {
                // Names and values come from two passes over the same list, so the column at
                // position i gets the value at position i.
                builder.Append(i == 0 ? "" : ", ").AppendName(sets[i].Key.Name);
            }
            builder.Append(") VALUES (");
            for (int i = 0; i < sets.Count; i++)
            {
                builder.Append(i == 0 ? "" : ", ").AppendValue(sets[i].Value, sets[i].Key.SqlType);
            }
            builder.Append(")");
        }

        /// <summary>
        /// Inserts the row and returns the value the database generated for the id column.
        /// </summary>
        public int ExecuteInsert(IDbConnection connection, IDbTransaction transaction, Column idColumn)
        {
            // Built with a null argument array, so the values come from AddSet.
            SqlBuilder builder = Build(connection, null);
            using (IDbCommand command = builder.CreateCommand(connection, transaction))
            {
                // The dialect rewrites the statement text so that running it yields the generated
                // id column's value.
                command.CommandText = builder.Dialect.ReturningId(command.CommandText, idColumn.Name);
                // ExecuteScalar reads the first column of the first row, and Convert.ToInt32
                // accepts the numeric type the provider returns; a null result becomes 0.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }

    [Serializable]
    public class UpdateQuery : SetQuery<UpdateQuery>
    {
        public UpdateQuery(Table table)
            : base(table)
        {
        }

        protected override void Render(SqlBuilder builder)
        {
            builder.Append("UPDATE ").AppendName(table.Name).Append(" SET ");
            for (int i = 0; i < sets.Count; i++)
            {
                // With sets a = 1 and b = 2 this writes "UPDATE t SET a = 1, b = 2" before the
                // where clause.
                builder.Append(i == 0 ? "" : ", ").AppendName(sets[i].Key.Name).Append(" = ").AppendValue(sets[i].Value, sets[i].Key.SqlType);
            }
            RenderWhere(builder);
        }
    }

    [Serializable]
    public class DeleteQuery : Query<DeleteQuery>
    {
        private readonly Table table;

        public DeleteQuery(Table table)
        {
            this.table = table;
        }

        protected override void Render(SqlBuilder builder)
        {
            builder.Append("DELETE FROM ").AppendName(table.Name);
            // Without conditions the statement deletes every row of the table.
            RenderWhere(builder);
        }
    }
}
