using System.Collections.Generic;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// One outcome of the status charts with its label, colour and tooltip; each property returns
    /// a new instance with a count of 0, so lists built from them can be filled independently.
    /// </summary>
    public class OveralStatus : Status
    {
        public OveralStatus(string name, Color color, string toolTip)
            : base(name, color, 0)
        {
            ToolTip = toolTip;
        }

        public static OveralStatus Failed { get { return new OveralStatus(WPFDashboard.Failed, FailedColor, FailedToolTip); } }
        public static OveralStatus Cancelled { get { return new OveralStatus(WPFDashboard.Cancelled, CanceledColor, CancelledToolTip); } }
        public static OveralStatus Incomplete { get { return new OveralStatus(WPFDashboard.Incomplete, IncompleteColor, IncompletedToolTip); } }
        public static OveralStatus NotAttempted { get { return new OveralStatus(WPFDashboard.NotAttempted, NotAttemptedColor, NotAttemptedToolTip); } }
        public static OveralStatus Finished { get { return new OveralStatus(WPFDashboard.Successful, FinishedColor, FinishedToolTip); } }
    }

    /// <summary>
    /// Node counts per status in the order Failed, Cancelled, Incomplete, NotAttempted, Finished.
    /// </summary>
    public class StatusData : List<Status>
    {
        public StatusData()
        {
            foreach (OveralStatus status in new OveralStatusData())
            {
                Add(new Status(status) { ToolTip = status.ToolTip });
            }
        }
    }
}
