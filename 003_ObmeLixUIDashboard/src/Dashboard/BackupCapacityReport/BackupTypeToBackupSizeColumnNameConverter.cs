/*
 * Turns a BackupType into the localized header text for a report's size column, as a one-way WPF
 * value converter. Only ARCHIVE maps to the archive-size text. FULL, SYNTHETIC_FULL, ALL and any
 * unlisted value all map to the backup-size text.
 */
using System;
using System.Windows.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupCapacityReport
{
    [ValueConversion(typeof(BackupType), typeof(String))]
    public class BackupTypeToBackupSizeColumnNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects a boxed BackupType; a null value makes this unboxing cast throw instead of
            // reaching the default branch.
            BackupType backupType = (BackupType)value;

            switch (backupType)
            {
                case BackupType.FULL:
                    return WPFDashboard.BackupCapacityReport_TableColumn_BackupSize;

                case BackupType.ARCHIVE:
                    return WPFDashboard.BackupCapacityReport_TableColumn_ArchiveSize;

                case BackupType.SYNTHETIC_FULL:
                    return WPFDashboard.BackupCapacityReport_TableColumn_BackupSize;

                case BackupType.ALL:
                    return WPFDashboard.BackupCapacityReport_TableColumn_BackupSize;

                default:
                    return WPFDashboard.BackupCapacityReport_TableColumn_BackupSize;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning null means no header text is ever converted back to a BackupType.
            return null;
        }
    }
}
