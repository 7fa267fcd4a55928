/*
 * Holds three publicly settable strings filled by the constructor, which stores its serverName
 * argument in MethodName.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    public class WorkLoadPieData
    {
        public string BranchName { get; set; }
        public string DataRange { get; set; }
        public string MethodName { get; set; }
        public WorkLoadPieData(string branchName, string range,string serverName)
        {
            BranchName = branchName;
            DataRange = range;
            MethodName = serverName;
        }
    }
}
