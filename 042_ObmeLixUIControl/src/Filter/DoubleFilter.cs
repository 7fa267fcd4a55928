/*
 * Provides a numeric column filter. GetInput builds an operator list and a text box, and Filter
 * compares each item's value, read by reflection or from a DataRowView column, against the typed
 * number. Choosing "n/a" disables the text box, and a disabled box or empty text lets every item
 * pass. Filter parses the typed text with Double.Parse, while CheckInput reports unparsable text
 * as an error naming the header. GetInput must run before Filter, Clear or CheckInput, which use
 * the controls it creates.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Data;

namespace ObmeLix.UIControl.Filter
{
    class DoubleFilter : BaseFilter
    {
        private TextBox searchText;
        private ComboBox operatorComboBox;

        public DoubleFilter(PropertyInfo property) : base(property)
        {
        }

        public DoubleFilter(DataColumn property) : base(property)
        {
        }


        public override UIElement GetInput()
        {
            searchText = new TextBox();
            searchText.IsEnabled = false;
            searchText.Style = (Style)FindResource("SearchTextBoxStyle");

            operatorComboBox = new ComboBox();
            operatorComboBox.Style = (Style)FindResource("SearchComboBoxStyle");
            operatorComboBox.Items.Add(">");
            operatorComboBox.Items.Add("=");
            operatorComboBox.Items.Add("<");
            operatorComboBox.Items.Add("n/a");
            // Index 3 is "n/a", so a new filter starts inactive. Filter and CheckInput test
            // against this index order: 0 is '>', 1 is '=', 2 is '<'.
            operatorComboBox.SelectedIndex = 3;
            operatorComboBox.SelectionChanged += new SelectionChangedEventHandler(operatorComboBox_SelectionChanged);

            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions[0].Width = new GridLength(0, GridUnitType.Auto);
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.Children.Add(operatorComboBox);
            grid.Children.Add(searchText);
            Grid.SetColumn(operatorComboBox, 0);
            Grid.SetRow(operatorComboBox, 0);
            Grid.SetColumn(searchText, 1);
            Grid.SetRow(searchText, 0);
            return grid;
        }

        private void operatorComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (searchText != null)
            {
                searchText.IsEnabled = operatorComboBox.SelectedIndex != 3;
            }
        }

        public override bool Filter(object value)
        {
            if (!searchText.IsEnabled)
            { //if it is disabled, then neglect this filter
                return true;
            }

            if (string.IsNullOrEmpty(searchText.Text))
            {
                return true;
            }
            
            // Filters built from a PropertyInfo read the item by reflection; otherwise the item is
            // cast to DataRowView and read by column name.
            object nodevalue = (this.property != null) ? this.property.GetValue(value, null): ((DataRowView)value)[this.dataColumn.ColumnName];
            if (nodevalue == null) return false;
            double intvalue = 0;
            // Example: value 3, operator '>' and text "2.5" gives 3 > 2.5, so the item passes. A
            // value whose text is not a number is filtered out.
            if (double.TryParse(nodevalue.ToString(), out intvalue))
            {
                if (operatorComboBox.SelectedIndex == 1)
                {
                    return intvalue == Double.Parse(searchText.Text);
                }
                else if (operatorComboBox.SelectedIndex == 0)
                {
                    return intvalue > Double.Parse(searchText.Text);
                }
                else 
                { // operatorComboBox.SelectedIndex == 2
                    return intvalue < Double.Parse(searchText.Text);
                }
            }
            else
            {
                return false;
            }
        }


        public override void Clear()
        {
            // Setting the index raises SelectionChanged, which disables the text box again.
            operatorComboBox.SelectedIndex = 3;
            searchText.Text = "";
        }

        public override void CheckInput()
        {
            if (operatorComboBox.SelectedIndex != 3 && !string.IsNullOrEmpty(searchText.Text))
            {
                double d = 0;
                if (!double.TryParse(searchText.Text, out d))
                {
                    throw new Exception(string.Format("\"{0}\" should be a double.", header));
                }
            }
        }
    }
}
