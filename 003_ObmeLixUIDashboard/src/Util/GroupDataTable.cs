/*
 * Exports a grouped ListView's contents to CSV, or to an HTML table for printing, writing each
 * group's label followed by its rows. The rows come from a DataTable that SimpleListViewUtil
 * builds once from the list view and that is then cached. The group boundaries come from the
 * default collection view over the list's ItemsSource. Rows are matched to groups only by
 * position, so the table must list its rows in the same order as the grouped view.
 */
using System;
using System.Collections.Generic;
using Resource = ObmeLix.UI.Dashboard.Resource;
using System.Text;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Data;
using ObmeLix.UIControl;
using System.Linq;

namespace ObmeLix.UI.Dashboard.Util
{
    public class GroupDataTable
    {
        private ListView _lv;
        private DataTable _dt;
        public GroupDataTable(ListView lv)
        {
            _lv = lv;
        }
        /// <summary>
        /// Builds the table on the first successful call and keeps it, so later changes to the list
        /// view are not picked up. Returns false when there is no list view or no table could be
        /// built, and tries again on the next call.
        /// </summary>
        private bool LoadData()
        {
            if (_lv == null)
            {
                return false;
            }
            if (_dt == null)
            {
                _dt = SimpleListViewUtil.GetDataTable(_lv);
            }

            if (_dt == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fills the resource pattern with the group's name and item count; a null group gives an
        /// empty label.
        /// </summary>
        private string GetGroupText(CollectionViewGroup group)
        {
            if (group == null)
            {
                return string.Empty;
            }
            return string.Format(Resource.WPFDashboard.ListView_GroupTextFormat, group.Name, group.ItemCount);
        }
        public void AddToCSV(CSVExporter exporter)
        {
            if (exporter == null)
            {
                return;
            }
            if (!LoadData())
            {
                return;
            }
            List<string> title = new List<string>();
            foreach (DataColumn dc in _dt.Columns)
            {
                title.Add(dc.ToString());
            }
            exporter.AddRow(title);
            ICollectionView view = CollectionViewSource.GetDefaultView(_lv.ItemsSource);
            // Without a view or groups, only the header row is written.
            if (view == null || view.Groups == null)
            {
                return;
            }
            // The running index is shared across groups: with groups of 2 and 3 items, rows 0–1 go
            // under the first label and rows 2–4 under the second.
            int i = 0;
            foreach (CollectionViewGroup group in view.Groups)
            {
                exporter.AddRow(GetGroupText(group));
                for (int j = 0; j < group.ItemCount; j++)
                {
                    // If the table runs out of rows, this group stops early, but the labels of
                    // later groups are still written.
                    if (i >= _dt.Rows.Count)
                    {
                        break;
                    }
                    DataRow row = _dt.Rows[i++];
                    // Null cells become empty strings in the CSV row.
                    exporter.AddRow(from item in row.ItemArray select item == null ? string.Empty : item.ToString());
                }
            }
        }

        public string ToPrintTemplate()
        {
            if (!LoadData())
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">");
            //title
            List<string> title = new List<string>();
            foreach (DataColumn dc in _dt.Columns)
            {
                title.Add(dc.ToString());
            }
            sb.Append("<tr>");
            foreach (string t in title)
            {
                sb.Append("<th>");
                // Header and cell text is HTML-encoded, so characters such as < and & show as text
                // rather than markup.
                sb.Append(System.Net.WebUtility.HtmlEncode(t));
                sb.Append("</th>");
            }
            sb.Append("</tr>");
            
            //content
            ICollectionView view = CollectionViewSource.GetDefaultView(_lv.ItemsSource);
            if (view != null && view.Groups != null)
            {
                int i = 0;
                foreach (CollectionViewGroup group in view.Groups)
                {
                    // The group label cell spans every column.
                    sb.Append(string.Format("<td colspan=\"{0}\">", title.Count));
                    sb.Append(System.Net.WebUtility.HtmlEncode(GetGroupText(group)));
                    sb.Append("</td>");
                    for (int j = 0; j < group.ItemCount; j++)
                    {
                        if (i >= _dt.Rows.Count)
                        {
                            break;
                        }
                        DataRow row = _dt.Rows[i++];

                        sb.Append("<tr>");
                        foreach (object o in row.ItemArray)
                        {
                            sb.Append("<td align=\"center\">");
                            sb.Append(o == null ? string.Empty : System.Net.WebUtility.HtmlEncode(o.ToString()));
                            sb.Append("</td>");
                        }
                        sb.Append("</tr>");
                    }
                }
            }
            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
