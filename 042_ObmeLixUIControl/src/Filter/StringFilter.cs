/*
 * Filters rows by a case-insensitive substring match of a string value against text typed into a
 * styled text box. GetInput creates the box and must run before Filter or Clear use it.
 */
namespace ObmeLix.UIControl.Filter
{
    using System.Data;
    using System.Reflection;
    using System.Windows.Controls;

    class StringFilter : BaseFilter
    {
        TextBox searchText;

        public StringFilter(PropertyInfo property) : base(property)
        {
        }

        public StringFilter(DataColumn property) : base(property)
        {
        }

        public override System.Windows.UIElement GetInput()
        {
            searchText = new TextBox();
            searchText.Style = (System.Windows.Style)this.FindResource("SearchTextBoxStyle");
            return searchText;
        }

        /// <summary>
        /// 根据value判断是否符合查询条件，主要支持属性类型及DataRow
        /// </summary>
        public override bool Filter(object value)
        {
            // Empty search text turns the filter off, so every row passes.
            if (string.IsNullOrEmpty(searchText.Text))
                return true;

            // Through a property the value must be a string or the cast fails. A DataRowView cell
            // of another type, or DBNull, becomes null through as.
            string cellValue = property != null ?
                                (string)property.GetValue(value, null) :
                                ((DataRowView)value)[dataColumn.ColumnName] as string;

            if (cellValue == null)
                return false;

            // Both sides are lowered, so "Abc" matches a search for "bC".
            return cellValue.ToLower().Contains(searchText.Text.ToLower());
        }

        public override void Clear()
        {
            this.searchText.Text = "";
        }

        public override void CheckInput()
        {
        }
    }
}
