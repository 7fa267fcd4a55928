/*
 * Turns an item count into a bool for enabling controls. Without a parameter the result is count >
 * 0. With a parameter the count must equal that parameter parsed as an int.
 */
using System;
using System.Windows.Data;

namespace ObmeLix.UI.CentralManager.Converters
{
    [ValueConversion(typeof(int), typeof(bool))]
    public class ItemsCountToEnableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int v = (int)value;
            if (parameter != null)
            {
                // For example, value 1 with parameter "1" gives true, and value 2 with parameter
                // "1" gives false. A parameter that is not an integer makes int.Parse throw.
                return (v == int.Parse(parameter.ToString()));
            }
            else
            {
                return (v > 0);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
