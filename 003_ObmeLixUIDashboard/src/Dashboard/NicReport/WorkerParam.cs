using ObmeLix.Communication;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.BranchNavigation.WebServiceProxy;
using ObmeLix.CommunicationFoundation.Impl;
using ObmeLix.UI.BaseWrapper.DBQuery;
using DataWebService = ObmeLix.UI.Dashboard.BranchNavigation.WebServiceProxy.DataWebService;

namespace ObmeLix.UI.Dashboard.Dashboard.NicReport
{
    /// <summary>
    /// Carries the selected branch settings into a background job that loads the network-adapter
    /// report, passed as one argument object.
    /// </summary>
    internal class WorkerParam 
    {
        /// <summary>
        /// Holds the branch chosen in the dashboard for the job to read.
        /// </summary>
        public UIBranchParameter branchParameter;
    }
}
