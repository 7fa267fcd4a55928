/*
 * Turns a boolean into an inverted visibility: null or false shows the element, true collapses it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupePromotionReport
{
    public class BoolToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null value that is not a bool throws on the cast.
            return value == null || !(bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
