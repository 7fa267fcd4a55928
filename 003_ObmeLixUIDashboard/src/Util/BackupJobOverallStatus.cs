/*
 * Predefined overall states for a backup job. Each one pairs a localized name with a colour and a
 * tooltip defined on Status, and starts with a count of 0.
 */
using System.Windows.Media;

using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public class BackupJobOverallStatus : Status
    {
        public static BackupJobOverallStatus Canceled
        {
            get
            {
                // Each read builds a new instance, so callers never share or change one common
                // object.
                return new BackupJobOverallStatus(WPFDashboard.Cancelled, Status.CanceledColor, 0) 
                { ToolTip = Status.CancelledToolTip };
            }
        }

        public static BackupJobOverallStatus Failed
        {
            get
            {
                return new BackupJobOverallStatus(WPFDashboard.Failed, ObmeLix.UI.Dashboard.Util.Status.FailedColor, 0)
                { ToolTip = Status.FailedToolTip };
            }
        }

        public static BackupJobOverallStatus Successful
        {
            get
            {
                return new BackupJobOverallStatus(WPFDashboard.Successful, ObmeLix.UI.Dashboard.Util.Status.FinishedColor, 0)
                { ToolTip = Status.FinishedToolTip };
            }
        }

        public static BackupJobOverallStatus Incomplete
        {
            get
            {
                return new BackupJobOverallStatus(WPFDashboard.Incomplete, Status.IncompleteColor, 0) 
                { ToolTip = Status.IncompletedToolTip };
            }
        }

        /// <summary>
        /// Passes name, colour and count straight to Status.
        /// </summary>
        public BackupJobOverallStatus(string name, Color color, int counts)
            : base(name, color, counts)
        { }

    }
}
