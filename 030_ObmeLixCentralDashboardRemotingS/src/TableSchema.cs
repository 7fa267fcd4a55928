/*
 * Records a table's columns by name, keeping non-key columns and key columns in separate
 * dictionaries. Type names are parsed into SqlDbType without regard to case. Lookups of key flags
 * are tolerant, but GetColumnType only knows non-key columns. Names are compared case-sensitively,
 * so "Id" and "ID" are different columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class TableSchema
    {
        public string Name { get; set; }
        
        /// <summary>
        /// Holds non-key columns only. A column added through AddKeyColumn alone is not here, so
        /// GetColumnType throws KeyNotFoundException for it.
        /// </summary>
        private Dictionary<string, TableColumn> table = new Dictionary<string, TableColumn>();
        private Dictionary<string, TableColumn> keys = new Dictionary<string, TableColumn>();

        public void AddColumn(string name, string type)
        {
            // Because parsing ignores case, "int" and "INT" both give SqlDbType.Int. An unknown
            // type name throws ArgumentException, and so does reusing a column name.
            this.table.Add(name, new TableColumn()
            {
                Name = name,
                DataType = (SqlDbType)Enum.Parse(typeof(SqlDbType), type, true),
                IsKey = false
            });
        }

        public void AddKeyColumn(string name, string type, bool isIdentity)
        {
            this.keys.Add(name, new TableColumn() 
                {
                    Name = name,
                    DataType = (SqlDbType)Enum.Parse(typeof(SqlDbType), type,true),
                    IsKey = true,
                    IsIdentity = isIdentity
                });
        }

        public void RemoveKeyColumn(string name)
        {
            // Removing a name that is not a key column does nothing.
            this.keys.Remove(name);
        }

        public SqlDbType GetColumnType(string name)
        {
            return this.table[name].DataType;
        }

        public TableColumn[] GetKeyColumns()
        {
            // The order follows the dictionary's enumeration, which .NET does not guarantee to
            // match the order in which keys were added.
            TableColumn[] columns = new TableColumn[this.keys.Values.Count];
            int index = 0;
            foreach (TableColumn column in this.keys.Values)
            {
                columns[index] = column;
                index++;
            }
            return columns;
        }

        public bool IsKeyColumn(string name)
        {
            return this.keys.ContainsKey(name);
        }

        public bool IsIdentityKeyColumn(string name)
        {
            // A name that is not a key column returns false instead of throwing.
            if (this.keys.ContainsKey(name))
            {
                TableColumn column = this.keys[name];
                return column.IsIdentity;
            }
            return false;
        }
    }

    public class TableColumn
    {
        public string Name { get; set; }
        public SqlDbType DataType { get; set; }
        public bool IsKey { get; set; }
        public bool IsIdentity { get; set; }
    }
}
