/*
 * Turns the inherited backup capacity report into an archive report. It sets an archive title,
 * description and CSV file name base, fixes BackupType to Archive and hides the backup-type
 * filter, while leaving the date-range filter visible.
 */
using System.ServiceModel;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Dashboard.BackupCapacityReport;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.TotalArchiveSizeReport
{
    public class TotalArchiveSizeReport : BackupCapacityReport.BackupCapacityReport
    {
        public TotalArchiveSizeReport()
        {
            this.reportTitle = WPFDashboard.TotalArchiveSizeReport_Title;
            this.reportDescription = WPFDashboard.TotalArchiveSizeReport_Desc;
            this.IsDateRangeFilterVisible = true;
            this.BackupType = BackupType.Archive;
            this.IsBackupTypeFilterVisible = false;
            this.csvFilenameBase = DefaultCSVNames.Report503_TotalArchiveSizeReport;
        }
    }
}
