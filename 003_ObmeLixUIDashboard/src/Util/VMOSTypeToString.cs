using System;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Shows a VM's operating system code (1 Windows, 2 Unix/Linux, 3 NetWare) as text.
    /// </summary>
    internal class VMOSTypeToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return global::Common.Utilities.VMUtil.OSTypeToString(System.Convert.ToInt16(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
