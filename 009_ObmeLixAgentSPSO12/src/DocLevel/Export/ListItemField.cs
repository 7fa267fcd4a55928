/*
 * Describes one list item field: a name, an id, a row number, and one or two SQL column names with
 * an optional alias. SqlAlias falls back to the primary column name when no alias is set.
 * HasSqlColumnName2 tells whether a second column name is present. ListItemFieldValue extends this
 * class with values.
 */
using System;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Abstraction of listitems table/view
    /// </summary>
    class ListItemField
    {
        /// <summary>
        /// Null or empty means no alias, and SqlAlias then falls back to SqlColumnName.
        /// </summary>
        private string m_Alias;
        private Guid m_Id;
        private string m_Name;
        private int m_Row;
        private string m_SqlColumnName;
        private string m_SqlColumnName2;

        /// <summary>
        /// Gives an empty name and column and row 0. Id stays Guid.Empty, while SqlColumnName2 and
        /// the alias stay null.
        /// </summary>
        public ListItemField()
            : this(string.Empty, string.Empty, 0) { }

        public ListItemField(string name, string sqlColumnName)
            : this(name, sqlColumnName, 0) { }

        /// <summary>
        /// The other constructors chain here. Id, SqlColumnName2 and the alias are left for the
        /// setters.
        /// </summary>
        public ListItemField(string name, string sqlColumnName, int row)
        {
            this.m_Name = name;
            this.m_SqlColumnName = sqlColumnName;
            this.m_Row = row;
        }

        public bool HasSqlColumnName2
        {
            // A null and an empty second column name both count as absent.
            get { return !string.IsNullOrEmpty(this.SqlColumnName2); }
        }

        public Guid Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        public string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        public int Row
        {
            get { return this.m_Row; }
            set { this.m_Row = value; }
        }

        public string SqlAlias
        {
            get
            {
                // With column tp_ID and no alias, SqlAlias returns tp_ID. After setting the alias
                // to ItemId it returns ItemId. Setting null or empty restores the fallback.
                if (!string.IsNullOrEmpty(this.m_Alias))
                {
                    return this.m_Alias;
                }
                return this.SqlColumnName;
            }
            set { this.m_Alias = value; }
        }

        public string SqlColumnName
        {
            get { return this.m_SqlColumnName; }
            set { this.m_SqlColumnName = value; }
        }

        public string SqlColumnName2
        {
            get { return this.m_SqlColumnName2; }
            set { this.m_SqlColumnName2 = value; }
        }
    }
}
