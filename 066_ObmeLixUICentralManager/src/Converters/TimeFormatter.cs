/*
 * Formats a DateTime for display, using the binding ConverterParameter as the format string when
 * given and "G" otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ObmeLix.UI.CentralManager.Converters
{
    [ValueConversion(typeof(object), typeof(String))]
    public class TimeFormatter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter != null)
            {
                // The value must be a DateTime; any other type throws InvalidCastException, since
                // nothing here catches it.
                DateTime time = (DateTime)value;
                return time.ToString(parameter.ToString());
            }

            return ((DateTime)value).ToString("G");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back throws NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
