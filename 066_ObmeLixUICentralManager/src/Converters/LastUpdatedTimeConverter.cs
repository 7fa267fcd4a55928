/* 
 * This converter is used to convert Last Updated Time for MainWindow - Dashboard tab.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.CentralManager.Converters
{
    /// <summary>
    /// Shows a site's last update time, or the not-available text when the site is disconnected or
    /// pending.
    /// </summary>
    public class LastUpdatedTimeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // values[0] must be a boxed BranchSiteStatus; a wrong type or a missing entry is
                // caught below and gives null.
                BranchSiteStatus status = (BranchSiteStatus)values[0];

                // If site is disconnected or pending, show "N/A" for Last Updated Time. 
                if (status == BranchSiteStatus.Disconnected ||
                    status == BranchSiteStatus.Pending)
                {
                    return WPFCentralManager.String_NA;
                }

                // The time in values[1] is read only for sites that are neither disconnected nor
                // pending.
                DateTime time = (DateTime)values[1];

                // A binding ConverterParameter is used as the DateTime format string; otherwise
                // "G" gives the short date with long time of the current culture.
                if (parameter != null)
                {
                    return time.ToString(parameter.ToString());
                }

                return time.ToString("G");
            }
            catch (Exception)
            {
                // Any cast or index failure shows nothing instead of raising a binding error.
                return null;
            }
        }
        
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
