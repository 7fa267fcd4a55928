/*
 * Property bags carry a backup status pie report's data range, drill-in table and node selection
 * between parts of the dashboard. Only the data range is set at construction; every other value
 * keeps its default until a caller sets it.
 */
using System.Collections.Generic;
using System.Data;

namespace ObmeLix.UI.Dashboard
{
    public class BackupStatusPieReportData
    {
        public string DataRange { get; set; }
        public string DrillInTitle { get; set; }
        public DataTable DrillInData { get; set; }
        public string[] DrillInDataOrder { get; set; }
        public List<NodeData> DrillInNodeDataList { get; set; }
        public string Severity { get; set; }
        public string PageDescription { get; set; }
        public string NodeNamePattern { get; set; }
        public int NodeTier { get; set; }
        public ObmeLix.CommunicationFoundation.TransferObject.BackupType BackupType { get; set; }
        public ObmeLix.CommunicationFoundation.TransferObject.NodeFilter NodeFilter { get; set; }
        public string[] DrillInNodeNames { get; set; }

        public BackupStatusPieReportData(string dataRange)
        {
            this.DataRange = dataRange;
        }
    }

    /// <summary>
    /// Pairs a node name with the name of its branch for a drill-in node list.
    /// </summary>
    public class NodeData
    {
        public string BranchName { get; set; }
        public string NodeName { get; set; }
    }
}
