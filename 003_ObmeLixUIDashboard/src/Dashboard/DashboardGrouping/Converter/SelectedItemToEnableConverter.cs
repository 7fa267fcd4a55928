using System;
using System.Windows.Data;
using System.Globalization;

namespace ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping.Converter
{
    /// <summary>
    /// Maps any non-null value to true, so a control bound to a selection is enabled only while
    /// something is selected.
    /// </summary>
    class SelectedItemToEnableConverter : IValueConverter
    {
        /// <summary>
        /// Convert value from the model.
        /// </summary>
        /// <param name="value">model value</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>convert value to target</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value means nothing is selected, which disables the bound control.
            if (value == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Convert value back from the target
        /// </summary>
        /// <param name="value">target value</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>convert value back to model</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This converter is one-way only, so a TwoWay binding through it throws here.
            throw new NotImplementedException();
        }
    }
}
