using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// The HTML page a report prints or mails: title, time, description, one line of filters
    /// (branch, last days, the report's own filters, node filter), then the report's body.
    /// </summary>
    public abstract class ReportPrintTemplate
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string BranchName { get; set; }
        public NodeFilter NodeFilter { get; set; }

        /// <summary>
        /// The last-days filter; 0 leaves it out.
        /// </summary>
        public int DateRange { get; set; }

        /// <summary>
        /// The report's own filter captions, in order.
        /// </summary>
        protected virtual IEnumerable<string> GetFilters()
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Appends what follows the filter line: images, tables and their titles.
        /// </summary>
        protected abstract void AppendBody(StringBuilder html);

        /// <summary>
        /// A filter caption such as "Backup server: srv01".
        /// </summary>
        protected static string Filter(string label, object value)
        {
            return PrintTemplateUtil.GetFilter(string.Format("{0} {1}", label, value));
        }

        /// <summary>
        /// An optional paragraph title followed by the table, its columns in columnOrder where
        /// the table has them (all columns when none match); nothing when the table is null.
        /// </summary>
        protected static void AppendTable(StringBuilder html, string title, DataTable table, IEnumerable<string> columnOrder)
        {
            if (table == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(title))
            {
                html.Append(PrintTemplateUtil.GetDrillinTitle(PrintTemplateUtil.MakeHtmlSafeText(title)));
            }
            string[] columns = (columnOrder ?? Enumerable.Empty<string>()).Where(table.Columns.Contains).ToArray();
            html.Append(PrintTemplateUtil.GetDataTable(columns.Length == 0 ? table : new DataView(table).ToTable(false, columns)));
        }

        /// <summary>
        /// One paragraph of captions side by side, such as the filters of the page or of a drill-in.
        /// </summary>
        protected static void AppendFilterLine(StringBuilder html, params string[] captions)
        {
            html.Append("<p>").Append(string.Join(PrintTemplateUtil.FilterSeparator, captions)).Append("</p>");
        }

        public override string ToString()
        {
            List<string> filters = new List<string>();
            if (BranchName != null)
            {
                filters.Add(PrintTemplateUtil.GetBranch(BranchName));
            }
            if (DateRange > 0)
            {
                filters.Add(PrintTemplateUtil.GetLastDays(DateRange));
            }
            filters.AddRange(GetFilters());
            if (NodeFilter != null)
            {
                filters.Add(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            }

            StringBuilder html = new StringBuilder("<html><head>");
            html.Append(PrintTemplateUtil.GetCommonHeader());
            html.Append("</head><body>");
            html.Append(PrintTemplateUtil.GetTitle(Title));
            html.Append(PrintTemplateUtil.GetCurrentTime());
            html.Append(PrintTemplateUtil.GetDescription(Description));
            AppendFilterLine(html, filters.ToArray());
            AppendBody(html);
            html.Append("</body></html>");
            return html.ToString();
        }
    }

    /// <summary>
    /// A chart (or, in table view, the table) with the drill-in table under its title.
    /// </summary>
    public class ChartTableReportTemplate : ReportPrintTemplate
    {
        public string ImageUrl { get; set; }
        public bool IsChartVisible { get; set; }
        public string DrillinTitle { get; set; }
        public DataTable DataContext { get; set; }
        public IList<string> ColumnOrder { get; set; }

        protected override void AppendBody(StringBuilder html)
        {
            if (IsChartVisible && !string.IsNullOrEmpty(ImageUrl))
            {
                html.Append(PrintTemplateUtil.GetImage(ImageUrl));
            }
            AppendTable(html, DrillinTitle, DataContext, ColumnOrder);
        }
    }
}
