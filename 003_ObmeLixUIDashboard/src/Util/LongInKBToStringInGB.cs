/*
 * Converts a kilobyte count bound as a long into display text by passing it to
 * DedupeStatusUtil.BackupSizeInKBToString. Text that does not parse as a long is passed on as -1.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    [ValueConversion(typeof(long), typeof(string))]
    public class LongInKBToStringInGB : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            long num = 0;

            // A null value becomes an empty string here and so falls back to -1.
            if (!long.TryParse(System.Convert.ToString(value), out num))
                num = -1;

            return DedupeStatusUtil.BackupSizeInKBToString(num);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing tells WPF to leave the source value unchanged, so edits never flow
            // back to the source.
            return Binding.DoNothing;
        }

    }
}
