using ObmeLix.CommunicationFoundation.TransferObject;
namespace ObmeLix.UI.Dashboard.Dashboard.NodeCPUReport
{
    /// <summary>
    /// Holds the node filter and branches handed to the CPU report background worker.
    /// </summary>
    class WorkerParam
    {
        public NodeFilter filter;
        public BranchParameter[] branchParams;
    }
}
