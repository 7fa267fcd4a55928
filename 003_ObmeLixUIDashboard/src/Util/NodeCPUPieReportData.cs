/*
 * Holds a chart type, the selected item and an optional table of drill-in nodes.
 */
using System.Data;

namespace ObmeLix.UI.Dashboard.Util
{
    class NodeCPUPieReportData
    {
        public string ChartType { get; set; }
        public string SelectedItem { get; set; }
        public DataTable DrillInNodeList { get; set; }

        public NodeCPUPieReportData(string type, string item)
        {
            ChartType = type;
            SelectedItem = item;
        }
    }
}
