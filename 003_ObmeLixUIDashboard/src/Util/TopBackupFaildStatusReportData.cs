/*
 * Property bag with no behavior. It gathers a report's filter inputs (range text, node name
 * pattern, tier, node filter, top count, severity, branch name), a page description, DataTables
 * for data and logs, and two string arrays.
 */
using System.Data;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public class TopBackupFaildStatusReportData
    {
        public string DataRange { get; set; }
        public string NodeNamePattern { get; set; }
        public int NodeTier { get; set; }
        public ObmeLix.CommunicationFoundation.TransferObject.NodeFilter NodeFilter { get; set; }
        public DataTable Data { get; set; }
        public DataTable Logs { get; set; }
        public string Node { get; set; }
        public int Top { get; set; }
        public string Severity { get; set; }
        public string PageDescription { get; set; }
        public string[] DataOrder { get; set; }
        public string[] LogOrder { get; set; }
        public string BranchName { get; set; }
    }
}
