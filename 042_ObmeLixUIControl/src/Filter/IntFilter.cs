/*
 * Filters items by comparing a whole-number value with typed text under a chosen operator.
 * GetInput builds the operator combo box and the text box and must run first. The combo's index (0
 * '>', 1 '=', 2 '<', 3 'n/a') drives the text box's enabled state, CheckInput's validation and the
 * comparison in Filter. CheckInput reports a non-integer entry by header name before Filter parses
 * it.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Reflection;
using System.Data;

namespace ObmeLix.UIControl.Filter
{
    internal class IntFilter : BaseFilter
    {
        private TextBox searchText;
        private ComboBox operatorComboBox;

        public IntFilter(PropertyInfo property)
            : base(property)
        {

        }

        public IntFilter(DataColumn property)
            : base(property)
        {

        }

        public override UIElement GetInput()
        {
            this.searchText = new TextBox();
            // Starts disabled to match the 'n/a' operator selected below; Filter treats a disabled
            // box as no filter.
            this.searchText.IsEnabled = false;
            this.searchText.Style = (Style)this.FindResource("SearchTextBoxStyle");

            this.operatorComboBox = new ComboBox();
            this.operatorComboBox.Style = (Style)this.FindResource("SearchComboBoxStyle");
            this.operatorComboBox.Items.Add(">");
            this.operatorComboBox.Items.Add("=");
            this.operatorComboBox.Items.Add("<");
            this.operatorComboBox.Items.Add("n/a");
            // Index 3 is set before the handler is attached, so the handler does not run during
            // setup.
            this.operatorComboBox.SelectedIndex = 3;
            this.operatorComboBox.SelectionChanged += new SelectionChangedEventHandler(operatorComboBox_SelectionChanged);

            Grid panel = new Grid();
            panel.ColumnDefinitions.Add(new ColumnDefinition());
            // Auto width sizes the first column to the combo box; the second column takes the
            // remaining width.
            panel.ColumnDefinitions[0].Width = new GridLength(0, GridUnitType.Auto);

            panel.ColumnDefinitions.Add(new ColumnDefinition());

            panel.Children.Add(this.operatorComboBox);
            panel.Children.Add(this.searchText);

            Grid.SetColumn(this.operatorComboBox, 0);
            Grid.SetRow(this.operatorComboBox, 0);

            Grid.SetColumn(this.searchText, 1);
            Grid.SetRow(this.searchText, 0);

            return panel;
        }

        private void operatorComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.searchText != null)
            {
                this.searchText.IsEnabled = !(operatorComboBox.SelectedIndex == 3);
            }
        }

        public override bool Filter(object value)
        {
            if (this.searchText.IsEnabled == false)
            {
                return true;
            }

            if (string.IsNullOrEmpty(this.searchText.Text))
            {
                return true;
            }

            object propValue = null;

            if (this.property != null)
            {
                propValue = this.property.GetValue(value, null);
            }
            else
            {
                DataRowView rowView = (DataRowView)value;
                propValue = rowView[this.dataColumn.ColumnName];
            }

            if (propValue == null)
            {
                return false;
            }

            long tmpValue = 0;

            // Item values go through ToString, so any type whose text is a whole number compares:
            // an int 42 becomes 42, while "4.5" or the empty text of DBNull fails the parse and
            // excludes the item.
            if (long.TryParse(propValue.ToString(), out tmpValue))
            {
                if (this.operatorComboBox.SelectedIndex == 1)
                {
                    // long.Parse throws on text that is not a whole number, which CheckInput
                    // reports first with a readable message.
                    return tmpValue == long.Parse(this.searchText.Text);
                }
                else if (this.operatorComboBox.SelectedIndex == 0)
                {
                    return tmpValue > long.Parse(this.searchText.Text);
                }
                else
                {
                    // Index 2 ('<'); index 3 never gets here because it leaves the text box
                    // disabled.
                    return tmpValue < long.Parse(this.searchText.Text);
                }
            }

            return false;
        }

        public override void Clear()
        {

            // Setting index 3 raises the selection handler, which disables the text box again.
            this.operatorComboBox.SelectedIndex = 3;
            this.searchText.Text = "";
        }

        public override void CheckInput()
        {
            if (this.operatorComboBox.SelectedIndex != 3)
            {
                if (string.IsNullOrEmpty(this.searchText.Text) == false)
                {
                    long tmpLong = 0;

                    if (long.TryParse(this.searchText.Text, out tmpLong) == false)
                    {
                        // header comes from GetLabel and is null if that was never called.
                        throw new Exception(string.Format("\"{0}\" should be a integer.", header));
                    }
                }
            }
        }
    }
}
