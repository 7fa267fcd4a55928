/*
 * Builds the list behind a branch-site filter. The first entry is always a synthetic "All" item,
 * followed by the bound sites sorted by name. A value that is not an IEnumerable<UIBranchSiteItem>
 * still yields a list holding just the "All" item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Linq;

namespace ObmeLix.UI.CentralManager.Converters
{
    [ValueConversion(typeof(IEnumerable<UIBranchSiteItem>), typeof(IEnumerable<UIBranchSiteItem>))]
    public class BranchSitesToFilterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<UIBranchSiteItem> result = new List<UIBranchSiteItem>();

            // The synthetic entry uses Configuration.AllBranchSiteID (-1) as its ID, so consumers
            // can tell it apart from real sites.
            result.Add(new UIBranchSiteItem() { Name = WPFCentralManager.String_All, ID = Configuration.AllBranchSiteID });

            // For example, sites named "Beta" and "Alpha" give the list ["All", "Alpha", "Beta"].
            IEnumerable<UIBranchSiteItem> sites = value as IEnumerable<UIBranchSiteItem>;
            if (sites != null)
            {
                // use .orderby to ensure sorted by site name
                sites = sites.OrderBy(bs => bs.Name);

                result.AddRange(sites);
            }

            return result;
        }

        /// <summary>
        /// Binding.DoNothing leaves the source unchanged, which makes the binding one-way in
        /// effect.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            return Binding.DoNothing;
        }
    }
}
