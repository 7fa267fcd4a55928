using System;

namespace EPO.Database.Sql.Queries
{
    /// <summary>
    /// A table named in queries; tables are the same when their names are (ignoring case).
    /// </summary>
    [Serializable]
    public class Table
    {
        private readonly string name;

        public Table(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public Column CreateColumn(string columnName)
        {
            return new Column(this, columnName);
        }

        public override bool Equals(object obj)
        {
            Table other = obj as Table;
            return other != null && string.Equals(other.name, name, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(name);
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// A column of a table; columns are the same when their tables and names are (ignoring
    /// case). The SQL type is known where the column was declared with one.
    /// </summary>
    [Serializable]
    public class Column : ISingleValueResult
    {
        private readonly Table table;
        private readonly string name;
        private readonly SqlType sqlType;

        public Column(Table table, string name)
            : this(table, name, null)
        {
        }

        public Column(Table table, string name, SqlType sqlType)
        {
            this.table = table;
            this.name = name;
            this.sqlType = sqlType;
        }

        public Table ParentTable
        {
            get { return table; }
        }

        public string Name
        {
            get { return name; }
        }

        public SqlType SqlType
        {
            get { return sqlType; }
        }

        public void Render(SqlBuilder builder)
        {
            builder.AppendName(table.Name).Append(".").AppendName(name);
        }

        public override bool Equals(object obj)
        {
            Column other = obj as Column;
            return other != null && other.table.Equals(table) && string.Equals(other.name, name, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return table.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(name);
        }

        public override string ToString()
        {
            return table.Name + "." + name;
        }
    }
}
