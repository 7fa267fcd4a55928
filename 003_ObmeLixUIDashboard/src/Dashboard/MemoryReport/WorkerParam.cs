/*
 * Holds one UIBranchParameter in a public field that stays null until assigned; it is the only
 * state the class carries.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media.Effects;

using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.BranchNavigation;

namespace ObmeLix.UI.Dashboard.Dashboard.MemoryReport
{
    class WorkerParam
    {
        public UIBranchParameter branchParameter = null;
    }

}
