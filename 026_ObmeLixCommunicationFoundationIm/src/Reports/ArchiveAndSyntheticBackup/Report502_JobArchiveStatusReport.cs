/*
 * Reuses the backup job status report unchanged, swapping in the archive title and description and
 * dropping the backup-type text from the filter line.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.R12_0;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.ArchiveAndSyntheticBackup
{
    public class Report502_JobArchiveStatusReport : Report105_JobBackupStatus
    {
        public Report502_JobArchiveStatusReport()
            : base()
        {
            reportName = WPFDashboard.JobArchiveStatusReport_Title;
            reportDescription = WPFDashboard.JobArchiveStatusReport_Desc;
            // Only the filter text changes here; the backup type parameter is still passed to
            // every query in the base report.
            isBackupTypeFilterVisible = false;
        }
    }
}
