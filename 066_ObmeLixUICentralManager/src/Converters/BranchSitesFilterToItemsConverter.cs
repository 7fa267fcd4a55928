/*
 * Filters the branch site list for a multi-binding by a group ID and by a statistics status; the
 * 'all' value of either one switches that filter off. The filters stack, so a site must pass each
 * active one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.CentralManager.Converters
{
    public class BranchSitesFilterToItemsConverter : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null unless both filter values arrive boxed as exactly these types, which
            // also covers bindings that have no value yet.
            if ((!(values[0] is long)) ||
                (!(values[1] is StatisticsStatus)))
            {
                return null;
            }

            long groupFilter = (long)values[0];
            StatisticsStatus statusFilter = (StatisticsStatus)values[1];

            IEnumerable<UIBranchSiteItem> branchSites = values[2] as IEnumerable<UIBranchSiteItem>;
            if (branchSites == null)
            {
                return null;
            }

            IEnumerable<UIBranchSiteItem> result = branchSites;

            if (groupFilter != Configuration.AllGroupID)
            {
                // Sites without a group list never match a specific group.
                result = result.Where(bs => bs.GroupIDs != null && bs.GroupIDs.Contains(groupFilter));
            }

            if (statusFilter != StatisticsStatus.All)
            {
                result = result.Where(bs => UIBranchSiteItem.StatusToStatisticsStatus(bs.Status, bs.LastConnection) == statusFilter);
            }

            // The Where chain is deferred, so the status mapping runs again each time the result
            // is enumerated.
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
