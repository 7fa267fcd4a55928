/*
 * Maps BackupType values both to report parameter strings from ReportParameterValues and to
 * localized display labels from WPFDashboard. The parameter mapping runs in both directions, so
 * those two methods must keep the same pairs for values to round-trip.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{

    public class BackupTypeUtility
    {
        /// <summary>
        /// Any BackupType without a case gives an empty string, which
        /// ReportParameterValueToBackupType then reads back as Normal.
        /// </summary>
        public static string BackupTypeToReportParameterValue(BackupType backupType)
        {
            switch (backupType)
            {
                case BackupType.All:
                    return ReportParameterValues.All;
                case BackupType.Normal:
                    return ReportParameterValues.NormalBackup;
                case BackupType.Archive:
                    return ReportParameterValues.ArchiveBackup;
                case BackupType.Synthetic:
                    return ReportParameterValues.SyntheticBackup;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Strings are compared exactly.
        /// </summary>
        public static BackupType ReportParameterValueToBackupType(string value)
        {
            if (value == ReportParameterValues.All)
            {
                return BackupType.All;
            }
            else if (value == ReportParameterValues.NormalBackup)
            {
                return BackupType.Normal;
            }
            else if (value == ReportParameterValues.ArchiveBackup)
            {
                return BackupType.Archive;
            }
            else if (value == ReportParameterValues.SyntheticBackup)
            {
                return BackupType.Synthetic;
            }
            else
            {
                // An unrecognized or null value falls back to Normal, not All. So an unknown
                // parameter narrows the report rather than widening it.
                return BackupType.Normal;
            }
        }

        /// <summary>
        /// Produces display text only. Its output is not accepted by
        /// ReportParameterValueToBackupType.
        /// </summary>
        public static string BackupTypeToString(BackupType backupType)
        {
            switch (backupType)
            {
                case BackupType.All:
                    return WPFDashboard.BackupType_All;
                case BackupType.Normal:
                    return WPFDashboard.BackupType_NormalBackup;
                case BackupType.Archive:
                    return WPFDashboard.BackupType_ArchiveBackup;
                case BackupType.Synthetic:
                    return WPFDashboard.BackupType_SyntheticBackup;
                default:
                    return "";
            }
        }
    }
}
