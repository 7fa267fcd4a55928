/*
 * Holds a selectable list entry's branch ID and branch name, which node and volume entries extend.
 */
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.VolumeTrendReport
{
    internal class UIBranchItem : SelectableUIItem
    {
        public long BranchID
        {
            get;
            set;
        }
        public string BranchName
        {
            get;
            set;
        }
    }
}
