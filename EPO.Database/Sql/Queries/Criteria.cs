using System;

namespace EPO.Database.Sql.Queries
{
    /// <summary>
    /// How a match compares; Equals, Equal, Exact and Exactly are the same test (a null value
    /// matches NULL).
    /// </summary>
    public enum MatchType
    {
        Equals,
        Equal = Equals,
        Exact = Equals,
        Exactly = Equals,
        GreaterThan,
        SmallerThan
    }

    public enum JoinType
    {
        InnerJoin
    }

    /// <summary>
    /// A condition of a where clause.
    /// </summary>
    [Serializable]
    public abstract class Criteria
    {
        public abstract void Render(SqlBuilder builder);
    }

    /// <summary>
    /// Compares a value (column, function) with another (a value, a parameter, a column).
    /// </summary>
    [Serializable]
    public class MatchCriteria : Criteria
    {
        private readonly ISingleValueResult left;
        private readonly MatchType matchType;
        private readonly SqlType sqlType;
        private readonly object value;

        public MatchCriteria(ISingleValueResult left, MatchType matchType, object value)
            : this(left, matchType, (left as Column)?.SqlType, value)
        {
        }

        public MatchCriteria(ISingleValueResult left, MatchType matchType, SqlType sqlType, object value)
        {
            this.left = left;
            this.matchType = matchType;
            this.sqlType = sqlType;
            this.value = value;
        }

        public override void Render(SqlBuilder builder)
        {
            left.Render(builder);
            if (value == null && matchType == MatchType.Equals)
            {
                builder.Append(" IS NULL");
                return;
            }
            builder.Append(matchType == MatchType.GreaterThan ? " > " : matchType == MatchType.SmallerThan ? " < " : " = ");
            ISingleValueResult right = value as ISingleValueResult;
            if (right != null)
            {
                right.Render(builder);
            }
            else
            {
                builder.AppendValue(value, sqlType);
            }
        }
    }

    /// <summary>
    /// True when any of its conditions is.
    /// </summary>
    [Serializable]
    public class OrCriteria : Criteria
    {
        private readonly Criteria[] criteria;

        public OrCriteria(params Criteria[] criteria)
        {
            this.criteria = criteria;
        }

        public override void Render(SqlBuilder builder)
        {
            builder.Append("(");
            for (int i = 0; i < criteria.Length; i++)
            {
                builder.Append(i == 0 ? "" : " OR ");
                criteria[i].Render(builder);
            }
            builder.Append(")");
        }
    }

    /// <summary>
    /// The argument of the given position that a query is run with (ExecuteReader(conn, args)).
    /// </summary>
    [Serializable]
    public class ParameterValue : ISingleValueResult
    {
        private readonly int index;
        private readonly SqlType sqlType;

        public ParameterValue(int index)
        {
            this.index = index;
        }

        /// <summary>
        /// The first argument, of the given type.
        /// </summary>
        public ParameterValue(SqlType sqlType)
        {
            this.sqlType = sqlType;
        }

        public void Render(SqlBuilder builder)
        {
            builder.AppendValue(builder.GetArgument(index), sqlType);
        }
    }

    /// <summary>
    /// Functions of standard SQL.
    /// </summary>
    public static class AnsiFunction
    {
        public static ISingleValueResult UpperCase(ISingleValueResult value)
        {
            return new FunctionValue("UPPER", value);
        }

        [Serializable]
        private class FunctionValue : ISingleValueResult
        {
            private readonly string name;
            private readonly ISingleValueResult argument;

            public FunctionValue(string name, ISingleValueResult argument)
            {
                this.name = name;
                this.argument = argument;
            }

            public void Render(SqlBuilder builder)
            {
                builder.Append(name).Append("(");
                argument.Render(builder);
                builder.Append(")");
            }
        }
    }
}
