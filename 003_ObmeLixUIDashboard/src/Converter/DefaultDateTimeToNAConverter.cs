/*
 * Turns a bound DateTime into display text, showing the localized not-available string in place of
 * an unset date; ConvertBack does nothing, so the conversion is one-way.
 */
using System;
using System.Windows.Data;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Converter
{
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class DefaultDateTimeToNAConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a boxed DateTime, including null, becomes null here and shows
            // the not-available text, as does DateTime.MinValue (the default).
            var date = value as DateTime?;
            if (!date.HasValue || (date.HasValue && date.Value == default(DateTime)))
            {
                return WPFDashboard.NotAvailable;
            }

            return date.Value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
