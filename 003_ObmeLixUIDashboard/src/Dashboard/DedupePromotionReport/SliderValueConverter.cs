/*
 * Converts a slider's double value into a rounded integer, and parses text back into a double.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupePromotionReport
{
    internal class SliderValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
            return (int)Math.Round((double) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double outValue;
            // Text that fails to parse, null included, gives NaN instead of throwing.
            return double.TryParse((string) value, out outValue) ? outValue : double.NaN;
        }
    }
}
