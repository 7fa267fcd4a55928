/*
 * Formats a date and time for display using the short date and long time patterns of the current
 * UI culture, joined by a space.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Resource;
using System.Globalization;

namespace ObmeLix.UI.Dashboard.Converter
{
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class LocalTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTime? dateTime =  value as DateTime?;
            // A non-date input, the default DateTime and 1 January 1900 are all treated as having
            // no value and are shown as the not-available text.
            if ((dateTime == null || !dateTime.HasValue) ||
                (dateTime.Value == default(DateTime) || dateTime.Value == new DateTime(1900, 1, 1)))
            {
                return WPFDashboard.NotAvailable;
            }

            return dateTime.Value.ToString("d", CultureInfo.CurrentUICulture.DateTimeFormat) + " " + dateTime.Value.ToString("T", CultureInfo.CurrentUICulture.DateTimeFormat);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
