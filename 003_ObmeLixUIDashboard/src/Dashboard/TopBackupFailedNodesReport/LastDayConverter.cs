/*
 * Converts a day count for WPF binding. Non-negative values are shown as numbers, and negative
 * values are shown as the localized no-successful-backup text.
 */
using System;
using System.Windows.Data;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.TopBackupFailedNodesReport
{
    [ValueConversion(typeof(int), typeof(string))]
    public class LastDayConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throws unless the bound value is a boxed int.
            int ldays = (int)value;
            if (ldays >= 0)
                return ldays.ToString();

            return WPFDashboard.NoSuccessfulBackup;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string s = value.ToString();
            int result;
            if (Int32.TryParse(s, System.Globalization.NumberStyles.Any, culture, out result))
                return result;

            // Text that does not parse maps back to -1, the same negative value that Convert shows
            // as no successful backup.
            return -1;
        }

        #endregion
    }
}
