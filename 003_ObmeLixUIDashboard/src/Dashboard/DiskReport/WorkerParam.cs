using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.CommunicationFoundation.BaseTransactions;
namespace ObmeLix.UI.Dashboard.Dashboard.DiskReport
{
    /// <summary>
    /// Holds the branch selection handed to the disk report background worker.
    /// </summary>
    class WorkerParam
    {
        public UIBranchParameter branchParameter;
    }
}
