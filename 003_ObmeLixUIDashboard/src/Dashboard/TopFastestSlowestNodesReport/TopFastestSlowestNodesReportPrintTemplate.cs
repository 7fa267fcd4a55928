/*
 * Builds the printed fastest/slowest nodes page. GetFilters yields the top count, then a Fastest
 * or Slowest label chosen by IsFastest. AppendBody writes only the summary table, with no title,
 * in SummaryColumnSeq order.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.TopFastestSlowestNodesReport
{
    /// <summary>
    /// Print page of the fastest/slowest nodes report: the top count and order, then the nodes.
    /// </summary>
    public class TopFastestSlowestNodesReportPrintTemplate : ReportPrintTemplate
    {
        public int TopNum { get; set; }
        public bool IsFastest { get; set; }
        public DataTable SummaryTable { get; set; }
        public IList<string> SummaryColumnSeq { get; set; }

        protected override IEnumerable<string> GetFilters()
        {
            yield return Filter(WPFDashboard.Top, TopNum);
            // False always prints Slowest; there is no neutral label.
            yield return PrintTemplateUtil.GetFilter(IsFastest ? WPFDashboard.Fastest : WPFDashboard.Slowest);
        }

        protected override void AppendBody(StringBuilder html)
        {
            AppendTable(html, null, SummaryTable, SummaryColumnSeq);
        }
    }
}
