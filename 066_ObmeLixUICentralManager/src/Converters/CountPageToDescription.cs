/*
 * Formats a page count into a resource description string for display; converting back is not
 * supported.
 */
using System;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Resource;

namespace ObmeLix.UI.CentralManager.Converters
{
    [ValueConversion(typeof(int), typeof(string))]
    public class CountPageToDescription:IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ToString is called directly, so a null value throws; the attribute declares int, but
            // any object is accepted and formatted.
            return string.Format(WPFCentralManager.Pagination_CountPageDescription, value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
