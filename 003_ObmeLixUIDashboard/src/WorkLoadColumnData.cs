/*
 * Holds the values that identify one workload column chart: a branch, a data range and a method
 * name, all set by the constructor.
 */
namespace ObmeLix.UI.Dashboard
{
    public class WorkLoadColumnData
    {
        public string BranchName { get; set; }

        public string DataRange { get; set; }

        public string MethodName { get; set; }

        public WorkLoadColumnData(string branchName, string range, string serverName)
        {
            this.BranchName = branchName;
            this.DataRange = range;
            this.MethodName = serverName;
        }
    }
}
