/*
 * Builds a printable HTML page for a backup job status chart report from a bindable report object.
 * Title, Description, the backup type filter flag and a BackupJobStatusColumnData context are held
 * as WPF dependency properties, and each setter also raises PropertyChanged so
 * INotifyPropertyChanged listeners see the change. ToString reads these values at call time and
 * appends markup in a fixed order: page header and styles, filter summary, chart image link, then
 * an optional job table with an optional nested log table. Cell values and user-entered filter
 * text go through EncodeText, which HTML-encodes their string form.
 */
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Text;
using System.Windows;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport
{
    /// <summary>
    /// Inherits DependencyObject, so GetValue and SetValue check access and throw
    /// InvalidOperationException when called from a thread other than the one that created the
    /// instance.
    /// </summary>
    public class BackupJobStatusColumnReport : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(BackupJobStatusColumnReport));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(BackupJobStatusColumnReport));
        /// <summary>
        /// Registered without metadata, so the default is false and the backup type filter text is
        /// left out of ToString until this is set to true.
        /// </summary>
        public static readonly DependencyProperty IsBackupTypeFilterVisibleProperty = DependencyProperty.Register("IsBackupTypeFilterVisible", typeof(bool), typeof(BackupJobStatusColumnReport));
        /// <summary>
        /// Registered without metadata, so the default is null; ToString reads members of
        /// DataContext without a null check, so a context must be assigned before rendering.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(BackupJobStatusColumnData), typeof(BackupJobStatusColumnReport));

        #region Properties

        public virtual string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
                // Raised after SetValue on every set, even when the new value equals the old one,
                // because no comparison is made.
                this.OnPropertyChanged("Title");
            }
        }

        public virtual string Description
        {
            get
            {
                return (string)GetValue(DescriptionProperty);
            }
            set
            {
                SetValue(DescriptionProperty, value);
                this.OnPropertyChanged("Description");
            }
        }

        public virtual bool IsBackupTypeFilterVisible
        {
            get
            {
                return (bool)GetValue(IsBackupTypeFilterVisibleProperty);
            }
            set
            {
                SetValue(IsBackupTypeFilterVisibleProperty, value);
                this.OnPropertyChanged("IsBackupTypeFilterVisible");
            }
        }

        public virtual BackupJobStatusColumnData DataContext
        {
            get
            {
                return (BackupJobStatusColumnData)GetValue(DataContextProperty);
            }
            set
            {
                SetValue(DataContextProperty, value);
                this.OnPropertyChanged("DataContext");
            }
        }
        #endregion


        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the handlers synchronously on the calling thread with the given property name;
        /// with no handler attached nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Convert.ToString maps null and DBNull to an empty string, and HtmlEncode escapes
        /// characters such as &lt;, &gt; and &amp;, so a job name like a&lt;b is emitted as
        /// a&amp;lt;b.
        /// </summary>
        private static string EncodeText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Rebuilds the whole document on each call; DateTime.Now is read here, so the printed
        /// timestamp is the render time in the current culture's default format.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Leading CRLFs come before the DOCTYPE, and the inline stylesheet defines the fonts
            // and the data_table border class used by both tables below. A ServerName of exactly
            // "%" is replaced by the WPFDashboard.AllTheServers text; any other server name is
            // encoded.
            sb.Append(
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" +
            "<html>\r\n" +
            "<head>\r\n" +
            "\t\t<title></title>\r\n" +
            "\t\t<style type=\"text/css\">\t\t\r\n" +
            "\t\t\tbody, p, th, td, h1 {\r\n" +
            "\t\t\t\tfont-family: Verdana, Arial;\r\n" +
            "\t\t\t\tfont-size: 8.5pt;\r\n" +
            "\t\t\t\tline-height: 140%;\r\n" +
            "\t\t\t}\r\n" +
            "\t\t\t\r\n" +
            "\t\t\th1 {\r\n" +
            "\t\t\t\tfont-size: 14pt;\r\n" +
            "\t\t\t}\r\n" +
            "\t\t\r\n" +
            "\t\t\t.data_table {\r\n" +
            "\t\t\t\tborder-width: 1px;\r\n" +
            "\t\t\t\tborder-style: solid;\r\n" +
            "\t\t\t\tborder-color: #000000;\r\n" +
            "\t\t\t\tborder-collapse: collapse;\r\n" +
            "\t\t\t}\r\n" +
            "\t\t</style>\r\n" +
            "\t</head>\r\n" +
            "\t\r\n" +
            "    <body>\r\n" +
            "        <h1 align=\"center\">" + this.Title + "</h1>    \r\n" +
            "        <p align=\"right\">" + DateTime.Now.ToString() + "</p>    \r\n" +
            "        <p>" + this.Description + "</p>\r\n" +
            "    \r\n" +
            "        <p>" + this.DataContext.DataRange + "&nbsp;&nbsp;\r\n" +
            "            " + WPFDashboard.ServerName + "&nbsp;\r\n" +
            "            " + (this.DataContext.ServerName == "%" ? WPFDashboard.AllTheServers : EncodeText(this.DataContext.ServerName)) + " &nbsp;&nbsp;       \r\n" +
            "            ");

            // The text from PrintTemplateUtil.GetBackupTypeFilter is written only when
            // IsBackupTypeFilterVisible is true; otherwise the summary moves straight on to the
            // job name pattern.
            if (this.IsBackupTypeFilterVisible)
            {
                sb.Append(
                "\r\n" +
                "                " + PrintTemplateUtil.GetBackupTypeFilter(this.DataContext.BackupType) + "&nbsp;&nbsp;\r\n" +
                "            ");
            }

            // Closes the filter paragraph and links the chart as a GIF with a fixed file name
            // under PrintUtil.RelativeTempPath; the image is only referenced here, not written.
            sb.Append(
            "\r\n" +
            "            " + WPFDashboard.JobNameContains + "&nbsp;\r\n" +
            "            " + EncodeText(this.DataContext.JobNamePattern) + " \r\n" +
            "        </p>\r\n" +
            "    \r\n" +
            "        <img src=\"" + PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\BackupJobStatusColumnReport.gif", true) + "\" alt=\"\"/>\r\n" +
            "        <br/>\r\n" +
            "    \r\n" +
            "        ");

            // The drill-in section needs both the job rows and their column order; if either is
            // null, neither the job table nor the nested log table is written.
            if (this.DataContext.DrillInJobList != null && this.DataContext.JobListOrder != null)
            {
                sb.Append(
                "\r\n" +
                "                " + WPFDashboard.JobList + "<br/>\r\n" +
                "                <table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">\r\n" +
                "                    <tr align=\"center\">\r\n" +
                "                        ");

                // JobListOrder sets both the header cells and the column each cell is read from,
                // so its entries must be column names of DrillInJobList. For example, an order of
                // Name, Status with three rows gives one header row of two th cells and three rows
                // of two td cells.
                foreach (string key in this.DataContext.JobListOrder)
                {
                    sb.Append(
                    "\r\n" +
                    "                             <th>" + key + "</th>\r\n" +
                    "                        ");
                }

                sb.Append(
                "\r\n" +
                "                    </tr>\r\n" +
                "\r\n" +
                "                    ");

                // Rows are written in table order; an empty table still produces the header row.
                foreach (DataRow data in this.DataContext.DrillInJobList.Rows)
                {
                    sb.Append(
                    "\r\n" +
                    "                         <tr>\r\n" +
                    "                            ");

                    foreach (string key in this.DataContext.JobListOrder)
                    {
                        // The DataRow indexer throws ArgumentException if a key is not a column of
                        // the row's table.
                        sb.Append(
                        "\r\n" +
                        "                                <td>" + EncodeText(data[key]) + "</td>\r\n" +
                        "                            ");
                    }

                    sb.Append(
                    "\r\n" +
                    "                        </tr>\r\n" +
                    "                    ");
                }

                sb.Append(
                "\r\n" +
                "                </table>\r\n" +
                "\r\n" +
                "                ");

                // Unlike the job table, the log section also needs at least one row; for an empty
                // DrillInLogList nothing is added, not even the job name heading.
                if (this.DataContext.DrillInLogList != null && this.DataContext.DrillInLogList.Rows.Count > 0 && this.DataContext.LogListOrder != null)
                {
                    // JobName is encoded for the heading, while Severity and PageDescription are
                    // appended as their string form.
                    sb.Append(
                    "\r\n" +
                    "                    <br/><br/>\r\n" +
                    "                    " + EncodeText(this.DataContext.JobName) + "<br/>\r\n" +
                    "                    " + this.DataContext.Severity + "<br/>\r\n" +
                    "                    " + this.DataContext.PageDescription + "<br/>\r\n" +
                    "\r\n" +
                    "                    <table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">\r\n" +
                    "                      <tr>\r\n" +
                    "                        ");

                    // LogListOrder plays the same role for the log table that JobListOrder plays
                    // for the job table.
                    foreach (string key in this.DataContext.LogListOrder)
                    {
                        sb.Append(
                        "\r\n" +
                        "                           <th>" + key + "</th>\r\n" +
                        "                        ");
                    }

                    sb.Append(
                    "\r\n" +
                    "                     </tr>\r\n" +
                    "                     \r\n" +
                    "                    ");
                    foreach (DataRow data in this.DataContext.DrillInLogList.Rows)
                    {
                        sb.Append(
                        "\r\n" +
                        "                        <tr>\r\n" +
                        "                        ");
                        foreach (string key in this.DataContext.LogListOrder)
                        {
                            // Each log cell is read by column name, so every LogListOrder entry
                            // must exist in DrillInLogList.
                            sb.Append(
                            "\r\n" +
                            "                           <td>" + EncodeText(data[key]) + "</td>\r\n" +
                            "                        ");
                        }
                        sb.Append(
                        "\r\n" +
                        "                        </tr>\r\n" +
                        "                    ");
                    }

                    sb.Append(
                    "\r\n" +
                    "                    </table>\r\n" +
                    "                ");
                }

                sb.Append(
                "\r\n" +
                "            ");
            }

            // The body and html closing tags are appended on every path, whether or not any table
            // was written.
            sb.Append(
            "\r\n" +
            "     </body>\r\n" +
            " </html>");

            return sb.ToString();
        }
    }
}
