/*
 * A property bag describing one backup job status pie chart and what its drill-in lists show. The
 * constructor sets only the range and server name. Every other property stays null or zero until a
 * caller assigns it.
 */
using System.Data;

namespace ObmeLix.UI.Dashboard
{
    public class BackupJobStatusPieData
    {
        public string DataRange { get; set; }

        public string ServerName { get; set; }

        public DataTable DrillInJobList { get; set; }

        public DataTable DrillInLogList { get; set; }

        public string[] JobListOrder { get; set; }

        public string[] LogListOrder { get; set; }

        public string JobName { get; set; }

        public string Severity { get; set; }

        public string PageDescription { get; set; }

        public string JobNamePattern { get; set; }

        public int NodeTier { get; set; }
        public ObmeLix.CommunicationFoundation.TransferObject.BackupType BackupType { get; set; }

        public string BranchName { get; set; }
        public string BranchNameForLog { get; set; }

        public BackupJobStatusPieData(string range, string serverName)
        {
            this.DataRange = range;
            this.ServerName = serverName;
        }
    }
}
