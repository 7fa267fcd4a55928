/*
 * Formats a NIC speed held as a long as a whole number of millions, or as the localized unknown
 * text when the speed is zero or negative. Conversion back is not supported.
 */
using System;
using ObmeLix.UI.Dashboard.Resource;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    /// <summary>
    /// Convert Speed to Mbps
    /// </summary>
    [ValueConversion(typeof(NicR_IpInfo), typeof(string))]
    public class NicR_SpeedToMbps : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed long; any other boxed type fails this cast.
            long inValue = (long)value;

            if (inValue > 0)
            {
                // Integer division truncates: 100,000,000 gives "100", and 1,500,000 gives "1".
                inValue = inValue / 1000000;
                return string.Format("{0}", inValue);
            }
            else
            {
                return WPFDashboard.FCR_Unknown;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
