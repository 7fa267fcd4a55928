/*
 * Feeds the first two bound values, a BranchSiteStatus and a DateTime, through
 * UIBranchSiteItem.StatusToStatisticsStatus. It then turns the resulting status into display text
 * with UIBranchSiteItem.StatisticsStatusToString.
 */
using System;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.CentralManager.Converters
{    
    public class StatusToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                StatisticsStatus statisticsStatus = UIBranchSiteItem.StatusToStatisticsStatus((BranchSiteStatus)values[0], (DateTime)values[1]);
                return UIBranchSiteItem.StatisticsStatusToString(statisticsStatus);
            }
            catch (Exception)
            {
                // Any failure gives null instead of throwing. This covers fewer than two values,
                // values of another type, or a binding that has not yet produced its values.
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
