/*
 * Accumulates the SQL text of one statement together with a list of values, each written into the
 * text as a numbered placeholder. ISingleValueResult implementations render themselves by calling
 * Append, AppendName and AppendValue on a builder. CreateCommand then turns the finished text into
 * an IDbCommand whose parameters follow the values in the order they were appended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using EPO.Database.Sql.Dialects;

namespace EPO.Database.Sql.Queries
{
    /// <summary>
    /// Something a query can compare or select: a column, a parameter, a function of those.
    /// </summary>
    public interface ISingleValueResult
    {
        void Render(SqlBuilder builder);
    }

    /// <summary>
    /// Builds the text of one statement in a dialect; values become command parameters, and
    /// <see cref="ParameterValue"/>s take the arguments the query is run with.
    /// </summary>
    public class SqlBuilder
    {
        private readonly SqlDialect dialect;
        private readonly object[] arguments;
        private readonly StringBuilder text = new StringBuilder();
        /// <summary>
        /// Values in append order, with their declared types; a value's index in this list is its
        /// placeholder number.
        /// </summary>
        private readonly List<KeyValuePair<object, SqlType>> values = new List<KeyValuePair<object, SqlType>>();

        public SqlBuilder(SqlDialect dialect, object[] arguments)
        {
            this.dialect = dialect;
            // A null argument array becomes an empty one, so GetArgument then throws for any
            // index.
            this.arguments = arguments ?? new object[0];
        }

        public SqlBuilder Append(string sql)
        {
            text.Append(sql);
            return this;
        }

        public SqlBuilder AppendName(string name)
        {
            return Append(dialect.QuoteName(name));
        }

        public SqlBuilder AppendValue(object value, SqlType sqlType)
        {
            values.Add(new KeyValuePair<object, SqlType>(value, sqlType));
            // The index is taken after the add, so the first value writes @p0 and the second @p1.
            return Append("@p" + (values.Count - 1));
        }

        public object GetArgument(int index)
        {
            return arguments[index];
        }

        public SqlDialect Dialect
        {
            get { return dialect; }
        }

        public override string ToString()
        {
            return text.ToString();
        }

        public IDbCommand CreateCommand(IDbConnection connection, IDbTransaction transaction)
        {
            IDbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = text.ToString();
            for (int i = 0; i < values.Count; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                // Parameter i is built from the value at index i, matching the number AppendValue
                // wrote for it.
                parameter.ParameterName = "p" + i;
                object value = values[i].Key;
                // A null goes to the provider as DBNull, and only then is the DbType taken from
                // the SqlType; non-null values keep the type the provider infers.
                parameter.Value = value ?? DBNull.Value;
                if (value == null && values[i].Value != null)
                {
                    parameter.DbType = values[i].Value.DbType;
                }
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
