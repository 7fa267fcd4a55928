/*
 * Describes a column type by a name, an optional size and the DbType used for command parameters.
 * The eight shared unsized instances are the base types, and ChangeSize derives sized copies from
 * them. Parse maps declaration text onto one of those instances, and ToString writes it back in
 * the same form.
 */
using System;
using System.Data;

namespace EPO.Database.Sql
{
    /// <summary>
    /// The type of a column as the records declare it ("Int", "VarChar(150)", "Real", ...); each
    /// dialect writes it in its own terms.
    /// </summary>
    [Serializable]
    public class SqlType
    {
        /// <summary>
        /// Shared instances without a size; Parse returns them unchanged when the text has no
        /// parentheses.
        /// </summary>
        public static readonly SqlType Int = new SqlType("Int", null, DbType.Int32);
        public static readonly SqlType VarChar = new SqlType("VarChar", null, DbType.String);
        public static readonly SqlType Text = new SqlType("Text", null, DbType.String);
        public static readonly SqlType Boolean = new SqlType("Boolean", null, DbType.Boolean);
        public static readonly SqlType DateTime = new SqlType("DateTime", null, DbType.DateTime);
        public static readonly SqlType Real = new SqlType("Real", null, DbType.Single);
        public static readonly SqlType Guid = new SqlType("Guid", null, DbType.Guid);
        public static readonly SqlType Blob = new SqlType("Blob", null, DbType.Binary);

        private readonly string name;
        private readonly int? size;
        private readonly DbType dbType;

        private SqlType(string name, int? size, DbType dbType)
        {
            this.name = name;
            this.size = size;
            this.dbType = dbType;
        }

        public string Name
        {
            get { return name; }
        }

        public int? Size
        {
            get { return size; }
        }

        public DbType DbType
        {
            get { return dbType; }
        }

        /// <summary>
        /// Returns a new instance, so the shared one it is called on stays unsized.
        /// </summary>
        public SqlType ChangeSize(int newSize)
        {
            return new SqlType(name, newSize, dbType);
        }

        /// <summary>
        /// The type a DBColumn attribute names, e.g. "VarChar(150)".
        /// </summary>
        public static SqlType Parse(string text)
        {
            int open = text.IndexOf('(');
            string typeName = open < 0 ? text : text.Substring(0, open);
            foreach (SqlType t in new[] { Int, VarChar, Text, Boolean, DateTime, Real, Guid, Blob })
            {
                // Only the name part is trimmed and compared ignoring case, so "varchar (150)"
                // also matches VarChar.
                if (string.Equals(t.name, typeName.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    // For "VarChar(150)", open is 7 and the length is 11 - 7 - 1 = 3, so "150" is
                    // parsed and a VarChar of size 150 is returned; a non-numeric size makes
                    // int.Parse throw.
                    return open < 0 ? t : t.ChangeSize(int.Parse(text.Substring(open + 1, text.IndexOf(')') - open - 1)));
                }
            }
            throw new ArgumentException("Unknown SQL type " + text);
        }

        public override string ToString()
        {
            return size.HasValue ? name + "(" + size + ")" : name;
        }
    }
}
