/*
 * Adds a node name to the branch-level entry, for node-level list items.
 */
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.VolumeTrendReport
{
    internal class UINodeItem : UIBranchItem
    {
        public string NodeName
        {
            get;
            set;
        }
    }
}
