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
        ResetColumn
    }
}
