/*
 * Assembles a printable HTML page from settable text parts. ToString writes the common header and
 * then the title, the current time and the description. Then come the joined filters, the extra
 * filter and the summary. An optional drill-in section follows last. Empty optional parts are
 * skipped, and each string is appended exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ObmeLix.UI.Dashboard.Util
{
    public class SimplePrintTemplate
    {
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Only the setter is private; callers fill the filters by adding to this list.
        /// </summary>
        public List<string> Filters { get; private set; }
        public string ExtraFilter { get; set; }
        public string Summary { get; set; }
        public bool IsDrillinVisible { get; set; }
        public string DrillinTitle { get; set; }
        public string DrillinTitleEx { get; set; }
        public string Drillin { get; set; }

        public SimplePrintTemplate()
        {
            this.Filters = new List<string>();
        }

        public override string ToString()
        {
            StringBuilder header = new StringBuilder();

            header.Append("<html>");
            header.Append("<head>");
            header.Append(PrintTemplateUtil.GetCommonHeader());
            header.Append("</head>");
            header.Append("<body>");

            header.Append(PrintTemplateUtil.GetTitle(this.Title));
            // The time is taken when ToString runs, so each call can show a different time.
            header.Append(PrintTemplateUtil.GetCurrentTime());
            header.Append(PrintTemplateUtil.GetDescription(this.Description));
            // The filters share one paragraph and are separated by four non-breaking spaces;
            // ["A","B"] becomes "<p>A&nbsp;&nbsp;&nbsp;&nbsp;B</p>". An empty list writes no
            // paragraph at all.
            if (this.Filters.Count() > 0)
            {
                header.Append("<p>");

                // This flag keeps a separator from appearing before the first filter.
                bool begining = true;
                foreach (var f in this.Filters)
                {
                    if (!begining)
                    {
                        header.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
                    }
                    header.Append(f);
                    begining = false;
                }

                header.Append("</p>");
            }
            if (!string.IsNullOrEmpty(this.ExtraFilter))
            {
                // Wrapped in <br>…</br> tags rather than a paragraph; null or empty text is
                // skipped.
                header.Append(string.Format("<br>{0}</br>", this.ExtraFilter));
            }

            if (!string.IsNullOrEmpty(this.Summary))
            {
                header.Append(string.Format("<p>{0}</p>", this.Summary));
            }

            // The drill-in title and contents are written only when IsDrillinVisible is true;
            // otherwise they are ignored.
            if (this.IsDrillinVisible)
            {
                header.Append(PrintTemplateUtil.GetDrillinTitle(this.DrillinTitle));

                if (!string.IsNullOrEmpty(this.DrillinTitleEx))
                {
                    // DrillinTitleEx is appended with no wrapping tag, directly after the drill-in
                    // title.
                    header.Append(this.DrillinTitleEx);
                }

                if (!string.IsNullOrEmpty(this.Drillin))
                {
                    header.Append(string.Format("<p>{0}</p>", this.Drillin));
                }
            }

            header.Append("</body>");
            header.Append("</html>");

            return header.ToString();
        }
    }
}
