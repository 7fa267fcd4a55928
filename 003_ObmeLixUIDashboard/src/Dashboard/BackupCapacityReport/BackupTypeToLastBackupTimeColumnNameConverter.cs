/*
 * Turns a BackupType into the localized header text for a report's last-successful-backup-time
 * column, as a one-way WPF value converter. Each listed type has its own text, and ALL names the
 * full-or-synthetic time. Unlisted values fall back to the full-backup text, the same as FULL.
 */
using System;
using System.Windows.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupCapacityReport
{
    [ValueConversion(typeof(BackupType), typeof(String))]
    public class BackupTypeToLastBackupTimeColumnNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws here on unboxing rather than falling through to the default
            // header.
            BackupType backupType = (BackupType)value;

            switch (backupType)
            {
                case BackupType.FULL:
                    return WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulFullBackupTime;

                case BackupType.ARCHIVE:
                    return WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulArchiveBackupTime;

                case BackupType.SYNTHETIC_FULL:
                    return WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulSyntheticBackupTime;

                case BackupType.ALL:
                    return WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulFullOrSyntheticBackupTime;

                default:
                    return WPFDashboard.BackupCapacityReport_TableColumn_LastSuccessfulFullBackupTime;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // There is no reverse mapping, so null is returned for any header text.
            return null;
        }
    }
}
