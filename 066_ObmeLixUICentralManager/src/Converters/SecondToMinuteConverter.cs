/*
 * Converts an int count of seconds to whole minutes for display, and edited minutes back to
 * seconds.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ObmeLix.UI.CentralManager.Converters
{
    [ValueConversion(typeof(int), typeof(int))]
    public class SecondToMinuteConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int seconds = (int)value;
            // Integer division truncates: 150 seconds shows as 2, and converting that back gives
            // 120.
            return seconds / 60;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Parse throws on text that is not an integer.
            int minutes = Int32.Parse(value.ToString());
            return minutes * 60;
        }
    }
}
