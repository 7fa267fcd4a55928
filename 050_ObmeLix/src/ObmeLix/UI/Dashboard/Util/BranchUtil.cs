/*
 * Provides branch-site and branch-group lookups, display names and report-parameter conversions.
 * Groups are identified by long IDs: the negative IDs -1 and -2 are reserved for the built-in
 * "all" and "ungrouped" groups listed in DefaultGroups. GetBranchGroupName uses the sign of the ID
 * to tell these built-in groups apart from user groups. The Find methods are linear searches that
 * return null when nothing matches, and GetBranchName and GetBranchGroupName turn that null into
 * an "unknown" label.
 */
using System;
using System.Collections.Generic;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public class BranchUtil
    {
        /// <summary> Special group includes all of branch. </summary>
        public static readonly long GroupId_AllBranchSites = -1;
        /// <summary>
        /// Reserved ID for the pseudo-group of sites with no group. It must stay negative so that
        /// it is never mistaken for a real group.
        /// </summary>
        public static readonly long GroupId_Ungrouped = -2;

        /// <summary>
        /// Both built-in groups have null BranchSites, so code that receives one of them must
        /// select sites by its ID rather than enumerate the collection. The array is readonly but
        /// its elements are mutable shared instances.
        /// </summary>
        public static readonly BranchGroup[] DefaultGroups = new BranchGroup[]{
        new BranchGroup
        {
            ID = BranchUtil.GroupId_AllBranchSites,
            Name = WPFDashboard.BranchGroup_All,
            Description = string.Empty,
            BranchSites = null
        },
        new BranchGroup
        {
            ID = BranchUtil.GroupId_Ungrouped,
            Name = WPFDashboard.BranchGroup_Ungrouped,
            Description = string.Empty,
            BranchSites = null
        }
    };

        /// <summary>
        /// Returns the first site with a matching ID, or null if none matches. A null list throws
        /// instead of returning null.
        /// </summary>
        public static BranchSite FindBranchSite(List<BranchSite> branchList, long branchId)
        {
            if (branchList == null)
            {
                throw new ArgumentNullException("branchList");
            }

            BranchSite targetBranchSite = null;

            foreach (BranchSite branchSite in branchList)
            {
                if (branchSite.ID == branchId)
                {
                    targetBranchSite = branchSite;
                    break;
                }
            }

            return targetBranchSite;
        }

        /// <summary>
        /// Works the same way as FindBranchSite: the first group with a matching ID, or null. The
        /// special IDs -1 and -2 are only found if the list contains DefaultGroups entries.
        /// </summary>
        public static BranchGroup FindBranchGroup(List<BranchGroup> groupList, long groupId)
        {
            if (groupList == null)
            {
                throw new ArgumentNullException("groupList");
            }

            BranchGroup targetGroup = null;

            foreach (BranchGroup group in groupList)
            {
                if (group.ID == groupId)
                {
                    targetGroup = group;
                    break;
                }
            }

            return targetGroup;
        }

        public static string GetBranchName(BranchSite branchSite)
        {
            if (branchSite != null)
            {
                return branchSite.Name;
            }
            else
            {
                return WPFDashboard.UnknownBranchSite;
            }
        }

        /// <summary>
        /// Only groups with an ID of 0 or more are wrapped in angle brackets. Example: ID 7 named
        /// "East" shows as "&lt;East&gt;", while ID -1 shows its localized name unchanged. A null
        /// group gives the unknown-group label.
        /// </summary>
        public static string GetBranchGroupName(BranchGroup branchGroup)
        {
            if (branchGroup != null)
            {
                string groupName = branchGroup.Name;
                if (branchGroup.ID >= 0)
                {
                    groupName = "<" + groupName + ">";
                }
                return groupName;
            }
            else
            {
                return WPFDashboard.UnknownBranchGroup;
            }
        }

        /// <summary>
        /// An unrecognized or null value falls back to ByGroup, the same result as the group
        /// parameter value itself.
        /// </summary>
        public static BranchParameterType ParamValueToBranchSelectionType(string value)
        {
            if (value == ReportParameterValues.BranchGroup)
            {
                return BranchParameterType.ByGroup;
            }
            else if (value == ReportParameterValues.BranchSite)
            {
                return BranchParameterType.SingleSite;
            }
            else
            {
                return BranchParameterType.ByGroup;
            }
        }

        /// <summary>
        /// Unlisted selection types give an empty string, which ParamValueToBranchSelectionType
        /// reads back as ByGroup.
        /// </summary>
        public static string BranchSelectionTypeToParamValue(BranchParameterType selectionType)
        {
            switch (selectionType)
            {
                case BranchParameterType.ByGroup:
                    return ReportParameterValues.BranchGroup;
                case BranchParameterType.SingleSite:
                    return ReportParameterValues.BranchSite;
                default:
                    return "";
            }
        }
    }
}
