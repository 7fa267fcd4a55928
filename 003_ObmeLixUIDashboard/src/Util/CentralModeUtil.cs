/*
 * Helpers for a branch combo box and branch parameter objects. They turn the combo selection into
 * site ID strings, where index 0 means every site listed after it. They build a display name for a
 * branch, optionally escaping angle brackets, and select the combo item matching a given
 * parameter. A name of asdb in any letter case is treated as the local database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    internal class CentralModeUtil
    {
        /// <summary>
        /// Items after index 0 must be BranchSite objects, since each one is cast. With items [all,
        /// A, B], index 0 gives A's and B's IDs and index 2 gives only B's.
        /// </summary>
        public static string[] GenerateBranshSiteIds(ComboBox comboBox)
        {
            if (comboBox.SelectedIndex == 0)
            {
                IList<string> ids = new List<string>();
                for (int i = 1; i < comboBox.Items.Count; i++)
                {
                    ids.Add(((BranchSite)comboBox.Items[i]).ID.ToString());
                }
                return ids.ToArray();
            }
            else
            {
                return new string[]{((BranchSite)comboBox.SelectedItem).ID.ToString()};
            }
        }

        /// <summary>
        /// Null or empty returns false; otherwise the comparison ignores letter case.
        /// </summary>
        public static bool IsLocalDB(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return false;
            }
            return "asdb".Equals(name.ToLower());
        }

        public static string GetBranchName(BranchSelection branchSelection, ComboBox ComboBox_Branch)
        {
            return GetBranchName(branchSelection, ComboBox_Branch, true);
        }

        /// <summary>
        /// For a ServerGroup selection the name comes from the combo's selected site, and a null
        /// name falls back to the BranchAll resource text. Otherwise the group name is used, with
        /// &lt; and &gt; replaced by HTML entities when escapeHTML is true, which the shorter
        /// overload passes.
        /// </summary>
        public static string GetBranchName(BranchSelection branchSelection, ComboBox ComboBox_Branch, bool escapeHTML)
        {
            if (branchSelection.SelectionType == BranchParameterType.ServerGroup)
            {
                var siteName = ((BranchSite)ComboBox_Branch.SelectedItem).Name;
                return (siteName == null) ? WPFDashboard.BranchAll : siteName;
            }
            else
            {
                return escapeHTML ? branchSelection.GroupName.Replace("<", "&lt;").Replace(">", "&gt;") : branchSelection.GroupName;
            }
        }

        public static string GetBranchName(UIBranchParameter branchParameter)
        {
            return GetBranchName(branchParameter, true);
        }

        /// <summary>
        /// Follows the same rules as the combo-based overload but reads the name from the parameter
        /// itself.
        /// </summary>
        public static string GetBranchName(UIBranchParameter branchParameter, bool escapeHTML)
        {
            if (branchParameter.ParameterType == BranchParameterType.ServerGroup)
            {
                var siteName = branchParameter.Name;
                return (siteName == null) ? WPFDashboard.BranchAll : siteName;
            }
            else
            {
                return escapeHTML ? branchParameter.Name.Replace("<", "&lt;").Replace(">", "&gt;") : branchParameter.Name;
            }
        }

        /// <summary>
        /// Selects the first item that is a UIBranchParameter with the same ParameterType and
        /// Parameter; if none matches, the current selection is left as it is.
        /// </summary>
        public static void SetBranchParameter(ComboBox cb, UIBranchParameter param)
        {
            if (param == null || cb == null || cb.Items == null)
            {
                return;
            }
            foreach (object item in cb.Items)
            {
                UIBranchParameter uiItem = item as UIBranchParameter;
                if (uiItem != null && uiItem.ParameterType == param.ParameterType && uiItem.Parameter == param.Parameter)
                {
                    cb.SelectedItem = item;
                    break;
                }
            }
        }
    }
}
