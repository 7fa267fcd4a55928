/*
 * Builds HTML fragments for printed dashboard reports. The filter and label helpers join a
 * resource label with a value and escape the result through MakeHtmlSafeText. The content helpers
 * wrap their argument in a tag as given. GetCommonHeader returns a title and style block, and its
 * data_table class is the one the two table builders put on their tables. Table cells pass through
 * GeneratePlainTextContent, which escapes the text and then turns newlines into paragraph and
 * line-break tags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class PrintTemplateUtil
    {
        /// <summary>
        /// Raw markup placed between filter items. It is appended after escaping, because
        /// MakeHtmlSafeText would turn each &amp; into &amp;amp; and print the entity as literal
        /// text.
        /// </summary>
        public const string FilterSeparator = "&nbsp;&nbsp;&nbsp;&nbsp;";

        public static string GetBranch(string branchName)
        {
            // Label and value are joined before escaping, so the whole string is escaped, resource
            // text included.
            return MakeHtmlSafeText(string.Format("{0} {1}", Resource.WPFDashboard.Branch, branchName));
        }

        public static string GetFilter(string filter)
        {
            return MakeHtmlSafeText(filter);
        }

        /// <summary>
        /// The int is formatted as given, with no range check, so 0 or a negative number prints
        /// unchanged.
        /// </summary>
        public static string GetLastDays(int day)
        {
            return MakeHtmlSafeText(string.Format("{0} {1} {2}", Resource.WPFDashboard.Last, day, Resource.WPFDashboard.days));
        }

        public static string GetBackupTypeFilter(BackupType backupType)
        {
            // The enum is turned into text by BackupTypeUtility before it is joined to the label.
            return MakeHtmlSafeText(string.Format("{0} {1}", Resource.WPFDashboard.Label_BackupType, BackupTypeUtility.BackupTypeToString(backupType)));
        }

        public static string GetNodeFilter(NodeFilter filter)
        {
            // A null filter gives an empty string and no separators.
            if (filter == null)
            {
                return string.Empty;
            }

            StringBuilder sbFilter = new StringBuilder();

            // The group part appears only when a group is set.
            if (!string.IsNullOrEmpty(filter.Group))
            {
                sbFilter.Append(MakeHtmlSafeText(string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_NodeGroup, filter.Group)));
            }

            // The separator follows the group only when one was written, so the output never
            // starts with a separator.
            if (sbFilter.Length != 0)
            {
                sbFilter.Append(FilterSeparator);
            }

            // The name pattern and tier are always written. A null or empty pattern leaves the
            // label followed by a space.
            sbFilter.Append(MakeHtmlSafeText(string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_NodeNamePattern, filter.NamePattern)));
            sbFilter.Append(FilterSeparator);
            // Example: group "A" gives "<group label> A", a separator, the pattern part, a
            // separator, then the tier part.
            sbFilter.Append(MakeHtmlSafeText(string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_NodeTier, NodeTierUtil.NodeTierToString(filter.Tier))));

            return sbFilter.ToString();
        }

        public static string GetNodeNamePattern(string nodeNamePattern)
        {
            return MakeHtmlSafeText(string.Format("{0} {1}", Resource.WPFDashboard.Label_NodeNamePattern, nodeNamePattern));
        }

        public static string GetNodeTier(int tier)
        {
            return MakeHtmlSafeText(string.Format("{0} {1}", Resource.WPFDashboard.Label_NodeTier, NodeTierUtil.NodeTierToString(tier)));
        }

        public static string GetViewMode(string mode)
        {
            string strMode;

            // String == compares values, so an equal string from any source matches.
            if (mode == ReportParameterValues.Day)
            {
                strMode = Resource.WPFDashboard.DateMode_Day;
            }
            else if (mode == ReportParameterValues.Week)
            {
                strMode = Resource.WPFDashboard.DateMode_Week;
            }
            else
            {
                // Any other value, null included, shows the Day label.
                strMode = Resource.WPFDashboard.DateMode_Day;
            }

            return MakeHtmlSafeText(string.Format("{0} {1}", Resource.WPFDashboard.Label_DateMode, strMode));
        }

        public static string GetForecastDays(int forecast)
        {
            return MakeHtmlSafeText(string.Format("{0} {1} {2}", Resource.WPFDashboard.Forecast, forecast, Resource.WPFDashboard.days));
        }

        //--- Content

        public static string GetTitle(string title)
        {
            // The title is inserted as given, without MakeHtmlSafeText.
            return string.Format("<h1 align=\"center\">{0}</h1>", title);
        }

        public static string GetCurrentTime()
        {
            // The current time uses the current culture's default DateTime format.
            return string.Format("<p align=\"right\">{0}</p>", DateTime.Now);
        }

        public static string GetDescription(string description)
        {
            return string.Format("<p>{0}</p>", description);
        }

        public static string GetImage(string url)
        {
            // The url goes into the src attribute as given, with an empty alt text.
            return string.Format("<img src=\"{0}\" alt=\"\"/><br></br>", url);
        }

        public static string GetDrillinTitle(string title)
        {
            return string.Format("<p>{0}</p>", title);
        }

        public static string GetCommonHeader()
        {
            // A verbatim string, so each doubled quote becomes one quote character in the output.
            return
            @"
<title></title>
<style type=""text/css"">
    body, p, th, td, h1 {
        font-family: Verdana, Arial;
        font-size: 8.5pt;
        line-height: 140%;
    }

    h1 {
        font-size: 14pt;
    }

    .data_table {
        border-width: 1px;
        border-style: solid;
		border-color: #000000;
		border-collapse: collapse;
	}
</style>";
        }

        public static string GetDataTable(DataTable dt)
        {
            // A null table gives an empty string, not an empty table element.
            if (dt == null)
            {
                return string.Empty;
            }

            StringBuilder sbTable = new StringBuilder();
            sbTable.Append("<table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">\n");

            const string TableHeaderRowOpenningTag = "\t<tr>\n";
            const string TableHeaderRowClosingTag = "\t</tr>\n";
            const string TableHeaderCellFormat = "\t\t<th class=\"data_header\">{0}</th>\n";

            const string TableCellFormat = "\t\t<td align=\"center\" class=\"data_cell\">{0}</td>\n";

            const string TableRowOpenningTag = "\t<tr>\n";
            const string TableRowClosingTag = "\t</tr>\n";

            // A colspan of 100 lets the placeholder cell span the row without knowing the actual
            // column count.
            const string NoDataCell = "\t\t<td colspan=\"100\" align=\"center\" valign=\"center\" class=\"data_cell\">\n";

            //--- Table column header
            sbTable.Append(TableHeaderRowOpenningTag);

            foreach (DataColumn column in dt.Columns)
            {
                // Header text is the column's string form, escaped, so names containing < or &
                // display literally.
                sbTable.AppendFormat(TableHeaderCellFormat, MakeHtmlSafeText(column.ToString()));
            }

            sbTable.Append(TableHeaderRowClosingTag);

            //--- Table data grid
            foreach (DataRow row in dt.Rows)
            {
                sbTable.Append(TableRowOpenningTag);

                foreach (DataColumn column in dt.Columns)
                {
                    // DBNull converts to an empty string, which GeneratePlainTextContent returns
                    // unchanged, leaving an empty cell.
                    string value = row[column].ToString();
                    value = GeneratePlainTextContent(value);
                    sbTable.AppendFormat(TableCellFormat, value);
                }

                sbTable.Append(TableRowClosingTag);
            }

            // A table with no rows still gets its header plus one placeholder row with the no-data
            // text.
            if (dt.Rows.Count == 0)
            {
                sbTable.Append(TableRowOpenningTag);
                sbTable.Append(NoDataCell);
                sbTable.Append("\t\t\t<br>" + Resource.WPFDashboard.TableStatus_NoData + "<br><br>\n");
                sbTable.Append("\t\t</td>\n");
                sbTable.Append(TableRowClosingTag);
            }

            sbTable.Append("</table>");

            return sbTable.ToString();
        }

        public static string GetGroupDataTable(DataTable dt, string groupColumnName)
        {
            // A null table or a missing group column gives an empty string.
            if (dt == null || !dt.Columns.Contains(groupColumnName))
            {
                return string.Empty;
            }

            StringBuilder sbTable = new StringBuilder();
            sbTable.Append("<table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">\n");

            const string TableHeaderRowOpenningTag = "\t<tr>\n";
            const string TableHeaderRowClosingTag = "\t</tr>\n";
            const string TableHeaderCellFormat = "\t\t<th class=\"data_header\">{0}</th>\n";

            // The first placeholder is the colspan, set to the column count so the group caption
            // spans the full row.
            const string TableGroupRowFormat = "\t\t<td colspan=\"{0}\">{1}</td>\n";

            const string TableCellFormat = "\t\t<td align=\"center\" class=\"data_cell\">{0}</td>\n";

            const string TableRowOpenningTag = "\t<tr>\n";
            const string TableRowClosingTag = "\t</tr>\n";

            const string NoDataCell = "\t\t<td colspan=\"100\" align=\"center\" valign=\"center\" class=\"data_cell\">\n";

            //--- Table column header
            sbTable.Append(TableHeaderRowOpenningTag);

            foreach (DataColumn column in dt.Columns)
            {
                sbTable.AppendFormat(TableHeaderCellFormat, MakeHtmlSafeText(column.ToString()));
            }

            sbTable.Append(TableHeaderRowClosingTag);

            //--- Table data grid
            Dictionary<string, List<DataRow>> dictData = new Dictionary<string, List<DataRow>>();

            foreach (DataRow row in dt.Rows)
            {
                if (row[groupColumnName] == null)
                {
                    continue;
                }

                // Rows are grouped by the string form of the group value, so different values with
                // the same text share a group.
                string groupColumnValue = row[groupColumnName].ToString();

                if (!dictData.ContainsKey(groupColumnValue))
                {
                    dictData.Add(groupColumnValue, new List<DataRow>());
                }

                dictData[groupColumnValue].Add(row);
            }

            // Each group writes a caption row with the escaped key and row count, then its rows in
            // their order in dt.Rows.
            foreach (KeyValuePair<string, List<DataRow>> pair in dictData)
            {
                sbTable.Append(TableRowOpenningTag);
                // The caption cell spans all columns; the group key is escaped before it and the row
                // count go through the resource format string.
                sbTable.Append(string.Format(TableGroupRowFormat, dt.Columns.Count, string.Format(Resource.WPFDashboard.ListView_GroupTextFormat, MakeHtmlSafeText(pair.Key), pair.Value.Count)));
                sbTable.Append(TableRowClosingTag);

                foreach (DataRow row in pair.Value)
                {
                    sbTable.Append(TableRowOpenningTag);

                    foreach (DataColumn column in dt.Columns)
                    {
                        string value = row[column].ToString();
                        value = GeneratePlainTextContent(value);
                        sbTable.AppendFormat(TableCellFormat, value);
                    }

                    sbTable.Append(TableRowClosingTag);
                }
            }

            // The placeholder row uses the same markup as in GetDataTable.
            if (dt.Rows.Count == 0)
            {
                sbTable.Append(TableRowOpenningTag);
                sbTable.Append(NoDataCell);
                sbTable.Append("\t\t\t<br>" + Resource.WPFDashboard.TableStatus_NoData + "<br><br>\n");
                sbTable.Append("\t\t</td>\n");
                sbTable.Append(TableRowClosingTag);
            }

            sbTable.Append("</table>");

            return sbTable.ToString();
        }

        /// <summary>
        /// Null or empty text is returned as is, so null stays null here, unlike
        /// GeneratePlainTextContent.
        /// </summary>
        public static string MakeHtmlSafeText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // & is replaced first so that the entities created next are not escaped again. If it
            // came last, "<" would become "&amp;lt;" instead of "&lt;".
            text = text.Replace("&", "&amp;");
            text = text.Replace("<", "&lt;");
            text = text.Replace(">", "&gt;");

            return text;
        }

        public static string GeneratePlainTextContent(string text)
        {
            // Null or empty text gives an empty string, not null.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            
            // Escaping comes first so that the tags added below stay markup.
            text = MakeHtmlSafeText(text);
            // A blank line becomes a paragraph break, and the next replacement also adds <br> to
            // those newlines. Input "a\n\nb" ends up as "<p>a</p><br>\n<br>\n<p>b</p>".
            text = text.Replace("\n\n", "</p>\n\n<p>");
            text = text.Replace("\n", "<br>\n");

            return "<p>" + text + "</p>";
        }
    }
}
