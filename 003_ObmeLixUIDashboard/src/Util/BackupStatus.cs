using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// The class which represents the backup status.
    /// </summary>
    public class BackupStatus : Status
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">the name of the status</param>
        /// <param name="color">the color of the status</param>
        /// <param name="counts">the node counts of the status</param>
        public BackupStatus(string name, Color color, int counts)
            : base(name, color, counts)
        {
            // The tooltip is picked by matching the localized name, so only the five known names
            // get one; other names, and the hex-color constructor, leave the base tooltip
            // unchanged.
            if (name == WPFDashboard.Failed)
            {
                ToolTip = WPFDashboard.ToolTip_NodeStatus_Failed;
            }
            else if (name == WPFDashboard.Incomplete)
            {
                ToolTip = WPFDashboard.ToolTip_NodeStatus_Incompleted;
            }
            else if (name == WPFDashboard.Successful)
            {
                ToolTip = WPFDashboard.ToolTip_NodeStatus_Successful;
            }
            else if (name == WPFDashboard.Cancelled)
            {
                ToolTip = WPFDashboard.ToolTip_NodeStatus_Cancelled;
            }
            else if (name == WPFDashboard.NotAttempted)
            {
                ToolTip = WPFDashboard.ToolTip_NodeStatus_NotAttempted;
            }
        }
        
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="name">the name of the status</param>
        /// <param name="sHexColor">the string of the hex color</param>
        /// <param name="counts">the nodes count of the status</param>
        public BackupStatus(string name, string sHexColor, int counts)
            : base(name, sHexColor, counts)
        {
        }

        /// <summary>
        /// Failed status.
        /// </summary>
        public static readonly BackupStatus Failed = new BackupStatus(WPFDashboard.Failed, FailedColor, 0);

        /// <summary>
        /// Incomplete status.
        /// </summary>
        public static readonly BackupStatus Incomplete = new BackupStatus(WPFDashboard.Incomplete, IncompleteColor, 0);

        /// <summary>
        /// Finished status.
        /// </summary>
        public static readonly BackupStatus Finished = new BackupStatus(WPFDashboard.Successful, FinishedColor, 0);

        /// <summary>
        /// Cancelled status.
        /// </summary>
        public static readonly BackupStatus Cancelled = new BackupStatus(WPFDashboard.Cancelled, CanceledColor, 0);

        /// <summary>
        /// NotAttempted status.
        /// </summary>
        public static readonly BackupStatus NotAttempted = new BackupStatus(WPFDashboard.NotAttempted, NotAttemptedColor, 0);
    }
}
