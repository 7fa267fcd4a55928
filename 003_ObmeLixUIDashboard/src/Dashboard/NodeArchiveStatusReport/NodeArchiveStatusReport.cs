/*
 * Turns the backup-status-of-nodes report into an archive report. After the base constructor runs,
 * this one replaces the title and fixes the backup type to Archive, hiding the filter so it can't
 * be switched. It also swaps the CSV file name and both CSV titles.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.NodeArchiveStatusReport
{
    public class NodeArchiveStatusReport : BackupStatusOfNodesReport.BackupStatusOfNodesReport
    {
        public NodeArchiveStatusReport()
            : base()
        {
            this.reportTitle = WPFDashboard.NodeArchiveStatusReport_Title;
            this.BackupType = BackupType.Archive;
            this.IsBackupTypeFilterVisible = false;

            this.csvFilenameBase = DefaultCSVNames.Report501_NodeArchiveStatusReport;
            this.csvTitle_Aggregate = WPFDashboard.NodeArchiveStatusReport_CSVTitle_Aggregate;
            this.csvTitle_Daily = WPFDashboard.NodeArchiveStatusReport_CSVTitle_Daily;
        }
    }
}
