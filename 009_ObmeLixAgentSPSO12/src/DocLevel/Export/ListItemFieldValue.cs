/*
 * Adds a primary and a secondary string value to a ListItemField. The copying constructors take
 * the field's id, name, row and column names. When the source is itself a ListItemFieldValue, they
 * also take its values in place of the arguments.
 */
using System.Xml.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Abstraction of <see cref="ListItemField">ListItemField</see> value
    /// so it can be serialized on XML
    /// </summary>
    class ListItemFieldValue : ListItemField
    {
        private string m_Value;
        private string m_Value2;

        #region Constructors
        /// <summary>
        /// The implicit base constructor gives an empty name and column and row 0, and both values
        /// stay null.
        /// </summary>
        public ListItemFieldValue() { }

        /// <summary>
        /// The value defaults to an empty string, and Value2 to null.
        /// </summary>
        public ListItemFieldValue(ListItemField field)
            : this(field, string.Empty) { }

        public ListItemFieldValue(ListItemField field, string value)
            : this(field, value, null) { }

        /// <summary>
        /// The alias is not copied, so SqlAlias on the new object falls back to SqlColumnName. A
        /// null field throws on the first property read.
        /// </summary>
        public ListItemFieldValue(ListItemField field, string value, string value2)
        {
            this.Id = field.Id;
            this.Name = field.Name;
            this.Row = field.Row;
            this.SqlColumnName = field.SqlColumnName;
            this.SqlColumnName2 = field.SqlColumnName2;
            // The source's values win over the arguments. For example, new
            // ListItemFieldValue(existing, "x") keeps existing.Value and ignores "x".
            ListItemFieldValue fieldValueFromField = field as ListItemFieldValue;
            if (fieldValueFromField != null)
            {
                this.m_Value = fieldValueFromField.Value;
                this.m_Value2 = fieldValueFromField.Value2;
            }
            else
            {
                this.m_Value = value;
                this.m_Value2 = value2;
            }
        }
        #endregion

        #region Properties
        public string Value
        {
            get { return this.m_Value; }
            set { this.m_Value = value; }
        }

        public string Value2
        {
            get { return this.m_Value2; }
            set { this.m_Value2 = value; }
        }
        #endregion
    }
}
