/*
 * Reuses the node backup status report with an archive title and description, and hides the backup
 * type filter.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.R12_0;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.ArchiveAndSyntheticBackup
{
    public class Report501_NodeArchiveStatusReport : Report103_NodeBackupStatus
    {
        public Report501_NodeArchiveStatusReport()
        {
            reportName = WPFDashboard.NodeArchiveStatusReport_Title;

            reportDescription = WPFDashboard.NodeArchiveStatusReport_Desc;

            isBackupTypeFilterVisible = false;
        }
    }
}
