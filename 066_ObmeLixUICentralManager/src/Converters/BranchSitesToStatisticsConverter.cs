/*
 * Multi-value converter that turns a set of branch sites into statistics text. With no converter
 * parameter it puts the total number of sites into a resource format string. With a
 * StatisticsStatus parameter it counts the sites whose derived status matches and returns that
 * count as a string. Only values[1] is read, so the array must hold at least two elements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Collections;
using ObmeLix.UI.CentralManager.Resource;
using System.Linq;

namespace ObmeLix.UI.CentralManager.Converters
{
    public class BranchSitesToStatisticsConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-matching second value becomes null, and both branches treat that as
            // zero sites.
            IEnumerable<UIBranchSiteItem> branchSites = values[1] as IEnumerable<UIBranchSiteItem>;

            if (parameter == null)
                return string.Format(WPFCentralManager.Statistics_Total, branchSites == null ? 0 : branchSites.Count());
            else
            {
                if (branchSites == null)
                    return "0";
                else
                {
                    // The parameter must unbox to StatisticsStatus; a string parameter, for
                    // example, throws InvalidCastException.
                    StatisticsStatus status = (StatisticsStatus)parameter;
                    // Each site's status comes from its Status and LastConnection, so the counts
                    // depend on connection times as well as on the stored status.
                    return branchSites.Where<UIBranchSiteItem>(bs => UIBranchSiteItem.StatusToStatisticsStatus(bs.Status, bs.LastConnection) == status).Count().ToString();
                }
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
