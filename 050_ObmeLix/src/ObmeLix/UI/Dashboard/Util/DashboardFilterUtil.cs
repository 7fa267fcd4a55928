/*
 * Builds the localized "label value" caption text used by dashboard filters for branch, backup
 * type, last-N-days, node name pattern and tier. A node filter is rendered either as a list of
 * separate strings or as one comma-joined line with each field CSV-escaped. Both forms always
 * include the name pattern and tier, and include the group only when it is set.
 */
using System.Text;
using System.Collections.Generic;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class DashboardFilterUtil
    {
        /// <summary>
        /// Get the branch name string for dashboard filter
        /// </summary>
        /// <param name="branchName">the name of branch site</param>
        /// <returns>the string for filter</returns>
        public static string GetBranchNameString(string branchName)
        {
            return string.Format("{0} {1}", WPFDashboard.Branch, branchName);
        }

        /// <summary>
        /// Get the backup type filter for dash board filter
        /// </summary>
        /// <param name="backupType">backup type</param>
        /// <returns>the string for filter</returns>
        public static string GetBackupTypeFilterString(BackupType backupType)
        {
            return string.Format("{0} {1}", WPFDashboard.Label_BackupType, BackupTypeUtility.BackupTypeToString(backupType));
        }

        public static IEnumerable<string> GetNodeFilters(NodeFilter filter)
        {
            // A null filter returns null here, whereas GetNodeFilterString returns an empty string
            // for the same input.
            if (filter == null)
            {
                return null;
            }

            List<string> result = new List<string>();

            if (!string.IsNullOrEmpty(filter.Group))
            {
                result.Add(string.Format("{0} {1}", WPFDashboard.Label_NodeGroup, filter.Group));
            }

            // The name pattern is added even when it is null or empty, which leaves only the label
            // and a trailing space.
            result.Add(string.Format("{0} {1}", WPFDashboard.Label_NodeNamePattern, filter.NamePattern));
            result.Add(string.Format("{0} {1}", WPFDashboard.Label_NodeTier, NodeTierUtil.NodeTierToString(filter.Tier)));
            return result;
        }

        public static string GetNodeFilterString(NodeFilter filter)
        {
            if (filter == null)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();

            if (!string.IsNullOrEmpty(filter.Group))
            {
                // Each field goes through EscapeToCSV on its own before any comma is appended, so
                // the escaping never touches the separators.
                builder.Append(CSVExporter.EscapeToCSV(string.Format("{0} {1}", WPFDashboard.Label_NodeGroup, filter.Group)));
            }

            // The builder is non-empty only when a group was appended, so this comma separates the
            // group from the name pattern only when a group exists.
            if (builder.Length != 0)
            {
                builder.Append(",");
            }

            builder.Append(CSVExporter.EscapeToCSV(string.Format("{0} {1}", WPFDashboard.Label_NodeNamePattern, filter.NamePattern)));

            builder.Append(",");
            builder.Append(CSVExporter.EscapeToCSV(string.Format("{0} {1}", WPFDashboard.Label_NodeTier, NodeTierUtil.NodeTierToString(filter.Tier))));
            return builder.ToString();
        }

        public static string GetLastDaysString(int days)
        {
            // For example, 7 days gives the Last label, then 7, then the days label, each
            // separated by a single space.
            return string.Format("{0} {1} {2}", WPFDashboard.Last, days, WPFDashboard.days);
        }

        public static string GetNodeNamePatternString(string nodeName)
        {
            return string.Format("{0} {1}", WPFDashboard.Label_NodeNamePattern, nodeName);
        }

        public static string GetNodeTierString(int tier)
        {
            // Tier values that NodeTierToString does not recognize give an empty name, leaving
            // only the label.
            return string.Format("{0} {1}", WPFDashboard.Label_NodeTier, NodeTierUtil.NodeTierToString(tier));
        }
    }
}
