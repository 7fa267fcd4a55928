using System;
using System.Globalization;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.Converter
{
    /// <summary>
    /// Shows a number with group separators and at most two decimals, e.g. 1234.5 as "1,234.5";
    /// anything that is not a number is shown as it is.
    /// </summary>
    public class NumberToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IFormattable number = value as IFormattable;
            if (number == null || value is DateTime)
            {
                return value == null ? string.Empty : value.ToString();
            }
            return number.ToString("#,0.##", culture ?? CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
