/*
 * Builds the printed node backup status page. GetFilters yields only the backup type, and only
 * while that filter is visible, so otherwise the page has no header filters. AppendBody writes the
 * chart image and the left drill-in table. When right drill-in data is set, it adds the escaped
 * right title, a severity and description line, and the right table.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupStatusOfNodesReport
{
    /// <summary>
    /// Print page of the node backup status report: the chart, the nodes of the clicked status
    /// and the logs of the selected node.
    /// </summary>
    public class BackupStatusOfNodesReportPrintTemplate : ReportPrintTemplate
    {
        public BackupType BackupType { get; set; }
        public bool IsBackupTypeFilterVisible { get; set; }
        public string imgURL { get; set; }
        public string DrillinTitle { get; set; }
        public IList<string> LDrillinColumnSeq { get; set; }
        public DataTable LDrillinDataSrc { get; set; }
        public string RDrillinTitle { get; set; }
        public string Severity { get; set; }
        public string PageDescription { get; set; }
        public IList<string> RDrillinColumnSeq { get; set; }
        public DataTable RDrillinDataSrc { get; set; }

        protected override IEnumerable<string> GetFilters()
        {
            if (IsBackupTypeFilterVisible)
            {
                yield return PrintTemplateUtil.GetBackupTypeFilter(BackupType);
            }
        }

        protected override void AppendBody(StringBuilder html)
        {
            html.Append(PrintTemplateUtil.GetImage(imgURL));
            AppendTable(html, DrillinTitle, LDrillinDataSrc, LDrillinColumnSeq);
            // A null RDrillinDataSrc drops the whole right section, so RDrillinTitle, Severity and
            // PageDescription then go unused.
            if (RDrillinDataSrc != null)
            {
                html.Append(PrintTemplateUtil.GetDrillinTitle(PrintTemplateUtil.MakeHtmlSafeText(RDrillinTitle)));
                AppendFilterLine(html, Filter(WPFDashboard.Severity_Filter, Severity), PrintTemplateUtil.MakeHtmlSafeText(PageDescription));
                // Passed a null title because the escaped right title was already written above.
                AppendTable(html, null, RDrillinDataSrc, RDrillinColumnSeq);
            }
        }
    }
}
