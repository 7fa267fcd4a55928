using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.Helpers
{
    /// <summary>
    /// HTML generator
    /// </summary>
    /// <remarks>
    /// The class could be used to generate html with report name, description, time, table, plain text, image ... etc.
    /// </remarks>
    public class HtmlGenerator
    {
        /// <summary>
        /// Report name
        /// </summary>
        public string ReportName
        {
            get
            {
                return reportName;
            }

            set
            {
                reportName = value;
            }
        }
        /// <summary>
        /// Report description
        /// </summary>
        public string ReportDescription
        {
            get
            {
                return reportDesc;
            }

            set
            {
                reportDesc = value;
            }
        }
        /// <summary>
        /// Report time
        /// </summary>
        public DateTime ReportTime
        {
            get
            {
                return reportTime;
            }

            set
            {
                reportTime = value;
            }
        }

        /// <summary>
        /// Report contents, each content is an HTML paragraph.
        /// </summary>
        public List<string> Contents
        {
            get { return contentList; }
        }

        private string reportName = "";
        private string reportDesc = "";
        /// <summary>
        /// Defaults to the time the generator was created, not the time Generate runs.
        /// </summary>
        private DateTime reportTime = DateTime.Now;
        private List<string> contentList = new List<string>();


        /// <summary>
        /// Generate HTML
        /// </summary>
        /// <returns>
        /// <para>The generated HTML</para>
        /// </returns>
        public string Generate()
        {
            HtmlReportTemplate htmlReportTemplate = new HtmlReportTemplate();

            htmlReportTemplate.ReportTitle = reportName;
            htmlReportTemplate.ReportName = reportName;
            htmlReportTemplate.ReportDescription = reportDesc;
            htmlReportTemplate.ReportTime = reportTime;

            StringBuilder sbReportContent = new StringBuilder();
            foreach (string p in contentList)
            {
                // Each paragraph is followed by a blank line, so three entries yield
                // "a\n\nb\n\nc\n\n".
                sbReportContent.Append(p + "\n\n");
            }
            htmlReportTemplate.ReportContent = sbReportContent.ToString();

            return htmlReportTemplate.ToString();
        }

        /// <summary>
        /// Generate HTML to a file
        /// </summary>
        /// <param name="filePath">
        /// <para>The file name of the html file</para>
        /// </param>
        public void GenrateToFile(string filePath)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }
            // Rejects whitespace-only paths such as "  " before any HTML is built.
            if (filePath.Trim().Length == 0)
            {
                throw new ArgumentException("The specified path is not valid.", "filePath");
            }

            string content = this.Generate();

            StreamWriter sw = null;
            try
            {
                // The false argument overwrites an existing file instead of appending to it.
                sw = new StreamWriter(filePath, false);

                sw.Write(content);
                sw.Close();
            } // try
            finally
            {
                if (sw != null)
                {
                    // Closing a second time after the normal close in the try is harmless, and
                    // covers a write that throws.
                    sw.Close();
                    sw = null;
                }
            } // finally
        }

        /// <summary>
        /// replace & with &amp;, and < with &lt;, and > with &gt;
        /// </summary>
        /// <param name="text">plain text</param>
        /// <returns>transformed html</returns>
        public string MakeHtmlSafeText(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            // The ampersand must be replaced first; otherwise the "&" in "&lt;" would itself
            // become "&amp;lt;".
            text = text.Replace("&", "&amp;");
            text = text.Replace("<", "&lt;");
            text = text.Replace(">", "&gt;");
            return text;
        }

        /// <summary>
        /// Generate text table's html element
        /// </summary>
        /// <param name="tableColumns">columns defination</param>
        /// <param name="tableData">data</param>
        /// <returns>generated html</returns>
        public string GenerateTableContent(TableColumnDefinition[] tableColumns, DataTable tableData)
        {
            StringBuilder html = new StringBuilder();

            html.Append("<table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">\n");

            html.Append("\t<tr>\n");
            foreach (TableColumnDefinition columnDef in tableColumns)
            {
                // Headers are escaped but not split into paragraphs, unlike the cell text below.
                html.AppendFormat("\t\t<th class=\"data_header\">{0}</th>\n", MakeHtmlSafeText(columnDef.DisplayName));
            }
            html.Append("\t</tr>\n");

            string cellValue;
            foreach (DataRow row in tableData.Rows)
            {
                html.Append("\t<tr>\n");
                foreach (TableColumnDefinition columnDef in tableColumns)
                {
                    // Every column definition must name a column in tableData, or the indexer
                    // throws; DBNull prints as an empty string.
                    cellValue = row[columnDef.DataColumnName].ToString();
                    // Cell text is escaped and its newlines become <br>, so multi-line values such
                    // as IP lists show one entry per line.
                    cellValue = GeneratePlainTextContent(cellValue);
                    html.AppendFormat("\t\t<td align=\"{1}\" class=\"data_cell\">{0}</td>\n", cellValue, TableColumnDefineAlignToHtmlAlign(columnDef.Alignment));
                }
                html.Append("\t</tr>\n");
            }


            //
            // If the table has nothing, then just show the "no data" message
            //
            if (tableData.Rows.Count == 0)
            {
                html.Append("\t<tr>\n");
                // A colspan of 100 spans the whole header row for any realistic column count.
                html.Append("\t\t<td colspan=\"100\" align=\"center\" valign=\"center\" class=\"data_cell\">\n");
                html.Append("\t\t\t<br>" + WPFDashboard.TableStatus_NoData + "<br><br>\n");
                html.Append("\t\t</td>\n");
                html.Append("\t</tr>\n");
            }

            html.Append("</table>");

            return html.ToString();
        }

        /// <summary>
        /// Convert TableColumnDefine.Alignment to Html align attribute value
        /// </summary>
        /// <param name="alignment">column alignment</param>
        private string TableColumnDefineAlignToHtmlAlign(TableColumnDefinition.TAlignment alignment)
        {
            switch (alignment)
            {
                case TableColumnDefinition.TAlignment.Left:
                    return "left";
                case TableColumnDefinition.TAlignment.Center:
                    return "center";
                case TableColumnDefinition.TAlignment.Right:
                    return "right";
                default:
                    // Any alignment outside the three known values falls back to left.
                    return "left";
            }
        }

        /// <summary>
        /// Generate image html element
        /// </summary>
        /// <param name="imagePath">
        /// <para>The image path</para>
        /// </param>
        /// <returns>
        /// <para>
        /// The generated html element
        /// </para>
        /// </returns>
        public string GenerateImageContent(string imagePath)
        {
            if (imagePath == null)
            {
                throw new ArgumentNullException("imagePath");
            }

            // The path goes into the src attribute unescaped, so a quote in it ends the attribute.
            return string.Format("<img src=\"{0}\" border=\"0\">", imagePath);
        }

        /// <summary>
        /// Generate a paragraph of plain text
        /// </summary>
        /// <param name="text">
        /// <para>The plain text</para>
        /// </param>
        /// <returns>
        /// <para>
        /// The generated html element
        /// </para>
        /// </returns>
        public string GeneratePlainTextContent(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            text = MakeHtmlSafeText(text);
            // A double newline starts a new paragraph; this must run before the single-newline
            // rule, which would otherwise break the pair into two <br> tags.
            text = text.Replace("\n\n", "</p>\n\n<p>");
            text = text.Replace("\n", "<br>\n");

            return "<p>" + text + "</p>";
        }

        /// <summary>
        /// generate heading
        /// </summary>
        /// <param name="headingLevel">heading level (1-6)</param>
        /// <param name="text">heading text</param>
        /// <returns>heading html</returns>
        public string GenerateHeading(int headingLevel, string text)
        {
            if (headingLevel <= 0 || headingLevel > 6)
            {
                throw new ArgumentOutOfRangeException("headingLevel", "The range for heading level is from 1 to 6.");
            }
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            text = MakeHtmlSafeText(text);
            // Headings hold no paragraphs, so every newline becomes a plain line break.
            text = text.Replace("\n", "<br>");

            return string.Format("<h{0}>{1}</h{0}>", headingLevel, text);
        }

        /// <summary>
        /// generate report head part filter setting description
        /// </summary>
        /// <param name="filterList">filter condition list</param>
        /// <returns>html</returns>
        public string GenerateFilterDescription(List<string> filterList)
        {
            if (filterList == null)
            {
                throw new ArgumentNullException("filterList");
            }

            StringBuilder html = new StringBuilder();
            int index = 0;

            foreach (string filterDesc in filterList)
            {
                // Four non-breaking spaces go between items, not before the first, so "a","b"
                // renders as "a&nbsp;&nbsp;&nbsp;&nbsp;b".
                if (index != 0)
                {
                    // seperate each condition string
                    html.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
                }
                html.Append(MakeHtmlSafeText(filterDesc));

                index++;
            }

            return html.ToString();
        }
    }
}
