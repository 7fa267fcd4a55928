/*
 * Builds the printed page of nodes whose last backup failed. AppendBody writes an order-by line,
 * then the node table with columns taken from the definitions' names. When HasNodeLogs is set, it
 * adds the escaped drill-in title, a line of severity, log order and description, and the log
 * table. Log rows are sorted here by NodeLogsSortString, while node rows print in the order given.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport
{
    /// <summary>
    /// Print page of the nodes whose last backup failed: the nodes in the shown column order and
    /// sort, then the logs of the selected node while the drill-in is shown.
    /// </summary>
    public class PrintTemplate : ReportPrintTemplate
    {
        public List<TableColumnDefinition> NodeListColumns { get; set; }
        public DataTable NodeListData { get; set; }
        public string NodeListOrderBy { get; set; }
        public bool HasNodeLogs { get; set; }
        public string DrillinTitle { get; set; }
        public string SeverityFilter { get; set; }
        public string PageDescription { get; set; }
        public List<TableColumnDefinition> NodeLogsColumns { get; set; }
        public DataTable NodeLogsData { get; set; }
        public string NodeLogsSortString { get; set; }
        public string NodeLogsOrderBy { get; set; }

        protected override void AppendBody(StringBuilder html)
        {
            AppendFilterLine(html, Filter(WPFDashboard.Label_OrderBy, NodeListOrderBy));
            AppendTable(html, null, NodeListData, Columns(NodeListColumns));
            // Gated on the flag, not on NodeLogsData, so a set flag with null data still writes
            // the title and filter line.
            if (HasNodeLogs)
            {
                html.Append(PrintTemplateUtil.GetDrillinTitle(PrintTemplateUtil.MakeHtmlSafeText(DrillinTitle)));
                AppendFilterLine(html, Filter(WPFDashboard.Severity_Filter, SeverityFilter), Filter(WPFDashboard.Label_OrderBy, NodeLogsOrderBy),
                    PrintTemplateUtil.MakeHtmlSafeText(PageDescription));
                // A null table or an empty sort string prints rows as they are. Otherwise a
                // DataView sorts the current rows, e.g. "Time DESC" puts the latest first, and
                // ToTable copies them into a new table, leaving NodeLogsData unchanged.
                DataTable logs = NodeLogsData == null || string.IsNullOrEmpty(NodeLogsSortString) ? NodeLogsData : new DataView(NodeLogsData, null, NodeLogsSortString, DataViewRowState.CurrentRows).ToTable();
                AppendTable(html, null, logs, Columns(NodeLogsColumns));
            }
        }

        private static IEnumerable<string> Columns(List<TableColumnDefinition> columns)
        {
            // Null definitions give null columns; otherwise each definition's columnName is taken
            // in list order.
            return columns == null ? null : columns.Select(column => column.columnName);
        }
    }
}
