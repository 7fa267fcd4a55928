using System.Windows;

using System.Windows.Controls;

namespace ObmeLix.UIControl 
{
    /// <summary>
    /// Portlet Status.
    /// </summary>
    public enum PortletStatus
    {
        /// <summary>
        /// Normal.
        /// </summary>
        Normal,
        /// <summary>
        /// Collapsed.
        /// </summary>
        Collapsed,
        /// <summary>
        /// Maxed.
        /// </summary>
        Maxed,
        /// <summary>
        /// Closed.
        /// </summary>
        Closed,
        /// <summary>
        /// Notes: only work at portal.
        /// </summary>
        MaxedInColumn,
        /// <summary>
        /// Notes: only work at portal.
        /// </summary>
        ResetColumn,

        // Other names the callers use: an alias has the value of the member it names.
        Default = Normal,
        Normalized = Normal,
        Restore = Normal,
        Restored = Normal,
        None = Normal,
        Minimized = Collapsed,
        Minimzed = Collapsed,
        Min = Collapsed,
        Maximized = Maxed,
        Maximize = Maxed,
        Max = Maxed,
        Full = Maxed,
        FullScreen = Maxed,
        Expanded = MaxedInColumn,
        Docked = 6,
        Detail = 7,
        DrillIn = 8,
        DrilledIn = DrillIn,
        In = DrillIn,
        DrillInClosed = 9,
        DrillOut = 10,
        Edit = 11,
        Empty = 12,
        IsDirty = 13,
        Large2 = 14,
        Maximizable = 15,
        Medium = 16,
        PieLimitedDrillIn = 17,
        PreMaximized = 18,
        Preference = 19,
        SearchResultsShowed = 20,
        Two_Row = 21,
    }
}
