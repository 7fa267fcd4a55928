/*
 * Narrows the inherited backup job status report to archive backups, giving it its own title and
 * CSV export names by setting inherited state in the constructor.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;


namespace ObmeLix.UI.Dashboard.Dashboard.JobArchiveStatusReport
{
    public class JobArchiveStatusReport : BackupJobStatus.BackupJobStatus
    {
        public JobArchiveStatusReport()
            : base()
        {
            this.reportTitle = WPFDashboard.JobArchiveStatusReport_Title;
            this.BackupType = ObmeLix.CommunicationFoundation.TransferObject.BackupType.Archive;
            // The backup type is fixed to Archive above, so the type filter's visibility flag is
            // turned off.
            this.IsBackupTypeFilterVisible = false;

            csvFilenameBase = DefaultCSVNames.Report502_JobArchiveStatusReport;
            csvTitle_Aggregate = WPFDashboard.JobArchiveStatusReport_CSVTitle_Aggregate;
            csvTitle_Daily = WPFDashboard.JobArchiveStatusReport_CSVTitle_Daily;
        }
    }
}
