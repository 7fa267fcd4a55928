using System.Linq;
using ObmeLix.CommunicationFoundation;
using System.Windows;
using Infragistics.Windows.Chart;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using System.Net.NetworkInformation;
using System.Data;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// To record the backup job status column data
    /// </summary>
        public class BackupJobStatusColumnData
        {
            /// <summary>
            /// Get or set the data time range
            /// </summary>
            public string DataRange
            {
                // The time range the column covers, set through the constructor.
                get;
                set;
            }

            /// <summary>
            /// Get or set the server name
            /// </summary>
            public string ServerName
            {
                // The server the column's data came from, set through the constructor.
                get;
                set;
            }

            /// <summary>
            /// To store the drill in job list data
            /// </summary>
            public DataTable DrillInJobList { get; set; }
            public BackupType BackupType { get; set; }

            /// <summary>
            /// To store the drill in log list data
            /// </summary>
            public DataTable DrillInLogList { get; set; }

            /// <summary>
            /// To store the drill in data using order
            /// </summary>
            public string[] JobListOrder { get; set; }

            /// <summary>
            /// To store the drill in log data using order
            /// </summary>
            public string[] LogListOrder { get; set; }

            /// <summary>
            /// To store the job name , in order to filter jobs from job list
            /// </summary>
            public string JobName { get; set; }

            /// <summary>
            /// To store the severity, in order to filter logs from log list
            /// </summary>
            public string Severity { get; set; }

            /// <summary>
            /// To store the page description
            /// </summary>
            public string PageDescription { get; set; }

            /// <summary>
            /// To store the job name pattern
            /// </summary>
            public string JobNamePattern { get; set; }

            /// <summary>
            /// To store the branch name
            /// </summary>
            public string BranchName { get; set; }

            /// <summary>
            /// To store the branch name for log
            /// </summary>
            public string BranchNameForLog { get; set; }

            /// <summary>
            /// Create the column data with its time range and server name
            /// </summary>
            /// <param name="range">the data time range</param>
            /// <param name="serverName">the server name</param>
            public BackupJobStatusColumnData(string range, string serverName)
            {
                // Only the range and server are set here; the drill-in tables, orders and filters
                // stay null until a caller fills them.
                DataRange = range;
                ServerName = serverName;
            }
        }
}
