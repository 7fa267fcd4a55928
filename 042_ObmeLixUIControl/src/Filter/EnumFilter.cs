/*
 * Filters items down to one enum value picked in a combo box. GetInput must run before Clear or
 * any selection, since it creates the combo box and fills it with the enum's names. The selection
 * handler parses the picked name back into selectEnumValue, and Filter compares each item's value
 * with it, letting everything through while nothing is picked.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Reflection;
using System.Data;

namespace ObmeLix.UIControl.Filter
{
    internal class EnumFilter : BaseFilter
    {
        private ComboBox comboBox;
        private Enum selectEnumValue;

        public EnumFilter(PropertyInfo property)
            : base(property)
        {

        }

        public EnumFilter(DataColumn property)
            : base(property)
        {

        }

        public override UIElement GetInput()
        {
            this.comboBox = new ComboBox();
            this.comboBox.Style = (Style)this.FindResource("SearchComboBoxStyle");
            this.comboBox.SelectionChanged += new SelectionChangedEventHandler(comboBox_SelectionChanged);

            // The property type or column DataType must be an enum type, or Enum.GetNames throws.
            string[] enumNames = null;
            if (property != null)
                enumNames = Enum.GetNames(this.property.PropertyType);
            else
                enumNames = Enum.GetNames(this.dataColumn.DataType);

            foreach (string value in enumNames)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = value;
                this.comboBox.Items.Add(item);
            }

            return this.comboBox;
        }

        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.comboBox.SelectedItem as ComboBoxItem == null)
            {
                // Reached when Clear sets SelectedItem to null; the null value makes Filter accept
                // every item.
                this.selectEnumValue = null;
                return;
            }
            if (property != null)
                this.selectEnumValue = (Enum)Enum.Parse(this.property.PropertyType, (this.comboBox.SelectedItem as ComboBoxItem).Content.ToString());
            else
                this.selectEnumValue = (Enum)Enum.Parse(this.dataColumn.DataType, (this.comboBox.SelectedItem as ComboBoxItem).Content.ToString());
        }

        public override bool Filter(object value)
        {
            if (this.selectEnumValue == null)
            {
                return true;
            }

            Enum enumValue = null;
            if (this.property != null)
                enumValue = (Enum)this.property.GetValue(value, null);
            else
            {
                object cell = ((DataRowView)value)[this.dataColumn.ColumnName];
                // A DBNull cell leaves enumValue null, so the row is excluded while a value is
                // picked; any other cell must hold a boxed int for the cast.
                if (!(cell is DBNull))
                    enumValue = (Enum)Enum.ToObject(this.dataColumn.DataType, (int)cell);
            }

            if (enumValue == null)
            {
                return false;
            }

            // Enum.Equals needs both the same enum type and the same value.
            return enumValue.Equals(this.selectEnumValue);
        }

        public override void Clear()
        {
            this.comboBox.SelectedItem = null;
        }

        public override void CheckInput()
        {
        }
    }
}
