/*
 * Wraps one UIBranchParameter in a class with a public, mutable field and no other state.
 */
using ObmeLix.UI.Dashboard.BranchNavigation;
namespace ObmeLix.UI.Dashboard.Dashboard.DiskReport
{
    class WorkerParam
    {
        public UIBranchParameter branchParameter;
    }
}
