using System.Data;
using System.Text;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.FiberCardReport
{
    /// <summary>
    /// Print page of the fiber card report: the chart with its legend table, then the cards.
    /// </summary>
    public class FiberCardReportTemplate : ChartTableReportTemplate
    {
        public bool IsForPrint { get; set; }
        public DataTable LegendDT { get; set; }

        protected override void AppendBody(StringBuilder html)
        {
            if (IsChartVisible)
            {
                AppendTable(html, null, LegendDT, null);
            }
            base.AppendBody(html);
        }
    }
}
