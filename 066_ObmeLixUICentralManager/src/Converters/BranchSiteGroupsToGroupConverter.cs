/*
 * Turns a branch site's array of group IDs and the full group list from a multi-binding into one
 * display string of group names. Matching groups are sorted by name and joined with a comma and a
 * space.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Util;
using System.Text;

namespace ObmeLix.UI.CentralManager.Converters
{
    public class BranchSiteGroupsToGroupConverter : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            long[] groupIds = values[0] as long[];

            if (groupIds == null || groupIds.Length == 0)
            {
                return null;
            }

            IEnumerable<UIBranchGroupItem> groups = values[1] as IEnumerable<UIBranchGroupItem>;

            if (groups == null)
            {
                return null;
            }

            // Example: IDs {2, 5} against groups 1 West, 2 North and 5 East select North and East,
            // which sort to East, North.
            IEnumerable<string> titles = groups.Where(grp => groupIds.Contains(grp.ID)).OrderBy(grp => grp.Name).Select(grp => grp.Name);

            StringBuilder sb = new StringBuilder();

            foreach (string title in titles)
            {
                // The separator goes before every name except the first, so there is no trailing
                // comma; if no group matches, the result is an empty string.
                if (sb.Length != 0)
                {
                    sb.Append(", ");
                }

                sb.Append(title);
            }

            return sb.ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
