/*
 * Two-way converter between an enum value and a bool: Convert yields true when the value equals
 * the converter parameter, and ConvertBack returns the parameter for true but Binding.DoNothing
 * for false, so a false never changes the source.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.Converter
{
    [ValueConversion(typeof(System.Enum), typeof(bool))]
    public class EnumBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value.Equals(parameter))
                return true;
            else
                return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value)
                return parameter;
            return Binding.DoNothing;
        }
    } 
}
