/*
 * Wraps a single branch parameter so it can be passed as one object.
 */
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.OSReport
{
    class WorkerParam
    {
        public BranchParameter branchParam;
    }
}
