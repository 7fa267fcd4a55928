/*
 * Wraps one UIBranchParameter in a small internal class with a public, writable field.
 */
using ObmeLix.UI.Dashboard.BranchNavigation;

namespace ObmeLix.UI.Dashboard.Dashboard.NicReport
{
    internal class WorkerParam 
    {
        public UIBranchParameter branchParameter;
    }
}
