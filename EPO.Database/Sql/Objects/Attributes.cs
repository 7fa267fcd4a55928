using System;

namespace EPO.Database.Sql.Objects
{
    /// <summary>
    /// The table a record class maps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DBTableAttribute : Attribute
    {
        private readonly string name;

        public DBTableAttribute(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>
    /// A property that is a column: of the record's own table (named as the property, with
    /// Type, PrimaryKey, ForeignTableName and Required), or, in a view, the named column of one
    /// of the joined tables.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DBColumnAttribute : Attribute
    {
        private readonly string tableName;
        private readonly string columnName;

        public DBColumnAttribute()
        {
        }

        public DBColumnAttribute(string tableName, string columnName)
        {
            this.tableName = tableName;
            this.columnName = columnName;
        }

        public string TableName
        {
            get { return tableName; }
        }

        public string ColumnName
        {
            get { return columnName; }
        }

        public string Type { get; set; }

        public bool PrimaryKey { get; set; }

        public string ForeignTableName { get; set; }

        public bool Required { get; set; }
    }

    /// <summary>
    /// A view's inner join (in the order of the index): the right table joined on its column
    /// being equal to the left table's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DBJoinAttribute : Attribute
    {
        public DBJoinAttribute(int index, string leftTable, string leftColumn, string rightTable, string rightColumn)
        {
            Index = index;
            LeftTable = leftTable;
            LeftColumn = leftColumn;
            RightTable = rightTable;
            RightColumn = rightColumn;
        }

        public int Index { get; private set; }
        public string LeftTable { get; private set; }
        public string LeftColumn { get; private set; }
        public string RightTable { get; private set; }
        public string RightColumn { get; private set; }
    }

    /// <summary>
    /// A view's sort column (in the order of the index).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DBOrderAttribute : Attribute
    {
        public DBOrderAttribute(int index, string table, string column)
        {
            Index = index;
            Table = table;
            Column = column;
        }

        public int Index { get; private set; }
        public string Table { get; private set; }
        public string Column { get; private set; }
    }
}
