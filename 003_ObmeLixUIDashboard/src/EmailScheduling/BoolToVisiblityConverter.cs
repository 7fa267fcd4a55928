/*
 * Turns a bool into Visible or Collapsed for WPF bindings; ConvertBack always returns null, so
 * two-way bindings get no value back.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace ObmeLix.UI.Dashboard.EmailScheduling
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BoolToVisiblityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value fails the unboxing cast with an exception.
            return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
