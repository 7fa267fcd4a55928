/*
 * Turns a count into an enabled flag for WPF binding: the value's text is parsed as an int, and
 * any non-zero count, negative ones included, gives true.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace ObmeLix.UI.Dashboard.NodeTierConfiguration.Converter
{
    public class ItemsCountToEnableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int count = int.Parse(value.ToString());
            return count != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
