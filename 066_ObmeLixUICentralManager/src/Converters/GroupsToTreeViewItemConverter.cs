/*
 * Builds a flat list of tree items for a WPF multi-binding, with one collapsed group item per
 * branch group, sorted by name, and a child item for each branch site whose ID the group lists.
 * values[0] carries the groups and the optional values[1] carries the known sites. Each group is
 * first pruned against that site list and then wrapped. Site children hold the site objects as
 * their Data. Converting back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.UI.CentralManager.Controls;

namespace ObmeLix.UI.CentralManager.Converters
{
    public class GroupsToTreeViewItemConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            List<GroupTreeViewItem> container = new List<GroupTreeViewItem>();
            // Null input or a null first value gives an empty list rather than null.
            if (values == null || values[0] == null)
            {
                return container;
            }
            IEnumerable<UIBranchGroupItem> groups = values[0] as IEnumerable<UIBranchGroupItem>;
            // If values[0] is not a sequence of branch groups, the cast yields null and the empty
            // list is returned.
            if (groups != null && groups.Count() > 0)
            {
                groups = groups.OrderBy(item => item.Name);

                // Sites are read only when exactly two values are bound; otherwise group items get
                // no children.
                IEnumerable<UIBranchSiteItem> branchSites = (values.Length == 2 && values[1] != null) ? values[1] as IEnumerable<UIBranchSiteItem> : null;

                GroupTreeViewItem groupTreeItem;
                UIBranchSiteItem site;
                GroupTreeViewItem siteTreeItem;

                foreach (UIBranchGroupItem item in groups)
                {
                    // Remove those invalid sites which might not exist in branchSites.
                    // e.g. A group have 2 branch server, B1 and B2. Then user remove branch B2 from CAA. 
                    // Now group still have branch server B2.
                    item.RemoveInvalidSitesInGroup(branchSites);

                    // Data holds a new UIBranchGroupItem constructed from the group, not the
                    // enumerated item itself.
                    groupTreeItem = new GroupTreeViewItem()
                    {
                        Header = item.Name,                                        
                        IsGroup = true,
                        IsExpanded = false,
                        Data = new UIBranchGroupItem(item),
                        ToolTip = (item.Description == null || item.Description.Length == 0) ? null : item.Description
                    };

                    // Add BranchSiteItems.
                    if (branchSites != null && item.HasBranchIds)
                    {
                        foreach (long bsid in item.BranchIDs)
                        {
                            // Single throws unless exactly one site has this ID, so this depends
                            // on the pruning call above leaving only IDs found in branchSites.
                            site = branchSites.Single(item1 => item1.ID == bsid);

                            siteTreeItem = new GroupTreeViewItem()
                            {
                                Header = site.Name,
                                IsGroup = false,
                                IsExpanded = false,
                                Data = site,
                                ToolTip = (site.Description == null || site.Description.Length == 0) ? null : site.Description
                            };

                            groupTreeItem.Items.Add(siteTreeItem);
                        }
                    }

                    container.Add(groupTreeItem);
                }
            }
            return container;
        }

        /// <summary>
        /// Converting back throws NotImplementedException.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
