/*
 * Reuses the backup capacity report with an archive size title and description, showing the date
 * range filter and hiding the backup type filter.
 */
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.R14;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.ArchiveAndSyntheticBackup
{
    public class Report503_TotalArchiveSizeReport : Report409_BackupCapacityReport
    {
        public Report503_TotalArchiveSizeReport()
        {
            reportName = WPFDashboard.TotalArchiveSizeReport_Title;

            reportDescription = WPFDashboard.TotalArchiveSizeReport_Desc;

            isDateRangeFilterVisible = true;
            isBackupTypeFilterVisible = false;
        }
    }
}
