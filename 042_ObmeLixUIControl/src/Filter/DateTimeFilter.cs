/*
 * Filters rows by comparing the day part of a date value against a day chosen in a hosted Windows
 * Forms picker, using an operator picked from a combo box. GetInput builds both controls and must
 * run before Filter or Clear, which read them. The picker's ValueChanged handler keeps
 * compareValue in step. Choosing the last operator entry disables the picker, which makes Filter
 * accept every row.
 */
namespace ObmeLix.UIControl.Filter
{
    using System.Data;
    using System.Reflection;
    using System.Windows.Controls;
    using System.Windows.Forms.Integration;

    using DateTimePicker = System.Windows.Forms.DateTimePicker;

    class DateTimeFilter : BaseFilter
    {
        DateTimePicker dateTimePicker;
        ComboBox operatorComboBox;

        /// <summary>
        /// Picked day with the time cut off; it is compared with each row's date, also cut to the
        /// day, so times never affect the result.
        /// </summary>
        System.DateTime compareValue;

        public DateTimeFilter(PropertyInfo property) : base(property)
        {
        }

        public DateTimeFilter(DataColumn property) : base(property)
        {
        }

        public override System.Windows.UIElement GetInput()
        {
            WindowsFormsHost dateTimeHost = new WindowsFormsHost();
            dateTimePicker = new DateTimePicker();
            dateTimePicker.Enabled = false;
            dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePicker.ValueChanged += new System.EventHandler(dateTimePicker_ValueChanged);
            dateTimeHost.Child = dateTimePicker;

            operatorComboBox = new ComboBox();
            operatorComboBox.Style = (System.Windows.Style)this.FindResource("SearchComboBoxStyle");
            operatorComboBox.Items.Add(">");
            operatorComboBox.Items.Add("=");
            operatorComboBox.Items.Add("<");
            operatorComboBox.SelectedIndex = 1;
            operatorComboBox.Items.Add("n/a");
            // The filter starts on the last entry. The selection handler is attached only after
            // this, so the picker keeps the disabled state set above and Filter lets every row
            // through until an operator is picked.
            operatorComboBox.SelectedIndex = 3;
            operatorComboBox.SelectionChanged += new SelectionChangedEventHandler(operatorComboBox_SelectionChanged);

            Grid root = new Grid();
            root.ColumnDefinitions.Add(new ColumnDefinition());
            root.ColumnDefinitions[0].Width = new System.Windows.GridLength(0, System.Windows.GridUnitType.Auto);
            root.ColumnDefinitions.Add(new ColumnDefinition());

            root.Children.Add(operatorComboBox);
            root.Children.Add(dateTimeHost);

            Grid.SetColumn(operatorComboBox, 0);
            Grid.SetRow(operatorComboBox, 0);

            Grid.SetColumn(dateTimeHost, 1);
            Grid.SetRow(dateTimeHost, 0);

            // Seeds the comparison day from the picker's initial value, because ValueChanged fires
            // only on later changes.
            compareValue = new System.DateTime(dateTimePicker.Value.Year, dateTimePicker.Value.Month, dateTimePicker.Value.Day);

            return root;
        }

        /// <summary>
        /// 根据value判断是否符合查询条件，主要支持属性类型及DataRow
        /// </summary>
        public override bool Filter(object value)
        {
            // A disabled picker means no operator is chosen, so every row passes.
            if (!dateTimePicker.Enabled)
                return true;

            object cellValue = property != null ?
                                property.GetValue(value, null) :
                                ((DataRowView)value)[dataColumn.ColumnName];

            // A row without a date cannot satisfy a date comparison.
            if (cellValue == null || cellValue is System.DBNull)
                return false;

            // The cell must hold a DateTime; a value of any other type fails this unboxing cast.
            System.DateTime data = (System.DateTime)cellValue;

            // Drops the time, so a row at 18:30 on the picked day matches "=".
            System.DateTime dataTest = new System.DateTime(data.Year, data.Month, data.Day);

            if (operatorComboBox.SelectedIndex == 1)
            {
                return compareValue.CompareTo(dataTest) == 0;
            }
            else if (operatorComboBox.SelectedIndex == 0)
            {
                // Index 0 is ">": the row's day must come after the picked day.
                return compareValue.CompareTo(dataTest) < 0;
            }
            else
            {
                // Index 2 is "<": the row's day must come before the picked day. Index 3 never
                // gets here because it disables the picker.
                return compareValue.CompareTo(dataTest) > 0;
            }
        }

        void dateTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            compareValue = new System.DateTime(dateTimePicker.Value.Year, dateTimePicker.Value.Month, dateTimePicker.Value.Day);
        }

        void operatorComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dateTimePicker != null)
            {
                // Only the "n/a" entry disables date input; any operator enables it.
                dateTimePicker.Enabled = operatorComboBox.SelectedIndex != 3;
            }
        }

        public override void Clear()
        {
            // Goes back to "n/a", which through the selection handler disables the picker and so
            // turns the filter off.
            this.operatorComboBox.SelectedIndex = 3;
        }

        public override void CheckInput()
        {
        }
    }
}
