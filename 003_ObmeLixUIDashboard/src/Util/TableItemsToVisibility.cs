/*
 * Turns an item count into a visibility: any count above zero collapses the bound element, and
 * zero or below shows it. For example, 3 gives Collapsed and 0 gives Visible. The bound value must
 * be a boxed int, and the conversion only works one way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace ObmeLix.UI.Dashboard.Util
{
    [ValueConversionAttribute(typeof(int), typeof(Visibility))]
    public class TableItemsToVisibility : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int itemCount = (int)value;
            if (itemCount > 0)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
